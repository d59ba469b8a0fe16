/*
 * Abstract tree node for a material hierarchy that raises change notifications for visibility and
 * expansion and keeps its favourite flag as a WPF dependency property. Children are attached with
 * AddChild, which also sets the child's parent. GetOrAddChild reuses an existing child that
 * matches on both name and type, or else has the subclass build one through CreateChild and
 * attaches it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace WELBETOR.RalreRio.Core
{
    public abstract class MaterialGraphNode : DependencyObject, INotifyPropertyChanged
    {
        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty IsInFavoriteProperty = DependencyProperty.Register(nameof(IsInFavorite), typeof(bool), typeof(MaterialGraphNode), new PropertyMetadata(false));

        /// <summary>
        /// Insertion-ordered list of children, exposed read-only as the Nodes sequence.
        /// </summary>
        private readonly List<MaterialGraphNode> _children;

        private readonly NodeType _type;
        private readonly string _name;

        private MaterialGraphNode _parent;

        private bool _isExpanded;
        private bool _isVisible;

        protected MaterialGraphNode(string name, NodeType type)
        {
            _name = name;
            _type = type;

            // A new node starts visible and collapsed.
            _isVisible = true;
            _isExpanded = false;

            _children = new List<MaterialGraphNode>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Obfuscation(Exclude = true)]
        public string Name => _name;

        [Obfuscation(Exclude = true)]
        public NodeType Type => _type;

        [Obfuscation(Exclude = true)]
        public bool IsVisible
        {
            get => _isVisible;
            internal set => SetProperty(ref _isVisible, value); 
        }

        [Obfuscation(Exclude = true)]
        public bool IsExpanded
        {
            get => _isExpanded;
            protected set => SetProperty(ref _isExpanded, value);
        }

        [Obfuscation(Exclude = true)]
        public bool IsInFavorite
        {
            get => (bool) GetValue(IsInFavoriteProperty);
            internal set => SetValue(IsInFavoriteProperty, value);
        }

        [Obfuscation(Exclude = true)]
        public IEnumerable<MaterialGraphNode> Nodes => _children;

        internal MaterialGraphNode GetParent() => _parent;

        internal void SetParent(MaterialGraphNode parent) => _parent = parent;

        /// <summary>
        /// Appends without looking for an existing child of the same name and type; GetOrAddChild
        /// does that check.
        /// </summary>
        public MaterialGraphNode AddChild(MaterialGraphNode child)
        {
            child.SetParent(this);
            _children.Add(child);
            return child;
        }

        public MaterialGraphNode GetOrAddChild(string name, NodeType type)
        {
            // A match needs both Name and Type, so a Folder "Steel" and an Item "Steel" can sit
            // side by side; == compares names case-sensitively, and the first match wins.
            if (_children.Any(b => b.Name == name && b.Type == type)) return _children.First(b => b.Name == name && b.Type == type);

            return AddChild(CreateChild(name, type));
        }

        public void Expand() => IsExpanded = true;

        public void Collapse()
        {
            IsExpanded = false;
            // Only the direct children are collapsed; grandchildren keep their IsExpanded value.
            _children.ForEach(b => b.IsExpanded = false);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Returns false and raises no event when the value is unchanged, so bindings are
            // notified only on real changes.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Lets each subclass pick the concrete node type that GetOrAddChild creates.
        /// </summary>
        protected abstract MaterialGraphNode CreateChild(string name, NodeType type);
    }
}
