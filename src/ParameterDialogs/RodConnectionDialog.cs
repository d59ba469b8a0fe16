/*
 * Builds the editing panel for one rod-connection notch and keeps it in step with a
 * ConnectionModel in both directions. The constructor creates the selector groups, two toggles, a
 * notch table and six numeric entries, wires their events and stacks them in MainGrid. Each user
 * handler writes into the model, recomputes Connection.AKTyp through GetNotchType and calls
 * RefreshUi. RefreshUi copies model values back into the controls while isUpdating is set, so any
 * change events those copies raise are ignored by the guarded handlers. Numeric edits flow the
 * other way, through OnParameterChanged into the six Connection fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Strings;
using WELBETOR.RalreRio.Plugins.RodsConnections;
using WELBETOR.RalreRio.Plugins.RodsConnections.Commands.IK;
using RodConnections;
using TFlex.Dialogs;
using TFlex.Model;
using HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment;
using Orientation = System.Windows.Controls.Orientation;

namespace ParameterDialogs
{

    public class RodConnectionDialog
    {
        private GridControl mainGrid;

        private ConnectionModel model;

        private OrientationPage orientationPage;

        private GridControl priorityGrid;

        private StaticTextControl priorityLabel;

        private RadioPanel<Priority> priorityPanel;

        private GridControl statusGrid;

        private StaticTextControl statusLabel;

        private RadioPanel<Status> statusPanel;

        private GridControl toggleGrid;

        private StaticTextControl toggleLabel;

        private ToggleControl firstToggle;

        private ToggleControl secondToggle;

        /// <summary>
        /// Holds the full notch list built once in CreateNotches; the table is only ever given the
        /// subset that FilterNotches picks for the current Mode.
        /// </summary>
        private List<Ausklinkung> notches;

        private AusklinkungTable notchTable;

        private NativeControl notchTableControl;

        private A.Connections.ParameterBinder binder;

        private a.ControlBuilder builder;

        private a.ParameterBinding2 firstBinding;

        private a.ParameterBinding2 secondBinding;

        private a.ParameterBinding2 radiusBinding;

        private a.ParameterBinding2 diameterBinding;

        private a.ParameterBinding2 angleBinding;

        private a.ParameterBinding2 dimensionBinding;

        private FrameControl tableFrame;

        private FrameControl parametersFrame;

        /// <summary>
        /// True only while RefreshUi is copying the model into the controls; the guarded handlers
        /// return early while it is set.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Fixed at construction; decides whether the dimension entry is shown, both in
        /// CreateParameters and on every UpdateVisibility.
        /// </summary>
        private bool showDimension;

        /// <summary>
        /// Backing values for the six numeric entries, all starting at 0; OnParameterChanged reads
        /// them through the public properties, so a replaced instance is the one read.
        /// </summary>
        private Parameter dimensionParameter = new Parameter(0.0);

        private Parameter angleParameter = new Parameter(0.0);

        private Parameter diameterParameter = new Parameter(0.0);

        private Parameter radiusParameter = new Parameter(0.0);

        private Parameter secondParameter = new Parameter(0.0);

        private Parameter firstParameter = new Parameter(0.0);

        public RodConnectionDialog(ConnectionModel model, bool showDimension = false)
        {
            // The binder must exist first because CreateParameters registers every entry through
            // it; RefreshBinding and OnParameterChanged are handed to it as its two callbacks.
            binder = new A.Connections.ParameterBinder(null, RefreshBinding, OnParameterChanged);
            this.model = model;
            this.showDimension = showDimension;
            // The notches are created before FilterNotches runs below, which would otherwise
            // enumerate a null list.
            CreateNotches();
            CreateOrientationPage();
            CreatePriorityPanel();
            CreateStatusPanel();
            CreateToggles();
            CreateNotchTable();
            CreateParameters();
            // Events are hooked only after every control they attach to exists, and before
            // FilterNotches and RefreshUi load the table and copy the model into the controls.
            SubscribeEvents();
            FilterNotches();
            RefreshUi();
            // The grid is assembled last, once every panel is filled; its rows from top to bottom
            // are orientation, priority, status, toggles, notch table and numeric entries.
            MainGrid = new GridControl
            {
                RowCount = 6,
                ColumnCount = 1
            };
            MainGrid.SetControl(0, 0, orientationPage.grid);
            MainGrid.SetControl(1, 0, priorityGrid);
            MainGrid.SetControl(2, 0, statusGrid);
            MainGrid.SetControl(3, 0, toggleGrid);
            MainGrid.SetControl(4, 0, tableFrame);
            MainGrid.SetControl(5, 0, parametersFrame);
        }

        public GridControl MainGrid
        {
            get { return mainGrid; }
            private set { mainGrid = value; }
        }

        public Parameter DimensionParameter
        {
            get { return dimensionParameter; }
            set { dimensionParameter = value; }
        }

        public Parameter AngleParameter
        {
            get { return angleParameter; }
            set { angleParameter = value; }
        }

        public Parameter DiameterParameter
        {
            get { return diameterParameter; }
            set { diameterParameter = value; }
        }

        public Parameter RadiusParameter
        {
            get { return radiusParameter; }
            set { radiusParameter = value; }
        }

        public Parameter SecondParameter
        {
            get { return secondParameter; }
            set { secondParameter = value; }
        }

        public Parameter FirstParameter
        {
            get { return firstParameter; }
            set { firstParameter = value; }
        }

        /// <summary>
        /// Copies all six values on every call, not only the edited one; UpdateParameters performs
        /// the same mapping in the opposite direction.
        /// </summary>
        private void OnParameterChanged(object obj, EventArgs e)
        {
            model.Connection.AKe1 = FirstParameter.Value;
            model.Connection.AKe2 = SecondParameter.Value;
            model.Connection.AKr = RadiusParameter.Value;
            model.Connection.AKd = DiameterParameter.Value;
            model.Connection.AKa = AngleParameter.Value;
            model.Connection.AKdl = DimensionParameter.Value;
        }

        private void RefreshBinding(object obj, EventArgs e)
        {
            // A sender that isn't a ParameterBinding2, or a null sender, makes the cast yield
            // null, and the update is skipped.
            var binding = obj as a.ParameterBinding2;
            binding?.Update();
        }

        private void SubscribeEvents()
        {
            orientationPage.Changed += OnUnitSystemChanged;
            firstToggle.CheckedChanged += OnFirstToggleChanged;
            secondToggle.CheckedChanged += OnSecondToggleChanged;
            priorityPanel.Changed += OnPriorityChanged;
            statusPanel.Changed += OnStatusChanged;
            notchTable.AusklinkungSelected += OnNotchSelected;
        }

        private void OnStatusChanged(object obj, Status e)
        {
            if (isUpdating)
            {
                return;
            }

            // The new state changes which of the diameter and radius entries UpdateVisibility
            // shows; the notch type is recomputed once RefreshUi has finished.
            model.State = e;
            RefreshUi();
            model.Connection.AKTyp = GetNotchType();
        }

        private void OnSecondToggleChanged(object obj, CheckedChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // An Arg of 0 counts as switched on. Switching this toggle off hides the second entry
            // and checks the first toggle, so the controls never show both toggles cleared.
            model.IsActive = e.Arg == 0;
            if (model.IsActive)
            {
                binder.SetVisible(secondBinding, model.IsActive);
            }
            else
            {
                binder.SetVisible(secondBinding, model.IsActive);
                firstToggle.IsChecked = true;
            }

            model.Connection.AKTyp = GetNotchType();
        }

        private void OnFirstToggleChanged(object obj, CheckedChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // Same rule as the second toggle, mirrored: when IsEnabled goes off, the first entry
            // is hidden and the second toggle is checked.
            model.IsEnabled = e.Arg == 0;
            if (model.IsEnabled)
            {
                binder.SetVisible(firstBinding, model.IsEnabled);
            }
            else
            {
                binder.SetVisible(firstBinding, model.IsEnabled);
                secondToggle.IsChecked = true;
            }

            model.Connection.AKTyp = GetNotchType();
        }

        /// <summary>
        /// Reconfigures the dialog for the unit system chosen on the orientation page. Metric shows
        /// the priority selector and enables the notch table, while the toggles and most entries
        /// are locked. Any other system shows the status selector and toggles and disables the
        /// table. Unlike the other handlers, this one doesn't check isUpdating.
        /// </summary>
        private void OnUnitSystemChanged(object obj, UnitSystem e)
        {
            model.Details = e;
            if (model.Details == UnitSystem.Metric)
            {
                binder.SetVisible(secondBinding, false);
                binder.SetEnabled(firstBinding, false);
                binder.SetEnabled(angleBinding, false);
                binder.SetEnabled(diameterBinding, false);
                binder.SetEnabled(radiusBinding, false);
                priorityGrid.IsVisible = true;
                statusGrid.IsVisible = false;
                firstToggle.IsEnabled = false;
                secondToggle.IsEnabled = false;
                notchTable.IsEnabled = true;
                binder.SetEnabled(dimensionBinding, true);
                // In metric mode the priority is derived from the state and the second toggle:
                // Open gives Normal when IsActive is set and Low otherwise, and Closed gives
                // Critical or High in the same way. Any other Status throws.
                switch (model.State)
                {
                    case Status.Open:
                        if (model.IsActive)
                        {
                            priorityPanel.HasValue(Priority.Normal);
                        }
                        else
                        {
                            priorityPanel.HasValue(Priority.Low);
                        }

                        break;
                    case Status.Closed:
                        if (model.IsActive)
                        {
                            priorityPanel.HasValue(Priority.Critical);
                        }
                        else
                        {
                            priorityPanel.HasValue(Priority.High);
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                priorityGrid.IsVisible = false;
                statusGrid.IsVisible = true;
                binder.SetEnabled(firstBinding, true);
                binder.SetEnabled(angleBinding, true);
                binder.SetEnabled(diameterBinding, true);
                binder.SetEnabled(radiusBinding, true);
                model.IsEnabled = true;
                secondToggle.IsEnabled = true;
                firstToggle.IsEnabled = true;
                notchTable.IsEnabled = false;
                binder.SetEnabled(dimensionBinding, true);
                // This is the reverse mapping: Low or Normal select Open, and High or Critical
                // select Closed. ApplyMode then resets both toggle flags to the pattern for that
                // priority.
                if (model.Mode == Priority.Low || model.Mode == Priority.Normal)
                {
                    statusPanel.HasValue(Status.Open);
                }

                if (model.Mode == Priority.High || model.Mode == Priority.Critical)
                {
                    statusPanel.HasValue(Status.Closed);
                }

                ApplyMode(model.Mode);
            }

            // The type is recomputed before RefreshUi so that it uses the flags set just above.
            model.Connection.AKTyp = GetNotchType();
            RefreshUi();
        }

        private void OnNotchSelected(object obj, Ausklinkung e)
        {
            if (isUpdating)
            {
                return;
            }

            // The model takes a clone of the selected row. AKe2 is then set equal to AKe1, and
            // AKTyp is replaced with the value from the dialog's own state instead of the value
            // stored on the row.
            model.Connection = e.Clone();
            model.Connection.AKe2 = model.Connection.AKe1;
            model.Connection.AKTyp = GetNotchType();
            RefreshUi();
        }

        /// <summary>
        /// Public so that a caller can resync the controls after changing the model directly. A
        /// nested call returns at once. There is no try/finally, so if an Update step throws,
        /// isUpdating stays true and every guarded handler returns early from then on.
        /// </summary>
        public void RefreshUi()
        {
            if (isUpdating)
            {
                return;
            }

            isUpdating = true;
            UpdateSelectors();
            UpdateParameters();
            UpdateToggles();
            UpdateVisibility();
            isUpdating = false;
        }

        private void UpdateSelectors()
        {
            priorityPanel.HasValue(model.Mode);
            orientationPage.SelectValue(model.Details);
            statusPanel.HasValue(model.State);
        }

        /// <summary>
        /// The toggles only mirror the model flags here; any CheckedChanged events this raises are
        /// ignored because isUpdating is set.
        /// </summary>
        private void UpdateToggles()
        {
            firstToggle.IsChecked = model.IsEnabled;
            secondToggle.IsChecked = model.IsActive;
        }

        /// <summary>
        /// In metric mode, the notch type is the numeric Priority value. Otherwise Open or Closed
        /// status combined with the toggles gives a code: Open with both toggles gives 2, only the first
        /// gives 1, only the second gives 6. Closed gives 4, 3 and 5 in the same order. Every other
        /// combination gives 0.
        /// </summary>
        private int GetNotchType()
        {
            if (model.Details == UnitSystem.Metric)
            {
                return (int)model.Mode;
            }

            if (model.State == Status.Open)
            {
                if (model.IsEnabled && model.IsActive)
                {
                    return 2;
                }

                if (model.IsEnabled)
                {
                    return 1;
                }

                if (model.IsActive)
                {
                    return 6;
                }
            }

            if (model.State == Status.Closed)
            {
                if (model.IsEnabled && model.IsActive)
                {
                    return 4;
                }

                if (model.IsEnabled)
                {
                    return 3;
                }

                if (model.IsActive)
                {
                    return 5;
                }
            }

            return 0;
        }

        /// <summary>
        /// The first entry is shown in every case. The angle entry's visibility is never changed
        /// here, and the dimension entry follows showDimension whatever the mode or state.
        /// </summary>
        private void UpdateVisibility()
        {
            binder.SetVisible(firstBinding, true);
            if (model.Details == UnitSystem.Metric)
            {
                // In metric mode the priority alone picks diameter or radius, and the second entry
                // stays hidden even when IsActive is set.
                if (model.Mode == Priority.Low || model.Mode == Priority.Normal)
                {
                    binder.SetVisible(diameterBinding, true);
                    binder.SetVisible(radiusBinding, false);
                    binder.SetVisible(secondBinding, false);
                }
                else if (model.Mode == Priority.High || model.Mode == Priority.Critical)
                {
                    binder.SetVisible(diameterBinding, false);
                    binder.SetVisible(radiusBinding, true);
                    binder.SetVisible(secondBinding, false);
                }
            }
            else if (model.State == Status.Open)
            {
                binder.SetVisible(diameterBinding, true);
                binder.SetVisible(radiusBinding, false);
                if (model.IsActive)
                {
                    binder.SetVisible(secondBinding, true);
                }
                else
                {
                    binder.SetVisible(secondBinding, false);
                }
            }
            else if (model.State == Status.Closed)
            {
                binder.SetVisible(diameterBinding, false);
                binder.SetVisible(radiusBinding, true);
                if (model.IsActive)
                {
                    binder.SetVisible(secondBinding, true);
                }
                else
                {
                    binder.SetVisible(secondBinding, false);
                }
            }

            if (showDimension)
            {
                binder.SetVisible(dimensionBinding, true);
                return;
            }

            binder.SetVisible(dimensionBinding, false);
        }

        /// <summary>
        /// Copies the six Connection fields into the entries, the reverse of OnParameterChanged;
        /// RefreshUi calls it with isUpdating set.
        /// </summary>
        private void UpdateParameters()
        {
            firstBinding.SetValue(model.Connection.AKe1);
            secondBinding.SetValue(model.Connection.AKe2);
            radiusBinding.SetValue(model.Connection.AKr);
            diameterBinding.SetValue(model.Connection.AKd);
            angleBinding.SetValue(model.Connection.AKa);
            dimensionBinding.SetValue(model.Connection.AKdl);
        }

        private void OnPriorityChanged(object obj, Priority e)
        {
            if (isUpdating)
            {
                return;
            }

            // The order matters: ApplyMode sets the toggle flags, FilterNotches reloads the table
            // for the new Mode, and GetNotchType reads both before RefreshUi shows the result.
            model.Mode = e;
            ApplyMode(e);
            FilterNotches();
            model.Connection.AKTyp = GetNotchType();
            RefreshUi();
        }

        /// <summary>
        /// IsEnabled is always turned on. Normal and Critical also turn IsActive on, while Low and
        /// High turn it off. An undefined enum value throws.
        /// </summary>
        private void ApplyMode(Priority mode)
        {
            switch (mode)
            {
                case Priority.Low:
                    model.IsEnabled = true;
                    model.IsActive = false;
                    break;
                case Priority.Normal:
                    model.IsEnabled = true;
                    model.IsActive = true;
                    break;
                case Priority.High:
                    model.IsEnabled = true;
                    model.IsActive = false;
                    break;
                case Priority.Critical:
                    model.IsEnabled = true;
                    model.IsActive = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(StringTable.GetString521(), mode, null);
            }
        }

        private void FilterNotches()
        {
            // A notch is kept when its AKTyp equals the numeric Mode. That is the same number
            // GetNotchType returns in metric mode, so a notch picked there keeps the type it was
            // filtered by.
            var items = notches.Where(MatchesMode);
            notchTable.SetItems(items);
        }

        private void CreateParameters()
        {
            var context = new a.BuildContext();
            builder = new a.ControlBuilder(context, A.Connections.ParameterBinder.GetUnit(), 6, A.Connections.ParameterBinder.GetNumberFormat());
            // Each CreateEntry call fills its binding field through ref. Until this runs, all six
            // binding fields are null, so every handler and Update method that uses them relies on
            // the constructor having called CreateParameters first.
            builder.AddEntries(new A.Connections.BindingEntry[] { binder.CreateEntry(StringTable.GetString116(), string.Empty, FirstParameter, new A.BoxedValue(StringTable.GetString116()), ref firstBinding), binder.CreateEntry(StringTable.GetString117(), string.Empty, SecondParameter, new A.BoxedValue(StringTable.GetString117()), ref secondBinding), binder.CreateEntry(StringTable.GetString112(), string.Empty, RadiusParameter, new A.BoxedValue(StringTable.GetString112()), ref radiusBinding), binder.CreateEntry(StringTable.GetString67(), string.Empty, DiameterParameter, new A.BoxedValue(StringTable.GetString67()), ref diameterBinding), binder.CreateEntry(StringTable.GetString68(), string.Empty, AngleParameter, new A.BoxedValue(StringTable.GetString68()), ref angleBinding), binder.CreateEntry(StringTable.GetString522(), string.Empty, DimensionParameter, new A.BoxedValue(StringTable.GetString523()), ref dimensionBinding) });
            // The dimension entry's visibility is decided here before the first RefreshUi;
            // UpdateVisibility later applies the same showDimension rule.
            binder.SetVisible(dimensionBinding, showDimension);
            parametersFrame = Q.FrameFactory.Create(UiStrings.StringResource19, new BaseControl[] { builder.GetControl() });
        }

        /// <summary>
        /// The label takes the first row. Both toggles sit side by side on the second row, in a
        /// nested two-column grid whose columns size to their content.
        /// </summary>
        private void CreateToggles()
        {
            firstToggle = new ToggleControl
            {
                Type = 0,
                Text = UiStrings.StringResource28,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            secondToggle = new ToggleControl
            {
                Type = 0,
                Text = UiStrings.StringResource46,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            toggleLabel = new StaticTextControl
            {
                Text = UiStrings.StringResource44
            };
            toggleGrid = new GridControl
            {
                RowCount = 2,
                ColumnCount = 1
            };
            toggleGrid.SetControl(0, 0, toggleLabel);
            var togglesRow = new GridControl
            {
                ColumnCount = 2,
                RowCount = 1
            };
            togglesRow.SetControl(0, 0, firstToggle);
            togglesRow.SetControl(0, 1, secondToggle);
            togglesRow.SetAutoWidth(0);
            togglesRow.SetAutoWidth(1);
            toggleGrid.SetControl(1, 0, togglesRow);
        }

        private void CreateNotchTable()
        {
            notchTable = new AusklinkungTable();
            // The WPF table is hosted through a NativeControl named with a fresh GUID string, so
            // each dialog instance gets its own identifier.
            notchTableControl = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(notchTable));
            tableFrame = Q.FrameFactory.Create(UiStrings.StringResource47, new BaseControl[] { notchTableControl });
        }

        private void CreateStatusPanel()
        {
            // Only Open and Closed are offered, which are the two states that OnUnitSystemChanged
            // and GetNotchType handle.
            List<m.ChoiceItem> list = new List<m.ChoiceItem>
        {
            new m.ChoiceItem(Status.Open, UiStrings.StringResource17, string.Empty),
            new m.ChoiceItem(Status.Closed, UiStrings.StringResource33, string.Empty),
        };
            statusLabel = new StaticTextControl
            {
                Text = UiStrings.StringResource36
            };
            statusPanel = new RadioPanel<Status>(list, Orientation.Horizontal, HorizontalAlignment.Center);
            statusGrid = new GridControl
            {
                ColumnCount = 1,
                RowCount = 2,
            };
            statusGrid.SetControl(0, 0, statusLabel);
            statusGrid.SetControl(1, 0, statusPanel.Grid);
        }

        private void CreatePriorityPanel()
        {
            // All four priorities are offered, and ApplyMode and UpdateVisibility each handle
            // exactly these four.
            List<m.ChoiceItem> list = new List<m.ChoiceItem>
        {
            new m.ChoiceItem(Priority.Low, StringTable.GetString524(), string.Empty),
            new m.ChoiceItem(Priority.Normal, StringTable.GetString525(), string.Empty),
            new m.ChoiceItem(Priority.High, StringTable.GetString526(), string.Empty),
            new m.ChoiceItem(Priority.Critical, StringTable.GetString527(), string.Empty),
        };
            priorityLabel = new StaticTextControl
            {
                Text = UiStrings.StringResource18
            };
            priorityPanel = new RadioPanel<Priority>(list, Orientation.Horizontal, HorizontalAlignment.Center);
            priorityGrid = new GridControl
            {
                ColumnCount = 1,
                RowCount = 2,
            };
            priorityGrid.SetControl(0, 0, priorityLabel);
            priorityGrid.SetControl(1, 0, priorityPanel.Grid);
        }

        private void CreateOrientationPage()
        {
            orientationPage = new OrientationPage();
        }

        /// <summary>
        /// Builds the full notch list from 18 string and number pairs, numbered 53 through 70 in
        /// order. Only AKcode and AKNummer are set here. Each notch reaches the list through
        /// ConnectionCalculator.AddNotchCopy, which receives both the new object and the notches
        /// list.
        /// </summary>
        private void CreateNotches()
        {
            notches = new List<Ausklinkung>();
            (string, int)[] array = new (string, int)[18]
            {
            (StringTable.GetString528(), 53),
            (StringTable.GetString529(), 54),
            (StringTable.GetString530(), 55),
            (StringTable.GetString531(), 56),
            (StringTable.GetString532(), 57),
            (StringTable.GetString533(), 58),
            (StringTable.GetString534(), 59),
            (StringTable.GetString535(), 60),
            (StringTable.GetString536(), 61),
            (StringTable.GetString537(), 62),
            (StringTable.GetString538(), 63),
            (StringTable.GetString539(), 64),
            (StringTable.GetString540(), 65),
            (StringTable.GetString541(), 66),
            (StringTable.GetString542(), 67),
            (StringTable.GetString543(), 68),
            (StringTable.GetString544(), 69),
            (StringTable.GetString545(), 70)
            };
            (string, int)[] array2 = array;
            for (var i = 0; i < array2.Length; i++)
            {
                (string, int) tuple = array2[i];
                var code = tuple.Item1;
                var num = tuple.Item2;
                ConnectionCalculator.AddNotchCopy(new Ausklinkung
                {
                    AKcode = code,
                    AKNummer = num
                }, notches);
            }
        }

        /// <summary>
        /// A notch whose AKTyp matches no Priority value never passes this filter and is never
        /// listed.
        /// </summary>
        private bool MatchesMode(Ausklinkung notch)
        {
            return notch.AKTyp == (int)model.Mode;
        }
    }
}
