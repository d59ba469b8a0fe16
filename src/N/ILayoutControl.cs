using System;
using TFlex.Dialogs;

namespace N
{
    /// <summary>
    /// The fill command's layout panel as its properties panel sees it:
    /// AddPickModeChanged(handler) follows the frame source chosen, AddGeometryChanged(handler) a request to read the frame's geometry again,
    /// GetControl() is its control, SetSource(item) shows a frame source as chosen.
    /// </summary>
    public interface ILayoutControl
    {
        void AddPickModeChanged(EventHandler<m.PickModeArgs> handler);

        void AddGeometryChanged(EventHandler<a.GeometryChangedArgs> handler);

        BaseControl GetControl();

        void SetSource(LayoutItem item);
    }
}
