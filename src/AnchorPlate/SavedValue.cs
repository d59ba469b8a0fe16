namespace AnchorPlate
{
    /// <summary>
    /// An ending's shape type as the plate settings save it (also the bore machining of a hole).
    /// </summary>
    public enum SavedValue
    {
        ENUM_ENDING_SHAPE_TYPE_STRAIGHT = 0
    }
}
