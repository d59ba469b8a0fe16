namespace j
{
    /// <summary>
    /// The profile of a part as the converter reads it from the part's fragment file
    /// (F.FragmentPlacementReader.GetProfile(path) makes it from the file, SetDesignation sets its designation).
    /// </summary>
    internal class PartProfile
    {
        public PartProfile(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        public string Designation { get; private set; }

        public void SetDesignation(string value) => Designation = value;
    }
}
