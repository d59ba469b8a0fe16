namespace RalreRio.Commands.Lcs
{
    /// <summary>Texts of the placement command: hidden strings, each accessor returns its own name.</summary>
    public static class CommonStrings
    {
        public static string GetChangesName() => nameof(GetChangesName);

        public static string GetTransformationGroupName() => nameof(GetTransformationGroupName);

        public static string GetFaceHint() => nameof(GetFaceHint);

        public static string GetEdgeHint() => nameof(GetEdgeHint);

        public static string GetVertexHint() => nameof(GetVertexHint);

        public static string GetOperationHint() => nameof(GetOperationHint);
    }
}
