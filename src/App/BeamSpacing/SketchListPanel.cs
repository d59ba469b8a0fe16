/*
 * Presents model objects in a labelled list and signals edits to it. The constructor sets a label
 * in cell (0,0), creates the holder, hooks its DataChanged, registers it with the inherited
 * collection and puts its control in cell (0,1). Attach and Detach change only the holder, and
 * every DataChanged the holder raises surfaces as SelectionChanged.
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
    /// Панель списка эскизов
    /// </summary>
    public class SketchListPanel : SelectionItem<Tier>
    {
        /// <summary>
        /// Hides the inherited AttachedObjects, so only base.AttachedObjects reaches the collection
        /// that the holder is added to.
        /// </summary>
        public new ItemHolder AttachedObjects { get; private set; }

        public event EventHandler<DataChangedEventArgs> SelectionChanged;

        public SketchListPanel() : base(Tier.Level1, UiResources.ResourceImage042(), UiResources.ResourceText141())
        {
            var label = new StaticTextControl { Text = UiResources.ResourceText105() + global::Resources.BeamPanels.StringTable.ResourceString005() };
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
            // Passes on the holder's own sender and arguments unchanged.
            SelectionChanged?.Invoke(sender, e);
        }
    }
}
