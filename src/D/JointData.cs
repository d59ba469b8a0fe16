using TFlex.Model.Model3D;

namespace D
{
    /// <summary>
    /// What a railing command gets for a picked beam or plane operation (a profile or plate to take over): 042's
    /// OperationResult, the plug-in's fragment behind the pick, under the name 006's commands use.
    /// </summary>
    public class JointData : OperationResult
    {
        public JointData(Fragment3D fragment) : base(fragment)
        {
        }
    }
}
