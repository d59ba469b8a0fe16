using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace N
{
    /// <summary>
    /// The fill command's direction picker: the source of the rods'
    /// direction (two nodes or an edge) as a choice, and the objects picked for it. SetFirstNode(node) puts the first node, SetSecondNode(node)
    /// the second, SetEdge(edge) the edge; GetNodes() gives the nodes (GetFirst() the first, GetSecond() the second), GetEdge() the edge (GetFirst()).
    /// </summary>
    public class ObjectSelector : m.IObjectSelector
    {
        private readonly GridControl grid = new GridControl();
        private readonly SelectControl sources = new SelectControl();
        private readonly ObjectSelectControl picked = new ObjectSelectControl();
        private readonly PickedObjects nodes = new PickedObjects();
        private readonly PickedObjects edge = new PickedObjects();
        private EventHandler<m.ModelArgs> changed;
        private bool isUpdatingUi;

        /// <summary>The objects of one direction source.</summary>
        public class PickedObjects
        {
            private readonly A.ValueWrapper<ModelObject> first = new A.ValueWrapper<ModelObject>();
            private readonly A.ValueWrapper<ModelObject> second = new A.ValueWrapper<ModelObject>();

            /// <summary>
            /// Returns the holder, not the model object; callers cast it to
            /// A.ValueWrapper&lt;ModelObject&gt; to read the value.
            /// </summary>
            public object GetFirst() => first;

            public object GetSecond() => second;

            internal void Set(ModelObject firstObject, ModelObject secondObject)
            {
                first.SetValue(firstObject);
                second.SetValue(secondObject);
            }
        }

        public ObjectSelector()
        {
            // Adds one item per enum member, in declaration order, each tagged with its member.
            // SetSource turns a value into an index by its integer, so this holds only while the
            // members run 0, 1, 2 in that order.
            foreach (I.TargetKinds.Selection item in Enum.GetValues(typeof(I.TargetKinds.Selection)))
                sources.Items.Add(new SelectControlItem(item.ToString(), item.ToString()) { Tag = item });
            // Set before the handler below is attached, so the initial selection raises no source
            // change.
            sources.SelectedIndex = 0;
            grid.SetDimensions(2, 1);
            grid.SetControl(0, 0, sources);
            grid.SetControl(1, 0, picked);
            sources.SelectedItemChanged += (sender, args) =>
            {
                // isUpdatingUi drops the programmatic change made by SetSource, so only a user's
                // pick reaches the listeners.
                if (!isUpdatingUi && sources.SelectedItem?.Tag is I.TargetKinds.Selection selection)
                    changed?.Invoke(this, new m.ModelArgs(selection));
            };
        }

        void m.IObjectSelector.AddSourceChanged(EventHandler<m.ModelArgs> handler) => changed += handler;

        BaseControl m.IObjectSelector.GetControl() => grid;

        I.TargetKinds.Selection m.IObjectSelector.GetSource() => (I.TargetKinds.Selection)sources.SelectedItem.Tag;

        void m.IObjectSelector.SetSource(I.TargetKinds.Selection selection)
        {
            isUpdatingUi = true;
            sources.SelectedIndex = (int)selection;
            isUpdatingUi = false;
        }

        void m.IObjectSelector.ClearPicked()
        {
            nodes.Set(null, null);
            edge.Set(null, null);
            Show();
        }

        public PickedObjects GetNodes() => nodes;

        public PickedObjects GetEdge() => edge;

        public void SetFirstNode(ModelObject item)
        {
            // Keeps the current second node; picking the first never clears it.
            nodes.Set(item, ((A.ValueWrapper<ModelObject>)nodes.GetSecond()).GetValue());
            Show();
        }

        public void SetSecondNode(ModelObject item)
        {
            nodes.Set(((A.ValueWrapper<ModelObject>)nodes.GetFirst()).GetValue(), item);
            Show();
        }

        public void SetEdge(ModelObject item)
        {
            // An edge is one object, so the second slot stays null.
            edge.Set(item, null);
            Show();
        }

        private void Show()
        {
            // Rebuilt from scratch each time with both nodes, then the edge, skipping empty slots,
            // whichever source is selected.
            picked.Objects.Clear();
            foreach (var holder in new[] { nodes.GetFirst(), nodes.GetSecond(), edge.GetFirst() })
            {
                var item = ((A.ValueWrapper<ModelObject>)holder).GetValue();
                if (item != null)
                    picked.Objects.Add(item);
            }
        }
    }
}
