/*
 * Shows a caption beside a single-line text box and reports edits through two handler lists. The
 * changed list is raised on every text change and on each focus exit. The submitted list is raised
 * once per edit, on Return or on leaving. Typing clears _header_at_leave and each submit sets it
 * back, which limits submits to one per edit. While ForwardKeys is true, key-ups and Value
 * assignments pass through TextBoxExtensions.FilterNumericKey, and the control's height is held at
 * 20 pixels on every resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Localization2;

namespace App.Config
{
  public class LabeledTextBox : UserControl
  {
    private IContainer components = null;
    SplitContainer split_container;
    Label header_label;
    TextBox values_text_box;

    /// <summary>
    /// False while the text has changed since the last submit; it starts true, so leaving an
    /// untouched box submits nothing.
    /// </summary>
    private bool _header_at_leave = true;

    public TextBox InputBox
    {
      get { return this.values_text_box; }
    }

    public bool ForwardKeys
    {
      get { return _is_header; }
      set
      {
        _is_header = value;
      }
    }

    public string Title
    {
      get { return header_label.Text; }
      set { header_label.Text = value; }
    }
    public string Value
    {
      get { return values_text_box.Text; }
      set
      {
        values_text_box.Text = value;
        if (_is_header == true)
        {
          // Runs the key-up path with a synthetic Space so assigned text goes through the same
          // filter as typed text; Space is not Return, so this never submits.
          this.values_text_box_KeyUp(values_text_box, new KeyEventArgs(Keys.Space));
        }
      }
    }

    public HorizontalAlignment ValueAlignment
    {
      get { return values_text_box.TextAlign; }
      set { values_text_box.TextAlign = value; }
    }
    public double NumericValue
    {
      get
      {
        double cur_number = 0;

        // If parsing fails, TryParse sets cur_number to 0, so empty or unparseable text reads as
        // 0.
        double.TryParse(values_text_box.Text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo(ResourceStrings.RussianCountryTwoLettersCode()),
         out cur_number);

        return cur_number;
      }
      set
      {
        // Assigning the text raises TextChanged, so setting a number also fires the changed
        // handlers and marks the edit as unsubmitted.
        values_text_box.Text = value.ToString(new System.Globalization.CultureInfo(ResourceStrings.RussianCountryTwoLettersCode()));
      }
    }

    event EventHandler _values_changed;

    event EventHandler _values_text_changed;

    bool _is_header = true;

    public LabeledTextBox()
    {
      InitializeComponent();

      values_text_box.KeyUp += new KeyEventHandler(this.values_text_box_KeyUp);

      this.Leave += new EventHandler(this.analysis_base_row_Leave);
      // The control and its text box feed the same handler, so one focus exit can raise changed
      // twice; the flag lets only the first of these raise a submit.
      values_text_box.Leave += new EventHandler(this.analysis_base_row_Leave);
    }

    public void AddChangedHandler(EventHandler value)
    {
      this._values_changed += value;
    }

    public void RemoveChangedHandler(EventHandler value)
    {
      this._values_changed -= value;
    }

    public void AddSubmittedHandler(EventHandler value)
    {
      this._values_text_changed += value;
    }

    public void RemoveSubmittedHandler(EventHandler value)
    {
      this._values_text_changed -= value;
    }

    private void analysis_base_row_Leave(object sender, EventArgs e)
    {
      if (_values_changed != null)
      {
        _values_changed(this, new EventArgs());
      }

      if (_header_at_leave == false && _values_text_changed != null)
      {
        _header_at_leave = true;
        _values_text_changed(this, new EventArgs());
      }
    }

    private void analysis_base_row_SizeChanged(object sender, EventArgs e)
    {
      // Setting Size raises Resize again, but the height is then 20, so the second pass does
      // nothing.
      if (this.Size.Height != 20)
      {
        this.Size = new Size(this.Size.Width, 20);
      }
    }

    private void values_text_box_KeyUp(object sender, KeyEventArgs e)
    {
      if (_is_header == true)
      {
        TextBoxExtensions.FilterNumericKey(sender, e);
      }

      if (e.KeyCode == Keys.Return && _header_at_leave == false && _values_text_changed != null)
      {
        _header_at_leave = true;
        _values_text_changed(this, new EventArgs());
      }
    }

    private void text_box_TextChanged(object sender, EventArgs e)
    {
      _header_at_leave = false;

      if (_values_changed != null)
      {
        _values_changed(this, new EventArgs());
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Wires TextChanged and the Resize height clamp, so both are active once the constructor has
    /// run; the label sits in the left panel and the text box in the right.
    /// </summary>
    private void InitializeComponent()
    {
      this.split_container = new System.Windows.Forms.SplitContainer();
      this.header_label = new System.Windows.Forms.Label();
      this.values_text_box = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.split_container)).BeginInit();
      this.split_container.Panel1.SuspendLayout();
      this.split_container.Panel2.SuspendLayout();
      this.split_container.SuspendLayout();
      this.SuspendLayout();
      // 
      // split_container
      // 
      this.split_container.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.split_container.Location = new System.Drawing.Point(0, 0);
      this.split_container.Name = ResourceStrings.SplitContainerName();
      // 
      // split_container.Panel1
      // 
      this.split_container.Panel1.Controls.Add(this.header_label);
      // 
      // split_container.Panel2
      // 
      this.split_container.Panel2.Controls.Add(this.values_text_box);
      this.split_container.Size = new System.Drawing.Size(297, 77);
      this.split_container.SplitterDistance = 98;
      this.split_container.TabIndex = 0;
      // 
      // header_label
      // 
      this.header_label.Dock = System.Windows.Forms.DockStyle.Top;
      this.header_label.Location = new System.Drawing.Point(0, 0);
      this.header_label.Name = ResourceStrings.HeaderLabelText();
      this.header_label.Size = new System.Drawing.Size(98, 27);
      this.header_label.TabIndex = 0;
      this.header_label.Text = ResourceStrings.HeaderLabelText();
      this.header_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // values_text_box
      // 
      this.values_text_box.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.values_text_box.Location = new System.Drawing.Point(3, 3);
      this.values_text_box.Name = ResourceStrings.ValuesTextBoxName();
      this.values_text_box.Size = new System.Drawing.Size(189, 20);
      this.values_text_box.TabIndex = 0;
      this.values_text_box.TextChanged += new System.EventHandler(this.text_box_TextChanged);
      // 
      // LabeledTextBox
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.split_container);
      this.Name = ResourceStrings.LabeledTextBoxName();
      this.Size = new System.Drawing.Size(300, 77);
      this.Resize += new System.EventHandler(this.analysis_base_row_SizeChanged);
      this.split_container.Panel1.ResumeLayout(false);
      this.split_container.Panel2.ResumeLayout(false);
      this.split_container.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.split_container)).EndInit();
      this.split_container.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
