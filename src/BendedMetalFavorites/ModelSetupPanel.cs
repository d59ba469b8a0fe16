/*
 * Builds a setup panel where the user picks one of three insert methods and fills four rows with
 * model objects, and passes the panel's selection state and events on to callers. The constructor
 * lays out an outer grid with a header, a kind selector and an inner grid of four labelled row
 * slots. Choosing a kind writes the method into the loader's RadiusMode and raises
 * InsertMethodChanged plus a property-change notification. RefreshBitmaps later reads RadiusMode
 * and Settings back from that same loader to pick a step picture. Each slot's own events are
 * passed on through the panel's public per-row events, and callers show, lock, fill or read a slot
 * through per-row methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using A;
using a;
using G;
using H;
using m;
using N;
using Resources;
using TFlex.Dialogs;
using TFlex.Model;
using ContentItem = m.SelectorItem;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ControlStateHelper = H.ControlHelper;
using RowModel = Adapters.ObjectSlot;
using StateChangedEventArgs = a.ClosedEventArgs;
using RowEventArgs = App.Commands.FocusedEventArgs;

namespace BendedMetalFavorites
{
    /// <summary>
    /// Holds no model data of its own: the selected objects live in the four row slots and the
    /// insert method lives on the loader, so every getter here reads those through.
    /// </summary>
    public class ModelSetupPanel : INotifyPropertyChanged
    {
        /// <summary>
        /// Nothing shown here sets this, so OnPropertyChanged only skips notifications if it is set
        /// somewhere else.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// Shared with callers: the kind selector writes RadiusMode into it, and RefreshBitmaps
        /// reads RadiusMode and Settings from it.
        /// </summary>
        private readonly BendFavoriteLoader loader;
        /// <summary>
        /// The three selector entries, kept so RefreshBitmaps can restore each entry's own bitmap
        /// before applying a step picture.
        /// </summary>
        private List<ContentItem> items;
        /// <summary>
        /// Step pictures keyed by method and step; OnePoint has one step, TwoPoints two and
        /// ThreePoints three, so other pairs have no picture.
        /// </summary>
        private Dictionary<(InsertMethod, PlacementStep), Bitmap> stepImages;
        public GridControl Grid { get => grid; private set => grid = value; }
        private GridControl grid;
        private KindSelector<InsertMethod> kindSelector;
        private RowModel firstRow;
        /// <summary>
        /// Maps each row slot to the grid holding it plus its row and column, so the visible and
        /// locked setters can find the grid row from the slot alone.
        /// </summary>
        private Dictionary<object, (GridControl, int, int)> rowPositions = new Dictionary<object, (GridControl, int, int)>();
        private RowModel secondRow;
        private RowModel thirdRow;
        private RowModel fourthRow;
        /// <summary>
        /// Private backing delegates for the public events below; the explicit add and remove
        /// accessors just combine into and out of these.
        /// </summary>
        private event EventHandler<InsertMethod> insertMethodChanged;
        private event EventHandler<DataChangedEventArgs> firstRowDataChanged;
        private event EventHandler<StateChangedEventArgs> firstRowStateChanged;
        private event EventHandler<DataChangedEventArgs> secondRowDataChanged;
        private event EventHandler<StateChangedEventArgs> secondRowStateChanged;
        private event EventHandler<DataChangedEventArgs> thirdRowDataChanged;
        private event EventHandler<StateChangedEventArgs> thirdRowStateChanged;
        private event EventHandler<DataChangedEventArgs> fourthRowDataChanged;
        private event EventHandler<StateChangedEventArgs> fourthRowStateChanged;
        private event EventHandler firstRowClicked;
        private event EventHandler secondRowClicked;
        private event EventHandler thirdRowClicked;
        private event EventHandler fourthRowClicked;
        private event PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Order matters: CreateKindSelector must run before the selector's control is placed,
        /// because kindSelector is null until then.
        /// </summary>
        public ModelSetupPanel(BendFavoriteLoader loader)
        {
            this.loader = loader;
            this.Grid = new GridControl();
            // Three rows by one column: header at row 0, kind selector at row 1, the inner rows
            // grid at row 2.
            this.Grid.SetDimensions(3, 1);
            var header = new StaticTextControl { Text = Labels.MethodHeader() };
            this.Grid.SetControl(0, 0, header);
            this.CreateKindSelector();
            this.Grid.SetControl(1, 0, this.kindSelector.Control);
            var rowsGrid = this.CreateRowsGrid();
            this.Grid.SetControl(2, 0, rowsGrid);
        }
        /// <summary>
        /// Builds the selector entries and the step-picture table, then subscribes OnKindChanged so
        /// every selection change updates the loader.
        /// </summary>
        private void CreateKindSelector()
        {
            this.items = new List<ContentItem>()
            {
                new ContentItem(InsertMethod.OnePoint, Labels.OnePointImage(), Labels.OnePointHint()),
                new ContentItem(InsertMethod.TwoPoints, Labels.TwoPointsImage(), Labels.TwoPointsHint()),
                new ContentItem(InsertMethod.ThreePoints, Labels.ThreePointsImage(), Labels.ThreePointsHint())
            };
            this.stepImages = new Dictionary<(InsertMethod, PlacementStep), Bitmap>()
            {
                { (InsertMethod.OnePoint, PlacementStep.First), Labels.OnePointStep1() },
                { (InsertMethod.TwoPoints, PlacementStep.First), Labels.TwoPointsStep1() },
                { (InsertMethod.TwoPoints, PlacementStep.Second), Labels.TwoPointsStep2() },
                { (InsertMethod.ThreePoints, PlacementStep.First), Labels.ThreePointsStep1() },
                { (InsertMethod.ThreePoints, PlacementStep.Second), Labels.ThreePointsStep2() },
                { (InsertMethod.ThreePoints, PlacementStep.Third), Labels.ThreePointsStep3() }
            };
            this.kindSelector = new KindSelector<InsertMethod>(false);
            this.kindSelector.SetItems(this.items);
            this.kindSelector.ValueChanged += this.OnKindChanged;
        }
        /// <summary>
        /// The value arrives as object and is cast straight to InsertMethod, so the selector must
        /// only hold InsertMethod values, as the items list set up above does.
        /// </summary>
        private void OnKindChanged(object sender, object value)
        {
            var method = (InsertMethod)value;
            // Updates the loader before raising events, so handlers of InsertMethodChanged already
            // see the new RadiusMode on the loader.
            this.loader.RadiusMode = method;
            // Passes on the selector as sender, not this panel.
            this.insertMethodChanged?.Invoke(sender, method);
            this.OnPropertyChanged(StringTable.Resource3());
        }
        /// <summary>
        /// Builds a four-by-two grid with a label in column 0 and a row slot in column 1 for each
        /// row, wires every slot's events, and records each slot's position in rowPositions.
        /// </summary>
        private GridControl CreateRowsGrid()
        {
            var rowsGrid = new GridControl();
            rowsGrid.SetDimensions(4, 2);
            // The label column gets 0.2 of the width and the slot column 0.8.
            rowsGrid.WidthRatios[0] = 0.2;
            rowsGrid.WidthRatios[1] = 0.8;
            var firstLabel = new StaticTextControl { Text = StringTable.Resource4() + Labels.FirstRowLabel() + StringTable.Resource2() };
            var secondLabel = new StaticTextControl { Text = StringTable.Resource5() + Labels.SecondRowLabel() + StringTable.Resource2() };
            var thirdLabel = new StaticTextControl { Text = StringTable.Resource6() + Labels.ThirdRowLabel() + StringTable.Resource2() };
            // Unlike the other three labels, the fourth has no prefix string; all four end with
            // the same suffix.
            var fourthLabel = new StaticTextControl { Text = Labels.FourthRowLabel() + StringTable.Resource2() };
            // All four slots are made with the same arguments; they differ only in the handlers
            // hooked to them and where they are placed.
            this.firstRow = new RowModel(StringTable.Resource3(), null, true, 0d);
            this.firstRow.Changed += this.OnFirstRowDataChanged;
            this.firstRow.Closed += this.OnFirstRowStateChanged;
            this.firstRow.FocusGained += this.OnFirstRowClicked;
            this.secondRow = new RowModel(StringTable.Resource3(), null, true, 0d);
            this.secondRow.Changed += this.OnSecondRowDataChanged;
            this.secondRow.Closed += this.OnSecondRowStateChanged;
            this.secondRow.FocusGained += this.OnSecondRowClicked;
            this.thirdRow = new RowModel(StringTable.Resource3(), null, true, 0d);
            this.thirdRow.Changed += this.OnThirdRowDataChanged;
            this.thirdRow.Closed += this.OnThirdRowStateChanged;
            this.thirdRow.FocusGained += this.OnThirdRowClicked;
            this.fourthRow = new RowModel(StringTable.Resource3(), null, true, 0d);
            this.fourthRow.Changed += this.OnFourthRowDataChanged;
            this.fourthRow.Closed += this.OnFourthRowStateChanged;
            this.fourthRow.FocusGained += this.OnFourthRowClicked;
            rowsGrid.SetControl(0, 0, firstLabel);
            rowsGrid.SetControl(0, 1, this.firstRow.Control);
            // Stores column 1, the slot's column; the row setters only use the grid and row index.
            rowPositions.Add(this.firstRow, (rowsGrid, 0, 1));
            rowsGrid.SetControl(1, 0, secondLabel);
            rowsGrid.SetControl(1, 1, this.secondRow.Control);
            rowPositions.Add(this.secondRow, (rowsGrid, 1, 1));
            rowsGrid.SetControl(2, 0, thirdLabel);
            rowsGrid.SetControl(2, 1, this.thirdRow.Control);
            rowPositions.Add(this.thirdRow, (rowsGrid, 2, 1));
            rowsGrid.SetControl(3, 0, fourthLabel);
            rowsGrid.SetControl(3, 1, this.fourthRow.Control);
            rowPositions.Add(this.fourthRow, (rowsGrid, 3, 1));
            return rowsGrid;
        }
        /// <summary>
        /// Each visible or locked setter looks the slot up in rowPositions and acts on the whole
        /// grid row, label included, through ControlStateHelper.
        /// </summary>
        public void SetFirstRowVisible(bool value)
        {
            var (rowGrid, row, column) = this.rowPositions[this.firstRow];
            ControlStateHelper.SetRowVisible(rowGrid, row, value);
        }
        public void SetFirstRowLocked(bool value)
        {
            var (rowGrid, row, column) = this.rowPositions[this.firstRow];
            ControlStateHelper.SetRowLocked(rowGrid, row, value);
        }
        public void SetSecondRowVisible(bool value)
        {
            var (rowGrid, row, column) = this.rowPositions[this.secondRow];
            ControlStateHelper.SetRowVisible(rowGrid, row, value);
        }
        public void SetSecondRowLocked(bool value)
        {
            var (rowGrid, row, column) = this.rowPositions[this.secondRow];
            ControlStateHelper.SetRowLocked(rowGrid, row, value);
        }
        public void SetThirdRowVisible(bool value)
        {
            var (rowGrid, row, column) = this.rowPositions[this.thirdRow];
            ControlStateHelper.SetRowVisible(rowGrid, row, value);
        }
        public void SetThirdRowLocked(bool value)
        {
            var (rowGrid, row, column) = this.rowPositions[this.thirdRow];
            ControlStateHelper.SetRowLocked(rowGrid, row, value);
        }
        public void SetFourthRowVisible(bool value)
        {
            var (rowGrid, row, column) = this.rowPositions[this.fourthRow];
            ControlStateHelper.SetRowVisible(rowGrid, row, value);
        }
        public void SetFourthRowLocked(bool value)
        {
            var (rowGrid, row, column) = this.rowPositions[this.fourthRow];
            ControlStateHelper.SetRowLocked(rowGrid, row, value);
        }
        /// <summary>
        /// Sets the selector images in two passes so that at most one tile shows a step picture at
        /// any time.
        /// </summary>
        public void RefreshBitmaps()
        {
            var method = this.loader.RadiusMode;
            // The loader's Settings value is used as the PlacementStep half of the picture key.
            var step = this.loader.Settings;
            // First pass: puts back each entry's own bitmap, clearing any step picture a previous
            // call left on another method's tile.
            foreach (var item in this.items)
            {
                if (item.Content is Bitmap bitmap)
                {
                    this.kindSelector.SetImage(item.Type, bitmap);
                }
            }
            // Second pass: only if a picture exists for the pair does it replace the current
            // method's tile; e.g. TwoPoints with step Second shows TwoPointsStep2, while OnePoint
            // with step Second has no entry and keeps its plain bitmap.
            if (this.stepImages.TryGetValue((method, step), out var image))
            {
                this.kindSelector.SetImage(method, image);
            }
        }
        /// <summary>
        /// These read each slot's Value straight through; nothing is cached on the panel.
        /// </summary>
        public ModelObject FirstRowObject => this.firstRow.Value;
        public ModelObject SecondRowObject => this.secondRow.Value;
        public ModelObject ThirdRowObject => this.thirdRow.Value;
        public ModelObject FourthRowObject => this.fourthRow.Value;
        /// <summary>
        /// Selects by method value; whether this raises ValueChanged, and so reaches OnKindChanged,
        /// depends on KindSelector.
        /// </summary>
        public void SelectKind(InsertMethod method) => this.kindSelector.Select(method);
        /// <summary>
        /// Removes the slot's current Value one at a time until Value is null, then adds the given
        /// object, so the slot ends with only the new object.
        /// </summary>
        public void ReplaceFirstRowObject(ModelObject modelObject)
        {
            while (this.firstRow.Value != null)
            {
                this.firstRow.RemoveObject(this.firstRow.Value);
            }
            this.firstRow.Add(modelObject);
        }
        public void ReplaceSecondRowObject(ModelObject modelObject)
        {
            while (this.secondRow.Value != null)
            {
                this.secondRow.RemoveObject(this.secondRow.Value);
            }
            this.secondRow.Add(modelObject);
        }
        public void ReplaceThirdRowObject(ModelObject modelObject)
        {
            while (this.thirdRow.Value != null)
            {
                this.thirdRow.RemoveObject(this.thirdRow.Value);
            }
            this.thirdRow.Add(modelObject);
        }
        public void ReplaceFourthRowObject(ModelObject modelObject)
        {
            while (this.fourthRow.Value != null)
            {
                this.fourthRow.RemoveObject(this.fourthRow.Value);
            }
            this.fourthRow.Add(modelObject);
        }
        /// <summary>
        /// The Append methods add to a slot without removing what it already holds, unlike the
        /// Replace methods above.
        /// </summary>
        public void AppendFirstRowObject(ModelObject modelObject) => this.firstRow.Add(modelObject);
        public void AppendSecondRowObject(ModelObject modelObject) => this.secondRow.Add(modelObject);
        public void AppendThirdRowObject(ModelObject modelObject) => this.thirdRow.Add(modelObject);
        public void AppendFourthRowObject(ModelObject modelObject) => this.fourthRow.Add(modelObject);
        /// <summary>
        /// Returns null when the fourth slot is empty or holds something other than a workplane or
        /// a reference to a model face.
        /// </summary>
        public BaseDirection GetFourthRowDirection()
        {
            BaseDirection direction = null;
            var selected = this.fourthRow.Value;
            if (selected != null)
            {
                // A workplane gives its geometry's direction directly; a topology reference gives
                // a direction only when it points at a ModelFace.
                if (selected is Workplane workplane)
                {
                    direction = workplane.Geometry.Direction;
                }
                else if (selected is TopolReference reference && reference.Topol is ModelFace face)
                {
                    direction = face.Geometry.Direction;
                }
            }
            return direction;
        }
        /// <summary>
        /// Raised from OnKindChanged with the newly chosen method as the event data.
        /// </summary>
        public event EventHandler<InsertMethod> InsertMethodChanged
        {
            add { insertMethodChanged += value; }
            remove { insertMethodChanged -= value; }
        }

        /// <summary>
        /// The data-changed and state-changed events per row pass on the slot's Changed and Closed
        /// events unchanged, with the slot as sender.
        /// </summary>
        public event EventHandler<DataChangedEventArgs> FirstRowDataChanged
        {
            add { firstRowDataChanged += value; }
            remove { firstRowDataChanged -= value; }
        }

        public event EventHandler<StateChangedEventArgs> FirstRowStateChanged
        {
            add { firstRowStateChanged += value; }
            remove { firstRowStateChanged -= value; }
        }

        public event EventHandler<DataChangedEventArgs> SecondRowDataChanged
        {
            add { secondRowDataChanged += value; }
            remove { secondRowDataChanged -= value; }
        }

        public event EventHandler<StateChangedEventArgs> SecondRowStateChanged
        {
            add { secondRowStateChanged += value; }
            remove { secondRowStateChanged -= value; }
        }

        public event EventHandler<DataChangedEventArgs> ThirdRowDataChanged
        {
            add { thirdRowDataChanged += value; }
            remove { thirdRowDataChanged -= value; }
        }

        public event EventHandler<StateChangedEventArgs> ThirdRowStateChanged
        {
            add { thirdRowStateChanged += value; }
            remove { thirdRowStateChanged -= value; }
        }

        public event EventHandler<DataChangedEventArgs> FourthRowDataChanged
        {
            add { fourthRowDataChanged += value; }
            remove { fourthRowDataChanged -= value; }
        }

        public event EventHandler<StateChangedEventArgs> FourthRowStateChanged
        {
            add { fourthRowStateChanged += value; }
            remove { fourthRowStateChanged -= value; }
        }

        /// <summary>
        /// The clicked events are raised when a slot gains focus; the focus event args are passed
        /// on typed as plain EventArgs.
        /// </summary>
        public event EventHandler FirstRowClicked
        {
            add { firstRowClicked += value; }
            remove { firstRowClicked -= value; }
        }

        public event EventHandler SecondRowClicked
        {
            add { secondRowClicked += value; }
            remove { secondRowClicked -= value; }
        }

        public event EventHandler ThirdRowClicked
        {
            add { thirdRowClicked += value; }
            remove { thirdRowClicked -= value; }
        }

        public event EventHandler FourthRowClicked
        {
            add { fourthRowClicked += value; }
            remove { fourthRowClicked -= value; }
        }

        /// <summary>
        /// Raised by OnPropertyChanged, which OnKindChanged calls after each selection change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        /// <summary>
        /// Suppresses the notification while isUpdating is true, and otherwise raises
        /// PropertyChanged with this panel as sender.
        /// </summary>
        private void OnPropertyChanged(string propertyName = "")
        {
            if (this.isUpdating)
            {
                return;
            }

            this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Each handler below passes its slot event on to the matching panel event, keeping the
        /// slot as sender and the same args, and does nothing when no one has subscribed.
        /// </summary>
        private void OnFirstRowDataChanged(object sender, DataChangedEventArgs args) => this.firstRowDataChanged?.Invoke(sender, args);
        private void OnFirstRowStateChanged(object sender, StateChangedEventArgs args) => this.firstRowStateChanged?.Invoke(sender, args);
        private void OnFirstRowClicked(object sender, RowEventArgs args) => this.firstRowClicked?.Invoke(sender, args);
        private void OnSecondRowDataChanged(object sender, DataChangedEventArgs args) => this.secondRowDataChanged?.Invoke(sender, args);
        private void OnSecondRowStateChanged(object sender, StateChangedEventArgs args) => this.secondRowStateChanged?.Invoke(sender, args);
        private void OnSecondRowClicked(object sender, RowEventArgs args) => this.secondRowClicked?.Invoke(sender, args);
        private void OnThirdRowDataChanged(object sender, DataChangedEventArgs args) => this.thirdRowDataChanged?.Invoke(sender, args);
        private void OnThirdRowStateChanged(object sender, StateChangedEventArgs args) => this.thirdRowStateChanged?.Invoke(sender, args);
        private void OnThirdRowClicked(object sender, RowEventArgs args) => this.thirdRowClicked?.Invoke(sender, args);
        private void OnFourthRowDataChanged(object sender, DataChangedEventArgs args) => this.fourthRowDataChanged?.Invoke(sender, args);
        private void OnFourthRowStateChanged(object sender, StateChangedEventArgs args) => this.fourthRowStateChanged?.Invoke(sender, args);
        private void OnFourthRowClicked(object sender, RowEventArgs args) => this.fourthRowClicked?.Invoke(sender, args);
    }
}
