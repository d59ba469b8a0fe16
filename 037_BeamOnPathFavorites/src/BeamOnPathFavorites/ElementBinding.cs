using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The list of picked model objects of the beams-on-path panel (written for the build from its callers; the insert
    /// panel spells it A.U, as 047 its own list): the host's object selection control with the objects, its caption and
    /// hint; objects added or removed from the code are shown, objects the user removes in the control are dropped and
    /// reported.
    /// </summary>
    public class ElementBinding : IBoundElement<ModelObject>, IBoundElement<ModelObject[]>
    {
        private readonly ObjectSelectControl control;

        private readonly List<ModelObject> objects = new List<ModelObject>();

        private EventHandler<ObjectChangedArgs> changed;

        private EventHandler<ElementUpdatedArgs> updated;

        public ElementBinding(string filter, ImageInfo hintIcon, bool allowMany, double height)
        {
            control = new ObjectSelectControl
            {
                HintIcon = hintIcon,
                Mode = allowMany ? ObjectSelectControlMode.Multiple : ObjectSelectControlMode.Regular
            };
            control.StateUpdated += OnStateUpdated;
        }

        public ModelObject[] A() => objects.ToArray();

        public ModelObject[] GetElements() => A();

        public void A(ModelObject modelObject)
        {
            if (modelObject == null || objects.Contains(modelObject))
                return;
            objects.Add(modelObject);
            updated?.Invoke(this, new ElementUpdatedArgs());
        }

        public void BindElement(ModelObject modelObject) => A(modelObject);

        public void a(ModelObject modelObject)
        {
            if (objects.Remove(modelObject))
                updated?.Invoke(this, new ElementUpdatedArgs());
        }

        public void UnbindElement(ModelObject modelObject) => a(modelObject);

        public void B() => objects.Clear();

        public void B(string caption) => control.Label = caption;

        public BaseControl a() => control;

        public BaseControl GetControl() => control;

        public void A(EventHandler<ObjectChangedArgs> handler) => changed += handler;

        public void AddElementUpdated(EventHandler<ObjectChangedArgs> handler) => changed += handler;

        public void AddElementUpdated(EventHandler<ElementUpdatedArgs> handler) => updated += handler;

        /// <summary>The user removed objects in the control: the ones it no longer holds are dropped and reported.</summary>
        private void OnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            changed?.Invoke(this, new ObjectChangedArgs(objects.ToArray()));
        }
    }
}
