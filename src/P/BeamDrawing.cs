using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace P
{
    /// <summary>
    /// The 2D drawing of a cut sheet's bar: placed by its lower-left (reference 9) and upper-right (reference 10)
    /// nodes, it draws the bar as a rectangle scaled to fit between them (the bar's length along x, its width along
    /// y) and each cut as a line across it, slanted by the cut's angle (degrees from square).
    /// </summary>
    public class BeamDrawing : Object2D
    {
        private readonly BeamDrawingProxy proxy;
        private readonly Dictionary<int, Node> references = new Dictionary<int, Node>();

        public BeamDrawing(Document document, BeamDrawingProxy proxy) : base(document)
        {
            this.proxy = proxy;
        }

        /// <summary>The drawn lines in page coordinates, as (x1, y1, x2, y2); made when both corners are set.</summary>
        public List<(double, double, double, double)> Lines { get; } = new List<(double, double, double, double)>();

        public override TFlex.Drawing.Rectangle BoundRect
        {
            get
            {
                if (!references.TryGetValue(9, out Node lower) || !references.TryGetValue(10, out Node upper))
                    return new TFlex.Drawing.Rectangle(0, 0, 0, 0);
                return new TFlex.Drawing.Rectangle(lower.Position.X, lower.Position.Y, upper.Position.X, upper.Position.Y);
            }
        }

        public void SetReference(int index, Node node)
        {
            references[index] = node;
            if (references.ContainsKey(9) && references.ContainsKey(10))
                Draw();
        }

        private void Draw()
        {
            Lines.Clear();
            TFlex.Drawing.Rectangle frame = BoundRect;
            double length = proxy.Length;
            double width = proxy.Dimensions.Count > 0 ? proxy.Dimensions[0].Item2 : 0.0;
            if (length <= 0 || frame.Width <= 0)
                return;
            double scale = width > 0 ? Math.Min(frame.Width / length, Math.Abs(frame.Height) / width) : frame.Width / length;
            double x0 = frame.Left, y0 = frame.Bottom, drawnWidth = width * scale;
            Lines.Add((x0, y0, x0 + length * scale, y0));
            Lines.Add((x0 + length * scale, y0, x0 + length * scale, y0 + drawnWidth));
            Lines.Add((x0 + length * scale, y0 + drawnWidth, x0, y0 + drawnWidth));
            Lines.Add((x0, y0 + drawnWidth, x0, y0));
            foreach ((double position, double angle) in proxy.CutAngles)
            {
                double x = x0 + position * scale;
                double shift = Math.Tan(angle * Math.PI / 180.0) * drawnWidth;
                Lines.Add((x, y0, x + shift, y0 + drawnWidth));
            }
        }
    }
}
