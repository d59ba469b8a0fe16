using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization2;

namespace App.Controls
{
    partial class ItemBrowser
    {
        private System.ComponentModel.IContainer components;
        private App.Controls.ObjectInfoPanel pltControl;
        private App.Controls.ObjectPicker lstControl;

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
            this.pltControl = new App.Controls.ObjectInfoPanel();
            this.lstControl = new App.Controls.ObjectPicker();
            this.SuspendLayout();
            // 
            // pltControl
            // 
            this.pltControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pltControl.BackColor = SystemColors.Control;
            this.pltControl.Location = new Point(3, 51);
            this.pltControl.Name = Localization2.ResourceStrings.ItemBrowserPanelName();
            this.pltControl.Active = false;
            this.pltControl.Size = new Size(294, 445);
            this.pltControl.TabIndex = 1;
            // 
            // lstControl
            // 
            this.lstControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lstControl.Location = new Point(3, 3);
            this.lstControl.Name = Localization2.ResourceStrings.ItemBrowserPickerName();
            this.lstControl.ReadOnly = false;
            this.lstControl.SelectedObject = null;
            this.lstControl.PickEnabled = true;
            this.lstControl.Size = new Size(295, 42);
            this.lstControl.TabIndex = 0;
            this.lstControl.IconClicked += new System.EventHandler(this.ParameterSetSelectedIndexChanged);
            this.lstControl.Load += new System.EventHandler(this.ParameterSetControl_Load);
            // 
            // ItemBrowser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pltControl);
            this.Controls.Add(this.lstControl);
            this.Name = Localization2.ResourceStrings.ItemBrowserName();
            this.Size = new Size(300, 499);
            this.ResumeLayout(false);
        }
    }
}
