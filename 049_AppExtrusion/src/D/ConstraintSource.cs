using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// A 3D profile as the source of an extrusion: its key, its name, its contours as chains of curve segments and its
    /// surface (written for the build from its callers: 049's ProfileExtrusionOperation builds its wires from d(), compares
    /// A() to know whether the profile changed, names itself after e() and keeps F(); G.FragmentHelper.A makes it).
    /// </summary>
    public class ConstraintSource
    {
        private readonly Profile profile;

        public ConstraintSource(Profile profile)
        {
            this.profile = profile;
        }

        /// <summary>The profile's key: the profile itself.</summary>
        public object A() => profile;

        /// <summary>The profile's name.</summary>
        public string e() => profile?.Name;

        /// <summary>
        /// The profile's contours: one chain a contour edge, each a line segment between neighbouring points of the edge;
        /// none while the profile has no geometry.
        /// </summary>
        public C.CurveChain[] d()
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

        /// <summary>The profile's surface.</summary>
        public c.ProfileSurfaceData F() => new c.ProfileSurfaceData(profile?.Geometry?.Surface);
    }
}
