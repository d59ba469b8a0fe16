namespace AnchorPlate
{
    /// <summary>
    /// An ending's shape type as the plate settings save it (also the bore machining of a hole).
    /// Written for the build from its callers: only the name they use.
    /// </summary>
    public enum SavedValue
    {
        ENUM_ENDING_SHAPE_TYPE_STRAIGHT = 0
    }
}
