using System;
using TFlex.Dialogs;

namespace N
{
    /// <summary>
    /// The fill command's dimension editor as its properties panel sees it:
    /// A(handler) follows the dimension kind chosen, c() is its control, a() the kind chosen, d() its kind's slot, E() its
    /// sizes, e() the document kind it is shown on.
    /// </summary>
    public interface IDimensionControl
    {
        void A(EventHandler<I.DirectionKinds.DimensionArgs> handler);

        BaseControl c();

        I.DirectionKinds.DimensionArgs a();

        DimensionSettings.ValueSlot d();

        DimensionSettings E();

        DimensionSettings.ValueSlot e();
    }
}
