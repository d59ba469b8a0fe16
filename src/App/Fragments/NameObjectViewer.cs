using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Model;
using ManipulatorEventArgs = App.Fragments.Railings.ManipulatorEventArgs;

namespace App.Fragments
{
    /// <summary>
    /// The named objects part of the railing's object selector (ObjectSelectorPanel): a primary group with one chooser
    /// (the target) and a secondary group with two (the source and the third object), a list of the objects named in
    /// it, and the kind of mark drawn on them. AddItem/RemoveItem keep the list (a removed object is reported as a
    /// source selected: the panel hands it on as deleted); SelectItem makes an object the target (reported as target
    /// selected: activated); ClearMarks drops the marks and the target (reported as target deselected: cancelled);
    /// setting the marks' kind reports the manipulation. An object picked in the target chooser is reported as the target.
    /// </summary>
    public class NameObjectViewer
    {
        /// <summary>A group of object choosers (the first, and the second where the group has two).</summary>
        public class ChooserGroup
        {
            private readonly MultiObjectPicker first;
            private readonly MultiObjectPicker second;

            public ChooserGroup(MultiObjectPicker first, MultiObjectPicker second)
            {
                this.first = first;
                this.second = second;
            }

            public MultiObjectPicker FirstChooser() => first;

            public MultiObjectPicker SecondChooser() => second ?? first;
        }

        private readonly List<ModelObject> items = new List<ModelObject>();
        private readonly ChooserGroup primary;
        private readonly ChooserGroup secondary;
        private readonly GridControl grid;
        private InputKind.InputKindValue markers = InputKind.InputKindValue.Default;

        public NameObjectViewer()
        {
            primary = new ChooserGroup(new MultiObjectPicker(string.Empty, null, false, 0d), null);
            secondary = new ChooserGroup(new MultiObjectPicker(string.Empty, null, false, 0d), new MultiObjectPicker(string.Empty, null, false, 0d));
            primary.FirstChooser().ModelObjectChanged += (sender, e) => TargetSelected?.Invoke(this, e);
            grid = new GridControl(nameof(NameObjectViewer), 3, 1);
            grid.SetControl(0, 0, primary.FirstChooser().RootControl);
            grid.SetControl(1, 0, secondary.FirstChooser().RootControl);
            grid.SetControl(2, 0, secondary.SecondChooser().RootControl);
        }

        public event EventHandler<ManipulatorEventArgs> Manipulated;

        public event EventHandler<a.ItemEventArgs> TargetSelected;

        public event EventHandler<a.ItemEventArgs> SourceSelected;

        public event EventHandler<a.ItemEventArgs> TargetDeselected;

        public BaseControl RootControl => grid;

        public ChooserGroup PrimaryGroup() => primary;

        public ChooserGroup SecondaryGroup() => secondary;

        public void AddItem(ModelObject item)
        {
            if (item != null && !items.Contains(item))
                items.Add(item);
        }

        public void RemoveItem(ModelObject item)
        {
            if (items.Remove(item))
                SourceSelected?.Invoke(this, new a.ItemEventArgs(item));
        }

        public void SelectItem(ModelObject item)
        {
            AddItem(item);
            primary.FirstChooser().SelectedModelObject = item;
        }

        public InputKind.InputKindValue DrawMarkerSettings() => markers;

        public void DrawMarkerSettings(InputKind.InputKindValue value)
        {
            markers = value;
            Manipulated?.Invoke(this, new ManipulatorEventArgs());
        }

        public void ClearMarks()
        {
            ModelObject target = primary.FirstChooser().SelectedModelObject;
            primary.FirstChooser().Clear();
            markers = InputKind.InputKindValue.Default;
            TargetDeselected?.Invoke(this, new a.ItemEventArgs(target));
        }
    }
}
