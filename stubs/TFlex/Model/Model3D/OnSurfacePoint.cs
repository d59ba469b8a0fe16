// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class OnSurfacePoint : Node3D
    {
        public OnSurfacePoint(Document document) : base(document)
        {
        }

        /// <summary>The surface the point lies on.</summary>
        public Geometry.BaseSurface Surface { get; set; }

        /// <summary>The point's first surface parameter.</summary>
        public Parameter U { get; set; }

        /// <summary>The point's second surface parameter.</summary>
        public Parameter V { get; set; }

        /// <summary>The first surface parameter under its other name (the same value as U).</summary>
        public Parameter ParameterU { get => U; set => U = value; }

        /// <summary>The second surface parameter under its other name (the same value as V).</summary>
        public Parameter ParameterV { get => V; set => V = value; }
    }
}
