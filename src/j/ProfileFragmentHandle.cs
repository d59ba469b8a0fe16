using Bootstrap;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace j
{
    /// <summary>
    /// The handle of a rod profile fragment with its centre point; without a given centre the rod is
    /// centred on the origin of the coordinate system the fragment is fixed on.
    /// </summary>
    public class ProfileFragmentHandle : i.ProfileFragmentHandleBase
    {
        private readonly IResolver producerFactory;

        public ProfileFragmentHandle(Fragment3D fragment, IResolver producerFactory, BasePoint3D center) : base(fragment)
        {
            this.producerFactory = producerFactory;
            Center = center;
        }

        public BasePoint3D Center { get; private set; }

        public override void O()
        {
            if (Center == null && Fragment.TargetLCS != null)
                Center = Fragment.TargetLCS.Geometry.Origin;
        }
    }
}
