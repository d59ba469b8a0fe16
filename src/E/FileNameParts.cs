namespace E
{
    /// <summary>
    /// Hidden parts of 044's file names (each returns its own name): the cut sheet templates (aR with BT or Bs), the
    /// sheet frame marker of 2D fragments (Bv), and the folder and name of the bill of materials template.
    /// </summary>
    internal static class FileNameParts
    {
        internal static string aR() => nameof(aR);
        internal static string BT() => nameof(BT);
        internal static string Bs() => nameof(Bs);
        internal static string Bv() => nameof(Bv);
        internal static string TemplateFolder => nameof(TemplateFolder);
        internal static string TemplateName => nameof(TemplateName);
    }
}
