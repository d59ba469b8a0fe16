namespace Dialogs
{
    /// <summary>
    /// There is no 0 member. AlignKind and MarkerStyle share -1, 1 and 2, but value 3 means
    /// different things in each, so a cast between them changes meaning.
    /// </summary>
    public enum AlignKind : int
    {
        /// <summary>
        /// на основание LCS.
        /// </summary>
        ToLcsBase = -1,

        /// <summary>
        /// от плоскости по грани первого выдавливания, в обратном направлении.
        /// </summary>
        FromPlaneReverse = 1,
        /// <summary>
        /// на грань первого выдавливания.
        /// </summary>
        ToFirstExtrusionFace = 2,
        /// <summary>
        /// от плоскости, на грань первого выдавливания, в обратном направлении.
        /// </summary>
        FromPlaneToFaceReverse = 3,
    }
}
