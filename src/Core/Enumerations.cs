/*
 * Declares five plain enumerations whose members take implicit values from zero upward in
 * declaration order.
 */
namespace Core
{
    public enum SplineSettings
    {
        Fixed,
        Adaptive,
        Absolute,
        Relative,
        Gt,
        Default,
        Tolerance
    }

    public enum CurveKind
    {
        Line,
        Circle,
        Ellipse,
        Polyline
    }

    public enum ResultState
    {
        /// <summary>
        /// None is 0 and therefore the default value of a ResultState field.
        /// </summary>
        None,
        Found,
        Failed
    }

    public enum CurveKind2
    {
        Open, 
        Closed,
        Circle,
        YuPoint,
        GU
    }

    public enum Axis2
    {
        X, 
        Y,
        Z
    }
}
