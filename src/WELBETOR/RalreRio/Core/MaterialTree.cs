/*
 * Holds a fixed array of material root nodes and filters it in place. It sets IsVisible and the
 * expanded state on nodes at every level instead of building a new tree, so Filter and GetNodes
 * return the same root array. Handlers added through AddChangedHandler run after each Filter with
 * a pattern and after each ClearFilter, so a view can re-read the node state.
 * CollectWithDescendants flattens the tree one level at a time for the hide pass and the match
 * search.
 */
using WELBETOR.RalreRio.Materials;
using System;
using Ninject;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WELBETOR.RalreRio.Core
{
    public interface ITreeModel
    {
        void AddChangedHandler(EventHandler handler);
        void RemoveChangedHandler(EventHandler handler);

        IEnumerable<MaterialGraphNode> GetNodes();
        IEnumerable<MaterialGraphNode> Filter(string pattern);
        void ClearFilter();
    }

    internal class MaterialTree : ITreeModel
    {
        /// <summary>
        /// The root set is fixed when the constructor runs. The source's GetNodes is not called
        /// again.
        /// </summary>
        private readonly MaterialGraphNode[] nodes;

        /// <summary>
        /// The event is private, so handlers can only be attached or removed through the two
        /// methods below.
        /// </summary>
        private event EventHandler Changed;

        public MaterialTree(INodeSource source)
        {
            nodes = source.GetNodes().ToArray();
        }

        public void AddChangedHandler(EventHandler handler)
        {
            Changed += handler;
        }

        public void RemoveChangedHandler(EventHandler handler)
        {
            Changed -= handler;
        }

        public IEnumerable<MaterialGraphNode> GetNodes()
        {
            return nodes;
        }

        /// <summary>
        /// A null, empty or whitespace pattern behaves like ClearFilter. Any other pattern is
        /// compiled as a regular expression. An invalid pattern throws before any node is made
        /// visible again and before Changed is raised, so every level stays hidden.
        /// </summary>
        public IEnumerable<MaterialGraphNode> Filter(string pattern)
        {
            bool flag = string.IsNullOrWhiteSpace(pattern);
            IEnumerable<MaterialGraphNode> result;
            if (flag)
            {
                this.ClearFilter();
                result = nodes;
            }
            else
            {
                // Nodes at every level are all hidden first. Then only the matches
                // and their ancestor chains are shown again.
                this.SetVisibility(MaterialTree.CollectWithDescendants(nodes), false);
                // The pattern is not anchored, so "steel" matches any name containing "Steel"
                // anywhere, in any case.
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                MaterialGraphNode[] matches = MaterialTree.CollectWithDescendants(nodes).Where(n => regex.IsMatch(n.Name)).ToArray<MaterialGraphNode>();
                this.SetVisibility(matches, true);
                for (int i = 0; i < matches.Length; i++)
                {
                    // Each match's parent chain up to its root is expanded and shown, so the match
                    // can be reached. The match itself keeps its expanded state, and its
                    // non-matching children stay hidden. A matched root has a null parent, so
                    // nothing happens for it.
                    this.ShowWithAncestors(matches[i].GetParent());
                }
                this.RaiseChanged();
                result = nodes;
            }
            return result;
        }

        /// <summary>
        /// Shows every level again and collapses the roots and their children. Deeper nodes are
        /// made visible but keep their expanded state. Changed is always raised, even when nothing
        /// was filtered.
        /// </summary>
        public void ClearFilter()
        {
            MaterialGraphNode[] children = (from node in nodes.SelectMany(n => n.Nodes)
                      select node).ToArray<MaterialGraphNode>();
            this.SetVisibility(children, true);
            for (int i = 0; i < children.Length; i++)
            {
                children[i].Collapse();
            }
            this.SetVisibility(MaterialTree.CollectWithDescendants(children), true);
            this.SetVisibility(nodes, true);
            for (int j = 0; j < nodes.Length; j++)
            {
                nodes[j].Collapse();
            }
            this.RaiseChanged();
        }

        /// <summary>
        /// Recursion stops at a root, whose parent is null.
        /// </summary>
        private void ShowWithAncestors(MaterialGraphNode node)
        {
            bool flag = node == null;
            if (!flag)
            {
                node.Expand();
                node.IsVisible = true;
                bool flag2 = node.GetParent() != null;
                if (flag2)
                {
                    this.ShowWithAncestors(node.GetParent());
                }
            }
        }

        private void SetVisibility(MaterialGraphNode[] targets, bool isVisible)
        {
            for (int i = 0; i < targets.Length; i++)
            {
                targets[i].IsVisible = isVisible;
            }
        }

        private void RaiseChanged()
        {
            // Copying the delegate to a local means the null check and the call use the same
            // handler list, even if a handler is removed in between.
            EventHandler handler = this.Changed;
            bool flag = handler != null;
            if (flag)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// For R &gt; C &gt; G &gt; H the result is [R, C] followed by CollectWithDescendants([G]),
        /// which is [G, H], giving [R, C, G, H] in level order. An empty roots array gives an empty
        /// result, and recursion ends at the first level with no children.
        /// </summary>
        private static MaterialGraphNode[] CollectWithDescendants(MaterialGraphNode[] roots)
        {
            MaterialGraphNode[] array = (from node in roots.SelectMany(n => n.Nodes)
                          select node).ToArray<MaterialGraphNode>();
            MaterialGraphNode[] result = roots.Concat(array).ToArray<MaterialGraphNode>();
            array = (from node in array.SelectMany(n => n.Nodes)
                     select node).ToArray<MaterialGraphNode>();
            bool flag = array.Any<MaterialGraphNode>();
            if (flag)
            {
                result = result.Concat(MaterialTree.CollectWithDescendants(array)).ToArray<MaterialGraphNode>();
            }
            return result;
        }
    }
}
