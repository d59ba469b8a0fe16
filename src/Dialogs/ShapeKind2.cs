namespace Dialogs
{
    /// <summary>
    /// Undefined is 0, so a field that was never set reads Undefined.
    /// </summary>
    public enum ShapeKind2 : int
    {
        Undefined = 0,
        Round = 1,
        Square = 2,
        Rectangle = 3,
        Polygon = 4,
    }
}
