namespace WELBETOR.RalreRio.Plugins.Documentation
{
    [System.Reflection.Obfuscation(Exclude = true)]
    /// <summary>
    /// Encapsulates the name of
    /// the different available cut pattern template files.
    /// </summary>
    public enum CutPatternTemplateFile
    {
        ZeroDegrees,
        NinetyDegrees,
    }
}
