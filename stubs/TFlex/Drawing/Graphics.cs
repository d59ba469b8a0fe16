// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Drawing
{
    public class Graphics
    {
        /// <summary>The polylines drawn, in order.</summary>
        public List<TFlex.Drawing.Polyline> DrawnPolylines { get; } = new List<TFlex.Drawing.Polyline>();

        public void Polyline(TFlex.Drawing.Polyline polyline)
        {
            DrawnPolylines.Add(polyline);
        }

        /// <summary>The lines drawn, in order, each as its start and end.</summary>
        public List<Point[]> DrawnLines { get; } = new List<Point[]>();

        public void Line(Point start, Point end)
        {
            DrawnLines.Add(new[] { start, end });
        }

        /// <summary>The circles drawn, in order, each as its centre and radius.</summary>
        public List<Tuple<Point, double>> DrawnCircles { get; } = new List<Tuple<Point, double>>();

        public void Circle(Point center, double radius)
        {
            DrawnCircles.Add(Tuple.Create(center, radius));
        }

        /// <summary>The arcs drawn, in order, each as its start, middle and end point.</summary>
        public List<Point[]> DrawnArcs { get; } = new List<Point[]>();

        public void Arc3Points(Point start, Point middle, Point end)
        {
            DrawnArcs.Add(new[] { start, middle, end });
        }
    
        /// <summary>The colour index of what is drawn next.</summary>
        public int Color { get; set; }

        /// <summary>The font size of the texts drawn next.</summary>
        public double FontSize { get; set; }

        /// <summary>The line width of what is drawn next.</summary>
        public double LineWidth { get; private set; }

        /// <summary>The font of the texts drawn next.</summary>
        public string FontName { get; private set; }

        public void SetLineWidth(double width) => LineWidth = width;

        public void SetFontName(string name) => FontName = name;

        /// <summary>The rectangles drawn (outlined or filled), in order.</summary>
        public List<Rectangle> DrawnRectangles { get; } = new List<Rectangle>();

        public void Rectangle(Rectangle rectangle) => DrawnRectangles.Add(rectangle);

        public void FillRectangle(Rectangle rectangle) => DrawnRectangles.Add(rectangle);

        /// <summary>The polylines filled, in order.</summary>
        public List<Polyline> FilledPolylines { get; } = new List<Polyline>();

        public void Fill(Polyline polyline) => FilledPolylines.Add(polyline);

        /// <summary>Draws a line with arrows at its ends (drawn as its line).</summary>
        public void ArrowLine(Point start, Point end, double startKind, double startSize, double endKind, double endSize) => DrawnLines.Add(new[] { start, end });

        /// <summary>The texts drawn, in order, each with where it stands.</summary>
        public List<Tuple<Point, string>> DrawnTexts { get; } = new List<Tuple<Point, string>>();

        public void DrawText(Point at, string text) => DrawnTexts.Add(Tuple.Create(at, text));
    }
}
