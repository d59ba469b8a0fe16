using TFlex.Model.Model3D;

namespace f
{
    /// <summary>
    /// The fragment an operation belongs to.
    /// </summary>
    public class FragmentDescriptor
    {
        public FragmentDescriptor(Fragment3D fragment)
        {
            Fragment = fragment;
        }

        public Fragment3D Fragment { get; }
    
        /// <summary>The descriptor of the fragment the operation belongs to: the fragment itself.</summary>
        public FragmentDescriptor z() => this;

        /// <summary>What a selection command gets for the fragment.</summary>
        public D.OperationResult T() => new D.OperationResult(Fragment);
}
}
