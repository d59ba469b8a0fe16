using Kernel;
using TFlex.Model.Model3D;

namespace RodConnections
{
    /// <summary>
    /// A connection fragment found at a picked object, with the kind of connection it was found for.
    /// </summary>
    public class FragmentResult
    {
        public FragmentResult(Fragment3D fragment, AlignMode mode)
        {
            Fragment = fragment;
            Mode = mode;
        }

        public Fragment3D Fragment { get; }

        public AlignMode Mode { get; }
    }
}
