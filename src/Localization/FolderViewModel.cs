/*
 * Wraps one root FolderProxy for a folder tree control and holds the selected name and folder, two
 * search flags and a saved list of expansion keys. Search takes a snapshot of the expansion state
 * when a non-blank search begins, filters the tree through the root proxy, and replays that
 * snapshot once the search text is blank again. Afterwards it raises the rebuild callback, so the
 * view can re-sync its tree items. SetSelectedItem copies the name and folder of a FolderItem and
 * raises the selection callback. Both callbacks are multicast delegates combined by hand rather
 * than declared events.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using WELBETOR.RalreRio.Shared.Folders.Abstractions;
using WELBETOR.RalreRio.Shared.Folders.Ui;
using Localization2;

namespace Localization
{
    public class FolderViewModel : DependencyObject
    {
        public FolderViewModel(FolderProxy root)
        {
            _root = root;
        }

        private EventHandler _selectionChangedHandler;
        private EventHandler _rebuildHandler;
        private readonly FolderProxy _root;
        private bool _searchByFolderNames;
        private bool _onlySearchForFolderNames;

        /// <summary>
        /// Returns the root's own Children collection, so bindings see changes made through the
        /// proxy.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<object> GetChildren() => GetFolderProxy().Children;

        /// <summary>
        /// Starts with the same text as _currentSizeValue. SetSelectedItem replaces both together.
        /// </summary>
        private string _folder = ResourceStrings.CachedText004();

        public string GetSelectedName()
        {
            return _folder;
        }

        public void SetSelectedName(string value)
        {
            _folder = value;
        }

        /// <summary>
        /// Filled by SaveExpansionState before a search starts and replayed through ExpandKey when
        /// the search is cleared.
        /// </summary>
        private readonly List<string> _expandedFolders = new List<string>();
        /// <summary>
        /// Set on the first non-blank search, so that a run of searches keeps the snapshot taken
        /// before the first one instead of overwriting it with filtered state.
        /// </summary>
        private bool _searchActive;
        /// <summary>
        /// Holds the selected item's Folder value, returned by GetSelectedFolder.
        /// </summary>
        private string _currentSizeValue = ResourceStrings.CachedText004();

        internal bool GetSearchByFolderName() => _searchByFolderNames;

        internal void SetSearchByFolderName(bool value) => _searchByFolderNames = value;

        internal bool GetOnlySearchFolderNames() => _onlySearchForFolderNames;

        internal void SetOnlySearchFolderNames(bool value) => _onlySearchForFolderNames = value;

        public string GetSelectedFolder() => _currentSizeValue;

        public void SetSelectedFolder(string value) => _currentSizeValue = value;

        public void AddSelectionChangedHandler(EventHandler value)
        {
            // Delegate.Combine accepts a null first argument, so the first subscription needs no
            // special case.
            _selectionChangedHandler = (EventHandler)Delegate.Combine(_selectionChangedHandler, value);
        }

        public void RemoveSelectionChangedHandler(EventHandler value)
        {
            _selectionChangedHandler = (EventHandler)Delegate.Remove(_selectionChangedHandler, value);
        }

        public void Search(string searchValue)
        {
            if (!string.IsNullOrWhiteSpace(searchValue))
            {
                // Takes the snapshot only when moving from no search to search.
                if (!_searchActive)
                {
                    SaveExpansionState();
                    _searchActive = true;
                }
                // The tree is collapsed and its previous filter is cleared (argument false) before
                // the new terms are applied.
                GetFolderProxy().CollapseAll();
                GetFolderProxy().ClearSearch(false);
            }
            else
            {
                // Blank text ends the search session. ClearSearch(true) resets the filter before
                // the empty search runs.
                _searchActive = false;
                GetFolderProxy().ClearSearch(true);
            }


            // Favorites are never filtered here. The two name flags come from the control's
            // dependency properties.
            var folderSearchLogic = new SearchParameters();
            folderSearchLogic.IsOnlyFavorite = false;
            folderSearchLogic.IsSearchInFolderNames = GetSearchByFolderName();
            folderSearchLogic.IsOnlyFolderNames = GetOnlySearchFolderNames();

            // Splits on runs of whitespace and lowercases each term, so "  Foo   BAR " yields the
            // terms "foo" and "bar".
            var regex = new Regex(@"(\S+)");
            var matches = regex.Matches(searchValue);
            foreach (Match match in matches)
            {
                if (string.IsNullOrWhiteSpace(match.Value))
                {
                    continue;
                }

                folderSearchLogic.SearchTerms.Add(match.Value.ToLower().Trim());
            }
            
            GetFolderProxy().Search(folderSearchLogic);
            // After a clear, the tree is collapsed and then only the keys saved before the search
            // are expanded again.
            if (string.IsNullOrWhiteSpace(searchValue))
            {
                GetFolderProxy().CollapseAll();
                _expandedFolders.ForEach(ExpandKey);
            }

            // Raised after every search, blank or not. The tree control restores its container
            // expansion in response.
            _rebuildHandler?.Invoke(this, EventArgs.Empty);
        }

        internal void SetSelectedItem(object selectedItem)
        {
            // Anything that is not a FolderItem, including null, is ignored and raises no
            // selection callback.
            if (!(selectedItem is FolderItem item))
            {
                return;
            }

            _folder = item.Name;
            
            _currentSizeValue = item.Folder;

            _selectionChangedHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only expanded top-level FolderProxy children contribute keys. A collapsed top-level
        /// folder is skipped together with everything under it.
        /// </summary>
        public string[] GetExpansionState()
        {
            var expanded = new List<string>();
            foreach (var item in GetFolderProxy().Children)
            {
                if (item is FolderProxy folder)
                {
                    if (folder.IsExpanded)
                    {
                        expanded.AddRange(folder.GetExpansionState());
                    }
                }
            }

            return expanded.ToArray();
        }

        public void SaveExpansionState()
        {
            // Replaces the saved list rather than appending to it.
            _expandedFolders.Clear();
            _expandedFolders.AddRange(GetExpansionState());
        }

        internal void AddSearchCompletedHandler(EventHandler value)
        {
            _rebuildHandler = (EventHandler)Delegate.Combine(_rebuildHandler, value);
        }

        internal void RemoveSearchCompletedHandler(EventHandler value)
        {
            _rebuildHandler = (EventHandler)Delegate.Remove(_rebuildHandler, value);
        }

        public void SetItemExpanded(TreeViewItem sourceItem, bool expanded)
        {
            // A null item, or one whose DataContext is not a FolderProxy, leaves the model
            // unchanged.
            var data = sourceItem?.DataContext as FolderProxy;
            if (data == null)
            {
                return;
            }

            data.IsExpanded = expanded;
        }

        private void ExpandKey(string key)
        {
            GetFolderProxy().ExpandAll(key);
        }

        internal FolderProxy GetFolderProxy()
        {
            return _root;
        }
    }
}
