/*
 * Groups three list panels, for features, sketches and assemblies, under the shared toggle-group
 * selection panel, and forwards each panel's SelectionChanged to RaiseStateChanged so listeners
 * get one combined state event. Each Attach method first calls DetachModelObjects over every item,
 * passing the target panel's AttachedObjects as the skip argument, and then attaches the given
 * object to that one panel.
 */
namespace App.BeamSpacing
{
    using TFlex.Model;

    public class BeamSelectionPanel : SelectionPanelBase
    {
        public void AttachFirst(ModelObject modelObject)
        {
            // Detaches objects from all items, except that the feature panel's own AttachedObjects
            // list is skipped, then calls Attach on the feature panel.
            DetachModelObjects(this.items, new object[] { ((SelectionItem<Tier>)this.featurePanel).AttachedObjects });

            ((SelectionItem<Tier>)this.featurePanel).Attach(modelObject);
        }

        public void AttachSecond(ModelObject modelObject)
        {
            DetachModelObjects(this.items, new object[] { ((SelectionItem<Tier>)this.sketchPanel).AttachedObjects });

            ((SelectionItem<Tier>)this.sketchPanel).Attach(modelObject);
        }

        public void AttachThird(ModelObject modelObject)
        {
            DetachModelObjects(this.items, new object[] { ((SelectionItem<Tier>)this.assemblyPanel).AttachedObjects });

            ((SelectionItem<Tier>)this.assemblyPanel).Attach(modelObject);
        }

        private FeatureListPanel featurePanel;
        private SketchListPanel sketchPanel;
        private AssemblyListPanel assemblyPanel;

        /// <summary>
        /// Items are registered in this order, which sets their order in the toggle group; AddItem
        /// keys each one by its Key, so two panels sharing a Key would make the dictionary add
        /// throw.
        /// </summary>
        public BeamSelectionPanel()
        {
            this.featurePanel = new FeatureListPanel();
            this.featurePanel.SelectionChanged += this.RaiseStateChanged;
            base.AddItem(this.featurePanel);

            this.sketchPanel = new SketchListPanel();
            this.sketchPanel.SelectionChanged += this.RaiseStateChanged;
            base.AddItem(this.sketchPanel);

            this.assemblyPanel = new AssemblyListPanel();
            this.assemblyPanel.SelectionChanged += this.RaiseStateChanged;
            base.AddItem(this.assemblyPanel);
        }
    }
}
