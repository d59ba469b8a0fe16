using System;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// The fill command's object selector as its properties panel sees it:
    /// A(handler) follows the direction source chosen, a() is its control, A() the source chosen, a(source) shows one
    /// chosen, B() clears the picked objects.
    /// </summary>
    public interface IObjectSelector
    {
        void A(EventHandler<ModelArgs> handler);

        BaseControl a();

        I.TargetKinds.Selection A();

        void a(I.TargetKinds.Selection selection);

        void B();
    }
}
