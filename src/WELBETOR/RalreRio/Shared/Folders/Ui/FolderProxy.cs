/*
 * Wraps a TreeNode2 as an IFolder and re-raises every property notification of the wrapped node as
 * its own. State and operations are forwarded to the inner node, so proxies over the same node
 * share its state. SubFolders, Children, Parent and SearchSubFolder hand back fresh FolderProxy
 * wrappers around the matching nodes. Children merges folders and items into one collection for
 * binding.
 */
using WELBETOR.RalreRio.Shared.Folders.Abstractions;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Dimensioning;
using Localization;

namespace WELBETOR.RalreRio.Shared.Folders.Ui
{
    [Obfuscation(Exclude = true)]
    public class FolderProxy : IFolder, INotifyPropertyChanged
    {
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Holds all of the folder's state. The constructor dereferences it, so it must not be
        /// null.
        /// </summary>
        readonly TreeNode2 _inner;

        public bool Visible
        {
            get
            {
                return _inner.Visible;
            }
            set
            {
                _inner.Visible = value;
            }
        }

        public bool Removable
        {
            get
            {
                return _inner.Removable;
            }
            set
            {
                _inner.Removable = value;
            }
        }

        public ImageSource Icon
        {
            get
            {
                return _inner.Icon;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _inner.IsExpanded;
            }
            set
            {
                _inner.IsExpanded = value;
            }
        }

        public string Name
        {
            get
            {
                return _inner.Name;
            }
            set
            {
                _inner.Name = value;
            }
        }

        /// <summary>
        /// Created once, in the constructor. Because each ancestor is wrapped in turn, creating a
        /// proxy also builds a chain of proxies up to the root.
        /// </summary>
        readonly IFolder _parent;
        public IFolder Parent
        {
            get
            {
                return _parent;
            }
        }

        public FolderItem[] Items
        {
            get
            {
                return _inner.Items;
            }
        }

        public IFolder[] SubFolders
        {
            get
            {
                // New proxies are made on every read, so two reads give different objects for the
                // same node.
                return (from f in _inner.SubFolders select new FolderProxy(f as TreeNode2)).ToArray();
            }
        }

        /// <summary>
        /// Rebuilt on every read; it is refreshed by the "Children" notification that TreeNode2
        /// raises and this proxy forwards.
        /// </summary>
        public ObservableCollection<object> Children
        {
            get
            {
                return GetChildren();
            }
        }

        public void AddItem(FolderItem item)
        {
            _inner.AddItem(item);
        }

        public void AddSubFolder(IFolder folder)
        {
            // Passed through as is, and TreeNode2.AddSubFolder casts it to TreeNode2.
            _inner.AddSubFolder(folder);
        }

        public void RemoveSubFolder(IFolder folder)
        {
            // Removal matches by reference on the inner list, so a FolderProxy is unwrapped to
            // its inner node first.
            var proxy = folder as FolderProxy;
            _inner.RemoveSubFolder(proxy != null ? proxy._inner : folder);
        }

        public IFolder GetSubFolder(string path)
        {
            // Returns the inner node's result directly, not wrapped in a proxy.
            return _inner.GetSubFolder(path);
        }

        public string[] GetExpansionState()
        {
            return _inner.GetExpansionState();
        }

        public string[] GetFavorites()
        {
            return _inner.GetFavorites();
        }

        public void AddToFavorites(string path)
        {
            _inner.AddToFavorites(path);
        }

        public void ExpandAll(string path)
        {
            _inner.ExpandAll(path);
        }

        public void CollapseAll()
        {
            _inner.CollapseAll();
        }

        public void ClearSearch(bool visible = true)
        {
            _inner.ClearSearch(visible);
        }

        public bool Search(SearchParameters parameters)
        {
            return _inner.Search(parameters);
        }

        public IFolder SearchSubFolder(SearchParameters parameters)
        {
            // The searched copy has no parent, so the returned proxy's Parent is null.
            return new FolderProxy(_inner.SearchSubFolder(parameters) as TreeNode2);
        }

        public FolderProxy(TreeNode2 inner)
        {
            _inner = inner;
            // PropertyChangedEventManager subscribes weakly, so the node does not keep this proxy
            // alive. The empty property name forwards notifications for all properties.
            PropertyChangedEventManager.AddHandler(_inner, (sender, args) =>
            {
                OnPropertyChanged(args.PropertyName);
            }, string.Empty);

            if (inner.Parent != null)
                _parent = new FolderProxy(inner.Parent as TreeNode2);
        }

        ObservableCollection<object> GetChildren()
        {
            var result = new ObservableCollection<object>();
            foreach (var subFolder in _inner.CollectChildren())
                result.Add(subFolder as TreeNode2 != null ? new FolderProxy((TreeNode2)subFolder) : subFolder);
            return result;
        }
    }
}
