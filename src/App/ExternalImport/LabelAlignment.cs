namespace App.ExternalImport
{
    /// <summary>How a label's text is aligned, as the label fragment stores it (a number; the names are hidden, so they are numbered).</summary>
    internal enum LabelAlignment
    {
        Alignment0,
        Alignment1,
        Alignment2
    }
}
