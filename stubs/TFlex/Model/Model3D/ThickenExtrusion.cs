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
            Куда_угодно,
            SymmetryThroghAll,
            Middle
        }

        public ThickenExtrusion(Document document) : base(document)
        {
        }

        public List<ModelContour> Profile { get; } = new List<ModelContour>();

        public LengthValue LengthType { get; set; }

        public Parameter ForwardLength { get; set; } = new Parameter(0.0);

        public Parameter BackwardLength { get; set; } = new Parameter(0.0);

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
                        var body = new ModelBody();
                        foreach (ModelFace face in contour[i].Faces)
                        {
                            var turned = new ModelFace();
                            turned.Geometry.PlaneDirection = new ModelDirection(face.Geometry.PlaneDirection * sign);
                            body.Faces.Add(turned);
                        }
                        body.Edges = body.Edges.Concat(contour[i].Edges).ToArray();
                        bodies.Add(body);
                    }
                }
                return new OperationGeometry(new ModelBodies(bodies.ToArray()));
            }
        }
    }
}
