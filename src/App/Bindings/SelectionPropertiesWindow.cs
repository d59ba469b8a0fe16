/*
 * Hosts two model-object pickers, a left and a right one, each in its own captioned frame inside
 * one controls form that is appended to the window. The window subscribes to each picker's
 * payload, selection and window events and re-raises them, with itself as sender, through six
 * private handler fields. Callers join or leave those fields with lock-free add and remove
 * methods. Selecting, deselecting and reading the current object are passed straight to the
 * matching picker. Disposal detaches the window from both pickers before the base window is
 * disposed, and the short-named members at the end forward one to one to the longer ones.
 */
using L;
using System;
using System.Threading;
using a;
using A;
using Resources;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using StringTable = StairsFavorites.Resources.StringTable;

namespace App.Bindings
{
    internal class SelectionPropertiesWindow : PropertiesWindow
    {
        /// <summary>
        /// Each of the six fields holds the combined invocation list for one side and one event
        /// type. It is null until the first handler is added, and it returns to null when the last
        /// one is removed, because Delegate.Remove yields null for an empty list.
        /// </summary>
        private EventHandler<PayloadChangedArgs> _leftPayloadChanged;
        private EventHandler<PayloadChangedArgs> _rightPayloadChanged;
        private EventHandler<SelectionEventArgs> _leftSelectionChanged;
        private EventHandler<SelectionEventArgs> _rightSelectionChanged;
        private EventHandler<WindowEventArgs> _leftWindowEvent;
        private EventHandler<WindowEventArgs> _rightWindowEvent;
        /// <summary>
        /// Both pickers are created once in the constructor and never replaced, so every forwarding
        /// method talks to the same two controls for the window's whole life.
        /// </summary>
        private readonly ModelObjectPicker _leftPicker;
        private readonly ModelObjectPicker _rightPicker;

        public SelectionPropertiesWindow()
        {
            this.Caption = Labels.Text132();

            var controlsWindowForm = new ControlsWindowForm();

            // The picker is subscribed before its control is taken for the frame. The right picker
            // is built with the same constructor arguments, so the two sides differ only in which
            // handler fields they feed.
            this._leftPicker = new ModelObjectPicker(StringTable.Text203(), null, true, 0d);
            ((IObjectHolder<ModelObject>)this._leftPicker).Subscribe(new EventHandler<PayloadChangedArgs>(this.OnLeftPayloadChanged));
            ((IObjectHolder<ModelObject>)this._leftPicker).Subscribe(new EventHandler<SelectionEventArgs>(this.OnLeftSelectionChanged));
            ((IObjectHolder<ModelObject>)this._leftPicker).Subscribe(new EventHandler<WindowEventArgs>(this.OnLeftWindowEvent));
            // The left frame and its picker control are added to the form before the right ones,
            // which fixes their order in the form's control list.
            var frameControl_1 = new FrameControl() { HeaderText = Labels.Text139() };

            frameControl_1.Children.Add(((IObjectHolder<ModelObject>)this._leftPicker).GetControl());
            controlsWindowForm.Controls.Add(frameControl_1);

            this._rightPicker = new ModelObjectPicker(StringTable.Text203(), null, true, 0d);
            ((IObjectHolder<ModelObject>)this._rightPicker).Subscribe(new EventHandler<PayloadChangedArgs>(this.OnRightPayloadChanged));
            ((IObjectHolder<ModelObject>)this._rightPicker).Subscribe(new EventHandler<SelectionEventArgs>(this.OnRightSelectionChanged));
            ((IObjectHolder<ModelObject>)this._rightPicker).Subscribe(new EventHandler<WindowEventArgs>(this.OnRightWindowEvent));
            var frameControl_2 = new FrameControl() { HeaderText = Labels.Text125() };

            frameControl_2.Children.Add(((IObjectHolder<ModelObject>)this._rightPicker).GetControl());
            controlsWindowForm.Controls.Add(frameControl_2);

            // The form is appended only after both frames are in it, so the base window receives
            // it complete.
            this.AppendBaseForm(controlsWindowForm);
        }

        /// <summary>
        /// Returns what the left picker reports as selected; the null-conditional call yields null
        /// instead of throwing when the picker reference is null.
        /// </summary>
        public ModelObject GetLeftSelection()
        {
            return ((IObjectHolder<ModelObject>)this._leftPicker)?.GetSelected();
        }

        public ModelObject GetRightSelection()
        {
            return ((IObjectHolder<ModelObject>)this._rightPicker)?.GetSelected();
        }

        /// <summary>
        /// Adds a handler without a lock: the current list is read, a new combined list is built
        /// (delegates are immutable, so the snapshot is untouched), and Interlocked.CompareExchange
        /// stores it only if the field still holds the snapshot. Example: with [h1] stored, two
        /// threads adding h2 and h3 both read [h1]. One stores [h1,h2]; the other's exchange fails,
        /// so it rereads [h1,h2] and stores [h1,h2,h3].
        /// </summary>
        public void AddLeftPayloadChanged(EventHandler<PayloadChangedArgs> handler)
        {
            EventHandler<PayloadChangedArgs> snapshot;
            EventHandler<PayloadChangedArgs> updated;
            do
            {
                snapshot = this._leftPayloadChanged;
                updated = (EventHandler<PayloadChangedArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._leftPayloadChanged, updated, snapshot));
        }

