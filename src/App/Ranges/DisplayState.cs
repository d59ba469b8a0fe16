namespace App.Ranges
{
    /// <summary>
    /// Creation mode of a pattern: the state of PatternSettings' ViewController. The values are the
    /// mode tags of ChoiceLists.CreateModeItems, which ParameterDialog writes into the state and
    /// ParameterPanel into LayoutSettings' mode (the two enums share numbering, see FragmentMath):
    /// 1 and 2 for every linear pattern, 3 and 4 added in the extended panel mode; a circular
    /// pattern is offered 1 and 3 only. Corner layouts are 2 and 4 (Bounds: Corner or
    /// CornerMirrored), centred ones 1 and 3.
    /// </summary>
    public enum DisplayState : int
    {
        Centered = 1,
        Corner = 2,
        CenteredMirrored = 3,
        CornerMirrored = 4,
        /// <summary>
        /// Names PatternSettings reads from its XML; no mode tag above has their meaning.
        /// </summary>
        Кольца = 5,
        Ребра = 6,
        Стержни = 7,
    }
}
