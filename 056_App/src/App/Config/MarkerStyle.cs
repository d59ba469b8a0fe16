namespace Dialogs
{
    public enum MarkerStyle : int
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
        /// от плоскости, на грань первого выдавливания, в прямом направлении.
        /// </summary>
        FromPlaneToFaceForward = 3,
        /// <summary>
        /// от плоскости, на грань первого выдавливания, в обратном направлении.
        /// </summary>
        FromPlaneToFaceReverse = 4,
    }
}