        /// <summary>
        /// Same retry loop, but Delegate.Remove drops the last occurrence of the handler's
        /// invocation list. A handler that was never added leaves the list as it was, and removing
        /// the only handler stores null.
        /// </summary>
        public void RemoveLeftPayloadChanged(EventHandler<PayloadChangedArgs> handler)
        {
            EventHandler<PayloadChangedArgs> snapshot;
            EventHandler<PayloadChangedArgs> updated;
            do
            {
                snapshot = this._leftPayloadChanged;
                updated = (EventHandler<PayloadChangedArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._leftPayloadChanged, updated, snapshot));
        }

        /// <summary>
        /// Mirrors the left version on the right payload field, so the two sides keep separate
        /// subscriber lists.
        /// </summary>
        public void AddRightPayloadChanged(EventHandler<PayloadChangedArgs> handler)
        {
            EventHandler<PayloadChangedArgs> snapshot;
            EventHandler<PayloadChangedArgs> updated;
            do
            {
                snapshot = this._rightPayloadChanged;
                updated = (EventHandler<PayloadChangedArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._rightPayloadChanged, updated, snapshot));
        }

        public void RemoveRightPayloadChanged(EventHandler<PayloadChangedArgs> handler)
        {
            EventHandler<PayloadChangedArgs> snapshot;
            EventHandler<PayloadChangedArgs> updated;
            do
            {
                snapshot = this._rightPayloadChanged;
                updated = (EventHandler<PayloadChangedArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._rightPayloadChanged, updated, snapshot));
        }

        /// <summary>
        /// This name is shared with the payload-event overload; C# picks the overload by the
        /// handler's type, so a SelectionEventArgs handler lands in the left selection field.
        /// </summary>
        public void AddLeftPayloadChanged(EventHandler<SelectionEventArgs> handler)
        {
            EventHandler<SelectionEventArgs> snapshot;
            EventHandler<SelectionEventArgs> updated;
            do
            {
                snapshot = this._leftSelectionChanged;
                updated = (EventHandler<SelectionEventArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._leftSelectionChanged, updated, snapshot));
        }

        public void RemoveLeftPayloadChanged(EventHandler<SelectionEventArgs> handler)
        {
            EventHandler<SelectionEventArgs> snapshot;
            EventHandler<SelectionEventArgs> updated;
            do
            {
                snapshot = this._leftSelectionChanged;
                updated = (EventHandler<SelectionEventArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._leftSelectionChanged, updated, snapshot));
        }

        public void AddRightPayloadChanged(EventHandler<SelectionEventArgs> handler)
        {
            EventHandler<SelectionEventArgs> snapshot;
            EventHandler<SelectionEventArgs> updated;
            do
            {
                snapshot = this._rightSelectionChanged;
                updated = (EventHandler<SelectionEventArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._rightSelectionChanged, updated, snapshot));
        }

        public void RemoveRightPayloadChanged(EventHandler<SelectionEventArgs> handler)
        {
            EventHandler<SelectionEventArgs> snapshot;
            EventHandler<SelectionEventArgs> updated;
            do
            {
                snapshot = this._rightSelectionChanged;
                updated = (EventHandler<SelectionEventArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._rightSelectionChanged, updated, snapshot));
        }

        /// <summary>
        /// A WindowEventArgs handler passed under this name goes to the left window-event field.
        /// </summary>
        public void AddLeftPayloadChanged(EventHandler<WindowEventArgs> handler)
        {
            EventHandler<WindowEventArgs> snapshot;
            EventHandler<WindowEventArgs> updated;
            do
            {
                snapshot = this._leftWindowEvent;
                updated = (EventHandler<WindowEventArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._leftWindowEvent, updated, snapshot));
        }

        public void RemoveLeftPayloadChanged(EventHandler<WindowEventArgs> handler)
        {
            EventHandler<WindowEventArgs> snapshot;
            EventHandler<WindowEventArgs> updated;
            do
            {
                snapshot = this._leftWindowEvent;
                updated = (EventHandler<WindowEventArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._leftWindowEvent, updated, snapshot));
        }

        public void AddRightPayloadChanged(EventHandler<WindowEventArgs> handler)
        {
            EventHandler<WindowEventArgs> snapshot;
            EventHandler<WindowEventArgs> updated;
            do
            {
                snapshot = this._rightWindowEvent;
                updated = (EventHandler<WindowEventArgs>)Delegate.Combine(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._rightWindowEvent, updated, snapshot));
        }

