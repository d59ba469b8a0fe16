// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// A profile made of the outlines on the page of its workplane: one edge per outline, laid on the workplane's plane, and
    /// one planar face with the plane's normal. Its points are in model units (the page's units times the document's unit
    /// scale).
    /// </summary>
    public class SketchProfile : Profile
    {
        public SketchProfile(Document document) : base(document)
        {
        }

        public Workplane WorkSurface { get; set; }

        public IList<Outline> GetOutlines() => Document.Objects.OfType<Outline>().Where(x => x.Page != null && x.Page == WorkSurface?.Page).ToList();

        public override void Regenerate(bool updateOnly)
        {
            BasePlane plane = WorkSurface.Geometry.Plane;
            BaseDirection x = plane.XAxis.NormalizedVector();
            BaseDirection y = plane.Normal.CrossProduct(x).NormalizedVector();
            double scale = new UnitConverter(Document).Scale;
            var body = new ModelBody();
            foreach (Outline outline in GetOutlines())
            {
                var edge = new ModelEdge();
                edge.Points.AddRange(outline.GetPoints().Select(p => new Point3D(
                    plane.Origin.X + (p.X * x.X + p.Y * y.X) * scale,
                    plane.Origin.Y + (p.X * x.Y + p.Y * y.Y) * scale,
                    plane.Origin.Z + (p.X * x.Z + p.Y * y.Z) * scale)));
                body.Edges = body.Edges.Append(edge).ToArray();
            }
            var face = new ModelFace();
            face.Geometry.PlaneDirection = new ModelDirection(plane.Normal);
            body.Faces.Add(face);
            List<Point3D> points = body.Edges.SelectMany(e => e.Points).ToList();
            BaseBox box = points.Count == 0 ? new BaseBox() : new BaseBox
            {
                Minimum = new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Maximum = new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z))
            };
            var bodies = new ModelBodies(body);
            Geometry = new ProfileGeometry(new ModelPlaneSurface(plane), box, bodies, bodies);
        }
    }
}
