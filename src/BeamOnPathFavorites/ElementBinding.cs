using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The list of picked model objects of the beams-on-path panel (the insert
    /// panel spells it A.U, as 047 its own list): the host's object selection control with the objects, its caption and
    /// hint. Objects added or removed from the code are shown and raise nothing; objects the user removes in the control
    /// are dropped and reported (ObjectChanged, with the removed ones); a row the user highlights reports the binding
    /// asked for (ElementUpdated: the command then picks into it).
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
            control.ItemHighlighted += OnItemHighlighted;
        }

        public ModelObject[] A() => objects.ToArray();

        public ModelObject[] GetElements() => A();

        public void A(ModelObject modelObject)
        {
            if (modelObject == null || objects.Contains(modelObject))
                return;
            objects.Add(modelObject);
            control.Objects.Add(modelObject);
        }

        public void BindElement(ModelObject modelObject) => A(modelObject);

        public void a(ModelObject modelObject)
        {
            objects.Remove(modelObject);
            control.Objects.Remove(modelObject);
        }

        public void UnbindElement(ModelObject modelObject) => a(modelObject);

        public void B()
        {
            objects.Clear();
            control.Objects.Clear();
        }

        public void B(string caption) => control.Label = caption;

        public BaseControl a() => control;

        public BaseControl GetControl() => control;

        public void A(EventHandler<ObjectChangedArgs> handler) => changed += handler;

        public void AddElementUpdated(EventHandler<ObjectChangedArgs> handler) => changed += handler;

        public void AddElementUpdated(EventHandler<ElementUpdatedArgs> handler) => updated += handler;

        /// <summary>The user changed the control's list: the objects it no longer holds are dropped and reported.</summary>
        private void OnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            ModelObject[] removed = objects.Where(o => !control.Objects.Contains(o)).ToArray();
            if (removed.Length == 0)
                return;
            objects.RemoveAll(o => removed.Contains(o));
            changed?.Invoke(this, new ObjectChangedArgs(removed));
        }

        private void OnItemHighlighted(object sender, ObjectSelectControlHighlightEventArgs e) => updated?.Invoke(this, new ElementUpdatedArgs());
    }
}
