using System;
using System.Drawing;
using Icon = System.Drawing.Icon;
using a;
using TFlex.Dialogs;
using TFlex.Model;

namespace Adapters
{
    /// <summary>
    /// A field holding one picked model object: the single-object selector, seen as an object
    /// collection. Every change the user makes is reported as Changed.
    /// </summary>
    public class ObjectSlot : App.Commands.ModelObjectSelector, IObjectCollection<ModelObject>
    {
        public ObjectSlot(string label, Icon icon, bool allowDelete, double captionWidth)
            : base(label, icon, allowDelete, captionWidth)
        {
            SelectedObjectsChanged += (sender, e) => Changed?.Invoke(this, new DataChangedEventArgs());
            SelectedObjectsRemoved += (sender, e) => Changed?.Invoke(this, new DataChangedEventArgs());
            // Subscribed after the Changed handler, so for the same pick Changed listeners run
            // before selectionChanged ones.
            SelectedObjectsChanged += (sender, e) => selectionChanged?.Invoke(this, new SelectionChangedEventArgs(e.GetObjects()));
            // Leaving the field raises Closed even when no object was picked or removed.
            selectControl.LostFocus += (sender, e) => Closed?.Invoke(this, new ClosedEventArgs());
        }

        public event EventHandler<DataChangedEventArgs> Changed;

        /// <summary>Raised when the field is left.</summary>
        public event EventHandler<ClosedEventArgs> Closed;

        private EventHandler<SelectionChangedEventArgs> selectionChanged;

        /// <summary>
        /// The interface's DataChanged and the public Changed share one handler list, so a handler
        /// added under one name can be removed under the other.
        /// </summary>
        event EventHandler<DataChangedEventArgs> IObjectCollection<ModelObject>.DataChanged
        {
            add => Changed += value;
            remove => Changed -= value;
        }

        public BaseControl Control => GetRootControl();

        /// <summary>The object the slot holds, or null.</summary>
        public ModelObject Value => GetSelected();

        /// <summary>Puts the object into the slot.</summary>
        public void AssignObject(ModelObject modelObject) => TryAddObject(modelObject);

        /// <summary>Takes the object out of the slot.</summary>
        public void DisableSelect(ModelObject modelObject) => RemoveObject(modelObject);

        /// <summary>
        /// AssignObject, Add and the interface's A all call TryAddObject, so they behave alike.
        /// </summary>
        public void Add(ModelObject modelObject) => TryAddObject(modelObject);

        public void Remove(ModelObject modelObject) => RemoveObject(modelObject);

        ModelObject IObjectCollection<ModelObject>.A() => GetSelected();

        ModelObject IObjectCollection<ModelObject>.b() => GetSelected();

        void IObjectCollection<ModelObject>.A(ModelObject modelObject) => TryAddObject(modelObject);

        void IObjectCollection<ModelObject>.a(ModelObject modelObject) => RemoveObject(modelObject);

        BaseControl IObjectCollection<ModelObject>.a() => GetRootControl();

        /// <summary>
        /// This is the only way to reach selectionChanged; no member unsubscribes from it.
        /// </summary>
        void IObjectCollection<ModelObject>.A(EventHandler<SelectionChangedEventArgs> handler) => selectionChanged += handler;

        void IObjectCollection<ModelObject>.A(EventHandler<DataChangedEventArgs> handler) => Changed += handler;

        void IObjectCollection<ModelObject>.A(EventHandler<ClosedEventArgs> handler) => Closed += handler;

        void IObjectCollection<ModelObject>.C() => RemoveAll();
    }
}
