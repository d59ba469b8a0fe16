using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A 2D node; its position is in the document's units.</summary>
    public abstract class Node : ModelObject
    {
        protected Node(Document document) : base(document)
        {
        }

        public abstract TFlex.Drawing.Point Position { get; }

        public Page Page { get; set; }

        public double AbsX => Position.X;

        public double AbsY => Position.Y;
    }
}
