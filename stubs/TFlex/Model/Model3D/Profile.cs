using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D profile.</summary>
    public class Profile : Construction3D
    {
        public Profile(Document document) : base(document)
        {
        }

        public ProfileGeometry Geometry { get; protected set; }
    }
}
