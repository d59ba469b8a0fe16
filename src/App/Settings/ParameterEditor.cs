/*
 * Builds a settings window that edits seven numeric parameters in three framed groups beside a
 * drawing preview, and redraws the preview from the current values. The constructor creates the
 * settings object, the window and a CommandBinder wired to three handlers of this class. It then
 * builds the field groups and the preview, hooks the preview and lays everything out. Edits reach
 * UpdateGrid through the binder's callbacks, and UpdateGrid packs every bound value, plus the
 * highlighted name, into a snapshot for the preview. PropertyChanged reports button clicks, using
 * a fixed name until Confirm is called.
 */
namespace App.Settings {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using A;
    using a;
    using E;
    using k;
    using App.Settings.Localization;
    using m;
    using TFlex.Dialogs;
    using TFlex.Model;
    using NamedValue = k.NamedValue;

    public class ParameterEditor : INotifyPropertyChanged {
        /// <summary>
        /// The order of these steps matters: propertyGridManager must exist before CreateControls
        /// registers fields with it, and CreateControls must create Grid before InitializeButtons
        /// hooks it and InitializeParametersControl places it in the layout.
        /// </summary>
        public ParameterEditor() {
            GridParameters = new DialogSettings();
            Window = new ControlsWindowForm(StringTable.GetString6()) {
                Caption = CommandLabels.FB(),
            };
            propertyGridManager = new CommandBinder(propertyGrid_OnValueChanged, propertyGrid_PropertyEditingFinished, PropertyBtnClick);
            CreateControls();
            InitializeButtons();
            Window.Controls.Add(InitializeParametersControl());

        }

        void CreateControls() {
            // The third argument is 3 here and 2 for the other two groups, which matches the
            // number of bindings each group receives below.
            gridGroup1 = new ItemBindingSet(
                new RowFactory(),
                CommandBinder.a(),
                3,
                CommandBinder.C());
            // Each AddParameterField call writes its BoundItem into the ref field, which is how
            // FirstRow to SeventhRow get their values. All seven fields start from Parameter
            // objects holding 0.0.
            gridGroup1.A(new Binding[] {
                propertyGridManager.AddParameterField(CommandLabels.B(), CommandLabels.Fh(),
                    _spacingParameter,
                    new ItemData(StringTable.GetString7(), StringTable.GetString8()), ref spacingValueProperty),
                propertyGridManager.AddParameterField(CommandLabels.aW(), CommandLabels.FA(),
                    _toleranceParameter,
                    new ItemData(StringTable.GetString9(), StringTable.GetString10()), ref toleranceToSpacingValueProperty),
                propertyGridManager.AddParameterField(CommandLabels.BV(), CommandLabels.FG(),
                    _offsetParameter,
                    new ItemData(StringTable.GetString11(), StringTable.GetString12()), ref offsetValueProperty)
                });
            gridGroup2 = new ItemBindingSet(
                new RowFactory(), CommandBinder.a(), 2, CommandBinder.C());
            gridGroup2.A(new Binding[] {
                propertyGridManager.AddParameterField(CommandLabels.CU(), CommandLabels.Fh(),
                    _toleranceAxisXParameter,
                    new ItemData(StringTable.GetString13(), StringTable.GetString14()), ref toleranceAxisXValueProperty),
                propertyGridManager.AddParameterField(CommandLabels.cT(), CommandLabels.FA(),
                    _toleranceToXPointParameter,
                    new ItemData(StringTable.GetString15(), StringTable.GetString16()), ref toleranceToXPointValueProperty)
                });
            gridGroup3 = new ItemBindingSet(
                new RowFactory(),
                CommandBinder.a(),
                2,
                CommandBinder.C());
            gridGroup3.A(new Binding[] {
                propertyGridManager.AddParameterField(CommandLabels.DB(), CommandLabels.GB(),
                    _toleranceAxisYParameter,
                    new ItemData(StringTable.GetString17(), StringTable.GetString18()), ref toleranceAxisYValueProperty),
                propertyGridManager.AddParameterField(CommandLabels.dJ(), CommandLabels.jz(),
                    _toleranceToYPointParameter,
                    new ItemData(StringTable.GetString19(), StringTable.GetString20()), ref toleranceToYPointValueProperty)
                });

            // Applies the same five settings to every BoundItem key the manager holds, so a field
            // must be registered above this loop to receive them.
            foreach (var prop in propertyGridManager.aX.Keys.OfType<BoundItem>()) {
                prop.B(0.0);
                prop.A(1.0);
                prop.B(true);
                prop.A(CommandLabels.by());
                prop.a(false);
            }

            // Grid starts with an empty value array, and values reach it only through UpdateGrid.
            Grid = new DrawingView(AppPaths.BMC + GridParameters.BMh, GridParameters.A(), Array.Empty<NamedValue>());
        }

