using System;
using App.Controls;
using TFlex.Dialogs;

namespace a
{
    /// <summary>A check cell of a preset panel's row: 024's ToggleField; A(handler) subscribes to its change.</summary>
    public class CheckParameterControl : ToggleField, IControlItem
    {
        public CheckParameterControl(string name, bool isChecked) : base(name, isChecked)
        {
        }

        public void A(EventHandler<CheckedChangedEventArgs> handler) => CheckedChanged += handler;

        public void A(bool isChecked) => SetChecked(isChecked);

        public void AddCheckedChanged(EventHandler<CheckedChangedEventArgs> handler) => CheckedChanged += handler;
    }
}
