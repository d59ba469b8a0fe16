// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Visual
{
    public class DecorationLine : Decoration
    {
        public DecorationLine(string name, FloatVector start, FloatVector end) : base(name) { Start = start; End = end; }
        public FloatVector Start { get; }
        public FloatVector End { get; }
    }
}
