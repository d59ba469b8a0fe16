namespace OperationTools
{
    /// <summary>The node a bolt fragment is placed by: 018's GroupOperation.ahE (its twin's name of the same node).</summary>
    public static class NodeNames
    {
        public static string FragmentOrigin => Attachments.GroupOperation.ahE;
    }
}
