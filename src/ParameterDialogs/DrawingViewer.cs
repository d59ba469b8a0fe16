using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using BoltLayouts;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    /// The bolt-layout drawing of the favourites window: a WinForms control
    /// showing a page of a drawing with the layout its options name: the schematic bolts of the array's kind (the
    /// option's value is the kind's number), as the layout calculator places them for two by three bolts or six on the
    /// circle. GetDialogControl() is its dialog control, ApplyUpdate(update) shows another page and options, AddUpdatedHandler(handler) is told when it is
    /// resized.
    /// </summary>
    public class DrawingViewer : UserControl
    {
        private readonly NativeControl host;
        private RoutedEventHandler updated;

        public DrawingViewer(string drawing, string page, BoltSizeOption[] options)
        {
            this.Drawing = drawing;
            this.Page = page;
            this.Options = options ?? new BoltSizeOption[0];
            this.DoubleBuffered = true;
            this.host = new NativeControl(drawing, new WinFormsWindow(this), 180);
        }

        public string Drawing { get; }

        public string Page { get; private set; }

        public BoltSizeOption[] Options { get; private set; }

        public BaseControl GetDialogControl() => this.host;

        public void AddUpdatedHandler(RoutedEventHandler handler) => this.updated += handler;

        public void ApplyUpdate(DrawingUpdate update)
        {
            this.Page = update.Page;
            this.Options = update.Options;
            this.Invalidate();
        }

        /// <summary>The schematic bolts of the kind the options name (none when no option names one).</summary>
        public List<PointF> Bolts()
        {
            BoltSizeOption option = this.Options.FirstOrDefault(o => int.TryParse(o.Value, out _));
            if (option == null)
                return new List<PointF>();
            int kind = int.Parse(option.Value);
            return LayoutCalculator.Positions(kind, 3, 2, 6, new[] { 1d }, new[] { 1d }, 2d);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.updated?.Invoke(this, new RoutedEventArgs());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<PointF> bolts = this.Bolts();
            if (bolts.Count == 0 || this.ClientSize.Width <= 0 || this.ClientSize.Height <= 0)
                return;
            float x0 = bolts.Min(p => p.X) - 1f, y0 = bolts.Min(p => p.Y) - 1f;
            float x1 = bolts.Max(p => p.X) + 1f, y1 = bolts.Max(p => p.Y) + 1f;
            float scale = Math.Min(this.ClientSize.Width / (x1 - x0), this.ClientSize.Height / (y1 - y0));
            using (var pen = new Pen(this.ForeColor))
            {
                foreach (PointF bolt in bolts)
                {
                    float x = (bolt.X - x0) * scale, y = this.ClientSize.Height - (bolt.Y - y0) * scale;
                    e.Graphics.DrawEllipse(pen, x - scale / 4f, y - scale / 4f, scale / 2f, scale / 2f);
                }
            }
        }
    }
}
