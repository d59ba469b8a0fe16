using System;
using G;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace BendedMetalFavorites
{
    /// <summary>
    /// The radius a bent beam's picked points ask for (the placement command
    /// shows it in the radius input and refuses a pick whose radius is above the radius limit): by two or three points
    /// the arc through the start and end point is at least half their distance, in the document's units; one point gives
    /// no radius (0). The points lie on the beam's fix line; the radius is given for the chosen fibre: the inner one half
    /// the section's extent in the bend's plane less, the outer one half more. The extent is the section's height turned
    /// by the profile's rotation (degrees) towards its width.
    /// </summary>
    public static class GeometryCalculator
    {
        public static double CalculateRadius(Document document, double height, InsertTypeKind insertType, InsertMethod method, double width, Parameter rotation, ModelPoint3D start, ModelPoint3D end)
        {
            if (method == InsertMethod.OnePoint || start == null || end == null)
                return 0d;
            double scale = document == null ? 1d : new UnitConverter(document).Scale;
            double dx = end.X - start.X, dy = end.Y - start.Y, dz = end.Z - start.Z;
            double radius = Math.Sqrt(dx * dx + dy * dy + dz * dz) / 2d / (scale == 0d ? 1d : scale);
            double angle = (rotation?.Value ?? 0d) * Math.PI / 180d;
            double extent = height * Math.Abs(Math.Cos(angle)) + width * Math.Abs(Math.Sin(angle));
            switch (insertType)
            {
                case InsertTypeKind.Inner:
                    return radius - extent / 2d;
                case InsertTypeKind.Outer:
                    return radius + extent / 2d;
            }
            return radius;
        }
    }
}
