using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization2;

namespace App.Fragments
{
    partial class ListPanel
    {
        private System.ComponentModel.IContainer components;
        private App.Controls.ContourTraceControl filteredTreeView;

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
            this.filteredTreeView = new App.Controls.ContourTraceControl();
            this.SuspendLayout();
            // 
            // filteredTreeView
            // 
            this.filteredTreeView.Dock = DockStyle.Fill;
            this.filteredTreeView.Location = new Point(0, 20);
            this.filteredTreeView.Name = ResourceStrings.LookupString4367();
            this.filteredTreeView.Size = new Size(300, 471);
            this.filteredTreeView.TabIndex = 1;
            this.filteredTreeView.AddItemActionHandler(new App.Controls.ContourTraceControl.ItemEventHandler(this.FilteredTreeview_BeforeCheckChange));
            this.filteredTreeView.AddItemChangedHandler(new App.Controls.ContourTraceControl.ItemEventHandler(this.FilteredTreeView_AfterCheckChange));
            this.filteredTreeView.AddItemSelectedHandler(new App.Controls.ContourTraceControl.ItemEventHandler(this.FilteredTreeView_CheckedHierarhyChanged));
            this.filteredTreeView.AddModeChangedHandler(new System.EventHandler(this.FilteredTreeView_SelectedCheckedNodeModified));
            this.filteredTreeView.AddCheckChangedHandler(new System.EventHandler(this.FilteredTreeView_SelectedCheckedNodeModifyingDone));
            // 
            // ListPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.filteredTreeView);
            base.savedHeight = 471;
            this.Name = ResourceStrings.LookupString4368();
            this.Size = new Size(300, 491);
            this.Controls.SetChildIndex(this.filteredTreeView, 0);
            this.ResumeLayout(false);
        }
    }
}
