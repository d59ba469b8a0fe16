// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Dialogs
{
    /// <summary>A check box or toggle button; it raises CheckedChanged when its state changes.</summary>
    public class ToggleControl : BaseControl
    {
        private CheckState checkState;

        public string Text { get; set; }

        public string HintText { get; set; }

        public int HintDelay { get; set; }

        public int HintDuration { get; set; }

        public ToggleControlType Type { get; set; }

        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public CheckState CheckState
        {
            get => checkState;
            set
            {
                if (checkState == value)
                    return;
                checkState = value;
                CheckedChanged?.Invoke(this, new CheckedChangedEventArgs { Arg = value });
                if (!EventsSuppressed && value == CheckState.Checked)
                    Checked?.Invoke(this, new BaseEventArgs());
                if (!EventsSuppressed && value == CheckState.Unchecked)
                    Unchecked?.Invoke(this, new BaseEventArgs());
            }
        }

        /// <summary>True when checked, false when unchecked, null when indeterminate.</summary>
        public bool? IsChecked
        {
            get => checkState == CheckState.Checked ? true : checkState == CheckState.Unchecked ? false : (bool?)null;
            set => CheckState = value == true ? CheckState.Checked : value == false ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        public ToggleControl()
        {
        }

        public ToggleControl(string name) : base(name)
        {
        }

        public event EventHandler<BaseEventArgs> Checked;

        public event EventHandler<BaseEventArgs> Unchecked;

        public ToggleControl(string name, string text) : base(name)
        {
            Text = text;
        }

        public ToggleControl(string name, string text, ToggleControlType type) : base(name)
        {
            Text = text;
            Type = type;
        }

        public ToggleControl(string name, ToggleControlType type) : base(name)
        {
            Type = type;
        }
    }
}
