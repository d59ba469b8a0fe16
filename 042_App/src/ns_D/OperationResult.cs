using TFlex.Model.Model3D;

namespace D
{
    /// <summary>
    /// What a selection command gets for a picked beam or plane operation: the plug-in's fragment behind it (written for
    /// the build from its callers).
    /// </summary>
    public class OperationResult
    {
        public OperationResult(Fragment3D fragment)
        {
            Fragment = fragment;
        }

        public Fragment3D Fragment { get; }
    }
}
