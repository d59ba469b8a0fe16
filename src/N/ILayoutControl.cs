using System;
using TFlex.Dialogs;

namespace N
{
    /// <summary>
    /// The fill command's layout panel as its properties panel sees it:
    /// A(handler) follows the frame source chosen or a request to read the frame's geometry again, A() is its control,
    /// A(item) shows a frame source as chosen.
    /// </summary>
    public interface ILayoutControl
    {
        void A(EventHandler<m.PickModeArgs> handler);

        void A(EventHandler<a.GeometryChangedArgs> handler);

        BaseControl A();

        void A(LayoutItem item);
    }
}
