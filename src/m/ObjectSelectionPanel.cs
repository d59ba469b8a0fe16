using System;
using System.Linq;
using BeamDistribution;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using WELBETOR.RalreRio.Shared.Classes;

namespace m
{
    /// <summary>
    /// The panel of the direction the beams stand in: taken from a coordinate
    /// system's axis, from one vertex or node to another, or along a straight edge. The user's choice of where it is
    /// taken from is reported through Committed; each new direction through OnDockPlaneChanged. With auto-rotation on,
    /// the panel's controls are disabled.
    /// </summary>
    internal class ObjectSelectionPanel
    {
        private readonly SelectControl optionSelect = new SelectControl();
        private readonly ObjectSelectControl objectsControl = new ObjectSelectControl();
        private readonly FrameControl frame = new FrameControl();
        private bool isSettingOption;
        private ModelObject lcs;
        private ModelObject fromObject;
        private ModelObject toObject;
        private ModelObject edgeObject;

        public ObjectSelectionPanel()
        {
            foreach (TargetEvents.PlaneOrientation orientation in new[] { TargetEvents.PlaneOrientation.Origin, TargetEvents.PlaneOrientation.Edge, TargetEvents.PlaneOrientation.Vertex })
                optionSelect.Items.Add(new SelectControlItem { Text = Caption(orientation), Tag = orientation });
            optionSelect.SelectedIndex = 0;
            optionSelect.SelectedItemChanged += OnOptionChanged;
            frame.Children.Add(optionSelect);
            frame.Children.Add(objectsControl);
        }

        public event EventHandler<CommitArgs> Committed;

        /// <summary>Called with each new direction.</summary>
        public EventHandler<BaseDirection> OnDockPlaneChanged;

        /// <summary>The direction the beams stand in; null when none was taken.</summary>
        public BaseDirection SelectedFixPlane { get; set; }

        public BaseControl GetControl() => frame;

        public void SetAutoRotation(bool autoRotation)
        {
            optionSelect.IsEnabled = !autoRotation;
            objectsControl.IsEnabled = !autoRotation;
        }

        /// <summary>The objects the direction is taken from.</summary>
        public ModelObject[] GetModelObjects() => new[] { lcs, fromObject, toObject, edgeObject }.Where(o => o != null).ToArray();

        /// <summary>Shows where the direction is taken from (only with setCurrent), without reporting it back.</summary>
        public void SetPlaneOption(TargetEvents.PlaneOrientation orientation, bool setCurrent)
        {
            if (!setCurrent)
                return;
            isSettingOption = true;
            try
            {
                optionSelect.SelectedItem = optionSelect.Items.FirstOrDefault(item => (TargetEvents.PlaneOrientation)item.Tag == orientation);
            }
            finally
            {
                isSettingOption = false;
            }
        }

        /// <summary>The direction of the coordinate system's axis (its Z axis for Auto); without one, no direction.</summary>
        public void UpdateLCS(LCS coordinateSystem, LCSOrientation orientation)
        {
            lcs = coordinateSystem;
            if (coordinateSystem == null)
            {
                SetDirection(null);
                return;
            }
            LCSGeometry geometry = coordinateSystem.Geometry;
            switch (orientation)
            {
                case LCSOrientation.XAxis:
                    SetDirection(geometry.DirectionX);
                    break;
                case LCSOrientation.YAxis:
                    SetDirection(geometry.DirectionY);
                    break;
                default:
                    SetDirection(geometry.DirectionZ);
                    break;
            }
        }

        /// <summary>The vertex or node the direction starts at.</summary>
        public void SetFixPoint(ModelObject modelObject)
        {
            fromObject = modelObject;
            toObject = null;
            ShowObjects();
        }

        /// <summary>The vertex or node the direction ends at: the direction runs from the first to it.</summary>
        public void SetFixObject(ModelObject modelObject)
        {
            toObject = modelObject;
            BasePoint3D from = PointOf(fromObject);
            BasePoint3D to = PointOf(toObject);
            if (from != null && to != null && from.Distance(to) > 0)
                SetDirection((to - from).NormalizedVector());
            else
                ShowObjects();
        }

        /// <summary>The straight edge the direction runs along, from its start to its end.</summary>
        public void SetLengthObject(ModelObject modelObject)
        {
            edgeObject = modelObject;
            var edge = (modelObject as TopolReference)?.Topol as BaseEdge;
            Point3D start = edge?.Curve?.Eval(edge.Interval.Start);
            Point3D end = edge?.Curve?.Eval(edge.Interval.End);
            if (start != null && end != null && start.Distance(end) > 0)
                SetDirection((end - start).NormalizedVector());
            else
                ShowObjects();
        }

        private void SetDirection(BaseDirection direction)
        {
            SelectedFixPlane = direction;
            ShowObjects();
            OnDockPlaneChanged?.Invoke(this, direction);
        }

        private void ShowObjects()
        {
            objectsControl.Objects.Clear();
            foreach (ModelObject modelObject in GetModelObjects())
                objectsControl.Objects.Add(modelObject);
        }

        private static BasePoint3D PointOf(ModelObject modelObject)
        {
            if (modelObject is Node3D node)
                return node.Geometry.Point;
            return ((modelObject as TopolReference)?.Topol as ModelVertex)?.Point;
        }

        private void OnOptionChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isSettingOption || optionSelect.SelectedItem == null)
                return;
            Committed?.Invoke(this, new CommitArgs((TargetEvents.PlaneOrientation)optionSelect.SelectedItem.Tag));
        }

        private static string Caption(TargetEvents.PlaneOrientation orientation)
        {
            switch (orientation)
            {
                case TargetEvents.PlaneOrientation.Edge:
                    return Prompts.Jd();
                case TargetEvents.PlaneOrientation.Vertex:
                    return Prompts.je();
                default:
                    return Icons.BR();
            }
        }
    }
}
