using System;

namespace D
{
    /// <summary>
    /// A flat outline of a part on its plane (LoopSheet and ProfileSheet implement it):
    /// size, plane, nested outlines, edge loops, the
    /// points and bounds of the outline on its plane, and the sheet body made of it.
    /// </summary>
    public interface ContourSegment
    {
        double Width { get; }

        double Height { get; }

        Geometry2.PlaneProjector Plane { get; }

        uint OwnerId { get; }

        ContourSegment[] InnerProfiles { get; }

        ContourSegment[] OuterProfiles { get; }

        int Order { get; set; }

        global::Core.CurveSet[] CurveLoops { get; }

        global::Core.CurveSet[] EdgeLoops { get; }

        Guid Identifier { get; }

        string Label { get; }

        global::Geometry.Point2D[] MapToPoints(GeometryTools.CurveSampler options);

        /// <summary>The points of the outline in model space, on its plane.</summary>
        TFlex.Model.Model3D.Geometry.Point3D[] GetPoints(GeometryTools.CurveSampler options);

        void UpdateSize(GeometryTools.CurveSampler options);

        global::Contours.IRegion ToBody();

        TFlex.Drawing.Rectangle GetBounds(double offset, GeometryTools.CurveSampler options);

        ContourSegment Clone();
    }
}
