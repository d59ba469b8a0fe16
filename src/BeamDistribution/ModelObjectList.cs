using System;
using m;
using TFlex.Dialogs;
using TFlex.Model;

namespace BeamDistribution
{
    /// <summary>
    /// A list of model objects picked for the preview: GetControl() is its control,
    /// AddChanged(handler) subscribes to the user's changes of the list.
    /// </summary>
    internal class ModelObjectList : ArrayHolder<ModelObject[]>
    {
        private readonly ObjectSelectControl control;
        private EventHandler<ModelObjectsChangedArgs> changed;

        public ModelObjectList(string label, ImageInfo hintIcon, bool allowMany, double height) : base(new ModelObject[0])
        {
            control = new ObjectSelectControl
            {
                Label = label,
                HintIcon = hintIcon,
                Mode = allowMany ? ObjectSelectControlMode.Multiple : ObjectSelectControlMode.Regular
            };
            control.StateUpdated += OnStateUpdated;
        }

        public BaseControl GetControl() => control;

        public void AddChanged(EventHandler<ModelObjectsChangedArgs> handler) => changed += handler;

        private void OnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            changed?.Invoke(this, new ModelObjectsChangedArgs());
        }
    }
}
