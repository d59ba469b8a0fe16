using Localization;
using Localization2;

namespace App.Controls
{
    partial class EntryListPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.functionGroupBox = new System.Windows.Forms.GroupBox();
            this.featureCheckBox = new System.Windows.Forms.CheckBox();
            this.functionCheckBox = new System.Windows.Forms.CheckBox();
            this.RadioSolidType = new System.Windows.Forms.RadioButton();
            this.RadioCuttingType = new System.Windows.Forms.RadioButton();
            this.controlsGroupBox = new System.Windows.Forms.GroupBox();
            this.linkLabelErrors = new System.Windows.Forms.LinkLabel();
            this.panelControls = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.functionGroupBox.SuspendLayout();
            this.controlsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // functionGroupBox
            // 
            this.functionGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.functionGroupBox.AutoSize = true;
            this.functionGroupBox.Controls.Add(this.featureCheckBox);
            this.functionGroupBox.Controls.Add(this.functionCheckBox);
            this.functionGroupBox.Controls.Add(this.RadioSolidType);
            this.functionGroupBox.Controls.Add(this.RadioCuttingType);
            this.functionGroupBox.Location = new System.Drawing.Point(3, 3);
            this.functionGroupBox.Name = Localization2.ResourceStrings.FunctionGroupBoxName();
            this.functionGroupBox.Size = new System.Drawing.Size(294, 101);
            this.functionGroupBox.TabIndex = 0;
            this.functionGroupBox.TabStop = false;
            // 
            // featureCheckBox
            // 
            this.featureCheckBox.AutoSize = true;
            this.featureCheckBox.Location = new System.Drawing.Point(33, 45);
            this.featureCheckBox.Name = Localization2.ResourceStrings.FeatureCheckBoxName();
            this.featureCheckBox.Size = new System.Drawing.Size(150, 17);
            this.featureCheckBox.TabIndex = 2;
            this.featureCheckBox.Text = Localization2.ResourceStrings.FeatureCheckBoxText();
            this.featureCheckBox.UseVisualStyleBackColor = true;
            this.featureCheckBox.CheckedChanged += new System.EventHandler(this.FeatureCheckedChanged);
            // 
            // functionCheckBox
            // 
            this.functionCheckBox.AutoSize = true;
            this.functionCheckBox.Location = new System.Drawing.Point(33, 65);
            this.functionCheckBox.Name = Localization2.ResourceStrings.FunctionCheckBoxName();
            this.functionCheckBox.Size = new System.Drawing.Size(121, 17);
            this.functionCheckBox.TabIndex = 3;
            this.functionCheckBox.Text = ResourceStrings2.ResourceText2143();
            this.toolTip.SetToolTip(this.functionCheckBox, ResourceStrings2.ResourceString017());
            this.functionCheckBox.UseVisualStyleBackColor = true;
            this.functionCheckBox.CheckedChanged += new System.EventHandler(this.FunctionCheckedChanged);
            // 
            // RadioSolidType
            // 
            this.RadioSolidType.AutoSize = true;
            this.RadioSolidType.Location = new System.Drawing.Point(158, 19);
            this.RadioSolidType.Name = Localization2.ResourceStrings.SolidRadioName();
            this.RadioSolidType.Size = new System.Drawing.Size(87, 17);
            this.RadioSolidType.TabIndex = 1;
            this.RadioSolidType.TabStop = true;
            this.RadioSolidType.Text = Localization2.ResourceStrings.SolidRadioText();
            this.RadioSolidType.UseVisualStyleBackColor = true;
            this.RadioSolidType.CheckedChanged += new System.EventHandler(this.RadioSolidTypeClicked);
            // 
            // RadioCuttingType
            // 
            this.RadioCuttingType.AutoSize = true;
            this.RadioCuttingType.Location = new System.Drawing.Point(33, 19);
            this.RadioCuttingType.Name = Localization2.ResourceStrings.CuttingRadioName();
            this.RadioCuttingType.Size = new System.Drawing.Size(95, 17);
            this.RadioCuttingType.TabIndex = 0;
            this.RadioCuttingType.TabStop = true;
            this.RadioCuttingType.Text = Localization2.ResourceStrings.CuttingRadioText();
            this.RadioCuttingType.UseVisualStyleBackColor = true;
            this.RadioCuttingType.CheckedChanged += new System.EventHandler(this.RadioСuttingTypeClicked);
            // 
            // controlsGroupBox
            // 
            this.controlsGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.controlsGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.controlsGroupBox.Controls.Add(this.linkLabelErrors);
            this.controlsGroupBox.Controls.Add(this.panelControls);
            this.controlsGroupBox.Location = new System.Drawing.Point(3, 109);
            this.controlsGroupBox.Name = Localization2.ResourceStrings.ControlsGroupBoxName();
            this.controlsGroupBox.Size = new System.Drawing.Size(294, 227);
            this.controlsGroupBox.TabIndex = 1;
            this.controlsGroupBox.TabStop = false;
            // 
            // linkLabelErrors
            // 
            this.linkLabelErrors.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.linkLabelErrors.LinkColor = System.Drawing.Color.OrangeRed;
            this.linkLabelErrors.Location = new System.Drawing.Point(3, 211);
            this.linkLabelErrors.Name = Localization2.ResourceStrings.ErrorsLinkName();
            this.linkLabelErrors.Size = new System.Drawing.Size(288, 13);
            this.linkLabelErrors.TabIndex = 0;
            this.linkLabelErrors.TabStop = true;
            this.linkLabelErrors.Text = Localization2.ResourceStrings.ErrorsLinkText();
            this.linkLabelErrors.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelErrors.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkClickErrors);
            // 
            // panelControls
            // 
            this.panelControls.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelControls.AutoScroll = true;
            this.panelControls.BackColor = System.Drawing.SystemColors.Control;
            this.panelControls.Location = new System.Drawing.Point(3, 19);
            this.panelControls.Name = Localization2.ResourceStrings.ControlsPanelName();
            this.panelControls.Size = new System.Drawing.Size(288, 189);
            this.panelControls.TabIndex = 0;
            // 
            // EntryListPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlsGroupBox);
            this.Controls.Add(this.functionGroupBox);
            this.Name = Localization2.ResourceStrings.EntryListPanelName();
            this.Size = new System.Drawing.Size(300, 340);
            this.functionGroupBox.ResumeLayout(false);
            this.functionGroupBox.PerformLayout();
            this.controlsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox functionGroupBox;
        private System.Windows.Forms.RadioButton RadioCuttingType;
        private System.Windows.Forms.RadioButton RadioSolidType;
        private System.Windows.Forms.GroupBox controlsGroupBox;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.LinkLabel linkLabelErrors;
        private System.Windows.Forms.CheckBox featureCheckBox;
        private System.Windows.Forms.CheckBox functionCheckBox;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
