/*
 * Wraps an object select control in a grid, with an optional caption to its left, and turns the
 * control's notifications into three events: removal, selection change and focus. Construction
 * builds the select control first, and that assigns the shared selectControl field which every
 * public method and subclass then uses. Callers add or remove model objects directly, read the
 * selection through the subclass's GetSelected and the row under the cursor through
 * GetCurrentObject. They embed the grid from GetRootControl.
 */
using System;
using System.Linq;
using System.Windows;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;
using Icon = System.Drawing.Icon;

namespace App.Commands
{
    public abstract class ObjectSelectorBase<T>
    {
        public event EventHandler<SelectionChangedEventArgs>? SelectedObjectsChanged;
        public event EventHandler<ObjectsRemovedEventArgs>? SelectedObjectsRemoved;
        public event EventHandler<FocusedEventArgs>? FocusGained;

        private readonly ObjectSelectControlMode _selectMode;
        private readonly double _captionWidth;
        private readonly GridControl _rootControl;

        /// <summary>
        /// Assigned once, in CreateObjectSelectControlInternal during construction; subclasses read
        /// its Objects list to build their selected value.
        /// </summary>
        protected ObjectSelectControl selectControl;

        protected ObjectSelectorBase(
            string label = "",
            Icon? icon = null,
            bool allowDelete = true,
            ObjectSelectControlMode selectMode = ObjectSelectControlMode.Regular,
            double captionWidth = 0)
        {
            // These must be stored before the controls are built, because
            // CreateObjectSelectControlInternal reads _selectMode and CreateCaptionControl reads
            // _captionWidth.
            _selectMode = selectMode;
            _captionWidth = captionWidth;

            var objectSelectControl = CreateObjectSelectControl(icon, allowDelete, label);

            // The grid name is a fresh Guid text followed by the label, so selectors that share a
            // label still get distinct names.
            _rootControl = new GridControl(Guid.NewGuid() + label, rowCount: 1, columnCount: 1);
            _rootControl.SetControl(0, 0, objectSelectControl);
        }

        public BaseControl GetRootControl()
        {
            return _rootControl;
        }

        public abstract T GetSelected();

        /// <summary>
        /// Returns the row under the cursor, not the selection, or null when nothing is
        /// highlighted.
        /// </summary>
        public ModelObject? GetCurrentObject()
        {
            return GetHighlightedObject();
        }

        public void RemoveAll()
        {
            // Model objects are gathered before Clear so the event can still report them; it is
            // raised even for an already empty list, with an empty array.
            var selectedObjects = selectControl.Objects
                .Select(i => i?.ModelObject)
                .Where(o => o is not null)
                .ToArray();

            selectControl.Objects.Clear();

            SelectedObjectsRemoved?.Invoke(this, new ObjectsRemovedEventArgs(selectedObjects));
        }

        public bool TryAddObject(ModelObject? modelObject)
        {
            // Null and already listed objects are refused with false, so this method never adds a
            // duplicate.
            if (modelObject is null || selectControl.Objects.Contains(modelObject))
            {
                return false;
            }

            selectControl.Objects.Add(modelObject);

            return true;
        }

        public void RemoveObject(ModelObject? modelObject)
        {
            if (modelObject is null)
            {
                return;
            }

            selectControl.Objects.Remove(modelObject);
        }

        public void SetLabel(string label)
        {
            selectControl.Label = label;
        }

        public void FocusControl()
        {
            selectControl.Focus();
        }
        
        /// <summary>
        /// Возвращает модельный объект, на который в текущий момент наведен курсор.
        /// Если объект не наведен, возвращает null.
        /// </summary>
        private ModelObject? GetHighlightedObject()
        {
            ModelObject? highlightedModelObject = null;

            try
            {
                // A negative row means nothing is highlighted. Any exception while indexing, such
                // as a row past the end of the list, is swallowed and also gives null.
                if (selectControl.HighlightedRow < 0)
                {
                    return highlightedModelObject;
                }

                var highlightedItem = selectControl.Objects.ElementAt(selectControl.HighlightedRow);
                highlightedModelObject = highlightedItem.ModelObject;
            }
            catch (Exception)
            {
                // ignored
            }

            return highlightedModelObject;
        }

