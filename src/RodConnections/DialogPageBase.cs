/*
 * Builds TFlex.Dialogs tabs for connection parameters in two ways. TabHolder wraps a
 * RodConnectionDialog, putting its main grid on a new tab and refreshing it on Activate.
 * DialogPageBase stacks four rows: a selection frame, an options frame, a toggle frame and a
 * subclass-supplied preview. It then wires checkbox and list events and wraps the grid in a tab.
 * Its checkbox handlers copy each new state into the view model, while SyncControlStates copies
 * model state back into the checkboxes under suppressEvents so those handlers do not echo it.
 */
namespace RodConnections {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Dialogs;
    
    /// <summary>
    /// Вкладка с диалогом параметров соединения
    /// </summary>
    public class TabHolder {
        /// <summary>
        /// The model handed to the dialog in the constructor; this class reads it nowhere else.
        /// </summary>
        private readonly ParameterDialogs.ConnectionModel connectionModel;
        private readonly ParameterDialogs.RodConnectionDialog dialog;
        private TFlex.Dialogs.Tab tab;
        
        /// <summary>
        /// Вкладка TFlex.Dialogs
        /// </summary>
        public TFlex.Dialogs.Tab Tab {
            get {
                return this.tab;
            }
            private set {
                this.tab = value;
            }
        }
        
        /// <summary>
        /// CTOR
        /// </summary>
        public TabHolder(ParameterDialogs.ConnectionModel model, bool option = false) {
            this.connectionModel = model;
            this.Tab = new TFlex.Dialogs.Tab();
            this.dialog = new ParameterDialogs.RodConnectionDialog(this.connectionModel, option);
            // The tab shows the dialog's own grid, so whatever RefreshUi changes in that grid
            // appears on this tab.
            this.Tab.Control = this.dialog.MainGrid;
            // Must follow the Control assignment above so the label lands on the dialog grid.
            this.Tab.Control.Label = UiStrings.StringResource04;
        }
        
        /// <summary>
        /// Запуск заполнения контролов TFlex.Dialogs данными
        /// </summary>
        public void Activate() {
            // Refilling is left to the dialog; this holder keeps no control state of its own.
            this.dialog.RefreshUi();
        }
    }
    
    /// <summary>
    /// Базовый класс для предоставления действий в форме
    /// </summary>
    public abstract class DialogPageBase {
        /// <summary>
        /// Binder whose CreateEntry builds the two input entries in CreateOptionsFrame.
        /// </summary>
        protected readonly A.Connections.ParameterBinder context;

        /// <summary>The binder under ParameterDialog's name (it makes and shows the fields).</summary>
        protected A.Connections.ParameterBinder BindingFactory => context;
        
        /// <summary>
        /// View model that every checkbox handler writes to and SyncControlStates reads from.
        /// </summary>
        protected ParameterDialogs.RodViewModelBase model;
        
        /// <summary>
        /// Tab caption; the constructor replaces null with StringResource23, and BuildLayout
        /// applies it to the tab's control.
        /// </summary>
        protected string label;
        
        private TFlex.Dialogs.Tab tab;
        
        /// <summary>
        /// Four-row, one-column root layout made by CreateGrid; it becomes the tab's control.
        /// </summary>
        protected TFlex.Dialogs.GridControl grid;
        
        protected TFlex.Dialogs.ToggleControl mainToggle;
        
        protected TFlex.Dialogs.SelectControl selector;
        
        /// <summary>
        /// Filled through the ref argument of CreateEntry in CreateOptionsFrame, not by a direct
        /// assignment; SubscribeEvents then attaches OnTextInputChanged to it.
        /// </summary>
        protected a.ChoiceCell<string> firstInput;
        
        /// <summary>
        /// Filled the same way as firstInput; its selection changes go to OnSecondInputChanged.
        /// </summary>
        protected a.ChoiceCell<string> secondInput;
        
        protected TFlex.Dialogs.ToggleControl firstOption;
        
        protected TFlex.Dialogs.ToggleControl secondOption;
        
        /// <summary>
        /// Holds the two binder entries; its control fills the second row of the options frame.
        /// </summary>
        protected A.DialogHost rangeEditor;
        
        protected a.ControlBuilder detailEditor;
        
        protected TFlex.Dialogs.ToggleControl thirdOption;
        
        /// <summary>
        /// True while SyncControlStates writes into the checkboxes; each checkbox handler returns
        /// early while it is set, so model-to-control updates are not written straight back to the
        /// model.
        /// </summary>
        protected bool suppressEvents;
        
        /// <summary>
        /// Receives selection changes of firstInput once SubscribeEvents has run.
        /// </summary>
        protected abstract void OnTextInputChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e);
        
