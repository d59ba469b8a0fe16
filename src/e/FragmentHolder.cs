using App.Config;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace e
{
    /// <summary>
    /// The part a railing is aligned to (the edit command and the manipulator take its axis as the railing's anchor): 056's
    /// App.Config.FragmentBinding (a sheet fragment with its frame, ProfileFrame, whose origin axis is the part's axis),
    /// under the names 006 calls: GetAnchor/GetConnector its frame, TryResolve the sheet fragment a picked object is or
    /// belongs to (056's TryGetFragment, the collector that walked it handed back as F.ObjectRef). A binding found
    /// (ConnectorLookup.Find/FindHolder = 056's FindBinding) becomes a holder as it is handed back.
    /// </summary>
    public class FragmentHolder
    {
        private readonly FragmentBinding binding;

        public FragmentHolder(FragmentBinding binding)
        {
            this.binding = binding;
        }

        public static implicit operator FragmentHolder(FragmentBinding binding) => binding == null ? null : new FragmentHolder(binding);

        public ProfileFrame GetAnchor() => binding.GetAnchor();

        public ProfileFrame GetConnector() => binding.GetAnchor();

        public static bool TryResolve(ModelObject modelObject, ref Fragment3D fragment, ref F.ObjectRef reference, ObjectType type = ObjectType.None)
        {
            bool found = FragmentBinding.TryGetFragment(modelObject, out fragment, out App.Dialogs.IModelBuilder builder, type);
            reference = builder == null ? null : new F.ObjectRef(builder);
            return found;
        }
    }
}
