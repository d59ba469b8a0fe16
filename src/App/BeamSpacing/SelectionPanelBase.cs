/*
 * Shared base for the beam selection panels: each added SelectionItem is appended to items, its
 * grid stored in itemControls under its Key, and its ribbon info pushed into a ToggleGroup. When
 * the toggle group reports a selected Tier, the matching grid is shown as the group's extra
 * control and NodeSelected fires unless suppressEvents is set. Subclasses forward their panels'
 * changes to RaiseStateChanged, and DetachModelObjects clears the model objects held by items.
 */
namespace App.BeamSpacing
{
    using System;
    using System.Collections.Generic;
    using TFlex.Dialogs;
    using TFlex.Model;

    public abstract class SelectionPanelBase
    {
        private event EventHandler<Measurement.NodeHolder> NodeSelected;

        private event EventHandler<a.DataChangedEventArgs> StateChanged;

        public void AddStateChanged(EventHandler<Measurement.NodeHolder> handler)
            => this.NodeSelected += handler;

        public void RemoveStateChanged(EventHandler<Measurement.NodeHolder> handler)
            => this.NodeSelected -= handler;

        /// <summary>
        /// The AddStateChanged overloads are told apart only by delegate type; this one subscribes
        /// to StateChanged, the pair above to NodeSelected.
        /// </summary>
        public void AddStateChanged(EventHandler<a.DataChangedEventArgs> handler)
            => this.StateChanged += handler;

        public void RemoveStateChanged(EventHandler<a.DataChangedEventArgs> handler)
            => this.StateChanged -= handler;

        public GridControl Grid =>
            this.toggleGroup.Grid;

        protected Dictionary<Tier, GridControl> itemControls = new Dictionary<Tier, GridControl>();
        protected List<SelectionItem<Tier>> items = new List<SelectionItem<Tier>>();
        protected bool suppressEvents;
        protected ToggleGroup<Tier> toggleGroup;

        public SelectionPanelBase()
        {
            this.toggleGroup = new ToggleGroup<Tier>(false);
            this.toggleGroup.AddSelectionHandler(this.OnItemSelected);
        }

        /// <summary>
        /// Re-raises with this panel as sender, so handlers see the panel rather than the item that
        /// changed.
        /// </summary>
        public void RaiseStateChanged(object sender, a.DataChangedEventArgs e)
            => this.StateChanged?.Invoke(this, e);

        protected void AddItem(SelectionItem<Tier> item)
        {
            this.items.Add(item);
            this.itemControls.Add(item.Key, item.Grid);
            this.toggleGroup.Items.Add(item.Source);
        }

        protected void OnItemSelected(object sender, object item)
        {
            if (item is Tier tier)
            {
                // The indexer throws KeyNotFoundException for a tier never passed to AddItem; a
                // null or non-Tier item skips this block entirely.
                this.toggleGroup.SetExtraControl(this.itemControls[tier]);

                if (!this.suppressEvents)
                    this.NodeSelected?.Invoke(sender, new Measurement.NodeHolder(tier));
            }
        }

        public void SelectItem(Tier tier)
            => this.toggleGroup.SelectItem(tier);

        public static void DetachModelObjects(List<SelectionItem<Tier>> items, params object[] skip)
        {
            // With no skip arguments, as from DetachAllItems, the set is empty and every entry is
            // processed; entries of other types are ignored.
            var skipped = new HashSet<object>(skip);

            foreach (var item in items)
            {
                foreach (var attached in item.AttachedObjects)
                {
                    if (!skipped.Contains(attached))
                    {
                        switch (attached)
                        {
                            case Adapters.ItemHolder holder:
                                var collection = (Adapters.IObjectCollection<ModelObject[]>)holder;
                                foreach (ModelObject modelObject in collection.A())
                                    collection.a(modelObject);
                                break;

                            case Adapters.ObjectSlot slot:
                                var single = (Adapters.IObjectCollection<ModelObject>)slot;
                                // The loop ends only once b() returns null, so each a() call is
                                // expected to empty the slot.
                                while (single.b() != null)
                                    single.a(single.b());
                                break;
                        }
                    }
                }
            }
        }

        public void DetachAllItems() =>
            DetachModelObjects(this.items);
    }
}
