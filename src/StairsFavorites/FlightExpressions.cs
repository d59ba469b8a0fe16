using System;
using System.Globalization;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace StairsFavorites
{
    /// <summary>
    /// The expressions the stair command writes into a flight from its picks
    /// (its callers set the flight's height, length and width variables to them): from the two placement nodes the height
    /// (their vertical distance) and length (their horizontal distance), from the two side points the width
    /// (their distance), in millimetres (the nodes' coordinates are in metres).
    /// </summary>
    internal static class FlightExpressions
    {
        public static string Height(ModelObject first, ModelObject second) => Format(Math.Abs(Point(second).Z - Point(first).Z));

        public static string Length(ModelObject first, ModelObject second)
        {
            var p1 = Point(first);
            var p2 = Point(second);
            return Format(Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y)));
        }

        public static string Width(ModelObject first, ModelObject second) => Format(Point(first).Distance(Point(second)));

        private static TFlex.Model.Model3D.Geometry.BasePoint3D Point(ModelObject modelObject) =>
            (modelObject as Node3D)?.Geometry.Point ?? new TFlex.Model.Model3D.Geometry.BasePoint3D(0, 0, 0);

        private static string Format(double metres) => (metres * 1000d).ToString("R", CultureInfo.InvariantCulture);
    }
}
