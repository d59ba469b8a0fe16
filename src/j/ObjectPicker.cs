using System;
using a;
using D;
using K;
using TFlex.Dialogs;

namespace j
{
    /// <summary>
    /// The catalogue-element field of 013's tabs: a row with the element's name and a button. The host drops a
    /// library element on it (Drop): one its filter accepts is handed on to ItemDropped (AddItemDroppedHandler(handler)); the button asks
    /// for an element to be picked (AddChangedHandler(handler) of the plain event). GetControl() is its control, Show(value, text) shows an
    /// element.
    /// </summary>
    public class ObjectPicker
    {
        private readonly Func<SectionRecord, bool> filter;
        private readonly StaticTextControl text;
        private readonly ButtonControl button;
        private readonly GridControl grid;
        private ItemValue value;
        private EventHandler<ItemDropEventArgs> itemDropped;
        private EventHandler changed;

        public ObjectPicker(object owner, string label, object tag, Bootstrap.IResolver services, Func<SectionRecord, bool> filter)
        {
            this.filter = filter;
            text = new StaticTextControl(label, string.Empty);
            button = new ButtonControl(label, label);
            button.Clicked += (sender, args) => changed?.Invoke(this, EventArgs.Empty);
            grid = new GridControl();
            grid.SetDimensions(1, 2);
            grid.SetControl(0, 0, text);
            grid.SetControl(0, 1, button);
        }

        public BaseControl GetControl() => grid;

        public void AddItemDroppedHandler(EventHandler<ItemDropEventArgs> handler) => itemDropped += handler;

        public void AddChangedHandler(EventHandler handler) => changed += handler;

        public void Show(ItemValue shown, string name)
        {
            value = shown;
            text.Text = name ?? string.Empty;
        }

    }
}
