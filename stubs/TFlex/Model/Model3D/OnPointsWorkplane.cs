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

        public BasePoint3D FirstPointOnWorkplane { get; set; }

        public BasePoint3D SecondPointOnWorkplane { get; set; }

        public BasePoint3D ThirdPointOnWorkplane { get; set; }

        public BasePoint3D Location { get; set; }

        /// <summary>
        /// The plane through the three points: its X axis runs from the first point to the second, its normal is
        /// X × (third - first), and its origin is Location (the first point when no location is set).
        /// </summary>
        public override void Regenerate(bool full)
        {
            Direction x = new Direction(SecondPointOnWorkplane - FirstPointOnWorkplane).NormalizedVector();
            Direction normal = x.CrossProduct(ThirdPointOnWorkplane - FirstPointOnWorkplane).NormalizedVector();
            Geometry.Plane = new ModelPlane(Location ?? FirstPointOnWorkplane, normal, x);
            Geometry.Direction = normal;
        }
    }
}
