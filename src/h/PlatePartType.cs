namespace h
{
    /// <summary>
    /// The type of a plate's part as its fragment stores it (parsed from the stored text by name or
    /// number). FragmentInfoFactory.ReadFragmentInfo reads it; the names are hidden, so they
    /// are numbered.
    /// </summary>
    internal enum PlatePartType
    {
        Type0,
        Type1,
        Type2,
        Type3
    }
}
