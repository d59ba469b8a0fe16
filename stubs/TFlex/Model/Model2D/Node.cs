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

        /// <summary>The node's position (as Position).</summary>
        public TFlex.Drawing.Point Coordinates => Position;

        /// <summary>The distance from the node to the point.</summary>
        public double GetDistance(TFlex.Drawing.Point point) => System.Math.Sqrt((Position.X - point.X) * (Position.X - point.X) + (Position.Y - point.Y) * (Position.Y - point.Y));

        public double AbsX => Position.X;

        public double AbsY => Position.Y;
    }
}
