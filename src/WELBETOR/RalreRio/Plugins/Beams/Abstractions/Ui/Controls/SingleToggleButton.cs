using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls
{
    /// <summary>
    /// A single on/off button of the beam panels (WPF): Fill(state) sets its
    /// state without a notice, ValueChanged tells of the user's toggles.
    /// </summary>
    public class SingleToggleButton : ToggleButton
    {
        private bool isFilling;

        public event EventHandler<bool> ValueChanged;

        public void Fill(bool state)
        {
            isFilling = true;
            IsChecked = state;
            isFilling = false;
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            if (!isFilling)
                ValueChanged?.Invoke(this, true);
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            if (!isFilling)
                ValueChanged?.Invoke(this, false);
        }
    }
}
