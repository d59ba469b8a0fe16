/*
 * Tree-selection panel with four toggleable items: a point-assignment list, a sketch list, a
 * check-option list and an assembly list, all forwarding SelectionChanged to the base
 * RaiseStateChanged. The point-assignment and check-option panels also feed a separate bool
 * eligibility event, and IsSelectionEligible reads their IsChecked state for the tier currently
 * selected. The toggle group's own grid sits in the first row of a two-row grid. The Attach*Items
 * methods re-attach each object already held in a panel's collection.
 */
namespace App.BeamSpacing
{
    using System;
    using TFlex.Dialogs;
    using TFlex.Model;

    public class BeamTreePanel : SelectionPanelBase
    {
        /// <summary>
        /// Kept private; subscribers use the overloads below, which differ from the base overloads
        /// only by taking EventHandler&lt;bool&gt;.
        /// </summary>
        private event EventHandler<bool> EligibilityChanged;

        public void AddStateChanged(EventHandler<bool> handler)
            => this.EligibilityChanged += handler;

        public void RemoveStateChanged(EventHandler<bool> handler)
            => this.EligibilityChanged -= handler;

        public new PointAssignmentPanel Grid { get; private set; }

        /// <summary>
        /// This property hides the inherited DetachAllItems method, so on a BeamTreePanel reference
        /// the name resolves to the sketch list panel, not the detach call.
        /// </summary>
        public new SketchListPanel DetachAllItems { get; private set; }

        public CheckOptionPanel ThirdItem { get; private set; }

        public AssemblyListPanel FourthItem { get; private set; }

        public Tier SelectedItem
            => (Tier)this.toggleGroup.Container.viewModel.Selected.ValueTag;

        public bool IsSelectionEligible
        {
            get
            {
                var selected = this.toggleGroup.Container.viewModel.Selected;
                // A type pattern is used here, unlike SelectedItem, so a missing or non-Tier tag
                // yields false instead of throwing; for example Level4 returns the
                // point-assignment panel's IsChecked, Level3 the check-option panel's, and any
                // other tier false.
                if (selected.ValueTag is Tier tier)
                {
                    switch (tier)
                    {
                        case var level when level == Tier.Level4:
                            return this.Grid.AttachedObjects.IsChecked;
                        case var level when level == Tier.Level3:
                            return this.ThirdItem.AttachedObjects.IsChecked;
                    }
                }

                return false;
            }
        }

        public GridControl grid;

        public BeamTreePanel()
        {
            this.grid = new GridControl();
            this.grid.SetDimensions(2, 1);
            // Inside the constructor base.Grid is the toggle group's grid, since the Grid property
            // declared in this class hides it.
            this.grid.SetControl(0, 0, base.Grid);

            this.Grid = new PointAssignmentPanel();
            ((PartListPanel)this.Grid).SelectionChanged += this.RaiseStateChanged;
            this.Grid.SelectionChanged += this.RaiseEligibilityChanged;
            base.AddItem(this.Grid);

            this.DetachAllItems = new SketchListPanel();
            this.DetachAllItems.SelectionChanged += this.RaiseStateChanged;
            base.AddItem(this.DetachAllItems);

            this.ThirdItem = new CheckOptionPanel();
            ((ReadOnlyListPanel)this.ThirdItem).SelectionChanged += this.RaiseStateChanged;
            this.ThirdItem.SelectionChanged += this.RaiseEligibilityChanged;
            base.AddItem(this.ThirdItem);

            this.FourthItem = new AssemblyListPanel();
            this.FourthItem.SelectionChanged += this.RaiseStateChanged;
            base.AddItem(this.FourthItem);
        }

        private void RaiseEligibilityChanged(object sender, bool value)
            => this.EligibilityChanged?.Invoke(sender, value);

        public void SetSelected(Tier tier, bool suppress)
        {
            // While the flag is set, OnItemSelected still swaps in the item's control but skips
            // NodeSelected; the flag is cleared afterwards whatever value was passed.
            this.suppressEvents = suppress;
            this.toggleGroup.SelectItem(tier);
            this.suppressEvents = false;
        }

        public void AttachSecondItems()
        {
            foreach (ModelObject modelObject in ((Adapters.IObjectCollection<ModelObject[]>)this.DetachAllItems.AttachedObjects).A())
                ((SelectionItem<Tier>)this.DetachAllItems).Attach(modelObject);
        }

        public void AttachTreeItems()
        {
            foreach (ModelObject modelObject in ((Adapters.IObjectCollection<ModelObject[]>)((PartListPanel)this.Grid).AttachedObjects).A())
                ((SelectionItem<Tier>)this.Grid).Attach(modelObject);
        }

        public void AttachFourthItems()
        {
            foreach (ModelObject modelObject in ((Adapters.IObjectCollection<ModelObject[]>)this.FourthItem.AttachedObjects).A())
                ((SelectionItem<Tier>)this.FourthItem).Attach(modelObject);
        }

        public void AttachThirdItems()
        {
            foreach (ModelObject modelObject in ((Adapters.IObjectCollection<ModelObject[]>)((ReadOnlyListPanel)this.ThirdItem).AttachedObjects).A())
                ((SelectionItem<Tier>)this.ThirdItem).Attach(modelObject);
        }
    }
}
