/*
 * A text box that keeps a parsed number in step with its text: each text change is parsed as an
 * int or a double according to NumericType, and text that fails to parse is replaced by the last
 * stored value. Both intValue and doubleValue are updated on every successful parse. ValueChanged
 * subscribers hear only of committed edits, on Return or on leaving the box, and only when the
 * text differs from lastText. The Text setter also records lastText, so values assigned in code do
 * not fire the event.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Localization2;

namespace App.Controls
{
  public class NumericTextBox : TextBox
  {
    private NumericTextBox.NumericKind numericKind;
    private int intValue;
    private double doubleValue;
    private IContainer components;
    private EventHandler valueChanged;
    /// <summary>
    /// Digits after the decimal point; the DecimalPlaces setter rebuilds numberFormat as a resource
    /// prefix followed by this count.
    /// </summary>
    private int decimalPlaces = 2;
    private string numberFormat = Localization2.ResourceStrings.akH();
    private bool textSetInternally = true;
    /// <summary>
    /// Text as of the last commit or code assignment; OnLeave and OnKeyUp compare against it to
    /// decide whether to raise ValueChanged.
    /// </summary>
    private string lastText = Localization2.ResourceStrings.CachedText004();

    [Description("Numeric type for check")]
    [DefaultValue(NumericTextBox.NumericKind.Floating)]
    public NumericTextBox.NumericKind NumericType
    {
      get
      {
        return this.numericKind;
      }
      set
      {
        this.numericKind = value;
      }
    }

    [Description("Number of \"after dot\" numbers")]
    [DefaultValue(2)]
    public int DecimalPlaces
    {
      get
      {
        return this.decimalPlaces;
      }
      set
      {
        this.decimalPlaces = value;
        this.numberFormat = Localization2.ResourceStrings.yl() + value;
        // Only a Floating box reformats its text here; an Integer box keeps its text and only the
        // stored format changes.
        if (this.numericKind != NumericTextBox.NumericKind.Floating)
          return;
        this.Text = this.doubleValue.ToString(this.numberFormat);
      }
    }

    public double Value()
    {
      return this.doubleValue;
    }

    public void Value(double value)
    {
      this.doubleValue = value;
      // Formats with a fixed culture taken from resources rather than the current one; going
      // through the Text setter re-parses the text and records it in lastText, so no ValueChanged
      // follows.
      this.Text = value.ToString((IFormatProvider) new CultureInfo(Localization2.ResourceStrings.yD()));
    }

    public int IntegerValue()
    {
      return this.intValue;
    }

    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        this.textSetInternally = false;
        // Setting base.Text raises TextChanged, so validation runs before lastText is updated.
        base.Text = value;
        this.lastText = value;
        this.textSetInternally = true;
      }
    }

    public NumericTextBox()
    {
      this.InitializeComponent();
      this.TextChanged += new EventHandler(this.OnTextChangedValidate);
      this.KeyUp += new KeyEventHandler(this.OnKeyUp);
      this.Leave += new EventHandler(this.OnLeave);
    }

    public void AddValueChanged(EventHandler handler)
    {
      EventHandler eventHandler;
      // Lock-free add: combine with the snapshot, and retry if another thread replaced the field
      // in between.
      EventHandler comparand = this.valueChanged;
      do
      {
        eventHandler = comparand;
        EventHandler combined = (EventHandler) Delegate.Combine((Delegate) eventHandler, (Delegate) handler);
        comparand = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.valueChanged, combined, eventHandler);
      }
      while (comparand != eventHandler);
    }

    public void RemoveValueChanged(EventHandler handler)
    {
      EventHandler eventHandler;
      EventHandler comparand = this.valueChanged;
      do
      {
        eventHandler = comparand;
        EventHandler remaining = (EventHandler) Delegate.Remove((Delegate) eventHandler, (Delegate) handler);
        comparand = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.valueChanged, remaining, eventHandler);
      }
      while (comparand != eventHandler);
    }

    private void OnLeave(object sender, EventArgs args)
    {
      if (this.Text != this.lastText)
        this.RaiseValueChanged();
      this.lastText = this.Text;
    }

    protected override bool IsInputKey(Keys keyData)
    {
      // Returns true for every key except Tab, and for every char, so the box gets Return and
      // other keys before the form does.
      return (keyData & Keys.KeyCode) != Keys.Tab;
    }

    protected override bool IsInputChar(char charCode)
    {
      return true;
    }

    private void OnKeyUp(object sender, KeyEventArgs args)
    {
      args.Handled = true;
      if (args.KeyCode != Keys.Return || !(this.Text != this.lastText))
        return;
      this.RaiseValueChanged();
      this.lastText = this.Text;
    }

    private void OnTextChangedValidate(object sender, EventArgs args)
    {
      // Empty text and text equal to one resource string are left as typed, with no parsing and no
      // reverting.
      if (string.IsNullOrEmpty(this.Text) || !(this.Text != Localization2.ResourceStrings.abd()))
        return;
      string str = this.Text.Replace(Localization2.ResourceStrings.adm(), Localization2.ResourceStrings.yK());
      if (this.numericKind == NumericTextBox.NumericKind.Integer)
      {
        int parsed = this.intValue;
        // int.TryParse uses the current culture. If intValue is 12 and the text becomes "12a",
        // parsing fails, the box reverts to "12" and the caret moves to the end.
        if (int.TryParse(str, out parsed))
        {
          this.intValue = parsed;
          this.doubleValue = (double) parsed;
          return;
        }
        // base.Text bypasses the override, so lastText is not changed; the TextChanged it raises
        // re-enters this method and parses the restored text.
        base.Text = this.intValue.ToString();
        this.Select(this.Text.Length, 0);
      }
      else
      {
        double result = this.doubleValue;
        if (double.TryParse(str, NumberStyles.Any, (IFormatProvider) new CultureInfo(Localization2.ResourceStrings.yD()), out result))
        {
          this.doubleValue = result;
          // The cast truncates toward zero: 3.9 gives 3 and -3.9 gives -3.
          this.intValue = (int) result;
        }
        else
        {
          base.Text = this.doubleValue.ToString(this.numberFormat);
          this.Select(this.Text.Length, 0);
        }
      }
    }

    private void RaiseValueChanged()
    {
      if (this.valueChanged == null)
        return;
      this.valueChanged((object) this, new EventArgs());
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
    }

    public enum NumericKind
    {
      Floating,
      Integer,
    }
  }
}
