/*
 * Extends the part list with a checkbox row and a map from objects to points. AddPoint moves an
 * object from the list into the map together with its point, and Attach moves it back. The
 * inherited Detach leaves the map unchanged.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.BeamSpacing
{
    /// <summary>
    /// Панель списка деталей с точками привязки
    /// </summary>
    public class PointAssignmentPanel : PartListPanel
    {
        private Dictionary<ModelObject, BasePoint3D> _pointMap = new Dictionary<ModelObject, BasePoint3D>();

        public new CheckOptionGrid AttachedObjects { get; private set; }

        public new event EventHandler<bool> SelectionChanged;

        public new Dictionary<ModelObject, BasePoint3D> Source
        {
            get { return _pointMap; }
        }

        /// <summary>
        /// Write-only: the assigned map becomes what Source returns.
        /// </summary>
        public Dictionary<ModelObject, BasePoint3D> PointMap
        {
            set { _pointMap = value; }
        }

        public PointAssignmentPanel()
        {
            var layout = new GridControl();
            layout.SetDimensions(2, 1);
            layout.SetControl(0, 0, Grid);
            AttachedObjects = new CheckOptionGrid();
            AttachedObjects.CheckedChanged += OnCheckedChanged;
            layout.SetControl(1, 0, AttachedObjects.Grid);
            Grid = layout;
        }

        public void AddPoint(ModelObject modelObject, BasePoint3D point)
        {
            // This runs before Dictionary.Add. So if AddPoint is called twice for one object, the
            // second call detaches it again and then throws on the duplicate key.
            base.Detach(modelObject);
            Source.Add(modelObject, point);
        }

        public override void Attach(ModelObject modelObject)
        {
            base.Attach(modelObject);
            // Removing an absent key does nothing, so Attach also works for objects that were
            // never given a point.
            Source.Remove(modelObject);
        }

        private void OnCheckedChanged(object sender, bool isChecked)
        {
            SelectionChanged?.Invoke(sender, isChecked);
        }
    }
}
