/*
 * Edits two floating-point numbers in text boxes and hands them out as Parameter objects. Each
 * box's text is reparsed into its backing double on every text change. FirstChanged or
 * SecondChanged is raised only when the user presses Return or leaves the box, and only while that
 * box is enabled. The value setters write the number with a format culture, which raises
 * TextChanged and reparses the text with a separate parse culture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using App.Config;
using Localization2;
using TFlex.Model;

namespace App.Controls
{
	public class NumericInput : UserControl
	{
		public bool RegistrationEnabled
		{
			get
			{
				return this.registrationEnabled;
			}
			set
			{
				this.registrationEnabled = value;
			}
		}

		public Parameter SecondValue
		{
			get
			{
				// Builds a new Parameter from the stored double on each read; the text box is not
				// read here.
				return new Parameter(this.secondValue);
			}
			set
			{
				this.secondValue = value.Value;
				// Assigning Text raises OnSecondTextChanged, so secondValue ends up as this text
				// reparsed with the parse culture, which need not equal the value passed in.
				this.secondTextBox.Text = this.secondValue.ToString(new CultureInfo(Localization2.ResourceStrings.FormatCultureName()));
			}
		}

		public Parameter FirstValue
		{
			get
			{
				return new Parameter(this.firstValue);
			}
			set
			{
				this.firstValue = value.Value;
				this.firstTextBox.Text = this.firstValue.ToString(new CultureInfo(Localization2.ResourceStrings.FormatCultureName()));
			}
		}

		public bool SecondEnabled
		{
			get
			{
				return this.secondTextBox.Enabled;
			}
			set
			{
				this.secondTextBox.Enabled = value;
			}
		}

		public bool FirstEnabled
		{
			get
			{
				return this.firstTextBox.Enabled;
			}
			set
			{
				this.firstTextBox.Enabled = value;
			}
		}

		public event EventHandler FirstChanged;

		public event EventHandler SecondChanged;

		public NumericInput()
		{
			this.InitializeComponent();
			// The field initializer has already set this to true, so the boxes are always hooked
			// here. Setting RegistrationEnabled later does not undo that.
			if (this.registrationEnabled)
			{
				TextBoxExtensions.HookTextBoxes(this, new List<string>());
			}
		}

		private void RaiseSecondChanged(object sender, EventArgs e)
		{
			// A disabled box raises nothing, although its value still follows the text.
			if (this.secondTextBox.Enabled && this.SecondChanged != null)
			{
				this.SecondChanged(this, e);
			}
		}

		private void RaiseFirstChanged(object sender, EventArgs e)
		{
			if (this.firstTextBox.Enabled && this.FirstChanged != null)
			{
				this.FirstChanged(this, e);
			}
		}

		private void OnFirstTextChanged(object sender, EventArgs e)
		{
			// When the text cannot be parsed, for example an empty box, TryParse stores 0.
			// firstValue then becomes 0 rather than keeping its previous value.
			double.TryParse(this.firstTextBox.Text, NumberStyles.Float, new CultureInfo(Localization2.ResourceStrings.ParseCultureName()), out this.firstValue);
		}

		private void OnFirstLeave(object sender, EventArgs e)
		{
			double.TryParse(this.firstTextBox.Text, NumberStyles.Float, new CultureInfo(Localization2.ResourceStrings.ParseCultureName()), out this.firstValue);
			this.RaiseFirstChanged(sender, e);
		}

		private void OnFirstKeyUp(object sender, KeyEventArgs e)
		{
			// Only Return commits; other keys rely on TextChanged having already refreshed the
			// value.
			if (e.KeyCode == Keys.Return)
			{
				double.TryParse(this.firstTextBox.Text, NumberStyles.Float, new CultureInfo(Localization2.ResourceStrings.ParseCultureName()), out this.firstValue);
				this.RaiseFirstChanged(sender, e);
			}
		}

		private void OnSecondKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				double.TryParse(this.secondTextBox.Text, NumberStyles.Float, new CultureInfo(Localization2.ResourceStrings.ParseCultureName()), out this.secondValue);
				this.RaiseSecondChanged(sender, e);
			}
		}

		private void OnSecondLeave(object sender, EventArgs e)
		{
			double.TryParse(this.secondTextBox.Text, NumberStyles.Float, new CultureInfo(Localization2.ResourceStrings.ParseCultureName()), out this.secondValue);
			this.RaiseSecondChanged(sender, e);
		}

		private void OnSecondTextChanged(object sender, EventArgs e)
		{
			double.TryParse(this.secondTextBox.Text, NumberStyles.Float, new CultureInfo(Localization2.ResourceStrings.ParseCultureName()), out this.secondValue);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.firstLabel = new Label();
			this.secondLabel = new Label();
			this.firstTextBox = new TextBox();
			this.secondTextBox = new TextBox();
			base.SuspendLayout();
			this.firstLabel.AutoSize = true;
			this.firstLabel.Location = new System.Drawing.Point(8, 9);
			this.firstLabel.Margin = new Padding(6);
			this.firstLabel.Name = Localization2.ResourceStrings.NumericInputLabel1Name();
			this.firstLabel.Size = new System.Drawing.Size(37, 13);
			this.firstLabel.TabIndex = 0;
			this.firstLabel.Text = Localization2.ResourceStrings.NumericInputLabel1Text();
			this.secondLabel.AutoSize = true;
			this.secondLabel.Location = new System.Drawing.Point(8, 35);
			this.secondLabel.Margin = new Padding(6);
			this.secondLabel.Name = Localization2.ResourceStrings.NumericInputLabel2Name();
			this.secondLabel.Size = new System.Drawing.Size(74, 13);
			this.secondLabel.TabIndex = 0;
			this.secondLabel.Text = Localization2.ResourceStrings.Label4Text();
			this.firstTextBox.Location = new System.Drawing.Point(90, 6);
			this.firstTextBox.Name = Localization2.ResourceStrings.NumericInputFirstBoxName();
			this.firstTextBox.Size = new System.Drawing.Size(202, 20);
			this.firstTextBox.TabIndex = 3;
			this.firstTextBox.TextChanged += new EventHandler(this.OnFirstTextChanged);
			this.firstTextBox.KeyUp += new KeyEventHandler(this.OnFirstKeyUp);
			this.firstTextBox.Leave += new EventHandler(this.OnFirstLeave);
			this.secondTextBox.Location = new System.Drawing.Point(90, 32);
			this.secondTextBox.Name = Localization2.ResourceStrings.TextBox4Name();
			this.secondTextBox.Size = new System.Drawing.Size(202, 20);
			this.secondTextBox.TabIndex = 4;
			this.secondTextBox.TextChanged += new EventHandler(this.OnSecondTextChanged);
			this.secondTextBox.KeyUp += new KeyEventHandler(this.OnSecondKeyUp);
			this.secondTextBox.Leave += new EventHandler(this.OnSecondLeave);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.secondTextBox);
			base.Controls.Add(this.firstTextBox);
			base.Controls.Add(this.secondLabel);
			base.Controls.Add(this.firstLabel);
			base.Name = Localization2.ResourceStrings.NumericInputName();
			base.Size = new System.Drawing.Size(300, 59);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private double secondValue;

		private IContainer components;

		private Label firstLabel;

		private Label secondLabel;

		private TextBox firstTextBox;

		private TextBox secondTextBox;

		/// <summary>
		/// FirstValue returns 1000 until the first box's text changes or the setter is used.
		/// </summary>
		private double firstValue = 1000.0;

		private bool registrationEnabled = true;
	}
}
