using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// A 3D profile as the source of an extrusion: its key, its name, its contours as chains of curve segments and its
    /// surface (049's ProfileExtrusionOperation builds its wires from GetCurveChains(), compares
    /// GetKey() to know whether the profile changed, names itself after GetName() and keeps GetSurfaceData(); G.FragmentHelper.CreateProfileSource makes it).
    /// </summary>
    public class ConstraintSource
    {
        private readonly Profile profile;

        public ConstraintSource(Profile profile)
        {
            this.profile = profile;
        }

        /// <summary>The profile's key: the profile itself.</summary>
        public object GetKey() => profile;

        /// <summary>The profile's name.</summary>
        public string GetName() => profile?.Name;

        /// <summary>
        /// The profile's contours: one chain a contour edge, each a line segment between neighbouring points of the edge;
        /// none while the profile has no geometry.
        /// </summary>
        public C.CurveChain[] GetCurveChains()
        {
            var chains = new List<C.CurveChain>();
            if (profile?.Geometry?.WireContour is ModelBodies bodies)
            {
                foreach (ModelBody body in bodies)
                {
                    foreach (ModelEdge edge in body.Edges)
                    {
                        var segments = new List<C.CurveSegment>();
                        for (int i = 1; i < edge.Points.Count; i++)
                        {
                            if (edge.Points[i].Distance(edge.Points[i - 1]) > 0)
                                segments.Add(C.CurveSegment.Line(edge.Points[i - 1], edge.Points[i]));
                        }
                        if (segments.Count > 0)
                            chains.Add(new C.CurveChain(segments));
                    }
                }
            }
            return chains.ToArray();
        }

        private global::a.ProfileOptions options = global::a.ProfileOptions.G();

        /// <summary>Takes the options the section's points are taken with.</summary>
        public void SetOptions(global::a.ProfileOptions value) => options = value ?? global::a.ProfileOptions.G();

        /// <summary>The points of the profile's contours.</summary>
        public IEnumerable<Point3D> GetPoints(global::a.ProfileOptions value)
        {
            var points = new List<Point3D>();
            if (profile?.Geometry?.WireContour is ModelBodies bodies)
                foreach (ModelBody body in bodies)
                    foreach (ModelEdge edge in body.Edges)
                        points.AddRange(edge.Points);
            return points;
        }

        /// <summary>
        /// The box of the section (the contours' points in the profile's plane, its X axis across) turned by the angle
        /// (degrees); an empty box when the profile has no points.
        /// </summary>
        public TFlex.Drawing.Rectangle GetBounds(double angle, a.ProfileOptions value)
        {
            BasePlane plane = (profile?.Geometry?.Surface as BasePlaneSurface)?.Plane;
            var offsets = new List<B.PlanarOffset>();
            foreach (Point3D point in GetPoints(value ?? options))
            {
                if (plane == null)
                {
                    offsets.Add(new B.PlanarOffset(point.X, point.Y));
                    continue;
                }
                Direction x = plane.XAxis.NormalizedVector(), y = plane.Normal.CrossProduct(x).NormalizedVector();
                Direction d = point - plane.Origin;
                offsets.Add(new B.PlanarOffset(d.DotProduct(x), d.DotProduct(y)));
            }
            if (offsets.Count == 0)
                return new TFlex.Drawing.Rectangle(0, 0, 0, 0);
            var turned = offsets.ConvertAll(o => o.Rotate(new B.PlanarOffset(0, 0), global::B.AngleConverter.A(angle)));
            return new TFlex.Drawing.Rectangle(turned.Min(o => o.GetX()), turned.Min(o => o.GetY()), turned.Max(o => o.GetX()), turned.Max(o => o.GetY()));
        }

        /// <summary>The profile's surface.</summary>
        public c.ProfileSurfaceData GetSurfaceData() => new c.ProfileSurfaceData(profile?.Geometry?.Surface);
    }
}
