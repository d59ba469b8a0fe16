namespace Gui
{
    /// <summary>
    /// 006's kind of a path segment (line, arc, polyline) and of a view standard (Main, Alternate):
    /// TypeSelection maps a line segment to Line and an arc to Arc; the
    /// label resolver reads Main and Alternate; A and B are the path builder's two segment kinds
    /// (line and arc); Л (the first letter of the Russian for "line") is BendParameters' default, a line.
    /// </summary>
    public enum CurveKind
    {
        None = -1,
        Line = 0,
        Arc = 1,
        Polyline = 2,
        Edges = 3,
        A = Line,
        B = Arc,
        arc = Arc,
        polyline = Polyline,
        // The post configurations' two views are the two kinds a path segment's frame gives (CreatePathLcs: arc or polyline).
        Main = Polyline,
        Л = Line,
        Alternate = Arc,
    }
}
