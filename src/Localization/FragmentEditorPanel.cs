/*
 * Lets the user choose how 3D fragments are placed: between two end points, at chosen vertices,
 * along a path curve or along a set of edges; it then previews and creates them. Callers fill the
 * shared state (path, edges, points, end points, normal, side direction, bodies) through the
 * setters, which call UpdateTabs so the tab that matches editMode and pickStage is the enabled
 * one. BuildDecorations turns that state into PatternPoint probes, ProbePatternPoints intersects
 * each probe axis with the bodies and stores ProbeRecord results, and CollectDecorations turns
 * those records into preview decorations. ApplyDecorations builds fragments from the same stored
 * records, so it has to follow a BuildDecorations call made with the current settings. Changes in
 * the controls raise the changed handlers so the caller can rebuild the preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using App.Config;
using App.Fragments;
using App.Model.Processing;

using Dimensioning;

using Localization2;

using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Localization
{
    /// <summary>
    ///     Панель задания размещения фрагментов.
    /// </summary>
    public class FragmentEditorPanel : UserControl
    {
        #region Поля.

        /// <summary>
        ///     Кривая.
        /// </summary>
        private Path3D path;

        /// <summary>
        ///     Список рёбер.
        /// </summary>
        private List<BaseEdge> edges = new List<BaseEdge>();

        /// <summary>
        ///     Список точек.
        /// </summary>
        private List<ModelPoint3D> points = new List<ModelPoint3D>();

        /// <summary>
        ///     Контрольные точки.
        /// </summary>
        private ModelPoint3D[] endPoints = new ModelPoint3D[ 2 ];

        /// <summary>
        ///     Направление.
        /// </summary>
        private Direction normal = new Direction( 0, 0, 1 );

        /// <summary>
        ///     Ортогональная к направлению ось.
        /// </summary>
        private Direction sideDirection = new Direction( 1, 1, 0 ).NormalizedVector();

        /// <summary>
        ///     Длина.
        /// </summary>
        private double offsetLength = 1000;

        /// <summary>
        ///     Точки размещения.
        /// </summary>
        private PatternPointList patternPoints = new PatternPointList();

        /// <summary>
        ///     Флаг ориентации фрагментов по касательной.
        /// </summary>
        private bool reverse;

        /// <summary>
        ///     Список выделенных объектов.
        /// </summary>
        private List<ModelObject> selectedObjects = new List<ModelObject>();

        /// <summary>
        ///     Точки пересечения.
        /// </summary>
        private List<ProbeRecord> probeRecords = new List<ProbeRecord>();

        /// <summary>
        ///     Тела разбора.
        /// </summary>
        private List<BaseBody> bodies = new List<BaseBody>();

        /// <summary>
        ///     Фрагмент.
        /// </summary>
        private Fragment3D fragment;

        /// <summary>
        ///     Тип
        /// </summary>
        private SelectionScope editMode = SelectionScope.Empty;

        /// <summary>
        ///     Тип по контрольным точкам
        /// </summary>
        private ItemState pickStage = ItemState.Active;

        #endregion Поля.

        #region Компоненты

        /// <summary>
        ///     Требуется для работы конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The code relies on the tab indexes: 0 is the end-points tab, 1 the path tab and 2 the
        /// points tab. UpdateTabs and OnTabSelectedIndexChanged switch by these numbers, so
        /// reordering the tabs changes which mode each one stands for.
        /// </summary>
        private TabControl tabControl;
        private TabPage endPointsTab;
        private TabPage pathTab;
        /// <summary>
        /// Step between placements, 1000 by default and at most 1000000. BuildDecorations divides
        /// it by the document scale before handing it to the samplers.
        /// </summary>
        private NumericUpDown spacingUpDown;
        private GroupBox alignmentGroupBox;
        private CheckBox contourCheckBox;
        private RadioButton endRadioButton;
        private RadioButton centerRadioButton;
        private RadioButton startRadioButton;
        private Label pathHintLabel;
        private Label pathNameLabel;
        /// <summary>
        /// Holds a single item, so index 0 is the only choice and selects the On/Active branch in
        /// BuildDecorations. UpdateTabs also resets it to 0 and disables it.
        /// </summary>
        private ComboBox modeComboBox;
        private TabPage pointsTab;
        /// <summary>
        /// The columns are, in order, a hidden object id, the name and a delete button. The click
        /// handler reads the id from column 0 and treats column 2 as the delete button.
        /// </summary>
        private DataGridView pointsGrid;
        private DataGridViewTextBoxColumn idColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewButtonColumn deleteColumn;
        private Label endPointLabel;
        private Label startPointLabel;
        private Label endPointCaptionLabel;
        private Label startPointCaptionLabel;
        private DataGridViewButtonColumn spareButtonColumn;
        /// <summary>
        /// Offset value, 200 by default. In path mode it is divided by the scale, like the step.
        /// </summary>
        private NumericUpDown offsetUpDown;
        private Label offsetCaptionLabel;

        #endregion Компоненты.

        #region События.

        /// <summary>
        ///     Обработчики события "Изменились параметры".
        /// </summary>
        private EventHandler changed;

        /// <summary>
        ///     Обработчики события "Выбрана строка вершины".
        /// </summary>
        private RowSelectedHandler rowSelected;

        #endregion События.

        #region Геттеры\Сеттеры.

        /// <summary>
        ///     Фрагмент.
        /// </summary>
        public Fragment3D Fragment()
        {
            // Returns the fragment ApplyDecorations created last, or null before any build and
            // after Reset.
            return this.fragment;
        }

        /// <summary>
        ///     Шаг.
        /// </summary>
        public double Spacing()
        {
            // Raw spinner value, not yet divided by the document scale.
            return (double) this.spacingUpDown.Value;
        }

        /// <summary>
        ///     Тип.
        /// </summary>
        public SelectionScope EditMode()
        {
            return this.editMode;
        }

        /// <summary>
        ///     Тип.
        /// </summary>
        public void EditMode(SelectionScope scope)
        {
            // Changing the mode immediately enables the matching tab and disables the others.
            this.editMode = scope;
            this.UpdateTabs();
        }

        /// <summary>
        ///     Тип по контрольным точкам.
        /// </summary>
        public ItemState PickStage()
        {
            return this.pickStage;
        }

        /// <summary>
        ///     Тип по контрольным точкам.
        /// </summary>
        public void PickStage(ItemState stage)
        {
            this.pickStage = stage;
            this.UpdateTabs();
        }

        /// <summary>
        ///     Добавление обработчика события "Изменились параметры".
        /// </summary>
        public void AddChangedHandler(EventHandler handler)
        {
            // Adds the handler without a lock: it reads the current delegate, combines it with the
            // handler and swaps it in only if no other thread replaced the field in between;
            // otherwise it retries with the new value.
            EventHandler previous, combined;
            do
            {
                previous = this.changed;
                combined = previous + handler;
            }
            while (Interlocked.CompareExchange(ref this.changed, combined, previous) != previous);
        }

        /// <summary>
        ///     Удаление обработчика события "Изменились параметры".
        /// </summary>
        public void RemoveChangedHandler(EventHandler handler)
        {
            // Same retry loop as adding. Removing a handler that was never added leaves the
            // delegate unchanged.
            EventHandler previous, combined;
            do
            {
                previous = this.changed;
                combined = previous - handler;
            }
            while (Interlocked.CompareExchange(ref this.changed, combined, previous) != previous);
        }

        /// <summary>
        ///     Добавление обработчика события "Выбрана строка вершины".
        /// </summary>
        public void AddRowSelectedHandler(RowSelectedHandler handler)
        {
            // Same compare-and-swap pattern as for the changed handlers.
            RowSelectedHandler previous, combined;
            do
            {
                previous = this.rowSelected;
                combined = previous + handler;
            }
            while (Interlocked.CompareExchange(ref this.rowSelected, combined, previous) != previous);
        }

        /// <summary>
        ///     Удаление обработчика события "Выбрана строка вершины".
        /// </summary>
        public void RemoveRowSelectedHandler(RowSelectedHandler handler)
        {
            // Same compare-and-swap pattern, using delegate subtraction.
            RowSelectedHandler previous, combined;
            do
            {
                previous = this.rowSelected;
                combined = previous - handler;
            }
            while (Interlocked.CompareExchange(ref this.rowSelected, combined, previous) != previous);
        }

        /// <summary>
        ///     Добавление тела разбора.
        /// </summary>
        public void AddBody(BaseBody body)
        {
            // Every probe axis is intersected with the bodies collected here. Reset does not clear
            // them; only ClearBodies does.
            this.bodies.Add(body);
        }

        /// <summary>
        ///     Очистка тел разбора.
        /// </summary>
        public void ClearBodies()
        {
            this.bodies.Clear();
        }

        /// <summary>
        ///     Задание флага ориентации фрагментов по касательной.
        /// </summary>
        public void SetReverse(bool reverse)
        {
            // BuildDecorations passes this flag to the samplers. FragmentBuilder reads it too and,
            // when it is set, takes the side axis from the probe tangent.
            this.reverse = reverse;
        }

        /// <summary>
        ///     Задание кривой.
        /// </summary>
        public void SetPath(Path3D path)
        {
            // Only the tab state and the label are refreshed here; the preview waits for the next
            // BuildDecorations call. The path's document also sets the scale that call uses.
            this.path = path;
            this.UpdateTabs();
            this.RefreshPathLabel();
        }

        /// <summary>
        ///     Добавление ребра.
        /// </summary>
        public void AddEdge(BaseEdge edge)
        {
            // Edges accumulate and duplicates are not filtered out. While a path is set, the label
            // still shows the path name rather than the edge count.
            this.edges.Add(edge);
            this.UpdateTabs();
            this.RefreshPathLabel();
        }

        /// <summary>
        ///     Добавление вершины.
        /// </summary>
        public void AddPoint(ModelPoint3D point)
        {
            // The grid is rebuilt from the whole list, so each added point redraws every row.
            this.points.Add(point);
            this.UpdateTabs();
            this.RefreshPointGrid();
        }

        /// <summary>
        ///     Добавление вершины и задание её первой контрольной точкой.
        /// </summary>
        public void AddPointWithAnchor(ModelPoint3D point)
        {
            // The point is both added to the vertex list and used as the first end point.
            this.AddPoint(point);
            this.SetStartPoint(point);
        }

        /// <summary>
        ///     Задание первой контрольной точки.
        /// </summary>
        public void SetStartPoint(ModelPoint3D point)
        {
            // Only the first end point is set. Unlike SetEndPoint, this leaves pickStage
            // unchanged.
            this.endPoints[ 0 ] = point;
            this.UpdateTabs();
            this.RefreshEndLabels();
        }

        /// <summary>
        ///     Задание второй контрольной точки.
        /// </summary>
        public void SetEndPoint(ModelPoint3D point)
        {
            this.endPoints[ 1 ] = point;
            // Choosing the second end point switches to two-point placement, which UpdateTabs
            // shows as tab 0 when editMode is Empty.
            this.pickStage = ItemState.Inactive;
            this.UpdateTabs();
            this.RefreshEndLabels();
        }

        /// <summary>
        ///     Задание значения направления.
        /// </summary>
        public void SetNormal(Direction normal)
        {
            // The current side direction is checked again against the new normal, so the two do
            // not stay parallel.
            this.normal = normal;
            if (this.sideDirection != null)
            {
                this.SetSideDirection(this.sideDirection);
            }
            // Setting a normal switches back to per-vertex placement, which shows the points tab
            // when editMode is Empty.
            this.pickStage = ItemState.Active;
            this.UpdateTabs();
        }

        /// <summary>
        ///     Задание значения боковой оси.
        /// </summary>
        public void SetSideDirection(Direction direction)
        {
            if (this.normal != null)
            {
                // A direction whose angle to the normal is below 1e-5 counts as parallel and is
                // replaced by the normal's MakeOrtho result. For example, side (0,0,1) with normal
                // (0,0,1) gives angle 0 and is replaced.
                double angle = VectorMath.AngleBetween(direction, this.normal, false);
                if (angle < 1e-005)
                {
                    this.sideDirection = this.normal.MakeOrtho();
                }
                else
                {
                    this.sideDirection = direction;
                }
            }
            else
            {
                // With no normal to compare against, the direction is taken as given.
                this.sideDirection = direction;
            }
        }

        /// <summary>
        ///     Задание значения длины.
        /// </summary>
        public void SetOffsetLength(double length)
        {
            // Probe axis length in the spinner's units. Probes use offsetLength divided by the
            // scale, so 1000 at scale 1000 gives a length of 1.
            this.offsetLength = length;
        }

        #endregion Геттеры\Сеттеры.

        #region Конструктор.

        /// <summary>
        ///     Конструктор.
        /// </summary>
        public FragmentEditorPanel()
        {
            this.InitializeComponent();
            // The combo box is filled in InitializeComponent, so index 0 can only be selected
            // after that call.
            this.modeComboBox.SelectedIndex = 0;
            this.Load += this.OnPanelLoad;
            // The grid's click handler is wired here rather than in InitializeComponent.
            this.pointsGrid.CellMouseClick += this.OnGridCellMouseClick;
        }

        #endregion Конструктор.

        #region Обработчики событий.

        private void OnGridCellMouseClick(object k, DataGridViewCellMouseEventArgs l)
        {
            // Column 2 is the delete button column. Header clicks arrive with RowIndex -1 and fail
            // this test.
            if (l.ColumnIndex == 2 && (l.RowIndex >= 0 && l.RowIndex < this.pointsGrid.Rows.Count))
            {
                uint objectId = 0;
                // The object id is read back from hidden column 0, which AddPointRow filled with
                // the id as text.
                if (uint.TryParse(this.pointsGrid[0, l.RowIndex].Value.ToString(), out objectId))
                {
                    for (int index = 0; index < this.points.Count; index++)
                    {
                        // A point with an Owner is matched only by the owner id. Its Reference is
                        // checked only when there is no Owner, the same choice AddPointRow made
                        // when it wrote the id.
                        if (this.points[index].Owner != null)
                        {
                            if (!(this.points[index].Owner.ObjectId == (ObjectId) objectId))
                            {
                                continue;
                            }
                            // Only the first matching point is removed. The loop stops at once
                            // because the indexes shift after RemoveAt.
                            this.points.RemoveAt(index);
                            break;
                        }
                        if (this.points[index].Reference != null && this.points[index].Reference.ObjectId == (ObjectId) objectId)
                        {
                            this.points.RemoveAt(index);
                            break;
                        }
                    }
                }

                // The row is removed even when the id does not parse or matches no point. In that
                // case the grid and the list disagree until RefreshPointGrid runs again.
                this.pointsGrid.Rows.RemoveAt(l.RowIndex);
                this.changed?.Invoke(this, new EventArgs());
            }
            else
            {
                // Clicks on the header row (index -1) are ignored.
                if (l.RowIndex < 0)
                {
                    return;
                }
                if (this.pointsGrid.SelectedRows[ 0 ] != null)
                {
                    uint selectedId = 0;
                    // A click on a row outside the delete column reports the row's object id to
                    // the rowSelected listeners, if there are any.
                    if (uint.TryParse(this.pointsGrid[0, l.RowIndex].Value.ToString(), out selectedId) && this.rowSelected != null)
                    {
                        this.rowSelected(this, selectedId);
                    }
                }
            }
        }

        private void OnPanelLoad(object k, EventArgs l)
        {
            // The tabs are set once the control has loaded, so the starting editMode and pickStage
            // show correctly.
            this.UpdateTabs();
        }

        /// <summary>
        ///     Обработчик щелчка по вкладке кривой.
        /// </summary>
        private void OnPathTabClick(object k, EventArgs l)
        {
        }

        /// <summary>
        ///     Обработчик события "Изменилось состояние флажка контура".
        /// </summary>
        private void OnContourCheckedChanged(object k, EventArgs l)
        {
            // Each settings change raises changed so the caller can rebuild the preview.
            this.changed?.Invoke(this, new EventArgs());
        }

        #endregion Обработчики событий.

        #region Методы работы с данными.

        /// <summary>
        ///     Отображает список вершин.
        /// </summary>
        public void RefreshPointGrid()
        {
            // Rows are cleared first, so repeated calls never duplicate entries.
            this.pointsGrid.Rows.Clear();
            if (this.points.Count <= 0)
            {
                return;
            }
            // Points with neither an Owner nor a Reference get no row, so the grid can have fewer
            // rows than the list has points.
            this.points.ForEach(this.AddPointRow);
        }

        /// <summary>
        ///     Отображает контрольные точки.
        /// </summary>
        public void RefreshEndLabels()
        {
            // Each label shows the owner's name, or the placeholder text when the point or its
            // owner is missing.
            if (this.endPoints != null && this.endPoints.Length == 2)
            {
                if (this.endPoints[ 0 ] != null && this.endPoints[ 0 ].Owner != null)
                {
                    this.startPointLabel.Text = this.endPoints[ 0 ].Owner.Name;
                }
                else
                {
                    this.startPointLabel.Text = ResourceStrings.CachedText004();
                }
                if (this.endPoints[ 1 ] != null && this.endPoints[ 1 ].Owner != null)
                {
                    this.endPointLabel.Text = this.endPoints[ 1 ].Owner.Name;
                    return;
                }
                this.endPointLabel.Text = ResourceStrings.CachedText004();
            }
        }

        /// <summary>
        ///     Отображает кривую или число рёбер.
        /// </summary>
        public void RefreshPathLabel()
        {
            // The path name takes precedence over the edge count. With neither a path nor edges,
            // the label gets the placeholder text.
            if (this.path != null)
            {
                this.pathNameLabel.Text = this.path.Name;
            }
            else
            {
                if (this.edges.Count > 0)
                {
                    this.pathNameLabel.Text = ResourceStrings.xx() + this.edges.Count + ResourceStrings.xY();
                }
                else
                {
                    this.pathNameLabel.Text = ResourceStrings.CachedText004();
                }
            }
        }

        /// <summary>
        ///     Переключает вкладки согласно текущему типу.
        /// </summary>
        public void UpdateTabs()
        {
            // All tabs are disabled first, so after the switch exactly one is enabled for each of
            // the three handled modes.
            foreach (object current in this.tabControl.TabPages)
            {
                ( (TabPage) current ).Enabled = false;
            }
            switch (this.editMode)
            {
                case SelectionScope.Empty:
                    // Empty mode splits by pickStage: Inactive (both end points picked) shows the
                    // end-points tab, and any other stage shows the points tab.
                    if (this.pickStage == ItemState.Inactive)
                    {
                        this.tabControl.SelectedIndex = 0;
                        this.tabControl.TabPages[ 0 ].Enabled = true;
                    }
                    else
                    {
                        this.tabControl.SelectedIndex = 2;
                        this.tabControl.TabPages[ 2 ].Enabled = true;
                    }
                    break;
                // Path mode and edge mode share the path tab.
                case SelectionScope.Single:
                    this.tabControl.SelectedIndex = 1;
                    this.tabControl.TabPages[ 1 ].Enabled = true;
                    break;
                case SelectionScope.Multiple:
                    this.tabControl.SelectedIndex = 1;
                    this.tabControl.TabPages[ 1 ].Enabled = true;
                    break;
            }
            // The mode combo box is set to its only item and locked.
            this.modeComboBox.SelectedIndex = 0;
            this.modeComboBox.Enabled = false;
        }

        #endregion Методы работы с данными.

        #region Предпросмотр.

        /// <summary>
        ///     Строит оформление предпросмотра размещения.
        /// </summary>
        public List<Decoration> BuildDecorations(FragmentBase fragment)
        {
            // DecorationContext passes the scale and the panel into the per-point callbacks used
            // below.
            DecorationContext context = new DecorationContext();
            context.owner = this;
            List<Decoration> decorations = new List<Decoration>();
            Document document = null;
            // The scale stays at 1000 unless a path with a document is set. Only the path supplies
            // a document, so the end-point, vertex and edge modes get 1000 unless a path is still
            // set.
            context.scale = 1000;
            if (this.path != null)
            {
                document = this.path.Document;
            }
            if (document != null)
            {
                // The scale is the reciprocal of GetUnitToMeter for the document. Spinner values
                // are divided by it to get model values.
                context.scale = 1/global::a.UnitScale.GetUnitToMeter(document);
            }
            switch (this.editMode)
            {
                case SelectionScope.Empty:
                    switch (this.pickStage)
                    {
                        case ItemState.Inactive:
                            // Both end points are needed; if either is missing, the preview stays
                            // empty.
                            if (this.endPoints[ 0 ] != null && this.endPoints[ 1 ] != null)
                            {
                                // One probe starts at the first point and points at the second,
                                // and its length is their distance. For example, (0,0,0) to
                                // (0,0,50) gives orientation (0,0,1) and size 50.
                                this.patternPoints.Clear();
                                PatternPoint probe = new PatternPoint();
                                probe.Point = new Point3D(this.endPoints[ 0 ]);
                                probe.Orientation = ( this.endPoints[ 1 ] - this.endPoints[ 0 ] ).NormalizedVector();
                                probe.Size = this.endPoints[ 0 ].Distance(this.endPoints[ 1 ]);
                                this.patternPoints.Add(probe);
                                this.ProbePatternPoints(fragment);
                                decorations = this.CollectDecorations(fragment);
                            }
                            break;
                        case ItemState.Active:
                            // Each vertex becomes a probe along the normal whose size is
                            // offsetLength divided by the scale.
                            this.patternPoints.Clear();
                            this.points.ForEach(new Action<ModelPoint3D>(context.CreatePointProbe));
                            this.ProbePatternPoints(fragment);
                            decorations = this.CollectDecorations(fragment);
                            break;
                    }
                    break;
                case SelectionScope.Single:
                    if (this.path != null)
                    {
                        // Spacing and offset reach the sampler divided by the scale, so a step of
                        // 1000 at scale 1000 places points 1 model unit apart.
                        WireSampler sampler = new WireSampler(this.path);
                        sampler.SetSpacing(( (double) this.spacingUpDown.Value )/context.scale);
                        sampler.SetMargin((double) this.spacingUpDown.Value);
                        sampler.SetOffset(( (double) this.offsetUpDown.Value )/context.scale);
                        // If no radio button is checked, the sampler keeps its own default anchor.
                        if (this.startRadioButton.Checked)
                        {
                            sampler.SetAnchor(WireSampler.Alignment.Start);
                        }
                        else
                        {
                            if (this.centerRadioButton.Checked)
                            {
                                sampler.SetAnchor(WireSampler.Alignment.Center);
                            }
                            else
                            {
                                if (this.endRadioButton.Checked)
                                {
                                    sampler.SetAnchor(WireSampler.Alignment.End);
                                }
                            }
                        }
                        sampler.SetUseContour(this.contourCheckBox.Checked);
                        if (this.modeComboBox.SelectedIndex == 0)
                        {
                            sampler.SetMode(WireSampler.SamplingMode.On);
                        }
                        else
                        {
                            sampler.SetMode(WireSampler.SamplingMode.Off);
                        }
                        sampler.SetOrientFrames(this.reverse);
                        // A null result leaves the earlier probes and records in place, and the
                        // method returns an empty list.
                        PatternPointList sampled = sampler.Generate();
                        if (sampled != null)
                        {
                            // Sampled points keep their positions, but their orientation and size
                            // are overwritten with the panel's normal and length.
                            sampled.ForEach(new Action<PatternPoint>(context.ApplyPathProbeSettings));
                            this.patternPoints = sampled;
                            this.ProbePatternPoints(fragment);
                            decorations = this.CollectDecorations(fragment);
                        }
                    }
                    break;
                case SelectionScope.Multiple:
                    if (this.edges != null)
                    {
                        // Edge mode follows the same steps as path mode but uses EdgeSpacing;
                        // Pitch is the step divided by the scale.
                        EdgeSpacing spacing = new EdgeSpacing(this.edges);
                        spacing.Pitch = ( (double) this.spacingUpDown.Value )/context.scale;
                        spacing.Offset = (double) this.spacingUpDown.Value;
                        spacing.Margin = ( (double) this.offsetUpDown.Value )/context.scale;
                        if (this.startRadioButton.Checked)
                        {
                            spacing.Alignment = EdgeSpacing.EdgeAlignment.Start;
                        }
                        else
                        {
                            if (this.centerRadioButton.Checked)
                            {
                                spacing.Alignment = EdgeSpacing.EdgeAlignment.Center;
                            }
                            else
                            {
                                if (this.endRadioButton.Checked)
                                {
                                    spacing.Alignment = EdgeSpacing.EdgeAlignment.End;
                                }
                            }
                        }
                        spacing.Fitted = this.contourCheckBox.Checked;
                        if (this.modeComboBox.SelectedIndex == 0)
                        {
                            spacing.Activation = EdgeSpacing.ActivationState.Active;
                        }
                        else
                        {
                            spacing.Activation = EdgeSpacing.ActivationState.Inactive;
                        }
                        spacing.Oriented = this.reverse;
                        PatternPointList generated = spacing.Generate();
                        // Each generated point gets the panel's normal and length, as in path
                        // mode.
                        generated.ForEach(new Action<PatternPoint>(context.ApplyEdgeProbeSettings));
                        this.patternPoints = generated;
                        this.ProbePatternPoints(fragment);
                        decorations = this.CollectDecorations(fragment);
                    }
                    break;
            }
            // Every case rebuilds the decorations from scratch. A case that produces nothing
            // returns an empty list.
            return decorations;
        }

        /// <summary>
        ///     Собирает оформление по найденным точкам пересечения.
        /// </summary>
        private List<Decoration> CollectDecorations(FragmentBase k)
        {
            // One builder gathers the decorations for all records, and each record adds what the
            // factory builds for it.
            EdgeDecorationBuilder builder = new EdgeDecorationBuilder();
            builder.factory = k;
            builder.owner = this;
            builder.decorations = new List<Decoration>();
            this.probeRecords.ForEach(new Action<ProbeRecord>(builder.AppendProbeDecorations));
            return builder.decorations;
        }

        #endregion Предпросмотр.

        #region Построение.

        /// <summary>
        ///     Создаёт фрагменты в документе.
        /// </summary>
        public void ApplyDecorations(FragmentBase fragment, Document document)
        {
            FragmentBuilder builder = new FragmentBuilder();
            builder.document = document;
            builder.owner = this;
            builder.factory = fragment;
            // Uses the same default and scaling rule as BuildDecorations, here taken from the
            // target document.
            builder.scale = 1000;
            if (builder.document != null)
            {
                builder.scale = 1/global::a.UnitScale.GetUnitToMeter(builder.document);
            }
            // The records are those left by the last BuildDecorations call. Nothing is probed
            // again here, so the preview has to be built with the current settings first.
            if (this.probeRecords == null)
            {
                return;
            }
            // Each record produces one fragment, and the panel's fragment field ends up holding
            // the last one built.
            this.probeRecords.ForEach(new Action<ProbeRecord>(builder.BuildFragment));
        }

        /// <summary>
        ///     Сброс данных.
        /// </summary>
        public void Reset()
        {
            // Clears the selections and the last fragment. Bodies, probeRecords, normal, side
            // direction, offset length, reverse, editMode and pickStage keep their values.
            this.endPoints = new ModelPoint3D[ 2 ];
            this.path = null;
            this.patternPoints = new PatternPointList();
            this.points = new List<ModelPoint3D>();
            this.edges = new List<BaseEdge>();
            this.fragment = null;
            this.UpdateTabs();
            this.RefreshPointGrid();
            this.RefreshPathLabel();
            this.RefreshEndLabels();
        }

        #endregion Построение.

        #region Методы.

        /// <summary>
        ///     Обработчик события "Изменилось значение шага".
        /// </summary>
        private void OnSpacingValueChanged(object k, EventArgs l)
        {
            this.changed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Обработчик события "Изменился режим".
        /// </summary>
        private void OnModeSelectedIndexChanged(object k, EventArgs l)
        {
            this.changed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Обработчик события "Выбрано выравнивание по началу".
        /// </summary>
        private void OnStartAlignmentCheckedChanged(object k, EventArgs l)
        {
            if (this.startRadioButton.Checked)
            {
                this.changed?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Обработчик события "Выбрано выравнивание по центру".
        /// </summary>
        private void OnCenterAlignmentCheckedChanged(object k, EventArgs l)
        {
            if (this.centerRadioButton.Checked)
            {
                this.changed?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Обработчик события "Выбрано выравнивание по концу".
        /// </summary>
        private void OnEndAlignmentCheckedChanged(object k, EventArgs l)
        {
            if (this.endRadioButton.Checked)
            {
                this.changed?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Обработчик события "Изменилась вкладка".
        /// </summary>
        private void OnTabSelectedIndexChanged(object k, EventArgs l)
        {
            // Selecting the points tab while two-point placement is active switches to per-vertex
            // placement, refreshes the grid and asks for a new preview.
            if (this.tabControl.SelectedIndex == 2 && this.editMode == SelectionScope.Empty && this.pickStage == ItemState.Inactive)
            {
                this.editMode = SelectionScope.Empty;
                this.pickStage = ItemState.Active;
                this.UpdateTabs();
                this.RefreshPointGrid();
                this.changed?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        ///     Обработчик события "Изменилось значение смещения".
        /// </summary>
        private void OnOffsetValueChanged(object k, EventArgs l)
        {
            this.changed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Находит пересечения осей точек размещения с телами разбора.
        /// </summary>
        private void ProbePatternPoints(FragmentBase k)
        {
            AxisProbeHandler handler = new AxisProbeHandler();
            handler.owner = this;
            handler.factory = k;
            // With no pattern points, the old records are kept.
            if (this.patternPoints == null)
            {
                return;
            }
            // Records are replaced rather than appended, so after each call they reflect only the
            // current pattern points.
            this.probeRecords = new List<ProbeRecord>();
            this.patternPoints.ForEach(new Action<PatternPoint>(handler.ProcessProbe));
        }

        /// <summary>
        ///     Освобождает ресурсы.
        /// </summary>
        protected override void Dispose(bool k)
        {
            // Designer components are disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (k && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(k);
        }

        #endregion Методы.

        #region Методы, вызываемые при построении контрола.

        /// <summary>
        ///     Инициализация контрола.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.endPointsTab = new TabPage();
            this.endPointLabel = new Label();
            this.startPointLabel = new Label();
            this.endPointCaptionLabel = new Label();
            this.startPointCaptionLabel = new Label();
            this.pathTab = new TabPage();
            this.modeComboBox = new ComboBox();
            this.contourCheckBox = new CheckBox();
            this.spacingUpDown = new NumericUpDown();
            this.alignmentGroupBox = new GroupBox();
            this.endRadioButton = new RadioButton();
            this.centerRadioButton = new RadioButton();
            this.startRadioButton = new RadioButton();
            this.pathHintLabel = new Label();
            this.pathNameLabel = new Label();
            this.pointsTab = new TabPage();
            this.pointsGrid = new DataGridView();
            this.idColumn = new DataGridViewTextBoxColumn();
            this.nameColumn = new DataGridViewTextBoxColumn();
            this.offsetCaptionLabel = new Label();
            this.offsetUpDown = new NumericUpDown();
            this.spareButtonColumn = new DataGridViewButtonColumn();
            this.deleteColumn = new DataGridViewButtonColumn();
            this.tabControl.SuspendLayout();
            this.endPointsTab.SuspendLayout();
            this.pathTab.SuspendLayout();
            this.spacingUpDown.BeginInit();
            this.alignmentGroupBox.SuspendLayout();
            this.pointsTab.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize) this.pointsGrid ).BeginInit();
            this.offsetUpDown.BeginInit();
            this.SuspendLayout();
            this.tabControl.Controls.Add(this.endPointsTab);
            this.tabControl.Controls.Add(this.pathTab);
            this.tabControl.Controls.Add(this.pointsTab);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = ResourceStrings.xy();
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(300, 215);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += this.OnTabSelectedIndexChanged;
            this.endPointsTab.Controls.Add(this.endPointLabel);
            this.endPointsTab.Controls.Add(this.startPointLabel);
            this.endPointsTab.Controls.Add(this.endPointCaptionLabel);
            this.endPointsTab.Controls.Add(this.startPointCaptionLabel);
            this.endPointsTab.Location = new Point(4, 22);
            this.endPointsTab.Name = ResourceStrings.xZ();
            this.endPointsTab.Padding = new Padding(3);
            this.endPointsTab.Size = new Size(292, 189);
            this.endPointsTab.TabIndex = 0;
            this.endPointsTab.Text = ResourceStrings.xz();
            this.endPointsTab.UseVisualStyleBackColor = true;
            this.endPointLabel.AutoSize = true;
            this.endPointLabel.Location = new Point(106, 46);
            this.endPointLabel.Margin = new Padding(10);
            this.endPointLabel.Name = ResourceStrings.YA();
            this.endPointLabel.Size = new Size(25, 13);
            this.endPointLabel.TabIndex = 3;
            this.endPointLabel.Text = ResourceStrings.Ya();
            this.startPointLabel.AutoSize = true;
            this.startPointLabel.Location = new Point(106, 13);
            this.startPointLabel.Margin = new Padding(10);
            this.startPointLabel.Name = ResourceStrings.YB();
            this.startPointLabel.Size = new Size(25, 13);
            this.startPointLabel.TabIndex = 3;
            this.startPointLabel.Text = ResourceStrings.Ya();
            this.endPointCaptionLabel.AutoSize = true;
            this.endPointCaptionLabel.Location = new Point(13, 46);
            this.endPointCaptionLabel.Margin = new Padding(10);
            this.endPointCaptionLabel.Name = ResourceStrings.Yb();
            this.endPointCaptionLabel.Size = new Size(77, 13);
            this.endPointCaptionLabel.TabIndex = 3;
            this.endPointCaptionLabel.Text = ResourceStrings.YC();
            this.startPointCaptionLabel.AutoSize = true;
            this.startPointCaptionLabel.Location = new Point(13, 13);
            this.startPointCaptionLabel.Margin = new Padding(10);
            this.startPointCaptionLabel.Name = ResourceStrings.Yc();
            this.startPointCaptionLabel.Size = new Size(73, 13);
            this.startPointCaptionLabel.TabIndex = 3;
            this.startPointCaptionLabel.Text = ResourceStrings.YD();
            this.pathTab.Controls.Add(this.modeComboBox);
            this.pathTab.Controls.Add(this.contourCheckBox);
            this.pathTab.Controls.Add(this.spacingUpDown);
            this.pathTab.Controls.Add(this.alignmentGroupBox);
            this.pathTab.Controls.Add(this.pathHintLabel);
            this.pathTab.Controls.Add(this.pathNameLabel);
            this.pathTab.Location = new Point(4, 22);
            this.pathTab.Name = ResourceStrings.Yd();
            this.pathTab.Padding = new Padding(3);
            this.pathTab.Size = new Size(292, 189);
            this.pathTab.TabIndex = 1;
            this.pathTab.Text = ResourceStrings.YE();
            this.pathTab.UseVisualStyleBackColor = true;
            this.pathTab.Click += this.OnPathTabClick;
            this.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.modeComboBox.FormattingEnabled = true;
            this.modeComboBox.Items.AddRange( new object[] {ResourceStrings.Ye()} );
            this.modeComboBox.Location = new Point(18, 160);
            this.modeComboBox.Name = ResourceStrings.YF();
            this.modeComboBox.Size = new Size(121, 21);
            this.modeComboBox.TabIndex = 7;
            this.modeComboBox.SelectedIndexChanged += this.OnModeSelectedIndexChanged;
            this.contourCheckBox.AutoSize = true;
            this.contourCheckBox.Checked = true;
            this.contourCheckBox.CheckState = CheckState.Checked;
            this.contourCheckBox.Location = new Point(12, 39);
            this.contourCheckBox.Name = ResourceStrings.Yf();
            this.contourCheckBox.Size = new Size(114, 17);
            this.contourCheckBox.TabIndex = 6;
            this.contourCheckBox.Text = ResourceStrings.YG();
            this.contourCheckBox.UseVisualStyleBackColor = true;
            this.contourCheckBox.CheckedChanged += this.OnContourCheckedChanged;
            this.spacingUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.spacingUpDown.Location = new Point(145, 161);
            this.spacingUpDown.Maximum = new decimal(new[] {1000000, 0, 0, 0});
            this.spacingUpDown.Name = ResourceStrings.Yg();
            this.spacingUpDown.Size = new Size(137, 20);
            this.spacingUpDown.TabIndex = 4;
            this.spacingUpDown.TextAlign = HorizontalAlignment.Center;
            this.spacingUpDown.Value = new decimal(new[] {1000, 0, 0, 0});
            this.spacingUpDown.ValueChanged += this.OnSpacingValueChanged;
            this.alignmentGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.alignmentGroupBox.Controls.Add(this.offsetUpDown);
            this.alignmentGroupBox.Controls.Add(this.offsetCaptionLabel);
            this.alignmentGroupBox.Controls.Add(this.endRadioButton);
            this.alignmentGroupBox.Controls.Add(this.centerRadioButton);
            this.alignmentGroupBox.Controls.Add(this.startRadioButton);
            this.alignmentGroupBox.Location = new Point(12, 62);
            this.alignmentGroupBox.Name = ResourceStrings.YH();
            this.alignmentGroupBox.Size = new Size(274, 93);
            this.alignmentGroupBox.TabIndex = 3;
            this.alignmentGroupBox.TabStop = false;
            this.endRadioButton.AutoSize = true;
            this.endRadioButton.Location = new Point(6, 65);
            this.endRadioButton.Name = ResourceStrings.Yh();
            this.endRadioButton.Size = new Size(86, 17);
            this.endRadioButton.TabIndex = 0;
            this.endRadioButton.TabStop = true;
            this.endRadioButton.Text = ResourceStrings.YI();
            this.endRadioButton.UseVisualStyleBackColor = true;
            this.endRadioButton.CheckedChanged += this.OnEndAlignmentCheckedChanged;
            this.centerRadioButton.AutoSize = true;
            this.centerRadioButton.Checked = true;
            this.centerRadioButton.Location = new Point(6, 42);
            this.centerRadioButton.Name = ResourceStrings.Yi();
            this.centerRadioButton.Size = new Size(56, 17);
            this.centerRadioButton.TabIndex = 0;
            this.centerRadioButton.TabStop = true;
            this.centerRadioButton.Text = ResourceStrings.YJ();
            this.centerRadioButton.UseVisualStyleBackColor = true;
            this.centerRadioButton.CheckedChanged += this.OnCenterAlignmentCheckedChanged;
            this.startRadioButton.AutoSize = true;
            this.startRadioButton.Location = new Point(6, 19);
            this.startRadioButton.Name = ResourceStrings.Yj();
            this.startRadioButton.Size = new Size(78, 17);
            this.startRadioButton.TabIndex = 0;
            this.startRadioButton.TabStop = true;
            this.startRadioButton.Text = ResourceStrings.YK();
            this.startRadioButton.UseVisualStyleBackColor = true;
            this.startRadioButton.CheckedChanged += this.OnStartAlignmentCheckedChanged;
            this.pathHintLabel.AutoSize = true;
            this.pathHintLabel.Location = new Point(65, 13);
            this.pathHintLabel.Margin = new Padding(10);
            this.pathHintLabel.Name = ResourceStrings.Yk();
            this.pathHintLabel.Size = new Size(22, 13);
            this.pathHintLabel.TabIndex = 2;
            this.pathHintLabel.Text = ResourceStrings.YL();
            this.pathNameLabel.AutoSize = true;
            this.pathNameLabel.Location = new Point(13, 13);
            this.pathNameLabel.Margin = new Padding(10);
            this.pathNameLabel.Name = ResourceStrings.Yl();
            this.pathNameLabel.Size = new Size(32, 13);
            this.pathNameLabel.TabIndex = 2;
            this.pathNameLabel.Text = ResourceStrings.YM();
            this.pointsTab.Controls.Add(this.pointsGrid);
            this.pointsTab.Location = new Point(4, 22);
            this.pointsTab.Name = ResourceStrings.Ym();
            this.pointsTab.Size = new Size(292, 189);
            this.pointsTab.TabIndex = 2;
            this.pointsTab.Text = ResourceStrings.YN();
            this.pointsTab.UseVisualStyleBackColor = true;
            this.pointsGrid.AllowUserToAddRows = false;
            this.pointsGrid.AllowUserToDeleteRows = false;
            this.pointsGrid.AllowUserToResizeColumns = false;
            this.pointsGrid.AllowUserToResizeRows = false;
            this.pointsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pointsGrid.Columns.AddRange( new DataGridViewColumn[] {this.idColumn, this.nameColumn, this.deleteColumn} );
            this.pointsGrid.Dock = DockStyle.Fill;
            this.pointsGrid.Location = new Point(0, 0);
            this.pointsGrid.Name = ResourceStrings.Yn();
            this.pointsGrid.RowHeadersVisible = false;
            this.pointsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.pointsGrid.Size = new Size(292, 189);
            this.pointsGrid.TabIndex = 1;
            this.idColumn.HeaderText = ResourceStrings.YO();
            this.idColumn.Name = ResourceStrings.Yo();
            this.idColumn.Visible = false;
            this.nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.nameColumn.HeaderText = ResourceStrings.nv();
            this.nameColumn.Name = ResourceStrings.YP();
            this.offsetCaptionLabel.AutoSize = true;
            this.offsetCaptionLabel.Location = new Point(130, 21);
            this.offsetCaptionLabel.Name = ResourceStrings.Yp();
            this.offsetCaptionLabel.Size = new Size(74, 13);
            this.offsetCaptionLabel.TabIndex = 1;
            this.offsetCaptionLabel.Text = ResourceStrings.YQ();
            this.offsetUpDown.Location = new Point(133, 42);
            this.offsetUpDown.Maximum = new decimal(new[] {1000000, 0, 0, 0});
            this.offsetUpDown.Name = ResourceStrings.Yq();
            this.offsetUpDown.Size = new Size(137, 20);
            this.offsetUpDown.TabIndex = 2;
            this.offsetUpDown.TextAlign = HorizontalAlignment.Center;
            this.offsetUpDown.Value = new decimal(new[] {200, 0, 0, 0});
            this.offsetUpDown.ValueChanged += this.OnOffsetValueChanged;
            this.spareButtonColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.spareButtonColumn.HeaderText = ResourceStrings.CachedText004();
            this.spareButtonColumn.Name = ResourceStrings.YR();
            this.spareButtonColumn.Width = 5;
            this.deleteColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.deleteColumn.HeaderText = ResourceStrings.CachedText004();
            this.deleteColumn.Name = ResourceStrings.Yr();
            this.deleteColumn.Width = 5;
            this.AutoScaleDimensions = new SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = ResourceStrings.YS();
            this.Size = new Size(300, 215);
            this.tabControl.ResumeLayout(false);
            this.endPointsTab.ResumeLayout(false);
            this.endPointsTab.PerformLayout();
            this.pathTab.ResumeLayout(false);
            this.pathTab.PerformLayout();
            this.spacingUpDown.EndInit();
            this.alignmentGroupBox.ResumeLayout(false);
            this.alignmentGroupBox.PerformLayout();
            this.pointsTab.ResumeLayout(false);
            ( (System.ComponentModel.ISupportInitialize) this.pointsGrid ).EndInit();
            this.offsetUpDown.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        ///     Добавляет строку вершины в таблицу.
        /// </summary>
        /// <param name="k">Вершина.</param>
        private void AddPointRow(ModelPoint3D k)
        {
            // A point with an Owner is listed by the owner's id and name; otherwise it is listed
            // by its Reference. With neither, it is skipped.
            if (k.Owner != null)
            {
                DataGridViewRow ownerRow = new DataGridViewRow();
                ownerRow.CreateCells(this.pointsGrid);
                // The id is stored as text in the hidden column and parsed back with uint.TryParse
                // on click.
                ownerRow.Cells[ 0 ].Value = ( (uint) k.Owner.ObjectId ).ToString();
                ownerRow.Cells[ 1 ].Value = k.Owner.Name;
                ImageButtonCell ownerCell = new ImageButtonCell();
                ownerCell.SetImage(ImageResources.GetFifthBitmap());
                // Column 2 gets an image button cell, so the delete column shows a picture.
                ownerRow.Cells[ 2 ] = ownerCell;
                this.pointsGrid.Rows.Add(ownerRow);
            }
            else
            {
                if (k.Reference != null)
                {
                    DataGridViewRow referenceRow = new DataGridViewRow();
                    referenceRow.CreateCells(this.pointsGrid);
                    referenceRow.Cells[ 0 ].Value = ( (uint) k.Reference.ObjectId ).ToString();
                    referenceRow.Cells[ 1 ].Value = k.Reference.Name;
                    ImageButtonCell referenceCell = new ImageButtonCell();
                    referenceCell.SetImage(ImageResources.GetFifthBitmap());
                    referenceRow.Cells[ 2 ] = referenceCell;
                    this.pointsGrid.Rows.Add(referenceRow);
                }
            }
        }

        #endregion Методы, вызываемые при построении контрола.

        #region Приватные классы.

        /// <summary>
        ///     Описывает результат пересечения оси точки размещения с телами.
        /// </summary>
        private class ProbeRecord
        {
            /// <summary>
            ///     Точка размещения.
            /// </summary>
            private PatternPoint probe;

            /// <summary>
            ///     Направление.
            /// </summary>
            private Direction direction;

            /// <summary>
            ///     Расстояние.
            /// </summary>
            private double distance;

            /// <summary>
            ///     Точка пересечения.
            /// </summary>
            private BasePoint3D point;

            /// <summary>
            ///     Грань из которой получили точку пересечения.
            /// </summary>
            private BaseFace face;

            /// <summary>
            ///     Точка размещения.
            /// </summary>
            public PatternPoint Probe()
            {
                return this.probe;
            }

            /// <summary>
            ///     Точка размещения.
            /// </summary>
            public void Probe(PatternPoint probe)
            {
                this.probe = probe;
            }

            /// <summary>
            ///     Направление.
            /// </summary>
            public Direction Direction()
            {
                return this.direction;
            }

            /// <summary>
            ///     Направление.
            /// </summary>
            public void Direction(Direction direction)
            {
                this.direction = direction;
            }

            /// <summary>
            ///     Расстояние.
            /// </summary>
            public double Distance()
            {
                // Holds either the distance to the nearest hit or, when there is no hit, the
                // probe's own Size.
                return this.distance;
            }

            /// <summary>
            ///     Расстояние.
            /// </summary>
            public void Distance(double distance)
            {
                this.distance = distance;
            }

            /// <summary>
            ///     Точка пересечения.
            /// </summary>
            public BasePoint3D Point()
            {
                return this.point;
            }

            /// <summary>
            ///     Точка пересечения.
            /// </summary>
            public void Point(BasePoint3D point)
            {
                this.point = point;
            }

            /// <summary>
            ///     Грань из которой получили точку пересечения.
            /// </summary>
            public BaseFace Face()
            {
                return this.face;
            }

            /// <summary>
            ///     Грань из которой получили точку пересечения.
            /// </summary>
            public void Face(BaseFace face)
            {
                this.face = face;
            }
        }

        #endregion Приватные классы.

        #region Вложенные классы.

        /// <summary>
        ///     Делегат события "Выбрана строка вершины".
        /// </summary>
        public delegate void RowSelectedHandler(object sender, uint objectId);

        #endregion Вложенные классы.

        #region Вспомогательные классы.

        /// <summary>
        /// Holds the callbacks BuildDecorations uses. They create or adjust probes from the panel's
        /// normal, side direction and offset length, and the current scale.
        /// </summary>
        private sealed class DecorationContext
        {
            public FragmentEditorPanel owner;
            public double scale;

            #region Методы.

            /// <summary>
            ///     Добавляет точку размещения по вершине.
            /// </summary>
            public void CreatePointProbe(ModelPoint3D k)
            {
                PatternPoint probe = new PatternPoint();
                probe.Point = new Point3D(k);
                // The probe length is offsetLength divided by the scale: 1000 / 1000 gives 1.
                probe.Size = this.owner.offsetLength/this.scale;
                probe.Orientation = this.owner.normal.NormalizedVector();
                probe.Binormal = this.owner.sideDirection;
                this.owner.patternPoints.Add(probe);
            }

            /// <summary>
            ///     Настраивает точку размещения вдоль кривой.
            /// </summary>
            public void ApplyPathProbeSettings(PatternPoint k)
            {
                // The sampler's orientation is replaced by the panel's normal as stored, without
                // normalizing, while the position is kept.
                k.Orientation = this.owner.normal;
                k.Size = this.owner.offsetLength/this.scale;
            }

            /// <summary>
            ///     Настраивает точку размещения на рёбрах.
            /// </summary>
            public void ApplyEdgeProbeSettings(PatternPoint k)
            {
                k.Orientation = this.owner.normal;
                k.Size = this.owner.offsetLength/this.scale;
            }

            #endregion Методы.
        }

        private sealed class EdgeDecorationBuilder
        {
            public FragmentBase factory;
            public FragmentEditorPanel owner;
            public List<Decoration> decorations;

            #region Методы.

            /// <summary>
            ///     Добавляет оформление для точки пересечения.
            /// </summary>
            public void AppendProbeDecorations(ProbeRecord k)
            {
                List<Decoration> tangentDecorations;
                // Probes that have both a binormal and a tangent take their side vector from
                // tangent × normal, so it follows the curve. All other probes use the panel's
                // fixed side direction.
                if (k.Probe().Binormal != null && k.Probe().Tangent != null)
                {
                    // The decoration runs from the probe point along Direction for Distance, that
                    // is, up to the hit or over the probe's full length.
                    tangentDecorations = this.factory.BuildDecorations(new Point3D(k.Probe().Point), new Point3D(k.Probe().Point + k.Direction()*k.Distance()), ( k.Probe().Tangent.CrossProduct(this.owner.normal) ).NormalizedVector());
                    this.decorations.AddRange(tangentDecorations);
                    return;
                }
                List<Decoration> sideDecorations = this.factory.BuildDecorations(new Point3D(k.Probe().Point), new Point3D(k.Probe().Point + k.Direction()*k.Distance()), this.owner.sideDirection);
                this.decorations.AddRange(sideDecorations);
            }

            #endregion Методы.
        }

        /// <summary>
        /// Creates real document objects for each record, converting model values back to document
        /// units with the scale.
        /// </summary>
        private sealed class FragmentBuilder
        {
            public Document document;
            public double scale;
            public FragmentEditorPanel owner;
            public FragmentBase factory;

            #region Методы.

            /// <summary>
            ///     Создаёт фрагмент по точке пересечения.
            /// </summary>
            public void BuildFragment(ProbeRecord k)
            {
                CoordinateNode3D startNode = new CoordinateNode3D(this.document);
                CoordinateNode3D endNode = new CoordinateNode3D(this.document);
                // Coordinates are multiplied by the scale, which undoes the division in
                // BuildDecorations: 0.25 at scale 1000 becomes 250.
                startNode.X = new Parameter(k.Probe().Point.X*this.scale);
                startNode.Y = new Parameter(k.Probe().Point.Y*this.scale);
                startNode.Z = new Parameter(k.Probe().Point.Z*this.scale);
                Point3D end = k.Probe().Point + k.Direction()*k.Distance();
                endNode.X = new Parameter(end.X*this.scale);
                endNode.Y = new Parameter(end.Y*this.scale);
                endNode.Z = new Parameter(end.Z*this.scale);
                // Regenerating gives the nodes a Geometry point, which the fragment creation below
                // reads.
                startNode.Regenerate(false);
                endNode.Regenerate(false);
                Fragment3D created = null;
                // When reverse is set, the side axis is tangent × direction; otherwise it is the
                // panel's sideDirection.
                created = this.owner.reverse ? this.factory.CreateFragmentByDirection(this.document, startNode.Geometry.Point, endNode.Geometry.Point, ( k.Probe().Tangent.CrossProduct(k.Direction()) ).NormalizedVector()) : this.factory.CreateFragmentByDirection(this.document, startNode.Geometry.Point, endNode.Geometry.Point, this.owner.sideDirection);
                // Only records that hit a face get a binding, which projects the fragment onto
                // that face.
                if (k.Point() != null && k.Face() != null)
                {
                    FragmentBinding binding = FragmentBinding.Create(created, null);
                    if (binding != null)
                    {
                        BaseFace face = k.Face();
                        binding.ProjectFace(face as ModelFace, FragmentHelper.ToggleOption.Primary, 0);
                    }
                }
                // The fragment's target coordinate system and both helper nodes are marked
                // auxiliary.
                created.TargetLCS.Auxiliary = true;
                startNode.Auxiliary = true;
                endNode.Auxiliary = true;
                this.owner.fragment = created;
            }

            #endregion Методы.
        }

        /// <summary>
        /// Turns one pattern point into one ProbeRecord by having an AxisIntersectionFinder look
        /// for the nearest hit across all bodies.
        /// </summary>
        private sealed class AxisProbeHandler
        {
            public FragmentEditorPanel owner;
            public FragmentBase factory;

            #region Методы.

            /// <summary>
            ///     Находит ближайшее пересечение оси точки размещения с телами.
            /// </summary>
            public void ProcessProbe(PatternPoint k)
            {
                AxisIntersectionFinder finder = new AxisIntersectionFinder();
                finder.probe = k;
                // A probe that throws is dropped without a record, so there can be fewer records
                // than pattern points.
                try
                {
                    finder.nearestHit = null;
                    // The search starts with the probe length as its limit, so only hits closer
                    // than Size count.
                    finder.nearestDistance = finder.probe.Size;
                    finder.axis = new Axis(finder.probe.Point, finder.probe.Orientation.NormalizedVector());
                    // Fallback axes are built around the probe's axis using the probe's own
                    // binormal, or the panel's side direction when the probe has none.
                    Direction direction = finder.probe.Binormal != null ? finder.probe.Binormal : this.owner.sideDirection;
                    finder.fallbackAxes = this.factory.BuildAxes(finder.probe.Point, finder.probe.Point + finder.probe.Orientation.NormalizedVector(), direction);
                    // The same finder visits every body, so nearestDistance and nearestHit carry
                    // over from body to body and the closest hit overall wins.
                    this.owner.bodies.ForEach(new Action<BaseBody>(finder.FindNearestHit));
                    ProbeRecord record = new ProbeRecord();
                    record.Direction(finder.probe.Orientation);
                    record.Probe(finder.probe);
                    record.Distance(finder.nearestDistance);
                    // Without a hit, the record keeps Distance equal to Size and has no face or
                    // point.
                    if (finder.nearestHit != null)
                    {
                        record.Face(finder.nearestHit.Value);
                        record.Point(finder.nearestHit.Key);
                    }
                    this.owner.probeRecords.Add(record);
                }
                catch (Exception)
                {
                }
            }

            #endregion Методы.
        }

        /// <summary>
        /// Search state for one probe: the main axis, the fallback axes and the best hit found so
        /// far.
        /// </summary>
        private sealed class AxisIntersectionFinder
        {
            public PatternPoint probe;
            public Axis axis;
            public List<Axis> fallbackAxes;
            public double nearestDistance;
            public Pair<BasePoint3D, BaseFace> nearestHit;

            #region Методы.

            /// <summary>
            ///     Ищет ближайшее пересечение оси с гранями тела.
            /// </summary>
            public void FindNearestHit(BaseBody k)
            {
                List<Pair<BasePoint3D, BaseFace>> hits = new List<Pair<BasePoint3D, BaseFace>>();
                foreach (BaseFace current in k.Faces)
                {
                    // Faces without a surface, and faces that are not ModelFace, are skipped.
                    if (current.Surface != null)
                    {
                        LineCurve line = new LineCurve(this.axis);
                        ModelFace modelFace = current as ModelFace;
                        if (modelFace != null)
                        {
                            // Only the first reported intersection of each face is kept.
                            FaceCurveIntersectionData intersection = modelFace.IntersectCurve(line, 0, double.MaxValue);
                            if (intersection != null && intersection.Intersections.Count() > 0)
                            {
                                Pair<BasePoint3D, BaseFace> hit = new Pair<BasePoint3D, BaseFace>(intersection.Intersections.ElementAt(0).IntersectionPoint, current);
                                hits.Add(hit);
                            }
                            else
                            {
                                // When the main axis misses this face, the fallback axes are tried
                                // in order, and the first one that hits supplies the face's hit.
                                if (intersection == null || intersection.Intersections.Count() == 0)
                                {
                                    foreach (Axis fallbackAxis in this.fallbackAxes)
                                    {
                                        LineCurve fallbackLine = new LineCurve(fallbackAxis);
                                        FaceCurveIntersectionData fallbackIntersection = modelFace.IntersectCurve(fallbackLine, 0, double.MaxValue);
                                        if (fallbackIntersection != null && fallbackIntersection.Intersections.Count() > 0)
                                        {
                                            Pair<BasePoint3D, BaseFace> fallbackHit = new Pair<BasePoint3D, BaseFace>(fallbackIntersection.Intersections.ElementAt(0).IntersectionPoint, current);
                                            hits.Add(fallbackHit);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Hits are compared by straight-line distance to the probe point, using a strict
                // less-than. For example, with Size 1, hits at 0.7 and then 0.4 keep 0.4, and a
                // hit at 1.2 is ignored.
                foreach (Pair<BasePoint3D, BaseFace> hit in hits)
                {
                    double distance = hit.Key.Distance(this.probe.Point);
                    if (distance < this.nearestDistance)
                    {
                        this.nearestDistance = distance;
                        this.nearestHit = hit;
                    }
                }
            }

            #endregion Методы.
        }

        #endregion Вспомогательные классы.
    }
}
