// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A work plane.</summary>
    public class Workplane : Object3D
    {
        protected Workplane() { }

        public Workplane(Document document) : base(document)
        {
        }

        public WorkplaneGeometry Geometry { get; } = new WorkplaneGeometry();

        /// <summary>The page that holds the 2D outlines drawn on the workplane.</summary>
        public Page Page { get; set; }
    }
}
