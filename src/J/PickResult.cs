using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace J
{
    /// <summary>
    /// What a pick on one of the plug-in's fragments found: the fragment and the point picked on it (the pick
    /// results below derive from it).
    /// </summary>
    public abstract class PickResult
    {
        protected PickResult(Fragment3D fragment, BasePoint3D point)
        {
            Fragment = fragment;
            Point = point;
        }

        public Fragment3D Fragment { get; }

        public BasePoint3D Point { get; private set; }

        public void a(BasePoint3D point) => Point = point;
    
        /// <summary>The fragment the pick found, as a descriptor.</summary>
        public f.FragmentDescriptor r() => Fragment == null ? null : new f.FragmentDescriptor(Fragment);

        /// <summary>The fragment the pick found.</summary>
        public Fragment3D C() => Fragment;

        private Attachments.ReferenceHandle parameters;

        /// <summary>The parameters of the bolted connection's mark on the picked fragment (kept with the pick).</summary>
        public Attachments.ReferenceHandle ac() => parameters ?? (parameters = new Attachments.ReferenceHandle());

        /// <summary>The mark's parameters (040's bolted-connection command's name of ac()).</summary>
        public Attachments.ReferenceHandle Parameters => ac();
    }
}
