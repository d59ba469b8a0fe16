namespace G
{
    /// <summary>
    /// How a bent beam is placed: by one, two or three points, in the order of
    /// the placement panel's list (036's ModelSetupPanel). The favourite's default, by points, is the loader's default
    /// method 2, the three points. The placement command and the editor name them otherwise; their steps show which is
    /// which: one point and a face (freeCylindricalSurfaces, the editor's FaceToLine), two points and a face
    /// (effectiveSurfaces, LineToLine), three points (randomSurfaces, Выбор).
    /// </summary>
    public enum InsertMethod
    {
        OnePoint,
        TwoPoints,
        ThreePoints,
        ByPoints = ThreePoints,
        freeCylindricalSurfaces = OnePoint,
        effectiveSurfaces = TwoPoints,
        randomSurfaces = ThreePoints,
        FaceToLine = OnePoint,
        LineToLine = TwoPoints,
        Выбор = ThreePoints,
    }
}
