/*
 * Mirrors the base list's selection in a list of its own and re-raises the base list's events as
 * object-level ones. A selection change replaces the held list wholesale and reports its last
 * object, a removal drops just the removed objects, and gaining focus reports a selection with no
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Fragments
{
    /// <summary>
    /// A railing dialog's list of several picked objects (the paths a railing runs along): GetSelected() all it holds,
    /// and the same under the names ModelObjects, SelectedModelObject, ModelObjectChanged/Selected, Show, RootControl.
    /// </summary>
    public class MultiObjectPicker : a.ObjectListBase<ModelObject[]>
    {
        /// <summary>
        /// Only the constructor's event handlers write this list.
        /// </summary>
        private readonly List<ModelObject> held = new List<ModelObject>();

        public MultiObjectPicker(string label, System.Drawing.Icon icon, bool allowDelete, double captionWidth) : base(label, icon, allowDelete, captionWidth)
        {
            SelectedObjectsChanged += (sender, e) =>
            {
                held.Clear();
                held.AddRange(e.GetObjects());
                // When the new selection is empty, LastOrDefault yields null, so subscribers
                // receive a null item.
                ModelObjectChanged?.Invoke(this, new a.ItemEventArgs(e.GetObjects().LastOrDefault()));
            };
            SelectedObjectsRemoved += (sender, e) => held.RemoveAll(e.GetObjects().Contains);
            FocusGained += (sender, e) => ModelObjectSelected?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<a.ItemEventArgs> ModelObjectChanged;

        public event EventHandler ModelObjectSelected;

        /// <summary>
        /// ToArray gives a new array on each call, whereas ModelObjects hands out the held list
        /// itself.
        /// </summary>
        public override ModelObject[] GetSelected() => held.ToArray();

        public IEnumerable<ModelObject> ModelObjects() => held;

        public ModelObject SelectedModelObject
        {
            get => held.LastOrDefault();
            set => Add(value);
        }

        public BaseControl RootControl => GetRootControl();

        public void Show(bool visible) => GetRootControl().IsVisible = visible;
    }
}
