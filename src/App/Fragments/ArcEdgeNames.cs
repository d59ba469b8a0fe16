using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// The names 006's railing code calls an arc segment's own members by (056's ArcEdge): its parameterless methods
    /// named on after GeometryEntity's (J, j, K: the circle, the direction flag and the end directions recomputed from
    /// the points; its centre, middle point and radius read here under the railing code's names).
    /// </summary>
    public static class ArcEdgeNames
    {
        public static void J(this ArcEdge x) => x.UpdateDCircle();

        /// <summary>The arc's centre (f(); "at least the radius from f()" in ModelDocument) and middle point (F()), and the
        /// centre set (C(point)): an arc's own names, standing over GeometryEntity's f()/F() for arcs.</summary>
        public static BasePoint3D f(this ArcEdge x) => x.Center;

        public static BasePoint3D F(this ArcEdge x) => x.MidPoint;

        public static void C(this ArcEdge x, BasePoint3D center) => x.Center = center;

        public static BasePoint3D GetStartPoint(this ArcEdge x) => x.StartPoint;

        public static BasePoint3D GetEndPoint(this ArcEdge x) => x.EndPoint;

        public static BasePoint3D GetMidPoint(this ArcEdge x) => x.MidPoint;
    }
}
