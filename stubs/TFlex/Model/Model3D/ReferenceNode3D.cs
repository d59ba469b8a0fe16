// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class ReferenceNode3D : Node3D
    {
        /// <summary>The name of the node the reference was made from.</summary>
        public string OriginalName { get; set; }
    }
}
