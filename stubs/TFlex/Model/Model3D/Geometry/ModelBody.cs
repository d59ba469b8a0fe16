// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelBody : BaseBody
    {

    

        /// <summary>Whether the body, taken as a wire, is closed.</summary>
        public bool IsClosedIfWire { get; set; }

        /// <summary>The vertices of the body, taken as a wire, in order along it.</summary>
        public BaseVertices Vertices { get; set; } = new BaseVertices();

        protected override IEnumerable<BasePoint3D> KnownPoints()
        {
            for (int i = 0; i < Vertices.Length; i++)
                if (Vertices[i]?.Point != null)
                    yield return Vertices[i].Point;
        }
    }
}
