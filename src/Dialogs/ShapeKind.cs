namespace Dialogs
{
    /// <summary>
    /// There is no 0 member.
    /// </summary>
    public enum ShapeKind : int
    {
        /// <summary>
        /// на основание.
        /// </summary>
        ToBase = -1,

        /// <summary>
        /// на плоскость, в прямом направлении.
        /// </summary>
        ToPlaneForward = 1,
        /// <summary>
        /// на плоскость, в обратном направлении.
        /// </summary>
        ToPlaneReverse = 2,
        /// <summary>
        /// по искл прорезей (только о).
        /// </summary>
        BySlots = 3,
    }
}
