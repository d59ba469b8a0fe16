using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace FaceDecoration
{
    /// <summary>
    /// The list of the objects a trim command works on, in 039's properties
    /// window: an object added (A) or taken out (a) raises the change (A(EventHandler)); the objects the user removes
    /// from the list are handed on (A(EventHandler of ObjectsEventArgs)) and then taken out.
    /// </summary>
    internal class ObjectPanel
    {
        private readonly ObjectSelectControl control = new ObjectSelectControl(nameof(ObjectPanel), ObjectSelectControlMode.Multiple);
        private EventHandler changed;
        private EventHandler<global::a.ObjectsEventArgs> removed;

        public BaseControl d() => control;

        public void A(ModelObject modelObject)
        {
            if (modelObject == null || control.Objects.Contains(modelObject))
                return;
            control.Objects.Add(modelObject);
            changed?.Invoke(this, EventArgs.Empty);
        }

        public void a(ModelObject modelObject)
        {
            if (modelObject == null || !control.Objects.Contains(modelObject))
                return;
            control.Objects.Remove(modelObject);
            changed?.Invoke(this, EventArgs.Empty);
        }

        public void A(EventHandler handler) => changed += handler;

        public void A(EventHandler<global::a.ObjectsEventArgs> handler) => removed += handler;

    }
}
