using System;
using System.Drawing;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace A
{
    /// <summary>
    /// A rod-connection window's list of picked model objects: 024's ModelObjectSelectControl (same caption, icon,
    /// auto-apply flag and time-out) under the names the windows call it by. Its events are the selector's: objects
    /// picked in (as a.SelectionChangedEventArgs, all the objects now in it), objects removed (a.DetailsEventArgs),
    /// the focus got (ChangeEventArgs).
    /// </summary>
    public class IconMenuItem : App.Commands.ModelObjectSelectControl, ISelectionHost<ModelObject[]>
    {
        public IconMenuItem(string text, System.Drawing.Icon image, bool autoApplyByTimeout, double autoApplyTimeout)
            : base(text, image, autoApplyByTimeout, autoApplyTimeout)
        {
            // Each handler re-raises with this item as sender rather than the inner selector, so
            // listeners see the object they subscribed on.
            SelectedObjectsChanged += (sender, e) => SelectionChanged?.Invoke(this, new global::a.SelectionChangedEventArgs(e.GetObjects()));
            SelectedObjectsRemoved += (sender, e) => DetailsRequested?.Invoke(this, new global::a.DetailsEventArgs(e.GetObjects()));
            FocusGained += (sender, e) => ItemChanged?.Invoke(this, new Connections.ChangeEventArgs());
        }

        public event EventHandler<global::a.SelectionChangedEventArgs> SelectionChanged;

        public event EventHandler<global::a.DetailsEventArgs> DetailsRequested;

        public event EventHandler<Connections.ChangeEventArgs> ItemChanged;

        // The angle presenter's names of the removal and the picking events.
        public event EventHandler<global::a.DetailsEventArgs> ShelfAdded
        {
            // A handler added through this name is stored on DetailsRequested, so it can be
            // removed through either name. ShelfRemoved and SelectionChanged share one list the
            // same way, as do Changed and ItemChanged.
            add => DetailsRequested += value;
            remove => DetailsRequested -= value;
        }

        public event EventHandler<global::a.SelectionChangedEventArgs> ShelfRemoved
        {
            add => SelectionChanged += value;
            remove => SelectionChanged -= value;
        }

        public bool Add(ModelObject[] objects) => AddObject(objects);

        public ModelObject[] GetItems() => GetObjects();

        public BaseControl a() => GetRootControl();

        public BaseControl GetControl() => GetRootControl();

        public BaseControl CreateControl() => GetRootControl();

        public ModelObject[] Value => GetSelected();

        public ModelObject[] GetObjects() => GetSelected();

        /// <summary>Adds the objects not yet in the list; true when any was added.</summary>
        public bool AddObject(ModelObject[] objects)
        {
            bool added = false;
            // A null array counts as empty, and the result is then false.
            foreach (ModelObject modelObject in objects ?? new ModelObject[0])
                added |= TryAddObject(modelObject);
            return added;
        }

        public bool TryAdd(ModelObject[] objects) => AddObject(objects);

        public bool AddObject(ModelObject modelObject) => TryAddObject(modelObject);

        public void Remove(ModelObject modelObject) => RemoveObject(modelObject);

        public bool A(ModelObject[] objects) => AddObject(objects);

        public ModelObject[] A() => GetObjects();

        public void a(ModelObject modelObject) => RemoveObject(modelObject);

        public void Deselect(ModelObject modelObject) => RemoveObject(modelObject);

        public bool TrySelect(ModelObject[] objects) => AddObject(objects);

        public event EventHandler<Connections.ChangeEventArgs> Changed
        {
            add => ItemChanged += value;
            remove => ItemChanged -= value;
        }

        /// <summary>
        /// The three A overloads differ only in the handler's event-args type, so an untyped lambda
        /// is ambiguous here and must name its parameter types. The same holds for the Subscribe
        /// overloads.
        /// </summary>
        public void A(EventHandler<global::a.DetailsEventArgs> handler) => DetailsRequested += handler;

        public void A(EventHandler<global::a.SelectionChangedEventArgs> handler) => SelectionChanged += handler;

        public void A(EventHandler<Connections.ChangeEventArgs> handler) => ItemChanged += handler;

        public void Subscribe(EventHandler<global::a.DetailsEventArgs> handler) => A(handler);

        public void Subscribe(EventHandler<global::a.SelectionChangedEventArgs> handler) => A(handler);

        public void Subscribe(EventHandler<Connections.ChangeEventArgs> handler) => A(handler);

        public void AddSelectionChanged(EventHandler<global::a.SelectionChangedEventArgs> handler) => A(handler);

        public void AddDetailsRequested(EventHandler<global::a.DetailsEventArgs> handler) => A(handler);

        public void AddValueChanged(EventHandler<Connections.ChangeEventArgs> handler) => A(handler);

        public BaseControl Control => GetRootControl();

        public bool IsMatchElement(ModelObject[] objects) => AddObject(objects);

        public ModelObject[] Elements => GetObjects();

        public void Cancel(ModelObject modelObject) => RemoveObject(modelObject);
    }
}
