using App.Config;
using Localization2;

namespace App.Controls
{
    partial class IdInputBox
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
            this.labelSolidModel = new System.Windows.Forms.Label();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.eraseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSolidModel
            // 
            this.labelSolidModel.AutoSize = true;
            this.labelSolidModel.Location = new System.Drawing.Point(8, 5);
            this.labelSolidModel.Name = Localization2.ResourceStrings.CaptionLabelName();
            this.labelSolidModel.Size = new System.Drawing.Size(64, 13);
            this.labelSolidModel.TabIndex = 0;
            this.labelSolidModel.Text = Localization2.ResourceStrings.CaptionLabelText();
            // 
            // fileTextBox
            // 
            this.fileTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fileTextBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fileTextBox.Enabled = false;
            this.fileTextBox.Location = new System.Drawing.Point(8, 21);
            this.fileTextBox.Name = Localization2.ResourceStrings.ValueTextBoxName();
            this.fileTextBox.Size = new System.Drawing.Size(255, 20);
            this.fileTextBox.TabIndex = 1;
            // 
            // eraseButton
            // 
            this.eraseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.eraseButton.BackColor = System.Drawing.SystemColors.Control;
            this.eraseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.eraseButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.eraseButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.eraseButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.eraseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.eraseButton.ForeColor = System.Drawing.SystemColors.Control;
            this.eraseButton.Image = ImageResources.GetFifthBitmap();
            this.eraseButton.Location = new System.Drawing.Point(269, 19);
            this.eraseButton.Name = Localization2.ResourceStrings.EraseButtonName();
            this.eraseButton.Size = new System.Drawing.Size(23, 23);
            this.eraseButton.TabIndex = 2;
            this.eraseButton.UseVisualStyleBackColor = false;
            this.eraseButton.Click += new System.EventHandler(this.ErasePickedClick);
            // 
            // IdInputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.eraseButton);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.labelSolidModel);
            this.Name = Localization2.ResourceStrings.IdInputBoxName();
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(300, 52);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelSolidModel;
        private System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.Button eraseButton;
    }
}
