using System;
using TFlex.Dialogs;

namespace a
{
    /// <summary>A panel control that holds a value: its control (a), its value (A), clearing a value (a(value)), its pick request and its action.</summary>
    public interface IValueControl<T>
    {
        BaseControl a();

        T A();

        void A(T value);

        void a(T value);

        void A(EventHandler<TransformEventArgs> handler);

        void A(EventHandler<ControlEventArgs> handler);
    }
}
