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
        /// <summary>
        /// The two styles TFlexExtensions gives the alternative result text and flag; numbered after the others.
        /// </summary>
        HorizontalLine = 5,
        Vertical_V = 6,
        /// <summary>
        /// FragmentOperation's names, in value order: the first marker text with flag 0/1 and the second with flag 0/1,
        /// as DimensionBuilder.ParseMarkerStyle reads them back (aiS: FromPlaneReverse/FromPlaneToFaceForward, air:
        /// ToFirstExtrusionFace/FromPlaneToFaceReverse).
        /// </summary>
        FirstPlain = FromPlaneReverse,
        SecondPlain = ToFirstExtrusionFace,
        FirstFlagged = FromPlaneToFaceForward,
        SecondFlagged = FromPlaneToFaceReverse,
    }
}
