namespace e
{
    /// <summary>
    /// Hidden names of the connector parameters a coordinate system gives a profile extrusion (049's
    /// ProfileExtrusionOperation.ParameterName); no file holds them: each is its own name.
    /// </summary>
    public static class AttributeCodes
    {
        public static readonly string sg = nameof(sg);

        public static readonly string sh = nameof(sh);

        public static readonly string sH = nameof(sH);

        public static readonly string sI = nameof(sI);

        public static readonly string sG = nameof(sG);

        public static readonly string sK = nameof(sK);

        public static readonly string sj = nameof(sj);
    }
}
