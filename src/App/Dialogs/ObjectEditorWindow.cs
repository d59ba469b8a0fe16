/*
 * Wraps an observable object list in a frame inside a one-cell grid of a controls window. The
 * list's objects-changed, selection-changed and modified notifications are republished as this
 * window's own events, with plain lists where objects are passed. The frame header switches
 * between a default text and a second text depending on how many objects the list holds.
 * AddObject, the selection handler and both header-text setters recompute that header. Callers
 * reach the window itself through the implicit conversion to ControlsWindowForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using a;
using Localization;
using Localization2;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Dialogs
{
    public class ObjectEditorWindow
    {
        public delegate void SelectionChangedHandler(object sender, List<ModelObject> objects);

        public delegate void ObjectsChangedHandler(object sender, List<ModelObject> objects);

        private ControlsWindowForm _controlsWindow;
        private FrameControl _frame;
        private GridControl _gridControl;
        private ObservableObjectList _objectList;
        private string _defaultHeaderText;
        private string _headerText;

        public event SelectionChangedHandler SelectionChanged;

        public event ObjectsChangedHandler ObjectsChanged;

        public event EventHandler Modified;

        private IObservableValue<ModelObject[]> ObjectValues => _objectList;

        /// <summary>
        /// Counts the array returned by A(), the same array that GetObjects hands out.
        /// </summary>
        private int ObjectsCount => ObjectValues.A().Length;

        public GridControl Grid
        {
            get => _gridControl;
            set => _gridControl = value;
        }

        public string DefaultHeaderText
        {
            get => _defaultHeaderText;
            set
            {
                _defaultHeaderText = value;
                UpdateHeaderText();
            }
        }

        public string HeaderText
        {
            get => _headerText;
            set
            {
                _headerText = value;
                UpdateHeaderText();
            }
        }

        public static implicit operator ControlsWindowForm(ObjectEditorWindow gr)
        {
            return gr._controlsWindow;
        }

        public ObjectEditorWindow()
        {
            // The fields are assigned directly rather than through the properties. The setters
            // call UpdateHeaderText, which writes to _frame, and _frame only exists after Init.
            _defaultHeaderText = ResourceStrings2.ResourceText0392();
            _headerText = ResourceStrings2.ResourceText040();
            Init();
        }

        private void ObjectList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty or missing selection is ignored, so subscribers never receive an empty list
            // and the header keeps its current text.
            if (e.GetObjects() == null || e.GetObjects().Length == 0)
                return;
            SelectionChanged?.Invoke(sender, e.GetObjects().ToList());
            UpdateHeaderText();
        }

        private void ObjectList_ObjectsChanged(object sender, ObjectsChangedEventArgs e)
        {
            // Changes with no objects are dropped, and the header is not recomputed here.
            if (e.GetObjects().Length == 0)
                return;
            ObjectsChanged?.Invoke(sender, e.GetObjects().ToList());
        }

        public void SetRemovalAllowed(bool allowed)
        {
            // Only the frame's ObjectSelectControl children are touched, and their remove and
            // clear tools are always shown or hidden together.
            foreach (BaseControl control in _frame.Children)
            {
                if (control is ObjectSelectControl selectControl)
                {
                    if (allowed)
                    {
                        selectControl.AllowUserRemove = ToolVisibility.Shown;
                        selectControl.AllowUserClear = ToolVisibility.Shown;
                    }
                    else
                    {
                        selectControl.AllowUserRemove = ToolVisibility.Hidden;
                        selectControl.AllowUserClear = ToolVisibility.Hidden;
                    }
                }
            }
        }

        public void AddObject(ModelObject modelObject)
        {
            ObjectValues.A(modelObject);
            UpdateHeaderText();
        }

        public ModelObject[] GetObjects()
        {
            return ObjectValues.A();
        }

        private void Init()
        {
            _controlsWindow = new ControlsWindowForm();
            _objectList = new ObservableObjectList(ResourceStrings.CachedText004(), (System.Drawing.Icon)null, true, 0d);
            ObjectValues.AddObjectsChangedHandler(new EventHandler<ObjectsChangedEventArgs>(ObjectList_ObjectsChanged));
            ObjectValues.AddSelectionChangedHandler(new EventHandler<SelectionChangedEventArgs>(ObjectList_SelectionChanged));
            ObjectValues.AddModifiedHandler(new EventHandler<ModifiedEventArgs>(ObjectList_Modified));

            _frame = new FrameControl(ResourceStrings.acx());
            // SetRemovalAllowed later scans these frame children for ObjectSelectControl
            // instances.
            _frame.Children.Add(ObjectValues.a());

            _gridControl = new GridControl(ResourceStrings.acY(), 1, 1);
            _gridControl.SetControl(0, 0, _frame);

            _controlsWindow.Caption = ResourceStrings2.ResourceText1373();
            _controlsWindow.Controls.Add(_gridControl);
            // This runs last because it needs both _frame and the list to exist.
            UpdateHeaderText();
        }

        private void ObjectList_Modified(object sender, ModifiedEventArgs e)
        {
            Modified?.Invoke(sender, e);
        }

        private void UpdateHeaderText()
        {
            // Example: with three objects and a non-empty _headerText, the frame shows
            // _headerText. With one object, no objects, or an empty _headerText, it falls back to
            // _defaultHeaderText.
            if (ObjectsCount <= 1 || string.IsNullOrEmpty(_headerText))
            {
                _frame.HeaderText = _defaultHeaderText;
                return;
            }
            _frame.HeaderText = _headerText;
        }

        public void ClearObjects()
        {
            // The header is not recomputed here, so it keeps its text until the next add,
            // selection or header change.
            ObjectValues.B();
        }
    }
}
