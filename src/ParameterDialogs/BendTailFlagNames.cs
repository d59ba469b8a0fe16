using App.Fragments;

namespace ParameterDialogs
{
    /// <summary>
    /// The 'set' flags of the posts' chart group (BendTail) under the field names the posts' mode panel sets
    /// them by: the names run in the fields' declaration order (cNK, cNk, cNL, cNl, cNM, ... for the start and end index,
    /// bar width, bar gap, marker size, line width, marker shape and label position flags), as the panel sets cNM..cNn
    /// beside the setters of bar width, bar gap, marker size and line width, and cNo beside the label position's.
    /// </summary>
    internal static class BendTailFlagNames
    {
        extension(BendTail x)
        {
            public bool cNM { get => x.BarWidthSet; set => x.BarWidthSet = value; }
            public bool cNm { get => x.BarGapSet; set => x.BarGapSet = value; }
            public bool cNN { get => x.MarkerSizeSet; set => x.MarkerSizeSet = value; }
            public bool cNn { get => x.LineWidthSet; set => x.LineWidthSet = value; }
            public bool cNO { get => x.MarkerShapeSet; set => x.MarkerShapeSet = value; }
            public bool cNo { get => x.LabelPositionSet; set => x.LabelPositionSet = value; }
        }
    }
}
