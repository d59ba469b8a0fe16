// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Visual
{
    /// <summary>A shape the host draws over the model view, kept under its name.</summary>
    public class Decoration
    {
        public Decoration(string name) { Name = name; }

        public string Name { get; }

        public System.Drawing.Color Color { get; set; }

        public float LineWidth { get; set; }
    }
}
