using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>
    /// The head of the anchor-plate form: the list of the objects the command placed its plates on (a host object
    /// list), which tells its listeners when the user changes it: its control
    /// (a), adding an object (A(object)), the handler of a change (A(handler)); T is what the list holds.
    /// </summary>
    public class HeaderView<T>
    {
        private readonly ObjectSelectControl control;
        private EventHandler<HeaderEventArgs> changed;

        public HeaderView(string caption)
        {
            control = new ObjectSelectControl { Label = caption };
            control.StateUpdated += (sender, e) => changed?.Invoke(this, new HeaderEventArgs(Objects()));
        }

        public ObjectSelectControl a() => control;

        public void A(EventHandler<HeaderEventArgs> handler) => changed += handler;

        /// <summary>Adds an object to the list once.</summary>
        public void A(ModelObject modelObject)
        {
            if (modelObject != null && !control.Objects.Contains(modelObject))
                control.Objects.Add(modelObject);
        }

        public void Clear() => control.Objects.Clear();

        public ModelObject[] Objects() => control.Objects.Select(item => item.ModelObject).ToArray();
    }
}
