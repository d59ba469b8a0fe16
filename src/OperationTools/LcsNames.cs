namespace OperationTools
{
    /// <summary>The LCS a bolt fragment is mounted by: 018's Messages.ReferenceNameSet.aHY (its twin's name of the same LCS).</summary>
    public static class LcsNames
    {
        public static string Mounting => Messages.ReferenceNameSet.aHY;
    }
}
