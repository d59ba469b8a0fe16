/*
 * Keeps a horizontal group of single-object select controls followed by a separator, and never
 * holds fewer than one select control. AddObject fills the first control when it is empty and
 * otherwise appends a new one. Removing an object from a control deletes that control while others
 * remain; with only one control left, that control is reset instead. GetObjects gathers the object
 * of each non-empty control. All control keys are prefixed with the key passed to the constructor.
 */
using System;
using System.Collections.Generic;
using Localization;
using Localization2;
using TFlex.Dialogs;

namespace App.Dialogs
{
    public class SelectorGroup
    {
        #region PrivateFields
        private string _controlKey;
        private GroupControl _group;
        private GroupControl _groupSelections;
        private SeparatorControl _separator;
        /// <summary>
        /// This list runs parallel to _groupSelections.Children: every add or remove updates both,
        /// and index 0 is the control that is reused.
        /// </summary>
        private List<ObjectSelectControl> SelectionControls = new List<ObjectSelectControl>();
        private Random _random;
        #endregion

        #region Constructor

        public SelectorGroup(string key)
        {
            _random = new Random();
            _controlKey = key;
            _group = new GroupControl(GetUniqueKey("Test_Group"));
            _group.Orientation = GroupControlOrientation.Horizontal;
            _groupSelections = new GroupControl(GetUniqueKey("Group_Selections"));
            SeparatorInitialize(out var separator);
            ObjectSelectControlInitialize(out var selectControl);
            selectControl.StateUpdated += SelectControl_ObjectsStateUpdated;
            selectControl.SetSingleObject(null);
            SelectionControls.Add(selectControl);
            _groupSelections.Children.Add(selectControl);
            _group.Children.Add(_groupSelections);
            _group.Children.Add(separator);
            _separator = separator;
            _separator.MinHeight = 10;
            _group.Label = ResourceStrings2.ResourceText1223();
            _group.LabelPosition = LabelPosition.Left;
        }

        #endregion

        public static implicit operator BaseControl(SelectorGroup isv)
        {
            return isv._group;
        }

        public void AddObject(TFlex.Model.ModelObject modelObject)
        {
            // Only the first control is checked. Example: with the first control empty, adding A
            // fills it; adding B then creates a second control, giving [A, B].
            var control = SelectionControls[0];
            if (control.Objects.Count == 0)
            {
                control.SetSingleObject(modelObject);
                return;
            }
            ObjectSelectControlInitialize(out var c);
            c.StateUpdated += SelectControl_ObjectsStateUpdated;
            c.SetSingleObject(modelObject);
            SelectionControls.Add(c);
            _groupSelections.Children.Add(c);
        }

        private void SelectControl_ObjectsStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            // Only removals matter; any other state update is ignored.
            if (e.RemovedObjects.Count <= 0)
                return;
            // Example: with [A, B, C], removing B deletes its control and leaves [A, C]. With only
            // [A], removing A keeps the control and calls SetSingleObject(null) on it.
            if (SelectionControls.Count > 1)
            {
                var c = sender as ObjectSelectControl;
                SelectionControls.Remove(c);
                _groupSelections.Children.Remove(c);
                return;
            }
            SelectionControls[0].SetSingleObject(null);
        }

        /// <summary>
        /// Выбранные объекты
        /// </summary>
        public IReadOnlyCollection<TFlex.Model.ModelObject> GetObjects()
        {
            var objectsToReturn = new List<TFlex.Model.ModelObject>();
            foreach (var contols in SelectionControls)
            {
                // Empty controls are skipped, so the result holds one entry per filled control and
                // may be empty.
                if (contols.Objects.Count > 0)
                {
                    var o = contols.SingleObject.ModelObject;
                    objectsToReturn.Add(o);
                }
            }
            return objectsToReturn.AsReadOnly();
        }

        #region Methods

        private string GetUniqueKey(string key)
        {
            // Example: with the key "Main", "Sep" becomes "Main_Sep".
            return _controlKey + "_" + key;
        }

        #endregion

        #region ObjectSelectControlMethods

        private void ObjectSelectControlInitialize(out ObjectSelectControl control)
        {
            // The key ends in a random number from 0 to 999998.
            control = new ObjectSelectControl(GetUniqueKey(_random.Next(999999).ToString()));
        }

        #endregion

        #region OtherControlsInitialize

        private void SeparatorInitialize(out SeparatorControl separator)
        {
            separator = new SeparatorControl(GetUniqueKey("Sep"));
        }

        #endregion
    }

}