        public void SetLocked(bool isReadOnly)
        {
            // Locking hides the remove and clear tools. Unlocking enables both even if the
            // constructor got allowDelete false, and the add tool stays hidden either way.
            if (isReadOnly)
            {
                selectControl.AllowUserRemove = ToolVisibility.Hidden;
                selectControl.AllowUserClear = ToolVisibility.Hidden;

                return;
            }

            selectControl.AllowUserRemove = ToolVisibility.Enabled;
            selectControl.AllowUserClear = ToolVisibility.Enabled;
        }

        private GridControl CreateObjectSelectControl(Icon? icon, bool allowDelete, string label)
        {
            CreateObjectSelectControlInternal(icon, allowDelete);
            var layout = new GridControl();

            var caption = CreateCaptionControl(label);

            // Label "Edge" with width 0 gives static text in an auto-width column 0 and the
            // selector in column 1; an empty label with width 0 gives a single column.
            var columnCount = 1;
            if (caption is not null)
            {
                columnCount = 2;
            }

            layout.SetDimensions(rowCount: 1, columnCount: columnCount);

            if (columnCount > 1)
            {
                layout.SetAutoWidth(0);
            }

            var columnIndex = 0;
            if (caption is not null)
            {
                layout.SetControl(0, 0, caption);
                columnIndex = 1;
            }

            layout.SetControl(0, columnIndex, selectControl);

            return layout;
        }

        private void CreateObjectSelectControlInternal(Icon? icon, bool allowDelete)
        {
            selectControl = new()
            {
                Mode = _selectMode,
                AllowUserAdd = ToolVisibility.Hidden,
                AllowUserRemove = allowDelete ? ToolVisibility.Enabled : ToolVisibility.Hidden,
                AllowUserClear = allowDelete ? ToolVisibility.Enabled : ToolVisibility.Hidden
            };

            if (icon is not null)
            {
                selectControl.HintIcon = new(icon);
            }

            selectControl.StateUpdated += ObjectSelectControlOnStateUpdated;
            selectControl.GotFocus += ObjectSelectControlOnGotFocus;
        }

        private BaseControl? CreateCaptionControl(string captionText)
        {
            // Only a width of exactly 0 means no fixed width; then a plain static text is made,
            // and only for a non-blank label. Any other width gives a fixed-width block even for a
            // blank label. For example, 120 gives a block 120 wide with 8 of right margin.
            BaseControl? control = _captionWidth.CompareTo(0d) == 0
                ? null
                : CreateSizedCaptionControl(captionText);

            if (control is null && !string.IsNullOrWhiteSpace(captionText))
            {
                control = new StaticTextControl
                {
                    Text = captionText
                };
            }

            return control;
        }

        private BaseControl CreateSizedCaptionControl(string text)
        {
            var textBlock = new System.Windows.Controls.TextBlock
            {
                Text = text,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Width = _captionWidth,
                Margin = new Thickness(0, 0, 8, 0)
            };

            return new NativeControl { Window = new WPFWindow(textBlock) };
        }


        private void ObjectSelectControlOnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs? args)
        {
            if (args is null)
            {
                return;
            }

            // Removal is checked first, so an update that reports both removed objects and a new
            // selection raises only the removal event. Entries without a model object are dropped,
            // and no event fires if none remain.
            if (args.HasRemovedObjects && args.RemovedObjects.Count > 0)
            {
                var removedObjects = args.RemovedObjects
                    .Select(i => i.PlainObject.ModelObject)
                    .Where(o => o is not null)
                    .ToArray();

                if (removedObjects.Any())
                {
                    SelectedObjectsRemoved?.Invoke(this, new ObjectsRemovedEventArgs(removedObjects));
                }
            }
            else if (args.HasSelectionChanged && args.NewSelection.Count > 0)
            {
                // The event carries the whole current list, not just the newly selected entries.
                var allSelectedObjects = selectControl.Objects
                    .Select(i => i.ModelObject)
                    .Where(o => o is not null)
                    .ToArray();

                SelectedObjectsChanged?.Invoke(this, new SelectionChangedEventArgs(allSelectedObjects));
            }

            args.Handled = true;
        }

        private void ObjectSelectControlOnGotFocus(object sender, BaseEventArgs args)
        {
            FocusGained?.Invoke(this, new FocusedEventArgs());
            args.Handled = true;
        }
    }
}
