using System;

namespace App.Fragments
{
    /// <summary>
    /// How the direction posts stand along is given (FragmentBuilder.GetBaseDirection): by an edge picked as the start
    /// point (ByEdge; the manipulator's ByPoint), or by two points, an origin and a point on the axis (ByPoints; the
    /// manipulator's ByAxis).
    /// </summary>
    public enum SideState
    {
        ByEdge,
        ByPoints,
        ByAxis = ByPoints,
        ByPoint = ByEdge,
    }
}
