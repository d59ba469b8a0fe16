using System.Drawing;
using System.Windows.Forms;

namespace App.Controls
{
    /// <summary>
    /// A folding container control of the panels: a header strip with a caption and an
    /// image above the content; Safe mode shows the content (the panel is open), Fast mode folds it to the header.
    /// A click on the header opens or folds the panel unless it is fixed. The next panel of a chain is kept just
    /// below this one, so opening or folding a panel moves the panels after it.
    /// </summary>
    public class BaseContainer : UserControl
    {
        /// <summary>Height of the header strip; the content is laid out below it.</summary>
        private const int HeaderHeight = 20;

        /// <summary>The height of the container with its content shown (ExpandedHeight), set by the derived panel's layout.</summary>
        protected int savedHeight;

        /// <summary>Whether the panel is fixed (IsFixed): a click on its header does not open or fold it.</summary>
        protected bool _lockAspectRatio;

        /// <summary>Open (Safe) until set otherwise: the designers size a panel without a mode line open.</summary>
        private LoadMode mode = LoadMode.Safe;

        private int baseHeight;

        private Image expandedImage;

        private Image collapsedImage;

        private string caption;

        private int borderWidth = 1;

        private BaseContainer nextPanel;

        private Color headerColor = SystemColors.Control;

        private Color activeHeaderColor = SystemColors.ActiveCaption;

        private IPanelLayout.ScaleBarHandler modeChanged;

        public BaseContainer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Padding = new Padding(0, HeaderHeight, 0, 0);
        }

        /// <summary>Gives the container the height with its content shown, and the control that height while open.</summary>
        protected void ApplyHeight(int height)
        {
            savedHeight = height;
            if (mode == LoadMode.Safe)
            {
                Height = HeaderHeight + height;
            }
        }

        /// <summary>Safe: open, the content shown; Fast: folded to the header. A change raises the mode-changed handlers.</summary>
        public LoadMode Mode
        {
            get { return mode; }
            set
            {
                if (mode == value)
                {
                    return;
                }
                mode = value;
                Height = mode == LoadMode.Safe ? HeaderHeight + savedHeight : HeaderHeight;
                Invalidate();
                modeChanged?.Invoke();
            }
        }

        /// <summary>The content height before scaling; the owner scales it into ExpandedHeight.</summary>
        public int BaseHeight
        {
            get { return baseHeight; }
            set { baseHeight = value; }
        }

        public bool IsFixed
        {
            get { return _lockAspectRatio; }
            set { _lockAspectRatio = value; }
        }

        public int ExpandedHeight
        {
            get { return savedHeight; }
            set { ApplyHeight(value); }
        }

        /// <summary>Drawn in the header while the panel is open.</summary>
        public Image ExpandedImage
        {
            get { return expandedImage; }
            set { expandedImage = value; Invalidate(); }
        }

        /// <summary>Drawn in the header while the panel is folded.</summary>
        public Image CollapsedImage
        {
            get { return collapsedImage; }
            set { collapsedImage = value; Invalidate(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Invalidate(); }
        }

        /// <summary>Width of the line under the header.</summary>
        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; Invalidate(); }
        }

        /// <summary>The panel kept just below this one.</summary>
        public BaseContainer NextPanel
        {
            get { return nextPanel; }
            set { nextPanel = value; PlaceNextPanel(); }
        }

        /// <summary>Header colour while the panel is folded.</summary>
        public Color HeaderColor
        {
            get { return headerColor; }
            set { headerColor = value; Invalidate(); }
        }

        /// <summary>Header colour while the panel is open.</summary>
        public Color ActiveHeaderColor
        {
            get { return activeHeaderColor; }
            set { activeHeaderColor = value; Invalidate(); }
        }

        public void AddModeChanged(IPanelLayout.ScaleBarHandler handler)
        {
            modeChanged += handler;
        }

        private void PlaceNextPanel()
        {
            if (nextPanel != null)
            {
                nextPanel.Top = Bottom;
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceNextPanel();
        }

        protected override void OnLocationChanged(System.EventArgs e)
        {
            base.OnLocationChanged(e);
            PlaceNextPanel();
        }

        /// <summary>A click on the header takes the focus and opens or folds the panel, unless it is fixed.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight && !IsFixed)
            {
                Focus();
                Mode = mode == LoadMode.Safe ? LoadMode.Fast : LoadMode.Safe;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var header = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
            using (var brush = new SolidBrush(mode == LoadMode.Safe ? activeHeaderColor : headerColor))
            {
                e.Graphics.FillRectangle(brush, header);
            }
            int x = 2;
            var image = mode == LoadMode.Safe ? expandedImage : collapsedImage;
            if (image != null)
            {
                e.Graphics.DrawImage(image, x, (HeaderHeight - image.Height) / 2);
                x += image.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, caption, Font, new Rectangle(x, 0, header.Width - x, HeaderHeight), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (borderWidth > 0)
            {
                using (var pen = new Pen(ForeColor, borderWidth))
                {
                    e.Graphics.DrawLine(pen, 0, HeaderHeight - 1, header.Width, HeaderHeight - 1);
                }
            }
        }
    }
}
