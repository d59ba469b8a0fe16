using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization2;

namespace App.Fragments
{
    partial class HeaderPanel
    {
        private System.ComponentModel.IContainer components;
        private App.Controls.BeamDistributionPanel dirIndicator;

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
            this.dirIndicator = new App.Controls.BeamDistributionPanel();
            this.SuspendLayout();
            // 
            // dirIndicator
            // 
            this.dirIndicator.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dirIndicator.Location = new Point(3, 26);
            this.dirIndicator.Name = ResourceStrings.LookupString4365();
            this.dirIndicator.Size = new Size(370, 204);
            this.dirIndicator.TabIndex = 1;
            // 
            // HeaderPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dirIndicator);
            this._lockAspectRatio = true;
            this.savedHeight = 213;
            this.ApplyHeight(213);
            this.Name = ResourceStrings.LookupString4366();
            this.Size = new Size(376, 233);
            this.Controls.SetChildIndex(this.dirIndicator, 0);
            this.ResumeLayout(false);
        }
    }
}
