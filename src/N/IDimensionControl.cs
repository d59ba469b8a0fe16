using System;
using TFlex.Dialogs;

namespace N
{
    /// <summary>
    /// The fill command's dimension editor as its properties panel sees it:
    /// AddDimensionChanged(handler) follows the dimension kind chosen, GetControl() is its control, GetDimension() the kind chosen,
    /// GetKindSlot() its kind's slot, GetSettings() its sizes, GetDocumentSlot() the document kind it is shown on.
    /// </summary>
    public interface IDimensionControl
    {
        void AddDimensionChanged(EventHandler<I.DirectionKinds.DimensionArgs> handler);

        BaseControl GetControl();

        I.DirectionKinds.DimensionArgs GetDimension();

        DimensionSettings.ValueSlot GetKindSlot();

        DimensionSettings GetSettings();

        DimensionSettings.ValueSlot GetDocumentSlot();
    }
}
