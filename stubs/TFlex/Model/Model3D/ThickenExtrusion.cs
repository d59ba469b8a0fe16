// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// An extrusion of a sheet profile by ForwardLength along the profile's normal. Its sheet has the faces of the profile; a
    /// negative length turns their normals round.
    /// </summary>
    public class ThickenExtrusion : Extrusion
    {
        public enum LengthValue
        {
            Куда_угодно
        }

        public ThickenExtrusion(Document document) : base(document)
        {
        }

        public List<ModelContour> Profile { get; } = new List<ModelContour>();

        public LengthValue LengthType { get; set; }

        public TFlex.Model.Parameter ForwardLength { get; set; } = new TFlex.Model.Parameter(0);

        public OperationGeometry Geometry
        {
            get
            {
                double sign = ForwardLength.Value < 0 ? -1 : 1;
                var bodies = new List<ModelBody>();
                foreach (ModelBodies contour in Profile.OfType<ModelBodies>())
                {
                    for (int i = 0; i < contour.Count; i++)
                    {
                        bodies.Add(new ModelBody(contour[i].Faces.Select(f => new ModelFace(new FaceGeometry(new Direction(
                            f.Geometry.PlaneDirection.X * sign, f.Geometry.PlaneDirection.Y * sign, f.Geometry.PlaneDirection.Z * sign)))), contour[i].Edges));
                    }
                }
                return new OperationGeometry(new ModelBodies(bodies.ToArray()));
            }
        }
    }
}
