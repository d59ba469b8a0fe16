/*
 * Shows a bend operation and its name as text on a configure button hosted inside an angle
 * rotator, and raises Refreshed when that button is clicked. The constructor builds the button,
 * hosts it at cell 0,0, then stores the angle, name and operation through Initialize. Every setter
 * rebuilds the button text through FormatConfig.
 */
using System;
using System.Windows;
using System.Windows.Input;
using j;
using A;
using App.Text.Railings;
using g;
using ParameterDialogs;
using WELBETOR.RalreRio.Plugins.Railings.Controls.Profiles;
using TFlex.Dialogs;
using EventHandler = System.EventHandler;
using ResourceStrings = App.Naming.HiddenCaptions;
namespace App.Naming
{
  /// <summary>
  /// Настройка АП на поручни
  /// </summary>
  public class AngleFlagParameter : AngleRotator
  {
    private J.BendOperation operation;
    private readonly ConfigureAnchorPlateButtonControl configureButton;
    private string operationName;
    public new event EventHandler AngleChanged;
    public event EventHandler Refreshed;

    public AngleFlagParameter(J.BendOperation k, double num, string str1, string str2)
      : base(num)
    {
      this.configureButton = new ConfigureAnchorPlateButtonControl()
      {
        Label = str2,
        Command = (ICommand) new DelegateCommand((Action<object>) (o => this.OnConfigureClicked(o)), (Func<object, bool>) (o => true)),
        ButtonText = ResourceStrings.r()
      };
      // The WPF button is wrapped in a native window so the dialog grid can hold it.
      this.ContentControl.SetControl(0, 0, (BaseControl) new NativeControl()
      {
        Window = ((NativeWindow) new WPFWindow((FrameworkElement) this.configureButton))
      });
      // All flags are true, so the angle, name and operation passed in are all kept.
      this.Initialize(k, num, str1, true, true, true);
    }

    public void Initialize(J.BendOperation m, double num, string str, bool f1, bool flag1, bool flag2)
    {
      this.SetAngle(num, flag1);
      this.SetName(str, flag2);
      this.SetOperation(m, f1);
    }

    private void SetOperation(J.BendOperation m, bool f)
    {
      // A false flag clears the operation, so FormatConfig falls back to its default text.
      this.operation = f ? m : null;
      this.UpdateText();
    }

    private void SetName(string str, bool f)
    {
      // A false flag stores an empty name, so FormatConfig uses its fallback suffix instead.
      this.operationName = f ? str : string.Empty;
      this.UpdateText();
    }

    public void SetSource(J.BendOperation m)
    {
      this.operation = m;
      // The name is read from the operation itself and becomes null when there is none.
      this.operationName = m?.f();
      this.UpdateText();
    }

    public static J.BendOperation CopyWithName(J.BendOperation m, string str)
    {
      J.BendOperation copy;
      if (m != null)
      {
        copy = m.r();
        copy.A(str);
      }
      else
      {
        copy = new J.BendOperation();
        // An empty or null name is replaced by a default string from the table.
        copy.A(!string.IsNullOrEmpty(str) ? str : StringTable.GetString893());
      }
      return copy;
    }

    private void OnConfigureClicked(object sender)
    {
      // The click only raises Refreshed; the command can always execute.
      this.Refreshed?.Invoke(this, EventArgs.Empty);
    }

    private void UpdateText()
    {
      this.configureButton.AnchorPlateConfigAsText = AngleFlagParameter.FormatConfig(this.operation, this.operationName);
    }

    private static string FormatConfig(J.BendOperation m, string str)
    {
      string text = Localization.Resources2.by();
      if (m != null)
      {
        string prefix = ModelFactory.GetKindName(m) + StringTable.GetString894();
        // With an operation and an empty name, the text is the kind name, a separator, a fallback
        // string and a closing string.
        text = (string.IsNullOrEmpty(str) ? prefix + Localization.Resources2.bY() : prefix + str) + StringTable.GetString465();
      }
      return text;
    }
  }
}
