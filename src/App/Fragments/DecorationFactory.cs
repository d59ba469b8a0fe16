using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace App.Fragments
{
    /// <summary>
    /// Lines drawn over the view by 038's placement editor: a line from one
    /// point to another with arrowheads of the given size at none, one or both ends, each head made of the given number
    /// of strokes spread round the line.
    /// </summary>
    public class DecorationFactory
    {
        public enum ArrowStyle
        {
            None,
            Start,
            End,
            Both,
        }

        private static readonly DecorationFactory instance = new DecorationFactory();

        public static DecorationFactory GetInstance() => instance;

        public IEnumerable<DecorationLine> CreateArrowLines(Point3D start, Point3D end, double size, int strokes, ArrowStyle style)
        {
            var lines = new List<DecorationLine> { new DecorationLine(null, Vector(start), Vector(end)) };
            Direction along = end - start;
            if (along.Length < 1e-12)
                return lines;
            along = along.NormalizedVector();
            Direction side = Cross(along, System.Math.Abs(along.Z) < 0.9 ? new Direction(0, 0, 1) : new Direction(1, 0, 0)).NormalizedVector();
            Direction up = Cross(along, side);
            for (int i = 0; i < strokes; i++)
            {
                double angle = 2 * System.Math.PI * i / strokes;
                Direction spread = (side * System.Math.Cos(angle) + up * System.Math.Sin(angle)) * (size / 2);
                if (style == ArrowStyle.Both || style == ArrowStyle.End)
                    lines.Add(new DecorationLine(null, Vector(end), Vector(end - along * size + spread)));
                if (style == ArrowStyle.Both || style == ArrowStyle.Start)
                    lines.Add(new DecorationLine(null, Vector(start), Vector(start + along * size + spread)));
            }
            return lines;
        }

        private static Direction Cross(BaseDirection a, BaseDirection b) => new Direction(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        private static FloatVector Vector(BasePoint3D point) => new FloatVector((float)point.X, (float)point.Y, (float)point.Z);
    }
}
