/*
 * Keeps a labelled list of model objects for a selection item and raises SelectionChanged whenever
 * the holder reports a change. The constructor places a label and the holder's control in the
 * grid, adds the holder to the inherited collection and hooks its DataChanged. Attach and Detach
 * go straight to the holder, which derived panels reuse through base calls.
 */
using System;
using System.Drawing;
using Icon = System.Drawing.Icon;
using a;
using Adapters;
using Resources;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.BeamSpacing
{
    /// <summary>
    /// Панель списка деталей
    /// </summary>
    public class PartListPanel : SelectionItem<Tier>
    {
        /// <summary>
        /// Declared with new, so a reference typed as SelectionItem&lt;Tier&gt; still returns the
        /// inherited collection.
        /// </summary>
        public new ItemHolder AttachedObjects { get; private set; }

        public event EventHandler<DataChangedEventArgs> SelectionChanged;

        public PartListPanel() : base(Tier.Level4, UiResources.ResourceImage043(), UiResources.ResourceText133())
        {
            var label = new StaticTextControl { Text = UiResources.ResourceText065() + global::Resources.BeamPanels.StringTable.ResourceString005() };
            Grid.SetControl(0, 0, label);
            AttachedObjects = new ItemHolder(global::Resources.BeamPanels.StringTable.ResourceString000(), (Icon)null, true, 0d);
            ((IObjectCollection<ModelObject[]>)AttachedObjects).DataChanged += OnDataChanged;
            base.AttachedObjects.Add(AttachedObjects);
            Grid.SetControl(0, 1, ((IObjectCollection<ModelObject[]>)AttachedObjects).Control);
        }

        public override void Attach(ModelObject modelObject)
        {
            ((IObjectCollection<ModelObject[]>)AttachedObjects).Add(modelObject);
        }

        public override void Detach(ModelObject modelObject)
        {
            ((IObjectCollection<ModelObject[]>)AttachedObjects).Remove(modelObject);
        }

        private void OnDataChanged(object sender, DataChangedEventArgs e)
        {
            // The holder, not this panel, arrives as sender.
            SelectionChanged?.Invoke(sender, e);
        }
    }
}
