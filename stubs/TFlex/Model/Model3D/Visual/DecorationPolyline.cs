// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Visual
{
    /// <summary>A polyline the host draws over the model view through the given points.</summary>
    public class DecorationPolyline : Decoration
    {
        public DecorationPolyline(string name, Point3D[] points) : base(name)
        {
            Points = points;
        }

        public Point3D[] Points { get; }

        public DecorationPolyline(string name, BasePoint3D[] points) : this(name, System.Array.ConvertAll(points, p => new Point3D(p)))
        {
        }
    }
}
