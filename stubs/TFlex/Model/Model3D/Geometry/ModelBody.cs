// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelBody : BaseBody
    {
        public List<ModelFace> Faces { get; } = new List<ModelFace>();

        public ModelEdge[] Edges { get; set; } = new ModelEdge[0];
    
        /// <summary>The loops that bound the body's sheet: one outer loop and any inner ones.</summary>
        public List<BaseLoop> Loops { get; } = new List<BaseLoop>();

        /// <summary>Whether the body, taken as a wire, is closed.</summary>
        public bool IsClosedIfWire { get; set; }
    }
}
