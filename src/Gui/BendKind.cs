namespace Gui
{
    /// <summary>
    /// 006's kind of a railing's posts and of their placement. OptionN is the N-th word TokenParser
    /// reads (any other word gives Option0). The
    /// posts' mode radio tags (Generator, Designer) set the same value the settings read back as
    /// Standard and Custom.
    /// </summary>
    public enum BendKind
    {
        Option0 = 0, Option1 = 1, Option2 = 2,
        Standard = 0, Custom = 1,
        Generator = 0, Designer = 1,
        Primary = 0, Secondary = 1, None = 2,
        A = 0, B = 1, C = 2, D = 3,
        Manual = 10, Measured, Schematic, Flush, Outer, Fixed, True,
    }
}
