using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ParameterDialogs.Localization;

namespace I
{
    /// <summary>
    /// The bolt-layout drawing of the layout panels: a WinForms control that
    /// keeps the named values its panel writes (SetValue(name, value)) on the page it chose (SetPage(page)), and draws the layout
    /// from them: the bolts of the array's kind with its counts, distances, pitch-circle diameter and rotation, each
    /// bolt a hole of the written diameter, in the part of the plane set by SetWindow(x0, y0, x1, y1). OpenDrawing(drawing, page, ...)
    /// opens the drawing, SetKind(kind) switches it to a kind's form, CloseDrawing() closes it.
    /// </summary>
    public class HostControl : UserControl
    {
        private readonly Dictionary<string, double> values = new Dictionary<string, double>();
        private RectangleF window = new RectangleF(-100f, -100f, 200f, 200f);

        public HostControl()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>The open drawing, or null when none is.</summary>
        public string Drawing { get; private set; }

        /// <summary>The page the values are written on.</summary>
        public string Page { get; private set; }

        /// <summary>The kind whose form is shown.</summary>
        public string Kind { get; private set; }

        /// <summary>Whether the drawing can be edited in place.</summary>
        public bool Editable { get; private set; }

        /// <summary>How often the written values were applied to the drawing.</summary>
        public int Regenerations { get; private set; }

        public void OpenDrawing(string drawing, string page, bool visible, bool fit)
        {
            this.Drawing = drawing;
            this.Page = page;
            this.Visible = visible;
            if (fit)
                this.FitToDrawing();
        }

        public void SetEditable(bool editable) => this.Editable = editable;

        public void SetPage(string page) => this.Page = page;

        public void SetValue(string name, double value) => this.values[name] = value;

        public void SetKind(string kind) => this.Kind = kind;

        /// <summary>Fits the view to the whole drawing.</summary>
        public void FitToDrawing() => this.window = new RectangleF(-100f, -100f, 200f, 200f);

        /// <summary>Redraws.</summary>
        public void Redraw() => this.Invalidate();

        /// <summary>Applies the written values to the drawing.</summary>
        public void ApplyValues() => this.Regenerations++;

        public int GetClientWidth() => this.ClientSize.Width;

        public int GetClientHeight() => this.ClientSize.Height;

        public void SetWindow(double x0, double y0, double x1, double y1) => this.window = RectangleF.FromLTRB((float)x0, (float)y0, (float)x1, (float)y1);

        public void CloseDrawing()
        {
            this.Drawing = null;
            this.values.Clear();
            this.Invalidate();
        }

        private double Get(string name, double otherwise = 0d) => this.values.TryGetValue(name, out double value) ? value : otherwise;

        /// <summary>The bolts the written values make.</summary>
        public List<PointF> Bolts()
        {
            var dh = Enumerable.Range(1, 7).Select(i => Get(StringTable.GetString37() + i, 0d));
            var dv = Enumerable.Range(1, 7).Select(i => Get(StringTable.GetString38() + i, 0d));
            List<PointF> bolts = BoltLayouts.LayoutCalculator.Positions((int)Get(StringTable.GetString29()), (int)Get(StringTable.GetString30(), 1d), (int)Get(StringTable.GetString31(), 1d), (int)Get(StringTable.GetString32(), 1d), dh, dv, Get(StringTable.GetString47()));
            double angle = Get(StringTable.GetString46()) * Math.PI / 180d;
            return bolts.Select(p => new PointF((float)(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle)), (float)(p.X * Math.Sin(angle) + p.Y * Math.Cos(angle)))).ToList();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.Drawing == null || this.window.Width <= 0f || this.window.Height <= 0f || this.ClientSize.Width <= 0 || this.ClientSize.Height <= 0)
                return;
            float scale = Math.Min(this.ClientSize.Width / this.window.Width, this.ClientSize.Height / this.window.Height);
            float radius = (float)Math.Max(1d, Get(StringTable.GetString44(), 18d) / 2d) * scale;
            using (var pen = new Pen(this.ForeColor))
            {
                foreach (PointF bolt in this.Bolts())
                {
                    float x = (bolt.X - this.window.Left) * scale;
                    float y = this.ClientSize.Height - (bolt.Y - this.window.Top) * scale;
                    e.Graphics.DrawEllipse(pen, x - radius, y - radius, 2f * radius, 2f * radius);
                    e.Graphics.DrawLine(pen, x - radius, y, x + radius, y);
                    e.Graphics.DrawLine(pen, x, y - radius, x, y + radius);
                }
            }
        }
    }
}
