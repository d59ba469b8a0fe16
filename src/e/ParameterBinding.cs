namespace e
{
    /// <summary>
    /// A part bound to a slot of a connection fragment: the fragment's LCS the part goes to, the
    /// part's file and the part's own LCS it is fixed by.
    /// </summary>
    public class ParameterBinding
    {
        public ParameterBinding(string targetLcs, string filePath, string partLcs)
        {
            TargetLcs = targetLcs;
            FilePath = filePath;
            PartLcs = partLcs;
        }

        public string TargetLcs { get; }

        public string FilePath { get; }

        public string PartLcs { get; }
    }
}
