/*
 * Wraps a ParameterListPanel built from favorite entries and turns its row-selection changes into
 * an index-and-flag pair that subscribers receive as ItemStateEventArgs. The constructor and
 * SetItems reset the state to no row, with the flag true and the index -1. Each list change reads
 * the first selected row again, sets both fields together and raises the event with them.
 */
using System;
using System.Collections.Generic;
using L;
using StairsFavorites;
using TFlex.Dialogs;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;

namespace App.Bindings
{
    internal class SelectionTracker
    {
        private readonly ParameterListPanel listPanel;
        /// <summary>
        /// True while no row is selected and false once one is; HasSelection returns this value
        /// unchanged.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// -1 stands for no row; otherwise it is the grid row index last reported by the panel.
        /// </summary>
        private int selectedIndex;
        private EventHandler<ItemStateEventArgs> selectionChanged;

        public SelectionTracker(IEnumerable<FavoriteEntry> entries)
        {
            listPanel = new ParameterListPanel(entries);
            enabled = true;
            selectedIndex = -1;
            listPanel.AddChangedListener(this.OnListChanged);
        }

        public BaseControl Control => listPanel.Grid;

        public bool HasSelection => enabled;

        public int SelectedIndex => selectedIndex;

        public void AddSelectionChanged(EventHandler<ItemStateEventArgs> h)
        {
            // Lock-free subscribe: read the current delegate, build the combined one, and swap it
            // in only if the field still holds what was read; if another thread changed it in
            // between, retry with the newer value.
            EventHandler<ItemStateEventArgs> handler2 = selectionChanged;
            EventHandler<ItemStateEventArgs> handler;
            do
            {
                handler = handler2;
                var handler3 = (EventHandler<ItemStateEventArgs>)Delegate.Combine(handler, h);
                handler2 = System.Threading.Interlocked.CompareExchange(ref selectionChanged, handler3, handler);
            } while (handler2 != handler);
        }

        public void RemoveSelectionChanged(EventHandler<ItemStateEventArgs> h)
        {
            EventHandler<ItemStateEventArgs> handler2 = selectionChanged;
            EventHandler<ItemStateEventArgs> handler;
            do
            {
                handler = handler2;
                // Delegate.Remove returns the list unchanged when h is not in it, so removing an
                // unknown handler changes nothing.
                var handler3 = (EventHandler<ItemStateEventArgs>)Delegate.Remove(handler, h);
                handler2 = System.Threading.Interlocked.CompareExchange(ref selectionChanged, handler3, handler);
            } while (handler2 != handler);
        }

        public void SetItems(IEnumerable<FavoriteEntry> entries)
        {
            // Replacing the rows resets the state to index -1 without raising the event.
            listPanel.SetItems(entries);
            enabled = true;
            selectedIndex = -1;
        }

        public void AppendItems(IEnumerable<FavoriteEntry> entries)
        {
            // Unlike SetItems, this leaves the stored flag and index as they were.
            listPanel.RefreshRows(entries);
        }

        private void OnListChanged(object sender, EventArgs e)
        {
            // Only the first selected row counts, and -1 means the panel reports no selection.
            // Example: with row 2 selected the flag becomes false, the index 2, and the event
            // carries (false, 2).
            int index = listPanel.SelectedRows[0];
            if (index == -1)
            {
                enabled = true;
                selectedIndex = -1;
            }
            else
            {
                enabled = false;
                selectedIndex = index;
            }

            selectionChanged?.Invoke(this, new ItemStateEventArgs(enabled, selectedIndex));
        }
    }
}
