/*
 * Re-raises the notifications of an embedded ContourTraceControl as its own events, with this
 * panel as sender, and exposes the control's three id lists. The control's item-action,
 * item-changed and item-selected handlers feed NodeAdded, NodeRemoved and NodeChanged. Its
 * mode-changed and check-changed handlers feed Activated and Deactivated.
 */
using System;
using App.Controls;

namespace App.Fragments
{
    public partial class ListPanel : BaseContainer
    {
        public event ContourTraceControl.ItemEventHandler NodeAdded;

        public event ContourTraceControl.ItemEventHandler NodeRemoved;

        public event ContourTraceControl.ItemEventHandler NodeChanged;

        public event EventHandler Activated;

        public event EventHandler Deactivated;

        public ListPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each getter returns the control's FirstListItems, SecondListItems or ThirdListItems
        /// array as the control supplies it.
        /// </summary>
        public uint[] GetNodeIds()
        {
            return this.filteredTreeView.FirstListItems;
        }

        public uint[] GetSelectedNodeIds()
        {
            return this.filteredTreeView.SecondListItems;
        }

        public uint[] GetHiddenNodeIds()
        {
            return this.filteredTreeView.ThirdListItems;
        }

        /// <summary>
        /// This only switches the control to the given tab; no id is passed in here.
        /// </summary>
        public void AddNode(ContourTraceControl.ActiveTab tab)
        {
            this.filteredTreeView.SelectTab(tab);
        }

        private void FilteredTreeview_BeforeCheckChange(object sender, uint id, ContourTraceControl.ActiveTab tab)
        {
            this.NodeAdded?.Invoke(this, id, tab);
        }

        private void FilteredTreeView_CheckedHierarhyChanged(object sender, uint id, ContourTraceControl.ActiveTab tab)
        {
            this.NodeChanged?.Invoke(this, id, tab);
        }

        private void FilteredTreeView_AfterCheckChange(object sender, uint id, ContourTraceControl.ActiveTab tab)
        {
            this.NodeRemoved?.Invoke(this, id, tab);
        }

        private void FilteredTreeView_SelectedCheckedNodeModified(object sender, EventArgs e)
        {
            this.Activated?.Invoke(this, e);
        }

        private void FilteredTreeView_SelectedCheckedNodeModifyingDone(object sender, EventArgs e)
        {
            this.Deactivated?.Invoke(this, e);
        }
    }
}
