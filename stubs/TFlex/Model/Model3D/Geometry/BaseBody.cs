// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseBody
    {
        public List<ModelFace> Faces { get; } = new List<ModelFace>();

        /// <summary>The loops that bound the body's sheet: one outer loop and any inner ones.</summary>
        public List<BaseLoop> Loops { get; } = new List<BaseLoop>();

        /// <summary>The box around the body's face vertices and (for a model body) its edges' points; null when it has none.</summary>
        public Box3D FindBoundBox()
        {
            List<BasePoint3D> points = new List<BasePoint3D>();
            foreach (ModelFace face in Faces)
            {
                foreach (BaseVertex vertex in face.Vertices)
                {
                    points.Add(vertex.Point);
                }
            }
            if (this is ModelBody body)
            {
                foreach (ModelEdge edge in body.Edges)
                {
                    points.AddRange(edge.GetPolyline());
                }
            }
            if (points.Count == 0)
            {
                return null;
            }
            Box3D box = new Box3D();
            box.Minimum = new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
            box.Maximum = new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z));
            return box;
        }
    }
}
