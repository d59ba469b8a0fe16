using System;
using System.Drawing;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// A tile of 038's panels showing a picked model object: its caption, the
    /// object it holds, a pick button that asks for the object to be picked anew (TransformEventArgs) and, when the tile
    /// allows it, a button that hands on the objects it holds (ControlEventArgs). Clearing removes the object when it is
    /// the one held.
    /// </summary>
    public class ObjectTile : IValueControl<ModelObject>
    {
        private readonly ObjectSelectControl control;
        private readonly ButtonControl pickButton;
        private readonly ButtonControl actionButton;
        private readonly GridControl grid;
        private EventHandler<TransformEventArgs> pickRequested;
        private EventHandler<ControlEventArgs> actionRequested;

        public ObjectTile(string caption, System.Drawing.Icon icon, bool hasAction, double width)
        {
            control = new ObjectSelectControl(caption, ObjectSelectControlMode.SelectOne) { Label = caption };
            pickButton = new ButtonControl(caption, caption);
            pickButton.Clicked += (sender, e) => pickRequested?.Invoke(this, new TransformEventArgs(A()));
            grid = new GridControl(caption, 1, hasAction ? 3 : 2);
            grid.SetControl(0, 0, control);
            grid.SetControl(0, 1, pickButton);
            if (hasAction)
            {
                actionButton = new ButtonControl(caption, caption);
                actionButton.Clicked += (sender, e) => actionRequested?.Invoke(this, new ControlEventArgs(A() == null ? new ModelObject[0] : new[] { A() }));
                grid.SetControl(0, 2, actionButton);
            }
        }

        public BaseControl a() => grid;

        public ModelObject A() => control.Objects.Select(o => o.ModelObject).FirstOrDefault();

        public void A(ModelObject value) => control.SetSingleObject(value);

        public void a(ModelObject value)
        {
            if (value == null || A() == value)
                control.SetSingleObject(null);
        }

        public void A(EventHandler<TransformEventArgs> handler) => pickRequested += handler;

        public void A(EventHandler<ControlEventArgs> handler) => actionRequested += handler;

    }
}
