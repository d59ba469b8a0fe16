using TFlex.Model.Model3D;

namespace f
{
    /// <summary>
    /// The fragment an operation belongs to (written for the build from its callers).
    /// </summary>
    public class FragmentDescriptor
    {
        public FragmentDescriptor(Fragment3D fragment)
        {
            Fragment = fragment;
        }

        public Fragment3D Fragment { get; }
    }
}