        protected abstract void OnSecondInputChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e);
        
        protected abstract void OnSelectorChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e);
        
        /// <summary>
        /// Supplies the control for the fourth and last row of the root grid; BuildLayout calls it
        /// after the three frames exist, so it may use their fields.
        /// </summary>
        protected abstract TFlex.Dialogs.BaseControl CreatePreviewControl();
        
        /// <summary>
        /// Вкладка TFlex.Dialogs
        /// </summary>
        public TFlex.Dialogs.Tab Tab {
            get {
                return this.tab;
            }
            private set {
                this.tab = value;
            }
        }

        /// <summary>
        /// CTOR
        /// </summary>
        public DialogPageBase(A.Connections.ParameterBinder context, ParameterDialogs.RodViewModelBase model, string label = null) {
            // Only stores its arguments; no controls exist until BuildLayout runs, so Tab stays
            // null until then.
            this.context = context;
            this.model = model;
            this.label = (label ?? UiStrings.StringResource23);
        }
        
        /// <summary>
        /// Создает контролы TFlex.Dialogs и вкладку
        /// </summary>
        public void BuildLayout() {
            this.CreateGrid();
            // Each frame goes into the next row via row++, giving rows 0 to 3; CreateGrid sized
            // the grid to exactly four rows, so adding a frame needs rowCount raised there too.
            int row = 0;
            this.grid.SetControl(row++, 0, this.CreateSelectionFrame());
            this.grid.SetControl(row++, 0, this.CreateOptionsFrame());
            this.grid.SetControl(row++, 0, this.CreateToggleFrame());
            this.grid.SetControl(row++, 0, this.CreatePreviewControl());
            // Must run after the four create calls, because it dereferences the toggles, the
            // selector and both inputs those calls assign; called earlier it would throw
            // NullReferenceException.
            this.SubscribeEvents();
            this.Tab = new TFlex.Dialogs.Tab() {
                        Control = this.grid,
                    };
            this.Tab.Control.Label = this.label;
            // Hook for subclasses, called last so an override sees the finished grid and a
            // non-null Tab.
            this.OnBuilt();
        }
        
        protected virtual void OnBuilt() {
        }
        
        private void CreateGrid() {
            this.grid = new TFlex.Dialogs.GridControl();
            int rowCount = 4;
            this.grid.SetDimensions(rowCount, 1);
        }
        
        protected virtual void OnValueChanged(object sender, object e) {
        }

        /// <summary>
        /// Добавляет обработчики событий на TFlex.Dialogs-контролы
        /// </summary>
        protected virtual void SubscribeEvents() {
            // An override that skips the base call leaves the four checkboxes, the selector and
            // both inputs without these handlers.
            this.mainToggle.CheckedChanged += new System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs>(this.OnMainToggleChecked);
            this.firstOption.CheckedChanged += new System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs>(this.OnFirstOptionChecked);
            this.thirdOption.CheckedChanged += new System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs>(this.OnThirdOptionChecked);
            this.secondOption.CheckedChanged += new System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs>(this.OnSecondOptionChecked);
            this.selector.SelectedItemChanged += new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnSelectorChanged);
            this.secondInput.AddSelectionChanged(new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnSecondInputChanged));
            this.firstInput.AddSelectionChanged(new System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs>(this.OnTextInputChanged));
        }
        
        /// <summary>
        /// Создает рамку с флажком и списком выбора
        /// </summary>
        protected virtual TFlex.Dialogs.FrameControl CreateSelectionFrame() {
            // A fresh GUID string is the control name, so each build gives the toggle a distinct
            // name.
            this.mainToggle = new TFlex.Dialogs.ToggleControl(System.Guid.NewGuid().ToString(), UiStrings.StringResource23, TFlex.Dialogs.ToggleControlType.CheckBox);
            this.mainToggle.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Expand;
            TFlex.Dialogs.StaticTextControl caption = new TFlex.Dialogs.StaticTextControl();
            caption.Text = UiStrings.StringResource27;
            this.selector = new TFlex.Dialogs.SelectControl();
            this.selector.Mode = TFlex.Dialogs.SelectControlMode.Down;
            // Cleared before filling so the list holds only the Value of each pair from
            // model.Synonyms(), with the keys dropped.
            this.selector.Items.Clear();
            H.CollectionHelper.AddRange(this.selector.Items, System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(this.model.Synonyms(), pair => pair.Value)));
            TFlex.Dialogs.GridControl layout = new TFlex.Dialogs.GridControl();
            layout.RowCount = 2;
            layout.ColumnCount = 2;
            // Column widths split 1:3; row 0 holds the toggle spanning both columns, row 1 the
            // caption beside the list.
            layout.WidthRatios[0] = 0.25;
            layout.WidthRatios[1] = 0.75;
            layout.SetControl(0, 0, this.mainToggle);
            layout.SetColumnSpan(0, 0, 2);
            layout.SetControl(1, 0, caption);
            layout.SetControl(1, 1, this.selector);
            return Q.FrameFactory.Create(UiStrings.StringResource23, new TFlex.Dialogs.BaseControl[] {
                        layout,
                    });
        }
        
        /// <summary>
        /// Создает рамку с вариантами и полями ввода
        /// </summary>
        protected virtual TFlex.Dialogs.FrameControl CreateOptionsFrame() {
            this.firstOption = new TFlex.Dialogs.ToggleControl();
            this.firstOption.Text = UiStrings.StringResource09;
            this.firstOption.Type = TFlex.Dialogs.ToggleControlType.CheckBox;
            this.firstOption.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Expand;
            this.secondOption = new TFlex.Dialogs.ToggleControl();
            this.secondOption.Text = UiStrings.StringResource34;
            this.secondOption.Type = TFlex.Dialogs.ToggleControlType.CheckBox;
            this.secondOption.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Comfort;
            this.rangeEditor = new a.ControlBuilder(new a.BuildContext(), this.CreateRangeSettings(), 2, A.Connections.ParameterBinder.DefaultStyle());
            // CreateEntry receives firstInput and secondInput by ref, which is how those fields
            // get their cells; each entry also gets 0 and its own new GUID.
            this.rangeEditor.AddEntries(new A.Connections.BindingEntry[] {
                        this.context.CreateEntry<string>(null, UiStrings.StringResource40, this.model.Aliases(), 0, System.Guid.NewGuid(), ref this.firstInput),
                        this.context.CreateEntry<string>(null, UiStrings.StringResource43, this.model.Keywords(), 0, System.Guid.NewGuid(), ref this.secondInput),
                    });
            TFlex.Dialogs.GridControl layout = new TFlex.Dialogs.GridControl();
            layout.RowCount = 2;
            layout.ColumnCount = 2;
            layout.SetControl(0, 0, this.firstOption);
            layout.SetControl(0, 1, this.secondOption);
            // The editor's control spans both columns of row 1, under the two checkboxes in row 0.
            layout.SetControl(1, 0, this.rangeEditor.GetControl());
            layout.SetColumnSpan(1, 0, 2);
            return Q.FrameFactory.Create(UiStrings.StringResource09, new TFlex.Dialogs.BaseControl[] {
                        layout,
                    });
        }
        
        /// <summary>
        /// Создает рамку с флажком
        /// </summary>
        protected virtual TFlex.Dialogs.FrameControl CreateToggleFrame() {
            this.thirdOption = new TFlex.Dialogs.ToggleControl();
            this.thirdOption.Text = UiStrings.StringResource72;
            this.thirdOption.Type = TFlex.Dialogs.ToggleControlType.CheckBox;
            return Q.FrameFactory.Create(UiStrings.StringResource72, new TFlex.Dialogs.BaseControl[] {
                        this.thirdOption,
                    });
        }
        
        /// <summary>
        /// This checkbox drives IsFrozen; as in the other handlers, any state other than Checked
        /// passes false.
        /// </summary>
        protected virtual void OnSecondOptionChecked(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) {
            if (this.suppressEvents) {
                return;
            }
            this.model.IsFrozen(e.Arg == TFlex.Dialogs.CheckState.Checked);
        }
        
        protected virtual void OnMainToggleChecked(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) {
            if (this.suppressEvents) {
                return;
            }
            // Only Checked enables; unchecked or any other state passes false.
            if ((e.Arg == TFlex.Dialogs.CheckState.Checked)) {
                this.model.IsEnabled(true);
            }
            else {
                this.model.IsEnabled(false);
            }
        }
        
        protected virtual void OnFirstOptionChecked(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) {
            if (this.suppressEvents) {
                return;
            }
            // Same mapping as the main toggle: only Checked passes true to IsExpanded.
            if ((e.Arg == TFlex.Dialogs.CheckState.Checked)) {
                this.model.IsExpanded(true);
            }
            else {
                this.model.IsExpanded(false);
            }
        }
        
        protected virtual void OnThirdOptionChecked(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) {
            if (this.suppressEvents) {
                return;
            }
            this.model.IsSelectable(e.Arg == TFlex.Dialogs.CheckState.Checked);
        }
        
        /// <summary>
        /// Заполняет контролы данными
        /// </summary>
        protected virtual void SyncControlStates() {
            // Raised first and cleared in finally, so an exception from the model still lets the
            // handlers run again afterwards.
            this.suppressEvents = true;
            try {
                // Null checks let this run before BuildLayout, when no controls exist yet; each
                // missing control is simply skipped.
                if ((this.mainToggle != null)) {
                    this.mainToggle.IsChecked = this.model.IsEnabled();
                }
                if ((this.firstOption != null)) {
                    this.firstOption.IsChecked = this.model.IsExpanded();
                }
                if ((this.thirdOption != null)) {
                    this.thirdOption.IsChecked = this.model.IsSelectable();
                }
            }
            finally {
                this.suppressEvents = false;
            }
        }
        
        protected A.RatioCollection CreateRangeSettings() {
            // Two ratios, 0.8 and 0.2, summing to 1, used for the range editor built in
            // CreateOptionsFrame.
            A.RatioCollection ratios = new A.RatioCollection(2);
            ratios.Add(new A.Ratio(0.8));
            ratios.Add(new A.Ratio(0.2));
            return ratios;
        }
    }
}
