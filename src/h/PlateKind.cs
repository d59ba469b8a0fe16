namespace h
{
    /// <summary>
    /// The kind of a plate as its fragment stores it (by name or number: the converter parses the
    /// stored text; an empty text gives 4). FragmentInfoFactory reads it; the kinds' names are
    /// hidden, so they are numbered.
    /// </summary>
    internal enum PlateKind
    {
        Kind0,
        Kind1,
        Kind2,
        Kind3,
        Kind4
    }
}
