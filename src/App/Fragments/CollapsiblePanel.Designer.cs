using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization2;

namespace App.Fragments
{
    partial class CollapsiblePanel
    {
        private System.ComponentModel.IContainer components;
        private global::Dialogs.ObjectHolder objectHolderCollapsibleControlBase;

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
            this.objectHolderCollapsibleControlBase = new global::Dialogs.ObjectHolder();
            this.SuspendLayout();
            // 
            // objectHolderCollapsibleControlBase
            // 
            this.objectHolderCollapsibleControlBase.Caption = ResourceStrings.CachedText004();
            this.objectHolderCollapsibleControlBase.Dock = DockStyle.Fill;
            this.objectHolderCollapsibleControlBase.Location = new Point(0, 20);
            this.objectHolderCollapsibleControlBase.Name = ResourceStrings.LookupString4369();
            this.objectHolderCollapsibleControlBase.Size = new Size(240, 253);
            this.objectHolderCollapsibleControlBase.TabIndex = 1;
            this.objectHolderCollapsibleControlBase.AddItemDeselectedHandler(new global::Dialogs.ObjectHolder.SelectionHandler(this.ObjectHolder_CollapseButtonClicked));
            this.objectHolderCollapsibleControlBase.AddItemSelectedHandler(new global::Dialogs.ObjectHolder.SelectionHandler(this.ObjectHolder_ExpandButtonClicked));
            this.objectHolderCollapsibleControlBase.AddItemRemovedHandler(new global::Dialogs.ObjectHolder.RemovalHandler(this.ObjectHolder_ItemRemoved));
            // 
            // CollapsiblePanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.objectHolderCollapsibleControlBase);
            base.savedHeight = 253;
            this.Name = ResourceStrings.LookupString4370();
            this.Size = new Size(240, 273);
            this.Controls.SetChildIndex(this.objectHolderCollapsibleControlBase, 0);
            this.ResumeLayout(false);
        }
    }
}
