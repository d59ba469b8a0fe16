// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class OnPointsWorkplane : Workplane
    {
        public OnPointsWorkplane(Document document) : base(document)
        {
        }

        public ModelPoint3D FirstPointOnWorkplane { get; set; }

        public ModelPoint3D SecondPointOnWorkplane { get; set; }

        public ModelPoint3D ThirdPointOnWorkplane { get; set; }

        public ModelPoint3D Location { get; set; }

        /// <summary>
        /// The plane through the three points: its X axis runs from the first point to the second, its normal is
        /// X × (third - first), and its origin is Location (the first point when no location is set).
        /// </summary>
        public override void Regenerate(bool updateOnly)
        {
            BasePoint3D first = Point(FirstPointOnWorkplane);
            Direction x = new Direction(Point(SecondPointOnWorkplane) - first).NormalizedVector();
            Direction normal = x.CrossProduct(Point(ThirdPointOnWorkplane) - first).NormalizedVector();
            Geometry.Plane = new ModelPlane(Point(Location) ?? first, normal, x);
            Geometry.Direction = new ModelDirection { X = normal.X, Y = normal.Y, Z = normal.Z };
        }

        public OnPointsWorkplane(Document document, Page page) : this(document)
        {
            Page = page;
        }

        private static BasePoint3D Point(ModelPoint3D point)
        {
            return point == null ? null : point as BasePoint3D ?? new BasePoint3D(point.X, point.Y, point.Z);
        }
    }
}
