using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace e
{
    /// <summary>
    /// The railing properties window's panel of picked objects (the form it appends above its tabs): a list of model
    /// objects the user picks into and removes from. It hands on the objects picked (the ObjectsCleared handlers: the
    /// edit command takes them as the objects selected) and those removed from the list (the ObjectsPicked handlers:
    /// the command takes them as the objects removed), each as the list of model objects every handler of the two
    /// delegates takes. SetCaption/SetLabel name the form and its list, SetEnabled(flag) enables the list, AddObject(object) shows an
    /// object in it, Clear() empties it; objects put in by the program are not handed on.
    /// </summary>
    public class PanelEvents : ControlsWindowForm
    {
        public delegate void ObjectsPickedHandler(object sender, List<ModelObject> objects);

        public delegate void ObjectsClearedHandler(object sender, List<ModelObject> objects);

        private readonly App.Fragments.MultiObjectPicker list;
        private readonly GridControl grid;
        private ObjectsPickedHandler removed;
        private ObjectsClearedHandler selected;
        private bool quiet;

        public PanelEvents()
        {
            list = new App.Fragments.MultiObjectPicker(string.Empty, null, true, 0.0);
            list.SelectedObjectsChanged += (sender, args) =>
            {
                if (!quiet)
                    selected?.Invoke(this, args.GetObjects().Where(o => o != null).ToList());
            };
            list.SelectedObjectsRemoved += (sender, args) =>
            {
                if (!quiet)
                    removed?.Invoke(this, args.GetObjects().Where(o => o != null).ToList());
            };
            grid = new GridControl(nameof(PanelEvents), 1, 1);
            grid.SetControl(0, 0, list.GetRootControl());
            Controls.Add(grid);
        }

        public void SetCaption(string caption) => Caption = caption;

        public void SetLabel(string label) => list.SetLabel(label);

        public void AddObjectsPickedHandler(ObjectsPickedHandler handler) => removed += handler;

        public void AddObjectsClearedHandler(ObjectsClearedHandler handler) => selected += handler;

        public void SetEnabled(bool enabled) => list.GetRootControl().IsEnabled = enabled;

        public void AddObject(ModelObject modelObject) => Quietly(() => list.Add(modelObject));

        public void Clear() => Quietly(() => list.Clear());

        private void Quietly(Action action)
        {
            quiet = true;
            try
            {
                action();
            }
            finally
            {
                quiet = false;
            }
        }
    }
}
