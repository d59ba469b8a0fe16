// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// A profile made of the outlines on the page of its workplane: one edge per outline, laid on the workplane's plane, and one
    /// planar face with the plane's normal.
    /// </summary>
    public class SketchProfile : Profile
    {
        public SketchProfile(Document document) : base(document)
        {
        }

        public Workplane WorkSurface { get; set; }

        public IList<Outline> GetOutlines() => Document.GetObjects().OfType<Outline>().Where(x => x.Page != null && x.Page == WorkSurface?.Page).ToList();

        public override ProfileGeometry Geometry
        {
            get
            {
                Plane plane = WorkSurface.Geometry.Plane;
                var edges = new List<ModelEdge>();
                foreach (Outline outline in GetOutlines())
                {
                    edges.Add(new ModelEdge(outline.GetPoints().Select(p => new Point3D(
                        plane.Origin.X + p.X * plane.XDirection.X + p.Y * plane.YDirection.X,
                        plane.Origin.Y + p.X * plane.XDirection.Y + p.Y * plane.YDirection.Y,
                        plane.Origin.Z + p.X * plane.XDirection.Z + p.Y * plane.YDirection.Z)).ToList()));
                }
                List<Point3D> points = edges.SelectMany(x => x.Points).ToList();
                BoundingBox box = points.Count == 0 ? null : new BoundingBox(
                    new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                    new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)));
                var bodies = new ModelBodies(new ModelBody(new[] { new ModelFace(new FaceGeometry(plane.Normal)) }, edges));
                return new ProfileGeometry(new ModelPlaneSurface(plane), box, bodies, bodies);
            }
        }
    }
}
