using System;
using System.Windows.Controls;

namespace A
{
    /// <summary>A text input of a railing dialog row: 024's TextBoxControl (A(handler) subscribes to its text changes).</summary>
    public class TextRow : App.Controls.TextBoxControl, BindingEntry
    {
        public TextRow(object tag, string text) : base(tag, text)
        {
        }

        public void A(EventHandler<TextChangedEventArgs> handler) => AddTextChangedHandler(handler);
    }
}
