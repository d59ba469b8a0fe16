using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace FaceDecoration
{
    /// <summary>
    /// The list of the objects a trim command works on, in 039's properties
    /// window: an object added (Add) or taken out (Remove) raises the change (AddChangedHandler); the objects the user removes
    /// from the list are handed on (AddRemovedHandler) and then taken out.
    /// </summary>
    internal class ObjectPanel
    {
        private readonly ObjectSelectControl control = new ObjectSelectControl(nameof(ObjectPanel), ObjectSelectControlMode.Multiple);
        private EventHandler changed;
        private EventHandler<global::a.ObjectsEventArgs> removed;

        public BaseControl GetControl() => control;

        public void Add(ModelObject modelObject)
        {
            if (modelObject == null || control.Objects.Contains(modelObject))
                return;
            control.Objects.Add(modelObject);
            changed?.Invoke(this, EventArgs.Empty);
        }

        public void Remove(ModelObject modelObject)
        {
            if (modelObject == null || !control.Objects.Contains(modelObject))
                return;
            control.Objects.Remove(modelObject);
            changed?.Invoke(this, EventArgs.Empty);
        }

        public void AddChangedHandler(EventHandler handler) => changed += handler;

        public void AddRemovedHandler(EventHandler<global::a.ObjectsEventArgs> handler) => removed += handler;

    }
}
