/*
 * Wraps a pop-up select control, limited to combo box mode, whose items come from a dictionary:
 * each key becomes the item text and each value is kept as the item tag. Items can be selected by
 * tag, and selection changes are re-raised with the inner control as sender. Enabled and
 * visibility changes from the base class are copied onto the inner control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;

namespace App.Controls
{
  public class SelectField<T0> : WrappedControlBase
  {
    public override BaseControl GetControl() => _selector;

    private readonly SelectControl _selector;

    public object GetTag() => this._selector.Tag;

    public event EventHandler<SelectControlItemChangedEventArgs> SelectedItemChanged;

    public SelectField(IDictionary<string, T0> set, int index, object tag = null)
    {
      SelectControl input = new SelectControl()
      {
        Mode = SelectControlMode.Pop,
        AllowListBoxMode = false,
        AllowRadioButtonMode = false,
        AllowToolBarMode = false,
        AllowWrapRadioButtonMode = false,
        AllowWrapToolBarMode = false,
        AllowComboBoxMode = true,
        Tag = tag
      };

      this._selector = input;

      foreach (var item in set)
        this._selector.Items.Add(new SelectControlItem() { Text = item.Key, Tag = item.Value });

      // The initial index is set before the handler is attached, so this first selection is not
      // re-raised through SelectedItemChanged.
      this._selector.SelectedIndex = index;
      this._selector.SelectedItemChanged += OnSelectedItemChanged;
    }

    public void SelectByTag(object tag)
    {
      if (tag == null)
        this._selector.SelectedIndex = 0;

      // Tags are compared through object.Equals, so boxed value types match an equal
      // separate boxed copy.
      var item = this._selector.Items.FirstOrDefault(t => object.Equals(t.Tag, tag));
      if (item != null)
        this._selector.SelectedItem = item;
    }

    protected override void OnEnabledChanged() => GetControl().IsEnabled = IsEnabled();
    protected override void OnVisibilityChanged() => GetControl().IsVisible = IsVisible();
    private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e) => SelectedItemChanged?.Invoke(sender, e);
  }
}
