/*
 * Wraps a check box toggle whose text and hint both come from the given name, re-raising its
 * checked changes and copying enabled and visibility state from the base class onto it.
 */
using System;
using TFlex.Dialogs;

namespace App.Controls
{
  public class ToggleField : WrappedControlBase
  {
    public override BaseControl GetControl() => _toggle;

    private readonly global::TFlex.Dialogs.ToggleControl _toggle;

    public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

    public ToggleField(string name, bool isChecked)
    {
      this._toggle = new global::TFlex.Dialogs.ToggleControl
      {
        Text = name,
        CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked,
        Type = ToggleControlType.CheckBox,
        HintText = name,
      };

      // The handler is attached after the initial state is set, so the state given to the
      // constructor is not re-raised through CheckedChanged.
      this._toggle.CheckedChanged += OnCheckedChanged;
    }

    public void SetChecked(bool check)
    {
      this._toggle.CheckState = check ? CheckState.Checked : CheckState.Unchecked;
    }

    protected override void OnEnabledChanged() => GetControl().IsEnabled = IsEnabled();
    protected override void OnVisibilityChanged() => GetControl().IsVisible = IsVisible();
    private void OnCheckedChanged(object sender, CheckedChangedEventArgs e) => CheckedChanged?.Invoke(sender, e);
  }
}
