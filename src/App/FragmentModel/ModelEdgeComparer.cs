/*
 * Decides whether two model edges coincide by comparing their axes, middle points and directions
 * under the shared tolerance; missing geometry or axis gives false before the long test runs.
 */
namespace App.FragmentModel;

using System;
using TFlex.Model.Model3D.Geometry;

internal class ModelEdgeComparer : GeometryComparerBase<ModelEdge> {

    public override bool Compare(ModelEdge b, ModelEdge c) {
        if (b?.Geometry == null) {
            return false;
        }

        if (c?.Geometry == null) {
            return false;
        }

        if (b.Geometry.Axis == null || c.Geometry.Axis == null) {
            return false;
        }

        // Besides colinear axis directions, each coordinate must agree within tolerance, so the
        // two direction vectors must be nearly equal. Because && binds tighter than ||, the first
        // group passes on colinear line directions or on two valid curve points that nearly
        // coincide; the second passes on colinear plane directions or when both lack one, so an
        // edge with a plane direction never matches one without.
        if (b.Geometry.Axis.Origin.Valid && c.Geometry.Axis.Origin.Valid &&
            Math.Abs(b.Geometry.Axis.Origin.Distance(c.Geometry.Axis.Origin)) < tolerance &&
            b.Geometry.Axis.Direction.Colinear(c.Geometry.Axis.Direction) &&
            Math.Abs(b.Geometry.Axis.Direction.X - c.Geometry.Axis.Direction.X) < tolerance &&
            Math.Abs(b.Geometry.Axis.Direction.Y - c.Geometry.Axis.Direction.Y) < tolerance &&
            Math.Abs(b.Geometry.Axis.Direction.Z - c.Geometry.Axis.Direction.Z) < tolerance &&
            b.Geometry.MiddlePoint != null && c.Geometry.MiddlePoint != null &&
            Math.Abs(b.Geometry.MiddlePoint.Distance(c.Geometry.MiddlePoint)) < tolerance &&
            b.Geometry.Direction != null && c.Geometry.Direction != null &&
            b.Geometry.Direction.Colinear(c.Geometry.Direction) &&
            (
                b.Geometry.LineDirection != null && c.Geometry.LineDirection != null &&
                b.Geometry.LineDirection.Colinear(c.Geometry.LineDirection)
                || b.Geometry.CurvePoint != null && c.Geometry.CurvePoint != null && b.Geometry.CurvePoint.Valid &&
                c.Geometry.CurvePoint.Valid &&
                Math.Abs(b.Geometry.CurvePoint.Distance(c.Geometry.CurvePoint)) < tolerance
            ) && (
                b.Geometry.PlaneDirection != null && c.Geometry.PlaneDirection != null &&
                b.Geometry.PlaneDirection.Colinear(c.Geometry.PlaneDirection) ||
                b.Geometry.PlaneDirection == null && c.Geometry.PlaneDirection == null
            )) {
            return true;
        }

        return false;
    }
}
