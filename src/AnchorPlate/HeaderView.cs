using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>
    /// The head of the anchor-plate form: the list of the objects the command placed its plates on (a host object
    /// list), which tells its listeners when the user changes it: its control
    /// (GetControl), adding an object (AddObject), the handler of a change (AddChangedHandler); T is what the list holds.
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

        public ObjectSelectControl GetControl() => control;

        public void AddChangedHandler(EventHandler<HeaderEventArgs> handler) => changed += handler;

        /// <summary>Adds an object to the list once.</summary>
        public void AddObject(ModelObject modelObject)
        {
            if (modelObject != null && !control.Objects.Contains(modelObject))
                control.Objects.Add(modelObject);
        }

        public void Clear() => control.Objects.Clear();

        public ModelObject[] Objects() => control.Objects.Select(item => item.ModelObject).ToArray();
    }
}
