using System;
using System.Drawing;
using a;
using TFlex.Dialogs;
using TFlex.Model;

namespace A
{
    /// <summary>
    /// 009's field holding one picked model object: 024's single-object selector, as 035's
    /// ObjectSlot wraps it, under the names 009's panes call. A picked object is reported as PayloadChangedArgs, objects
    /// the user removes as SelectionEventArgs (with those objects), a click into the field as WindowEventArgs. A()/a()
    /// are the object held and the field's control, A(object)/a(object) put an object in and take it out; A(handler)
    /// and a(handler) subscribe and unsubscribe.
    /// </summary>
    public class ModelObjectPicker : App.Commands.ModelObjectSelector, IObjectHolder<ModelObject>
    {
        private event EventHandler<PayloadChangedArgs> payloadChanged;

        private event EventHandler<SelectionEventArgs> selection;

        private event EventHandler<WindowEventArgs> windowEvent;

        public ModelObjectPicker(string label, System.Drawing.Icon icon, bool allowDelete, double captionWidth)
            : base(label, icon, allowDelete, captionWidth)
        {
            SelectedObjectsChanged += (sender, e) => payloadChanged?.Invoke(this, new PayloadChangedArgs());
            SelectedObjectsRemoved += (sender, e) => selection?.Invoke(this, new SelectionEventArgs(e.GetObjects()));
            FocusGained += (sender, e) => windowEvent?.Invoke(this, new WindowEventArgs());
        }

        public void Subscribe(EventHandler<PayloadChangedArgs> handler) => payloadChanged += handler;

        public void Subscribe(EventHandler<SelectionEventArgs> handler) => selection += handler;

        public void Subscribe(EventHandler<WindowEventArgs> handler) => windowEvent += handler;

        public void Unsubscribe(EventHandler<PayloadChangedArgs> handler) => payloadChanged -= handler;

        public void Unsubscribe(EventHandler<SelectionEventArgs> handler) => selection -= handler;

        public void Unsubscribe(EventHandler<WindowEventArgs> handler) => windowEvent -= handler;

        public BaseControl GetControl() => GetRootControl();

        public void Select(ModelObject value) => TryAddObject(value);

        public void Deselect(ModelObject value) => RemoveObject(value);

        public void A(EventHandler<PayloadChangedArgs> handler) => Subscribe(handler);

        public void A(EventHandler<SelectionEventArgs> handler) => Subscribe(handler);

        public void A(EventHandler<WindowEventArgs> handler) => Subscribe(handler);

        public void a(EventHandler<PayloadChangedArgs> handler) => Unsubscribe(handler);

        public void a(EventHandler<SelectionEventArgs> handler) => Unsubscribe(handler);

        public void a(EventHandler<WindowEventArgs> handler) => Unsubscribe(handler);

        public BaseControl a() => GetControl();

        public ModelObject A() => GetSelected();

        public void A(ModelObject value) => Select(value);

        public void a(ModelObject value) => Deselect(value);
    }
}
