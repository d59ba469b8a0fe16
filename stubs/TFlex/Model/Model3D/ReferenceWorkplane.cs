// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class ReferenceWorkplane : Workplane
    {

        /// <summary>The name of the object in the fragment's source document.</summary>
        public string OriginalName { get; set; }
    }
}
