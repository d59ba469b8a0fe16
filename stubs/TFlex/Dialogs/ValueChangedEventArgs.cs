// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Raised when a control's value changes.</summary>
    public class ValueChangedEventArgs : BaseEventArgs
    {
        public ValueChangedEventArgs(double value)
        {
            Value = value;
        }

        /// <summary>The control's value after the change.</summary>
        public double Value { get; }

        /// <summary>Where the input stands: a value set (Applied, the default) or still being typed.</summary>
        public NumericInputControlState State { get; set; } = NumericInputControlState.Applied;
    }
}
