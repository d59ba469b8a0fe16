/*
 * Shows four labelled NumericTextBox inputs and exposes each one as a Parameter property and a
 * Changed event. InitializeComponent builds and places the controls, then ApplyLocalization sets
 * the label captions. Changes reach the host only after WireInputEvents hooks each box to a
 * handler that re-raises it with this panel as sender. The Parameter properties move numbers in
 * and out of the boxes and keep no state beyond the controls themselves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using Localization2;
using TFlex.Model;
namespace App.Controls
{
    /// <summary>
    /// Panel of four labelled numeric inputs; each input's change is re-raised as its own event
    /// with this panel as sender.
    /// </summary>
    public class ParameterEditor : UserControl
    {
        public ParameterEditor()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so these localized captions replace the design-time
            // label texts set there.
            this.ApplyLocalization();
        }

        private void ApplyLocalization()
        {
            this.firstLabel.Text = ResourceStrings2.ResourceText1983();
            this.secondLabel.Text = ResourceStrings2.ResourceText0742();
            this.thirdLabel.Text = ResourceStrings2.ResourceText0702();
            // fourthLabel keeps its caption when FourthEnabled is false, because only the input
            // box is toggled.
            this.fourthLabel.Text = ResourceStrings2.LocalizedString036();
        }

        /// <summary>
        /// Not called by the constructor: the host must call it once, or no Changed event ever
        /// fires; calling it twice subscribes each handler twice and doubles every event.
        /// </summary>
        public void WireInputEvents()
        {
            // Each box is bound to its own handler, so a change in one input raises exactly one of
            // the four Changed events.
            this.secondInput.AddValueChanged(new EventHandler(this.OnSecondInputChanged));
            this.firstInput.AddValueChanged(new EventHandler(this.OnFirstInputChanged));
            this.thirdInput.AddValueChanged(new EventHandler(this.OnThirdInputChanged));
            this.fourthInput.AddValueChanged(new EventHandler(this.OnFourthInputChanged));
        }

        /// <summary>
        /// Each get builds a new Parameter from the current input value, so the host never holds a
        /// live link to the box.
        /// </summary>
        public Parameter SecondParameter
        {
            get
            {
                return new Parameter(this.secondInput.Value());
            }
            // A null Parameter throws here, since value.Value is read without a check.
            set
            {
                this.secondInput.Value(value.Value);
            }
        }

        public Parameter FirstParameter
        {
            get
            {
                return new Parameter(this.firstInput.Value());
            }
            set
            {
                // Only value.Value is written, so a Variable held by the passed Parameter does not
                // reach the box; a later get returns a new Parameter built from the box's number.
                this.firstInput.Value(value.Value);
            }
        }

        public Parameter ThirdParameter
        {
            get
            {
                return new Parameter(this.thirdInput.Value());
            }
            set
            {
                this.thirdInput.Value(value.Value);
            }
        }

        public Parameter FourthParameter
        {
            get
            {
                return new Parameter(this.fourthInput.Value());
            }
            set
            {
                this.fourthInput.Value(value.Value);
            }
        }

        /// <summary>
        /// Only the fourth input can be switched off through this panel.
        /// </summary>
        public bool FourthEnabled
        {
            get
            {
                return this.fourthInput.Enabled;
            }
            set
            {
                this.fourthInput.Enabled = value;
            }
        }

        /// <summary>
        /// All four events pass this panel as sender and forward the box's EventArgs unchanged, so
        /// a handler shared by several events can only tell them apart by which event it was
        /// subscribed to.
        /// </summary>
        public event EventHandler SecondChanged;

        public event EventHandler FirstChanged;

        public event EventHandler ThirdChanged;

        public event EventHandler FourthChanged;

        private void OnFourthInputChanged(object sender, EventArgs e)
        {
            // The handler is copied nowhere, so this check and the call both read the field; this
            // is only reliable on the UI thread.
            if (this.FourthChanged != null)
            {
                this.FourthChanged(this, e);
            }
        }

        private void OnThirdInputChanged(object sender, EventArgs e)
        {
            // If no handler is subscribed, the change is dropped with no other effect.
            if (this.ThirdChanged != null)
            {
                this.ThirdChanged(this, e);
            }
        }

        private void OnFirstInputChanged(object sender, EventArgs e)
        {
            if (this.FirstChanged != null)
            {
                this.FirstChanged(this, e);
            }
        }

        private void OnSecondInputChanged(object sender, EventArgs e)
        {
            if (this.SecondChanged != null)
            {
                this.SecondChanged(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so this branch is skipped; the child
            // controls are disposed through the Controls collection by base.Dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls sit at fixed positions in a 300x113 panel. Only the inputs anchor right, so
        /// widening the panel stretches the boxes while the labels stay at x 6 to 8. Tab order runs
        /// 1 to 4 down the inputs, and every label has TabIndex 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.firstLabel = new Label();
            this.secondLabel = new Label();
            this.thirdLabel = new Label();
            this.fourthLabel = new Label();
            this.fourthInput = new NumericTextBox();
            this.thirdInput = new NumericTextBox();
            this.secondInput = new NumericTextBox();
            this.firstInput = new NumericTextBox();
            base.SuspendLayout();
            this.firstLabel.AutoSize = true;
            this.firstLabel.Location = new Point(6, 9);
            this.firstLabel.Margin = new Padding(6);
            this.firstLabel.Name = Localization2.ResourceStrings.Label1Name();
            this.firstLabel.Size = new Size(56, 13);
            this.firstLabel.TabIndex = 0;
            this.firstLabel.Text = Localization2.ResourceStrings.ParameterEditorLabel1Text();
            this.secondLabel.AutoSize = true;
            this.secondLabel.Location = new Point(8, 35);
            this.secondLabel.Margin = new Padding(6);
            this.secondLabel.Name = Localization2.ResourceStrings.Label2Name();
            this.secondLabel.Size = new Size(40, 13);
            this.secondLabel.TabIndex = 0;
            this.secondLabel.Text = Localization2.ResourceStrings.ParameterEditorLabel2Text();
            this.thirdLabel.AutoSize = true;
            this.thirdLabel.Location = new Point(8, 60);
            this.thirdLabel.Margin = new Padding(6);
            this.thirdLabel.Name = Localization2.ResourceStrings.Label3Name();
            this.thirdLabel.Size = new Size(42, 13);
            this.thirdLabel.TabIndex = 0;
            this.thirdLabel.Text = Localization2.ResourceStrings.ParameterEditorLabel3Text();
            this.fourthLabel.AutoSize = true;
            this.fourthLabel.Location = new Point(8, 85);
            this.fourthLabel.Margin = new Padding(6);
            this.fourthLabel.Name = Localization2.ResourceStrings.Label4Name();
            this.fourthLabel.Size = new Size(74, 13);
            this.fourthLabel.TabIndex = 0;
            this.fourthLabel.Text = Localization2.ResourceStrings.Label4Text();
            this.fourthInput.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.fourthInput.BorderStyle = BorderStyle.FixedSingle;
            this.fourthInput.Location = new Point(90, 84);
            this.fourthInput.Name = Localization2.ResourceStrings.TextBox4Name();
            this.fourthInput.Size = new Size(202, 20);
            this.fourthInput.TabIndex = 4;
            this.thirdInput.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.thirdInput.BorderStyle = BorderStyle.FixedSingle;
            this.thirdInput.Location = new Point(90, 58);
            this.thirdInput.Name = Localization2.ResourceStrings.TextBox3Name();
            this.thirdInput.Size = new Size(202, 20);
            this.thirdInput.TabIndex = 3;
            this.secondInput.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.secondInput.BorderStyle = BorderStyle.FixedSingle;
            this.secondInput.Location = new Point(90, 32);
            this.secondInput.Name = Localization2.ResourceStrings.TextBox2Name();
            this.secondInput.Size = new Size(202, 20);
            this.secondInput.TabIndex = 2;
            this.firstInput.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.firstInput.BorderStyle = BorderStyle.FixedSingle;
            this.firstInput.Location = new Point(90, 6);
            this.firstInput.Name = Localization2.ResourceStrings.TextBox1Name();
            this.firstInput.Size = new Size(202, 20);
            this.firstInput.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.fourthInput);
            base.Controls.Add(this.thirdInput);
            base.Controls.Add(this.secondInput);
            base.Controls.Add(this.firstInput);
            base.Controls.Add(this.fourthLabel);
            base.Controls.Add(this.thirdLabel);
            base.Controls.Add(this.secondLabel);
            base.Controls.Add(this.firstLabel);
            base.Name = Localization2.ResourceStrings.ParameterEditorName();
            base.Size = new Size(300, 113);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components;

        private Label firstLabel;

        private Label secondLabel;

        private Label thirdLabel;

        private Label fourthLabel;

        private NumericTextBox firstInput;

        private NumericTextBox secondInput;

        private NumericTextBox thirdInput;

        private NumericTextBox fourthInput;
    }
}
