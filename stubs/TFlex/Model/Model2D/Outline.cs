// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System;

namespace TFlex.Model.Model2D
{
    /// <summary>A line of a page; a profile on a workplane is built from the outlines of its page.</summary>
    public abstract class Outline : Object2D
    {
        protected Outline(Document document) : base(document)
        {
        }

        public Page Page { get; set; }

        /// <summary>Points along the outline, from its start to its end, in the document's units.</summary>
        public abstract IList<TFlex.Drawing.Point> GetPoints();

        public ObjectGeometry Geometry { get; set; }

        public ObjectGeometry ModelGeometry => Geometry;

        public ObjectGeometryType GeometryType { get; set; }

        /// <summary>The box of the outline's points.</summary>
        public override TFlex.Drawing.Rectangle BoundRect
        {
            get
            {
                IList<TFlex.Drawing.Point> points = GetPoints();
                double left = double.MaxValue, bottom = double.MaxValue, right = double.MinValue, top = double.MinValue;
                foreach (TFlex.Drawing.Point p in points)
                {
                    left = Math.Min(left, p.X);
                    right = Math.Max(right, p.X);
                    bottom = Math.Min(bottom, p.Y);
                    top = Math.Max(top, p.Y);
                }
                return new TFlex.Drawing.Rectangle(left, top, right, bottom);
            }
        }

        public OutlineStyle Style { get; set; }

        public OutlineType SubType { get; set; }

        public bool Visible { get; set; } = true;

        public Layer Layer { get; set; }

        /// <summary>The outline's colour number.</summary>
        public Parameter Color { get; set; }

        /// <summary>The outline's drawing level.</summary>
        public Parameter Level { get; set; }

        /// <summary>The name of the hatch pattern the outline belongs to.</summary>
        public string PatternName { get; set; }

        /// <summary>The width the outline is drawn with.</summary>
        public double LineWidth { get; set; }
    }
}
