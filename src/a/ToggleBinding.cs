using System;
using App.Controls;
using TFlex.Dialogs;

namespace a
{
    /// <summary>A check box of 013's option rows: 024's ToggleField (A(checked) sets it, A(handler) subscribes).</summary>
    public class ToggleBinding : ToggleField
    {
        public ToggleBinding(string name, bool isChecked) : base(name, isChecked)
        {
        }

        public void A(bool isChecked) => SetChecked(isChecked);

        public void A(EventHandler<CheckedChangedEventArgs> handler) => CheckedChanged += handler;
    }
}
