/*
 * Draws a rectangular grid on a plane as viewer decorations, on top of the normal vector and
 * origin point inherited from PlaneDecoration. BuildGridSegments produces the grid as pairs of 3D
 * end points: a border through three corners of a Width × Height rectangle centred on plane
 * coordinate (0, 0), plus interior lines every StepX and StepY. GetDecorations turns those pairs
 * into lines and then adds two axis lines through the plane origin, each with its own colour and
 * width. Nothing is cached, so each call rebuilds every segment from the current property values.
 */
namespace App.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using a;
    using global::Geometry;
    using c;
    using global::Fragments;
    using Localization2;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D.Visual;

    public class GridPlaneDecoration : PlaneDecoration
    {
        private Color color;

        /// <summary>
        /// Hides the inherited Color instead of overriding it. Grid lines read this value, but
        /// base.GetDecorations still reads the inherited one, so setting Color through a
        /// GridPlaneDecoration reference recolours only the grid and not the normal vector.
        /// </summary>
        public new Color Color
        {
            get => color;
            set => color = value;
        }

        private Color xAxisColor = Color.Blue;

        public Color XAxisColor
        {
            get => xAxisColor;
            set => xAxisColor = value;
        }

        private Color yAxisColor = Color.Red;

        public Color YAxisColor
        {
            get => yAxisColor;
            set => yAxisColor = value;
        }

        private float xAxisLineWidth = 1f;

        public float XAxisLineWidth
        {
            get => xAxisLineWidth;
            set => xAxisLineWidth = value;
        }

        private float yAxisLineWidth = 1f;

        public float YAxisLineWidth
        {
            get => yAxisLineWidth;
            set => yAxisLineWidth = value;
        }

        private double width = 1d;

        public double Width
        {
            get => width;
            set => width = value;
        }

        private double height = 1d;

        public double Height
        {
            get => height;
            set => height = value;
        }

        /// <summary>
        /// Must be positive: BuildGridSegments keeps adding StepX until the offset reaches Width,
        /// and a zero or negative step never gets there.
        /// </summary>
        private double stepX = .1;

        public double StepX
        {
            get => stepX;
            set => stepX = value;
        }

        private double stepY = .1;

        public double StepY
        {
            get => stepY;
            set => stepY = value;
        }

        public GridPlaneDecoration(BasePlane basePlane) : base(basePlane)
        {
            // Starts the grid colour at the colour the base constructor chose (Red in the
            // one-argument form), so both colours agree until one of them is changed.
            Color = base.Color;
        }

        public GridPlaneDecoration(BasePlane basePlane, Color color) : base(basePlane, color)
        {
            Color = base.Color;
        }

        public GridPlaneDecoration(BasePlane basePlane, Color color, float lineWidth, Color? pointColor = null,
            float? pointWidth = null)
            : base(basePlane, color, lineWidth, pointColor, pointWidth)
        {
            Color = base.Color;
        }

        public IEnumerable<KeyValuePair<BasePoint3D, BasePoint3D>> BuildGridSegments()
        {
            var lines = new List<KeyValuePair<BasePoint3D, BasePoint3D>>();
            var cp = new MateSectionPlane(Plane);

            // Corners come from cp.A at plane coordinates (−W/2, −H/2), (W/2, −H/2) and (−W/2,
            // H/2); for example, Width 2 and Height 1 give (−1, −0.5), (1, −0.5) and (−1, 0.5).
            var corner = cp.A(new Point2D(-Width / 2, -Height / 2));
            var cornerX = cp.A(new Point2D(Width / 2, -Height / 2));
            var cornerY = cp.A(new Point2D(-Width / 2, Height / 2));

            // The fourth corner is never stored. It is reached as cornerX + dir2, which closes the
            // right and top border edges.
            var dir = cornerX - corner;
            var dir2 = cornerY - corner;

            lines.Add(new KeyValuePair<BasePoint3D, BasePoint3D>(corner, cornerX));
            lines.Add(new KeyValuePair<BasePoint3D, BasePoint3D>(corner, cornerY));
            lines.Add(new KeyValuePair<BasePoint3D, BasePoint3D>(cornerX, cornerX + dir2));
            lines.Add(new KeyValuePair<BasePoint3D, BasePoint3D>(cornerY, cornerX + dir2));

            // Unit directions make the loop offsets lengths along each edge, while dir2 and dir
            // still give every line the full span of the other edge.
            var dir2_ = dir2.NormalizedVector();
            var dir_ = dir.NormalizedVector();

            // Lines run from offset StepX while it stays below Width; for example, Width 0.35 with
            // StepX 0.1 gives lines at 0.1, 0.2 and 0.3.
            for (var x = StepX; x < Width; x += StepX)
            {
                var p1 = corner + dir_ * x;
                var p2 = p1 + dir2;

                lines.Add(new KeyValuePair<BasePoint3D, BasePoint3D>(p1, p2));
            }

            for (var y = StepY; y < Height; y += StepY)
            {
                var p1 = corner + dir2_ * y;
                var p2 = p1 + dir;

                lines.Add(new KeyValuePair<BasePoint3D, BasePoint3D>(p1, p2));
            }

            return lines;
        }

        public override IEnumerable<Decoration> GetDecorations()
        {
            var decorations = new List<Decoration>();

            // Base decorations come first, so the result is the normal vector and origin point,
            // then the grid lines, then the two axes.
            decorations.AddRange(base.GetDecorations());

            foreach (var pair in BuildGridSegments())
            {
                // A fresh Guid makes each name differ on every call. Grid lines use this class's
                // Color but the inherited LineWidth.
                var line = new DecorationLine(string.Format(ResourceStrings.LookupString4438(), Guid.NewGuid()),
                    new FloatVector(pair.Key), new FloatVector(pair.Value))
                {
                    Color = Color,
                    LineWidth = LineWidth
                };

                decorations.Add(line);
            }

            var cp = new MateSectionPlane(Plane);

            // The two minus signs in start1 cancel, so the X axis runs from +Width/2 to −Width/2;
            // with Width 1 that is Origin + 0.5·XAxis to Origin − 0.5·XAxis. The Y axis runs the
            // other way along cp.b(), from −Height/2 to +Height/2.
            var start1 = cp.Origin + cp.XAxis * -this.Width / 2 * -1;
            var end1 = cp.Origin + cp.XAxis * -this.Width / 2;
            var start2 = cp.Origin + cp.b() * this.Height / 2 * -1;
            var end2 = cp.Origin + cp.b() * this.Height / 2;

            var axisX = new DecorationLine(string.Format(ResourceStrings.LookupString4439(), Guid.NewGuid()),
                new FloatVector(start1), new FloatVector(end1))
            { Color = XAxisColor, LineWidth = XAxisLineWidth };
            var axisY = new DecorationLine(string.Format(ResourceStrings.LookupString4440(), Guid.NewGuid()),
                new FloatVector(start2), new FloatVector(end2))
            { Color = YAxisColor, LineWidth = YAxisLineWidth };

            decorations.Add(axisX);
            decorations.Add(axisY);

            return decorations;
        }
    }
}
