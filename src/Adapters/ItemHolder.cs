using System;
using System.Drawing;
using Icon = System.Drawing.Icon;
using a;
using App.Commands;
using TFlex.Dialogs;
using TFlex.Model;

namespace Adapters
{
    /// <summary>
    /// A field of several picked model objects: the multi-select selector, seen as an object
    /// collection. Every change the user makes to the list is reported as DataChanged.
    /// </summary>
    public class ItemHolder : ModelObjectSelectControl, IObjectCollection<ModelObject[]>
    {
        public ItemHolder(string text, Icon image, bool allowDelete, double captionWidth)
            : base(text, image, allowDelete, captionWidth)
        {
            // A pick and a removal both raise DataChanged with empty arguments, so listeners
            // cannot tell the two apart from this event. Only selectionChanged carries the
            // objects.
            SelectedObjectsChanged += (sender, e) => DataChanged?.Invoke(this, new DataChangedEventArgs());
            SelectedObjectsRemoved += (sender, e) => DataChanged?.Invoke(this, new DataChangedEventArgs());
            // This handler is subscribed after the DataChanged one above, so for a single pick the
            // DataChanged listeners run first.
            SelectedObjectsChanged += (sender, e) => selectionChanged?.Invoke(this, new SelectionChangedEventArgs(e.GetObjects()));
            // Raised on every focus loss of selectControl, even when the list has not changed.
            selectControl.LostFocus += (sender, e) => Closed?.Invoke(this, new ClosedEventArgs());
        }

        public event EventHandler<DataChangedEventArgs> DataChanged;

        /// <summary>Raised when the field is left.</summary>
        public event EventHandler<ClosedEventArgs> Closed;

        /// <summary>
        /// This is a plain delegate field, not an event. Handlers join only through the explicit A
        /// overload, and no member removes them.
        /// </summary>
        private EventHandler<SelectionChangedEventArgs> selectionChanged;

        public BaseControl Control => GetRootControl();

        public void Add(ModelObject modelObject) => TryAddObject(modelObject);

        public void Remove(ModelObject modelObject) => RemoveObject(modelObject);

        ModelObject[] IObjectCollection<ModelObject[]>.A() => GetSelected();

        ModelObject[] IObjectCollection<ModelObject[]>.b() => GetSelected();

        void IObjectCollection<ModelObject[]>.A(ModelObject modelObject) => TryAddObject(modelObject);

        void IObjectCollection<ModelObject[]>.a(ModelObject modelObject) => RemoveObject(modelObject);

        BaseControl IObjectCollection<ModelObject[]>.a() => GetRootControl();

        void IObjectCollection<ModelObject[]>.A(EventHandler<SelectionChangedEventArgs> handler) => selectionChanged += handler;

        void IObjectCollection<ModelObject[]>.A(EventHandler<DataChangedEventArgs> handler) => DataChanged += handler;

        void IObjectCollection<ModelObject[]>.A(EventHandler<ClosedEventArgs> handler) => Closed += handler;

        void IObjectCollection<ModelObject[]>.C() => RemoveAll();
    }
}
