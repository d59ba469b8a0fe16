/*
 * Wraps a numeric input that accepts variables, together with a static unit label, in a small grid
 * that a dialog can place through GetGrid. The constructor first creates the grid, then creates
 * both controls and hooks their events, and only then places them, so the grid and the controls
 * exist before SetControls runs. The input's ValueChanged and LostFocus events are re-raised
 * unchanged, so handlers see the input control as sender, not this editor.
 */
using System;
using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Commands
{
  public class ParameterEditor
  {
    public event EventHandler<ValueChangedEventArgs> ValueChanged;
    public event EventHandler<BaseEventArgs> LostFocus;

    private GridControl _grid;

    public GridControl GetGrid() => this._grid;

    private StaticTextControl _unit;
    private NumericInputControl _box { get; set; }

    public ParameterEditor(string label = "", string unit = "")
    {
      this.Initialize();
      this.InitializeElements(label, unit);
      this.SetControls();
    }

    private void Initialize()
    {
      this._grid = new GridControl();
      this._grid.SetDimensions(2, 1);
    }

    private void InitializeElements(string label, string unit)
    {
      var input = new NumericInputControl() {Label = label, AllowVariable = true};
      this._box = input;

      this._box.ValueChanged += OnValueChanged;
      this._box.LostFocus += OnLostFocus;
      this._unit = new StaticTextControl { Text = unit };
    }

    public void BindParameter(Parameter par)
    {
      NumericInputExtensions.BindParameter(this._box, par);
    }

    public void EnableManyValues()
    {
      // Sets the input's many-values flag and the text used for that state, taken from resources;
      // DisableManyValues clears only the flag and leaves that text in place.
      this._box.IsManyValues = true;
      this._box.ManyValuesText = Resources2.Labels.ManyValuesText;
    }

    public void DisableManyValues()
    {
      this._box.IsManyValues = false;
    }

    private void SetControls()
    {
      this._grid.SetControl(0, 0, this._box);
      this._grid.SetControl(1, 0, this._unit);
    }
    private void OnValueChanged(object sender, ValueChangedEventArgs e) => ValueChanged?.Invoke(sender, e);
    private void OnLostFocus(object sender, BaseEventArgs e) => LostFocus?.Invoke(sender, e);

    /// <summary>Shows the value in the input; the input raises ValueChanged as it does for any set.</summary>
    public void SetValue(double value) => this._box.Value = value;
  }
}