        void InitializeButtons() {
            // ExtendedButtonClick only calls UpdateGrid, so this registration pushes the current
            // values to the preview when the handler fires.
            Grid.AddLoadedHandler(ExtendedButtonClick);
        }

        private void ExtendedButtonClick(object sender, RoutedEventArgs e) {
            UpdateGrid();
        }
        /// <summary>
        /// The locals shadow the fields of the same names, so this. is needed to reach the
        /// ItemBindingSets. The result puts the preview in row 0 and, in row 1, a grid that stacks
        /// the three framed groups in its rows 0 to 2.
        /// </summary>
        private GridControl InitializeParametersControl() {
            var mainControl = new GridControl(StringTable.GetString21(), 2, 1);
            var gridGroup1 = new FrameControl {
                HeaderText = CommandLabels.FD()
            };
            gridGroup1.Children.Add(this.gridGroup1.A());
            var gridGroup2 = new FrameControl {
                HeaderText = CommandLabels.C()
            };
            gridGroup2.Children.Add(this.gridGroup2.A());
            var gridGroup3 = new FrameControl {
                HeaderText = CommandLabels.jx()
            };
            gridGroup3.Children.Add(this.gridGroup3.A());
            var previewGrid = new GridControl(StringTable.GetString22(), 1, 1);
            previewGrid.SetControl(0, 0, Grid.GetControl());
            var parametersGrid = new GridControl(StringTable.GetString23(), 3, 1);
            parametersGrid.SetControl(0, 0, gridGroup1);
            parametersGrid.SetControl(1, 0, gridGroup2);
            parametersGrid.SetControl(2, 0, gridGroup3);
            mainControl.SetControl(0, 0, previewGrid);
            mainControl.SetControl(1, 0, parametersGrid);
            return mainControl;
        }
        void Notify(string propName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
        /// <summary>
        /// The highlight is cleared first, so a sender that is not a BoundItem leaves nothing
        /// highlighted and skips the redraw. The cast to ItemData is direct and throws if the item
        /// holds another type, and a null name becomes an empty string before it is highlighted.
        /// </summary>
        void propertyGrid_OnValueChanged(object sender, EventArgs e) {
            GridParameters.ClearHighlighted();
            if (sender is BoundItem item) {
                string parameterName = ((ItemData)item.H()).GetName() ?? string.Empty;
                GridParameters.SetHighlighted(parameterName);
                UpdateGrid();
            }
        }
        /// <summary>
        /// Unlike the value-changed handler, this always redraws, with the highlight cleared,
        /// before the item itself is handled.
        /// </summary>
        void propertyGrid_PropertyEditingFinished(object sender, EventArgs e) {
            GridParameters.ClearHighlighted();
            UpdateGrid();
            if (sender is BoundItem item) {
                item.G();
            }
        }
        /// <summary>
        /// Until Confirm sets isConfirmed, every click raises PropertyChanged with the same fixed
        /// name from the string table. After that, it raises the clicked parameter's own property
        /// name, and nothing shown resets the flag.
        /// </summary>
        void PropertyBtnClick(object sender, EventArgs e) {
            if (sender is BoundItem item
                && item.H() is ItemData parameter) {
                if (!isConfirmed) {
                    this.Notify(StringTable.GetString24());
                    return;
                }

                this.Notify( parameter.GetPropertyName());
            }
        }

        bool isConfirmed;
        CommandBinder propertyGridManager;
        ItemBindingSet gridGroup1;
        ItemBindingSet gridGroup2;
        ItemBindingSet gridGroup3;
        /// <summary>
        /// Holds the highlighted parameter name between handlers and supplies the values used to
        /// build Grid and each snapshot.
        /// </summary>
        DialogSettings GridParameters;

        public ControlsWindowForm Window { get; set; }

        public DrawingView Grid { get; private set; }

        /// <summary>
        /// Gives public read access to the BoundItem that AddParameterField writes; the constructor
        /// fills it by running CreateControls.
        /// </summary>
        public BoundItem FirstRow {
            get => spacingValueProperty;
            private set => spacingValueProperty = value;
        }
        BoundItem spacingValueProperty;

        public BoundItem SecondRow {
            get => toleranceToSpacingValueProperty;
            private set => toleranceToSpacingValueProperty = value;
        }
        BoundItem toleranceToSpacingValueProperty;

        public BoundItem ThirdRow {
            get => offsetValueProperty;
            private set => offsetValueProperty = value;
        }
        BoundItem offsetValueProperty;

        public BoundItem FourthRow {
            get => toleranceAxisXValueProperty;
            private set => toleranceAxisXValueProperty = value;
        }
        BoundItem toleranceAxisXValueProperty;

        public BoundItem FifthRow {
            get => toleranceToXPointValueProperty;
            private set => toleranceToXPointValueProperty = value;
        }
        BoundItem toleranceToXPointValueProperty;

        public BoundItem SixthRow {
            get => toleranceAxisYValueProperty;
            private set => toleranceAxisYValueProperty = value;
        }
        BoundItem toleranceAxisYValueProperty;

        public BoundItem SeventhRow {
            get => toleranceToYPointValueProperty;
            private set => toleranceToYPointValueProperty = value;
        }
        BoundItem toleranceToYPointValueProperty;


        public event PropertyChangedEventHandler PropertyChanged;

        public void Confirm() {
            isConfirmed = true;
        }


        Parameter _spacingParameter = new Parameter(0.0);
        Parameter _toleranceParameter = new Parameter(0.0);
        Parameter _offsetParameter = new Parameter(0.0);

        Parameter _toleranceAxisXParameter = new Parameter(0.0);
        Parameter _toleranceToXPointParameter = new Parameter(0.0);

        Parameter _toleranceAxisYParameter = new Parameter(0.0);
        Parameter _toleranceToYPointParameter = new Parameter(0.0);

        /// <summary>
        /// Rebuilds the whole value list on each call instead of only the changed field. The first
        /// entry carries the highlighted name. After it, every BoundItem key whose data is an
        /// ItemData adds its name and numeric value, and other keys are skipped. With only the
        /// seven fields registered, the snapshot has eight entries. The NumericValue cast is
        /// direct, so a binding that holds another value type throws.
        /// </summary>
        void UpdateGrid() {
            var gridParameter = new System.Collections.Generic.List<NamedValue>{
                new NamedValue(StringTable.GetString25(), GridParameters.GetHighlighted())
            };

            for (var index = 0; index < propertyGridManager.aX.Keys.Count; index++) {
                var item = propertyGridManager.aX.Keys.ElementAt(index);
                if (!(item is BoundItem property)) {
                    continue;
                }

                if (!(property.H() is ItemData parameter)) {
                    continue;
                }

                var propertyValue = ((NumericValue) propertyGridManager.aX[property].B()).A().Value;
                gridParameter.Add(new NamedValue(parameter.GetName(), propertyValue));
            }

            // The snapshot is applied and the document's changes are applied and ended before the
            // view redraws, so the redraw sees the new values.
            Grid.ApplySnapshot(new ParameterSnapshot(GridParameters.A(), gridParameter.ToArray()));
            Grid.GetDocument().ApplyChanges();
            Grid.GetDocument().EndChanges();
            Grid.Redraw();
        }

    }
}
