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
        public Operation() { }
        public string DisplayName { get; set; }

        /// <summary>The stand-in operations have no bodies, so a ray never hits one.</summary>
        public static bool RayTest(Operation operation, FloatVector origin, FloatVector direction, ref Geometry.Point3D point, ref double distance)
        {
            point = null;
            distance = 0;
            return false;
        }

        /// <summary>The operation that holds this one as a part of it; null when it stands alone.</summary>
        public Operation TopOperation { get; set; }
    }
}
