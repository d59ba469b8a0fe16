using System;
using a;
using TFlex.Dialogs;

namespace A
{
    /// <summary>
    /// A field holding one picked object, as 009's selection window reads it.
    /// </summary>
    public interface IObjectHolder<T>
    {
        void Subscribe(EventHandler<PayloadChangedArgs> handler);

        void Subscribe(EventHandler<SelectionEventArgs> handler);

        void Subscribe(EventHandler<WindowEventArgs> handler);

        void Unsubscribe(EventHandler<PayloadChangedArgs> handler);

        void Unsubscribe(EventHandler<SelectionEventArgs> handler);

        void Unsubscribe(EventHandler<WindowEventArgs> handler);

        BaseControl GetControl();

        T GetSelected();

        void Select(T value);

        void Deselect(T value);
    }
}
