using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>
    /// How a hole pattern sizes and places what it makes (049's
    /// HolePatternOperation): where each part of a fastener set sits along its hole, the variables of parts and hole
    /// tools, moving a part along its hole, and measuring from the pattern's coordinate system to the operations it
    /// cuts. Lengths the operation keeps are in document units; the model's in the geometry's.
    /// </summary>
    public static class GeometryPlacer
    {
        private static readonly AttributeKind[] Upper = { AttributeKind.Upper1, AttributeKind.Upper2, AttributeKind.Upper3, AttributeKind.Upper4 };
        private static readonly AttributeKind[] Lower = { AttributeKind.Lower1, AttributeKind.Lower2, AttributeKind.Lower3, AttributeKind.Lower4 };
        private static readonly AttributeKind[] Middle = { AttributeKind.Middle1, AttributeKind.Middle2 };

        /// <summary>
        /// The offsets of the set's parts along the hole: the upper parts stacked out from the near face (the first on
        /// it), the main part's head on the last of them, the middle parts halfway through, the lower parts stacked out
        /// from the far face at the distance; reversed the other way. The set's length is its stack.
        /// </summary>
        public static HoleParameterSet Apply(Document document, AssemblyObjectBuilder spec, Parameter distance, double value, HolePatternLayout layout, bool reverse)
        {
            var set = new HoleParameterSet();
            double sign = reverse ? -1 : 1, through = distance?.Value ?? 0.0, up = 0, down = through;
            foreach (AttributeKind kind in Upper)
            {
                AssemblyPart part = Part(spec, kind);
                if (part == null)
                    continue;
                set.SetOffset(kind, -sign * up);
                up += part.Thickness;
            }
            if (Part(spec, AttributeKind.Main) != null)
                set.SetOffset(AttributeKind.Main, -sign * up);
            foreach (AttributeKind kind in Middle)
                if (Part(spec, kind) != null)
                    set.SetOffset(kind, sign * through / 2);
            foreach (AttributeKind kind in Lower)
            {
                AssemblyPart part = Part(spec, kind);
                if (part == null)
                    continue;
                set.SetOffset(kind, sign * down);
                down += part.Thickness;
            }
            set.Length = up + down;
            return set;
        }

        private static AssemblyPart Part(AssemblyObjectBuilder spec, AttributeKind kind) => spec?.GetParts().FirstOrDefault(p => p.Key == kind).Value;

        /// <summary>A part's catalogue data and the clamped length into its variables.</summary>
        public static void Apply(Fragment3D fragment, Parameter value, Parameter distance, string designation, string standard, string material, string size)
        {
            if (fragment == null || fragment.IsDisposed)
                return;
            fragment.MaterialName = material;
            ParameterWriter.Write(fragment, FragmentNames.Designation, (AttributeValue)designation);
            ParameterWriter.Write(fragment, FragmentNames.Standard, (AttributeValue)standard);
            ParameterWriter.Write(fragment, FragmentNames.Material, (AttributeValue)material);
            ParameterWriter.Write(fragment, FragmentNames.Size, (AttributeValue)size);
            ParameterWriter.Write(fragment, FragmentNames.Clamp, distance);
        }

        /// <summary>Moves the part along its hole (its coordinate system's X axis) by the offset, the other way when reversed.</summary>
        public static void Apply(Fragment3D fragment, Parameter offset, bool reverse)
        {
            if (fragment == null || fragment.IsDisposed)
                return;
            TransformationGroup group = fragment.Transformations.AddBaseTransfGroup();
            group.AddMoveTransf(TransformationCoordinate.X, new Parameter(reverse ? -(offset?.Value ?? 0.0) : offset?.Value ?? 0.0));
        }

        /// <summary>The main part's length (base length and hole depth) and diameter from the hole.</summary>
        public static void Apply(Fragment3D fragment, AssemblyObjectBuilder spec, IHoleLayoutSpec hole, Parameter baseLength, Parameter depth)
        {
            if (fragment == null || fragment.IsDisposed)
                return;
            ParameterWriter.Write(fragment, FragmentNames.Designation, (AttributeValue)spec?.GetMainPart()?.GetDesignation());
            ParameterWriter.Write(fragment, FragmentNames.Length, new Parameter(baseLength.Value + depth.Value));
            if (hole != null)
                ParameterWriter.Write(fragment, FragmentNames.Diameter, hole.GetDiameter());
        }

        /// <summary>
        /// The distance along the axis from its origin to the nearest body of the operation it meets (document units), the
        /// point there and the face met (the given second face when there is one).
        /// </summary>
        public static void Apply(ref double distance, ref Point3D point, Operation operation, BaseAxis axis, LCS lcs, ModelFace secondFace, ref ModelFace face)
        {
            if (operation == null || axis == null)
                return;
            var distances = new List<double>();
            if (!Operation.RayTest(operation, axis.Origin, axis.Direction, distances))
                return;
            double scale = DocumentScale.GetScale(operation.Document);
            double nearest = distances.Where(d => d > 1e-12).DefaultIfEmpty(0.0).Min();
            distance = nearest / scale;
            Point3D hit = new Point3D(axis.Origin) + axis.Direction.NormalizedVector() * nearest;
            point = new Point3D(hit.X / scale, hit.Y / scale, hit.Z / scale);
            face = secondFace ?? face;
        }

        /// <summary>A coordinate system with the pattern's axes at the point (document units).</summary>
        public static void Apply(ref LCS lcs, Operation operation, LCS pattern, Point3D point, ModelFace face)
        {
            if (pattern == null || operation == null)
                return;
            double scale = DocumentScale.GetScale(operation.Document);
            var placed = new PointsLCS(operation.Document)
            {
                PointToOrigin = point == null ? pattern.Geometry.Origin : new BasePoint3D(point.X * scale, point.Y * scale, point.Z * scale),
                DirectionToAxisX = pattern.Geometry.DirectionX,
                DirectionToAxisY = pattern.Geometry.DirectionY
            };
            placed.Regenerate(true);
            lcs = placed;
        }

        /// <summary>Moves the coordinate system by the shift (document units).</summary>
        public static void Apply(LCS lcs, Direction shift, ModelFace face, BaseDirection axis)
        {
            if (lcs == null || shift == null)
                return;
            double scale = DocumentScale.GetScale(lcs.Document);
            lcs.Geometry.Origin = new BasePoint3D(lcs.Geometry.Origin.X + shift.X * scale, lcs.Geometry.Origin.Y + shift.Y * scale, lcs.Geometry.Origin.Z + shift.Z * scale);
        }

        /// <summary>A hole tool's diameter and depth (the distance and the extra).</summary>
        public static void Apply(Fragment3D fragment, IHoleLayoutSpec hole, Parameter distance, Parameter extra)
        {
            if (fragment == null || hole == null)
                return;
            ParameterWriter.Write(fragment, FragmentNames.Diameter, hole.GetDiameter());
            ParameterWriter.Write(fragment, FragmentNames.Depth, new Parameter(distance.Value + extra.Value));
        }

        /// <summary>A hole tool's pattern, hole and depth (the distance, the depth and the extra).</summary>
        public static void Apply(Fragment3D fragment, IHolePatternData settings, IHoleLayoutSpec hole, Parameter distance, Parameter depth, Parameter extra, double value)
        {
            Apply(fragment, hole, new Parameter(distance.Value + depth.Value), extra);
            if (fragment == null || settings == null)
                return;
            ParameterWriter.Write(fragment, Strings.StringTable.Text79(), settings.GetHorizontalCount());
            ParameterWriter.Write(fragment, Strings.StringTable.Text80(), settings.GetVerticalCount());
            ParameterWriter.Write(fragment, Strings.StringTable.Text66(), new Parameter(value));
        }
    }
}