        public void RemoveRightPayloadChanged(EventHandler<WindowEventArgs> handler)
        {
            EventHandler<WindowEventArgs> snapshot;
            EventHandler<WindowEventArgs> updated;
            do
            {
                snapshot = this._rightWindowEvent;
                updated = (EventHandler<WindowEventArgs>)Delegate.Remove(snapshot, handler);
            }
            while (snapshot != Interlocked.CompareExchange(ref this._rightWindowEvent, updated, snapshot));
        }

        /// <summary>
        /// Passes the object to the left picker; what selecting does with it is decided by the
        /// picker.
        /// </summary>
        public void SelectLeft(ModelObject stairs)
        {
            ((IObjectHolder<ModelObject>)this._leftPicker)?.Select(stairs);
        }

        public void SelectRight(ModelObject stairs)
        {
            ((IObjectHolder<ModelObject>)this._rightPicker)?.Select(stairs);
        }

        /// <summary>
        /// Deselects the given object in the left picker only; the right picker's selection is left
        /// as it is.
        /// </summary>
        public void DeselectLeft(ModelObject stairs)
        {
            ((IObjectHolder<ModelObject>)this._leftPicker)?.Deselect(stairs);
        }

        public void DeselectRight(ModelObject stairs)
        {
            ((IObjectHolder<ModelObject>)this._rightPicker)?.Deselect(stairs);
        }

        /// <summary>
        /// Each Unsubscribe gets a new delegate built from the same method on this instance; such
        /// delegates compare equal to the ones passed to Subscribe in the constructor. Detaching
        /// runs first whatever the value of disposing, and the base disposal follows.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ((IObjectHolder<ModelObject>)this._leftPicker).Unsubscribe(new EventHandler<PayloadChangedArgs>(this.OnLeftPayloadChanged));
            ((IObjectHolder<ModelObject>)this._leftPicker).Unsubscribe(new EventHandler<SelectionEventArgs>(this.OnLeftSelectionChanged));
            ((IObjectHolder<ModelObject>)this._leftPicker).Unsubscribe(new EventHandler<WindowEventArgs>(this.OnLeftWindowEvent));

            ((IObjectHolder<ModelObject>)this._rightPicker).Unsubscribe(new EventHandler<PayloadChangedArgs>(this.OnRightPayloadChanged));
            ((IObjectHolder<ModelObject>)this._rightPicker).Unsubscribe(new EventHandler<SelectionEventArgs>(this.OnRightSelectionChanged));
            ((IObjectHolder<ModelObject>)this._rightPicker).Unsubscribe(new EventHandler<WindowEventArgs>(this.OnRightWindowEvent));

            base.Dispose(disposing);
        }

        /// <summary>
        /// Re-raises with the window as sender, so subscribers see this window rather than the
        /// picker. The ?. reads the field once, so a list emptied to null by another thread just
        /// skips the call.
        /// </summary>
        private void OnRightWindowEvent(object sender, WindowEventArgs e)
        {
            this._rightWindowEvent?.Invoke(this, e);
        }

        private void OnRightSelectionChanged(object sender, SelectionEventArgs e)
        {
            this._rightSelectionChanged?.Invoke(this, e);
        }

        private void OnRightPayloadChanged(object sender, PayloadChangedArgs e)
        {
            this._rightPayloadChanged?.Invoke(this, e);
        }

        private void OnLeftWindowEvent(object sender, WindowEventArgs e)
        {
            this._leftWindowEvent?.Invoke(this, e);
        }

        private void OnLeftSelectionChanged(object sender, SelectionEventArgs e)
        {
            this._leftSelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// The left payload relay; like the others it passes the picker's event arguments through
        /// unchanged.
        /// </summary>
        private void OnLeftPayloadChanged(object sender, PayloadChangedArgs e)
        {
            this._leftPayloadChanged?.Invoke(this, e);
        }

        // The names the two-object pick calls (short names; one to one with the members above): A/B(handler) the left
        // and right side's events, A()/a() the objects, A/a(object) select, B/b(object) deselect.
        public void A(EventHandler<PayloadChangedArgs> handler) => AddLeftPayloadChanged(handler);
        /// <summary>
        /// Every handler overload of A adds to the left side, and every one of B to the right. No
        /// short name removes, so removal goes through the long Remove methods with the same
        /// delegate.
        /// </summary>
        public void A(EventHandler<SelectionEventArgs> handler) => AddLeftPayloadChanged(handler);
        public void A(EventHandler<WindowEventArgs> handler) => AddLeftPayloadChanged(handler);
        public void B(EventHandler<PayloadChangedArgs> handler) => AddRightPayloadChanged(handler);
        public void B(EventHandler<SelectionEventArgs> handler) => AddRightPayloadChanged(handler);
        public void B(EventHandler<WindowEventArgs> handler) => AddRightPayloadChanged(handler);
        public ModelObject A() => GetLeftSelection();
        public ModelObject a() => GetRightSelection();
        public void A(ModelObject modelObject) => SelectLeft(modelObject);
        public void a(ModelObject modelObject) => SelectRight(modelObject);
        public void B(ModelObject modelObject) => DeselectLeft(modelObject);
        public void b(ModelObject modelObject) => DeselectRight(modelObject);
    }
}
