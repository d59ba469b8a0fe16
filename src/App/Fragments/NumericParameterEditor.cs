/*
 * Wraps one parameter control bound to the editor's BeamParameter. RefreshFromModel loads it under
 * isUpdating, while user input is written back through ParameterValues.SetFromInput and then
 * announced as ParameterChanged.
 */
using System;
using A;
using a;
using m;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Fragments
{
  internal class NumericParameterEditor
  {
    private bool isUpdating;

    public event EventHandler<ParameterEventArgs> ParameterChanged;

    private ParameterControl parameterControl;
    private StraightBeamEditor editor;

    public GridControl Grid => this.parameterControl.A();

    public NumericParameterEditor(StraightBeamEditor editor)
    {
      this.editor = editor;
      parameterControl = new ParameterControl(LocalizedResources.LocalizedText11, LocalizedResources.LocalizedText10);
      parameterControl.A(new EventHandler<ValueChangedEventArgs>(OnValueChanged));
      // The handler is attached before this load, so the flag is what keeps any value-changed
      // event from the initial load from being written back.
      this.RefreshFromModel();
    }

    public void RefreshFromModel()
    {
      isUpdating = true;
      SetParameter(this.editor.BeamParameter);
      isUpdating = false;
    }

    public void SetParameter(Parameter parameter) => parameterControl.A(parameter);

    public void SetActive(bool active)
    {
      if (active)
      {
        parameterControl.B();
      }
      else
      {
        parameterControl.b();
      }
    }

    private void OnValueChanged(object sender, ValueChangedEventArgs args)
    {
      // Events from a sender that is not a NumericInputControl, and all events during
      // RefreshFromModel, are ignored.
      NumericInputControl input = sender as NumericInputControl;
      if (input == null || isUpdating)
      {
        return;
      }
      // The control is deactivated while the value is written and reactivated once it is stored.
      SetActive(false);
      try
      {
        ParameterValues.SetFromInput(editor.BeamParameter, input);
      }
      finally
      {
        // If SetFromInput throws, the control is still reactivated, but the exception propagates
        // and ParameterChanged is not raised.
        SetActive(true);
      }
      EventHandler<ParameterEventArgs> handler = ParameterChanged;
      if (handler == null)
      {
        return;
      }
      // Subscribers receive this editor as sender and a new argument object holding BeamParameter
      // as it stands after the write.
      handler(this, new ParameterEventArgs(editor.BeamParameter));
    }
  }
}
