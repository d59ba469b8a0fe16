namespace AnchorPlate
{
    /// <summary>
    /// How the anchor-plate command runs, under three sets of names: the command's own (Standalone,
    /// Nested, NestedEdit), the properties form's (None, Create, Copy, Edit, Preview) and the automenu's (Center, TopRight,
    /// BottomLeft). The form's switch (ToDialogMode) maps the command's mode onto the dialog's, and throws for any other
    /// value, so each of the command's modes is one of its names: Standalone creates plates and applies the favourite
    /// (Create); NestedEdit edits a plate and keeps its values (Edit); Nested, a nested creation, is Copy. The automenu
    /// turns Apply off in TopRight and BottomLeft, the two nested modes whose parent applies, and in Center (the standalone
    /// command) once existing plates are loaded; None is the command's unset mode (-1).
    /// </summary>
    public enum CommandMode
    {
        None = -1,
        Standalone = 0,
        Create = Standalone,
        Center = Standalone,
        Nested = 1,
        Copy = Nested,
        TopRight = Nested,
        NestedEdit = 2,
        Edit = NestedEdit,
        BottomLeft = NestedEdit,
        Preview = 3
    }
}
