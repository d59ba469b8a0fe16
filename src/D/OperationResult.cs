using TFlex.Model.Model3D;

namespace D
{
    /// <summary>
    /// What a selection command gets for a picked beam or plane operation: the plug-in's fragment behind it.
    /// </summary>
    public class OperationResult
    {
        public OperationResult(Fragment3D fragment)
        {
            Fragment = fragment;
        }

        public Fragment3D Fragment { get; }

        /// <summary>A result that also hands on the handle of the operation made (012's converter keeps these).</summary>
        public OperationResult(Fragment3D fragment, OperationHandle handle) : this(fragment)
        {
            Handle = handle;
        }

        public OperationHandle Handle { get; }

        public OperationHandle GetResult() => Handle;
    }
}
