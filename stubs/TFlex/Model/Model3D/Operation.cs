using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D operation.</summary>
    public class Operation : Object3D
    {
        public Operation(Document document) : base(document)
        {
        }
        public string DisplayName { get; set; }

        /// <summary>The stand-in operations have no bodies, so a ray never hits one.</summary>
        public static bool RayTest(Operation operation, FloatVector origin, FloatVector direction, ref Geometry.Point3D point, ref double distance)
        {
            point = null;
            distance = 0;
            return false;
        }

        /// <summary>
        /// Casts a ray from the origin along the direction at the faces of the operation's bodies and gives the
        /// distances along the ray where it meets them (in the order of the faces); false when it meets none.
        /// </summary>
        public static bool RayTest(Operation operation, Geometry.BasePoint3D origin, Geometry.BaseDirection direction, List<double> distances)
        {
            Geometry.ModelBodies bodies = operation?.Geometry?.Solid;
            if (bodies == null || origin == null || direction == null || distances == null)
                return false;
            var ray = new Geometry.LineCurve(new Geometry.Axis(origin, direction));
            var along = new Geometry.Interval(0.0, double.MaxValue);
            foreach (Geometry.ModelBody body in bodies)
                foreach (Geometry.ModelFace face in body.Faces)
                {
                    Geometry.IntersectCurveSurfaceData hits = face.Surface?.IntersectCurve(ray, along, true);
                    for (uint i = 0; hits != null && i < hits.Length; i++)
                        distances.Add(hits[i].Param);
                }
            return distances.Count > 0;
        }

        /// <summary>The operation that holds this one as a part of it; null when it stands alone.</summary>
        public Operation TopOperation { get; set; }

        /// <summary>The bodies the operation makes; a plain stand-in operation makes none.</summary>
        public virtual OperationGeometry Geometry => new OperationGeometry(new Geometry.ModelBodies());

        public bool Visible { get; set; } = true;

        /// <summary>Whether the operation is shown in the 3D scene.</summary>
        public bool InScene => Visible && VisibleInScene;

        public Suppression Suppression { get; set; } = new Suppression(false);

        /// <summary>The operation whose body this one belongs to: the top operation when asked for, else itself.</summary>
        public Operation FindBodyOwner(bool top) => top && TopOperation != null ? TopOperation : this;

        /// <summary>The operation's real property of that name; a plain operation has none, so null.</summary>
        public virtual double? GetRealProperty(string name) => null;

        /// <summary>The body the operation belongs to; null while it belongs to none.</summary>
        public BodyPart Body { get; set; }
    
        /// <summary>The stand-in operations have no bodies, so a ray hits nothing and no lengths are added.</summary>
        public static bool RayTest(Operation operation, Geometry.ModelPoint3D origin, Geometry.BaseDirection direction, List<double> lengths)
        {
            return false;
        }

        /// <summary>Whether the operation stands at the top of the model tree.</summary>
        public bool TopLevel { get; set; }
    }
}
