// Stand-in of the CAD host's API (see README).

using TFlex.Drawing;
using TFlex.Model;

namespace TFlex
{
    /// <summary>The document view control (WinForms), which shows a document page.</summary>
    public class Control : System.Windows.Forms.Control
    {
        public bool ShowControlButtons { get; set; }

        public bool HideConstructions { get; set; }

        public bool Hide3DAnnotations { get; set; }

        public bool ExplodeMode { get; set; }

        public bool ViewType { get; set; }

        public bool GlobalLcsVisible { get; set; }

        public bool EnableFragmentEditing { get; set; }

        public Document Document { get; set; }

        public Page Page { get; set; }

        public Rectangle ZoomRectangle { get; private set; }

        public new event ControlMouseDown MouseDown;

        public void ZoomLimits()
        {
        }

        public void SetZoomRectangle(Rectangle rectangle)
        {
            ZoomRectangle = rectangle;
        }

        public void Redraw()
        {
            Invalidate();
        }

        /// <summary>How a view draws the model.</summary>
        public enum ViewStyleMode
        {
            Shaded,
            NoTwinkle,
            FrameWithConcealedLinesSurface,
            VS_Realistic,
        }

        public ViewStyleMode ViewStyle { get; set; }

        public bool Border { get; set; } = true;

        public event System.EventHandler<ControlEventArgs> RMouseUp;

        /// <summary>The standard directions a view looks from.</summary>
        public enum ViewPoint
        {
            vpXYZ,
            vpXY,
            vpXZ,
            vpYZ,
            vpThreeD,
            vpThreeD2,
        }

        public ViewPoint CurrentViewPoint { get; private set; }

        public void SetViewPoint(ViewPoint viewPoint)
        {
            CurrentViewPoint = viewPoint;
            Invalidate();
        }

        public bool ShowPageTabs { get; set; }

        public bool AutoZoom { get; set; }

        /// <summary>The object under the point that the filter lets through; the stand-in draws nothing, so it finds none.</summary>
        public TFlex.Model.ModelObject Select(System.Drawing.Point point, TFlex.Model.SelectionFilter filter) => null;

        public TFlex.Model.ModelObject Select(int x, int y, TFlex.Model.SelectionFilter filter) => null;

        public new event ControlMouseUp MouseUp;
    }
}
