using System;
using System.Drawing;
using System.Linq;
using App.Commands;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// The object lists of the railing dialogs over 024's ModelObjectSelector: focus reported as activation, a changed
    /// selection as an edit with the objects held, the objects removed as removed items (A.ObjectList).
    /// </summary>
    public abstract class ObjectListBase<T> : ModelObjectSelector, IObjectList<T>
    {
        private EventHandler<ItemEventArgs> newClicked;

        protected ObjectListBase(string label, System.Drawing.Icon icon, bool allowDelete, double captionWidth) : base(label, icon, allowDelete, captionWidth)
        {
        }

        public BaseControl GetControl() => GetRootControl();

        public abstract new T GetSelected();

        public void Add(ModelObject modelObject) => TryAddObject(modelObject);

        public void Remove(ModelObject modelObject) => RemoveObject(modelObject);

        public void Clear() => RemoveAll();

        public void AddSelectedHandler(EventHandler<ActivationEventArgs> handler) => FocusGained += (sender, e) => handler(sender, new ActivationEventArgs());

        public void AddActivated(EventHandler<ActivationEventArgs> handler) => AddSelectedHandler(handler);

        public void AddEditedHandler(EventHandler<A.EditArgs> handler) => SelectedObjectsChanged += (sender, e) => handler(sender, new A.ObjectList(e.GetObjects()));

        public void AddEdited(EventHandler<A.EditArgs> handler) => AddEditedHandler(handler);

        public void AddItemsRemoved(EventHandler<ItemEventArgs> handler)
        {
            SelectedObjectsRemoved += (sender, e) => handler(sender, new A.ObjectList(e.GetObjects()));
        }

        /// <summary>Whoever asks the list for a new object (the dialog's "new" button).</summary>
        public void AddNewClickHandler(EventHandler<ItemEventArgs> handler) => newClicked += handler;

    }
}
