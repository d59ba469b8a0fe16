/*
 * Shows a labelled list of model objects without announcing edits to it. The constructor sets a
 * label and the holder's control in the grid and adds the holder to the inherited collection. It
 * subscribes to nothing, so this class raises nothing when Attach and Detach change the list.
 * Derived panels wrap its Grid and add their own events.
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
    /// Панель списка без уведомления об изменениях
    /// </summary>
    public class ReadOnlyListPanel : SelectionItem<Tier>
    {
        /// <summary>
        /// CheckOptionPanel hides this property again, yet Attach and Detach here always use this
        /// holder.
        /// </summary>
        public new ItemHolder AttachedObjects { get; private set; }

        public event EventHandler<DataChangedEventArgs> SelectionChanged;

        public ReadOnlyListPanel() : base(Tier.Level3, UiResources.ResourceImage046(), UiResources.ResourceText139())
        {
            var label = new StaticTextControl { Text = UiResources.ResourceText110() + global::Resources.BeamPanels.StringTable.ResourceString005() };
            Grid.SetControl(0, 0, label);
            AttachedObjects = new ItemHolder(global::Resources.BeamPanels.StringTable.ResourceString000(), (Icon)null, true, 0d);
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
    }
}
