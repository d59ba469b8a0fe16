/*
 * Builds a settings tab for three rod connection options, each shown as a checkbox in the top row
 * of a four-row, three-column grid with a full-width parameter frame beneath it. Build must run
 * before the tab is used: it creates the grid, toggles and panels, wires the handlers, and then
 * syncs everything from the model. Each checkbox writes the AutoScale flag of one model part
 * (Width, SecondRod or Height). When that part raises PropertyChanged, the editor turns the
 * matching frame row on or off. RefreshToggles pushes model state back into the controls while
 * IsUpdating is set, so the handlers return early on any events those writes raise.
 */
using System;
using System.ComponentModel;
using App.Strings;
using RodConnectionCommands;
using RodConnections;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    public class RodConnectionEditor
    {
        /// <summary>
        /// May be null; every use is null-guarded, so with no model the panels receive null parts
        /// and RefreshToggles does nothing.
        /// </summary>
        private readonly RodConnectionViewModel _model;
        private readonly string _title;
        private readonly A.Connections.ParameterBinder _main;

        /// <summary>
        /// Four rows by three columns: row 0 holds the toggles and rows 1 to 3 hold the frames, and
        /// those row numbers are the ids passed to SetControlState.
        /// </summary>
        protected GridControl Grid;
        /// <summary>
        /// True only inside RefreshToggles; every handler returns at once while it is set.
        /// </summary>
        protected bool IsUpdating;

        private Tab _tab;

        private ToggleControl _toggleIndent;
        private ToggleControl _toggleNotching;
        private ToggleControl _toggleBoltedGusset;

        private Connections.ParameterPanel _indentSettings;
        private Connections.ParameterPanel _notchingSettings;
        private Connections.ParameterPanel _boltedGussetSettings;

        private FrameControl _indentFrame;
        private FrameControl _notchingFrame;
        private FrameControl _boltedGussetFrame;

        /// <summary>
        /// Null until Build runs, which assigns it once.
        /// </summary>
        public Tab Page
        {
            get { return _tab; }
            private set { _tab = value; }
        }

        /// <summary>The tab, under the profile window's name.</summary>
        public Tab Tab => Page;

        public RodConnectionEditor(A.Connections.ParameterBinder main, RodConnectionViewModel model)
        {
            _main = main;
            _model = model;
            // The same resource string labels the tab and prefixes each frame's caption.
            _title = UiStrings.StringResource65;
        }

        /// <summary>
        /// Order matters: the grid must exist before CreateToggles places controls in it, and the
        /// toggles must exist before handlers attach. RefreshToggles runs last so the initial
        /// checkbox and row states match the model. A second call builds a new grid and subscribes
        /// the model handlers again.
        /// </summary>
        public void Build()
        {
            InitializeComponent();
            CreateToggles();
            SubscribeToChanges();
            RefreshToggles();

            Page = new Tab
            {
                Control = Grid
            };

            Page.Control.Label = _title;
        }

        /// <summary>
        /// Ratios sum to 1.0, giving the three toggle columns nearly equal widths.
        /// </summary>
        private void InitializeComponent()
        {
            Grid = new GridControl();

            Grid.SetDimensions(4, 3);
            Grid.WidthRatios[0] = 0.33;
            Grid.WidthRatios[1] = 0.33;
            Grid.WidthRatios[2] = 0.34;
        }

        private void CreateToggles()
        {
            // Each toggle gets a fresh GUID string as its identifier so names cannot clash; a null
            // resource label falls back to the string table entry.
            _toggleIndent = new ToggleControl(Guid.NewGuid().ToString(), UiStrings.StringResource62 ?? StringTable.GetString86(), ToggleControlType.Checkbox)
            {
                HorizontalAlignment = HorizontalAlignment.Left
            };

            _toggleNotching = new ToggleControl(Guid.NewGuid().ToString(), UiStrings.StringResource63 ?? StringTable.GetString86(), ToggleControlType.Checkbox)
            {
                HorizontalAlignment = HorizontalAlignment.Left
            };

            _toggleBoltedGusset = new ToggleControl(Guid.NewGuid().ToString(), UiStrings.StringResource64 ?? StringTable.GetString86(), ToggleControlType.Checkbox)
            {
                HorizontalAlignment = HorizontalAlignment.Left
            };

            Grid.SetControl(0, 0, _toggleIndent);
            Grid.SetControl(0, 1, _toggleNotching);
            Grid.SetControl(0, 2, _toggleBoltedGusset);

            // Each panel binds to one model part; with a null model the part passed is null.
            _indentSettings = new Connections.ParameterPanel(_main, StringTable.GetString502(), _model?.Width);
            _notchingSettings = new Connections.ParameterPanel(_main, StringTable.GetString503(), _model?.SecondRod);
            _boltedGussetSettings = new Connections.ParameterPanel(_main, StringTable.GetString504(), _model?.Height);

            // Each caption is the shared title followed by a per-frame suffix from the string
            // table.
            _indentFrame = Q.FrameFactory.A(UiStrings.StringResource65 + StringTable.GetString505(), new BaseControl[] { _indentSettings.Control });
            _notchingFrame = Q.FrameFactory.A(UiStrings.StringResource65 + StringTable.GetString506(), new BaseControl[] { _notchingSettings.Control });
            _boltedGussetFrame = Q.FrameFactory.A(UiStrings.StringResource65 + StringTable.GetString507(), new BaseControl[] { _boltedGussetSettings.Control });

            // Each frame spans all three columns of its row, under the toggle row.
            Grid.SetControl(1, 0, _indentFrame);
            Grid.SetColumnSpan(1, 0, 3);

            Grid.SetControl(2, 0, _notchingFrame);
            Grid.SetColumnSpan(2, 0, 3);

            Grid.SetControl(3, 0, _boltedGussetFrame);
            Grid.SetColumnSpan(3, 0, 3);
        }

        /// <summary>
        /// Toggle handlers always attach, but a model handler attaches only when its part exists.
        /// </summary>
        private void SubscribeToChanges()
        {
            _toggleIndent.CheckedChanged += OnToggleIndentChanged;
            _toggleNotching.CheckedChanged += OnToggleNotchingChanged;
            _toggleBoltedGusset.CheckedChanged += OnToggleBoltedGussetChanged;

            if (_model?.Width != null)
            {
                _model.Width.PropertyChanged += OnIndentPropertyChanged;
            }

            if (_model?.SecondRod != null)
            {
                _model.SecondRod.PropertyChanged += OnNotchingPropertyChanged;
            }

            if (_model?.Height != null)
            {
                _model.Height.PropertyChanged += OnBoltedGussetPropertyChanged;
            }
        }

        /// <summary>
        /// Ignores which property changed and re-reads AutoScale to enable or disable row 1;
        /// senders that are not RodDimensionsModel are skipped.
        /// </summary>
        private void OnIndentPropertyChanged(object obj, PropertyChangedEventArgs e)
        {
            if (IsUpdating) return;

            if (obj is RodDimensionsModel)
            {
                var ms = obj as RodDimensionsModel;
                if (ms != null)
                {
                    SetControlState(1, ms.AutoScale);
                }
            }
        }

        /// <summary>
        /// The id is the grid row: 1, 2 and 3 hold the indent, notching and bolted gusset frames
        /// placed in CreateToggles.
        /// </summary>
        private void SetControlState(int id, bool isEnabled)
        {
            var controlName = id;
            H.GridCheckHelper.SetRowEnabled(Grid, controlName, isEnabled);
        }

        /// <summary>
        /// Only Checked maps to true; every other state, indeterminate included, writes false.
        /// </summary>
        private void OnToggleIndentChanged(object sender, CheckedChangedEventArgs arg)
        {
            if (IsUpdating) return;

            if (_model?.Width != null)
            {
                _model.Width.AutoScale = arg.Arg == CheckState.Checked;
            }
        }

        /// <summary>
        /// Same pattern as the indent handler, driving row 2 from SecondRod.
        /// </summary>
        private void OnNotchingPropertyChanged(object obj, PropertyChangedEventArgs e)
        {
            if (IsUpdating) return;

            if (obj is RodDimensionsModel)
            {
                var ms = obj as RodDimensionsModel;
                if (ms != null)
                {
                    SetControlState(2, ms.AutoScale);
                }
            }
        }

        private void OnToggleNotchingChanged(object sender, CheckedChangedEventArgs arg)
        {
            if (IsUpdating) return;

            if (_model?.SecondRod != null)
            {
                _model.SecondRod.AutoScale = arg.Arg == CheckState.Checked;
            }
        }

        /// <summary>
        /// Same pattern, driving row 3 from Height.
        /// </summary>
        private void OnBoltedGussetPropertyChanged(object obj, PropertyChangedEventArgs e)
        {
            if (IsUpdating) return;

            if (obj is RodDimensionsModel)
            {
                var ms = obj as RodDimensionsModel;
                if (ms != null)
                {
                    SetControlState(3, ms.AutoScale);
                }
            }
        }

        private void OnToggleBoltedGussetChanged(object sender, CheckedChangedEventArgs arg)
        {
            if (IsUpdating) return;

            if (_model?.Height != null)
            {
                _model.Height.AutoScale = arg.Arg == CheckState.Checked;
            }
        }

        /// <summary>
        /// Returns early if already updating, so it cannot re-enter itself. A missing part counts
        /// as AutoScale false, leaving its checkbox cleared and its row disabled.
        /// </summary>
        public void RefreshToggles()
        {
            if (IsUpdating) return;
            if (_model == null) return;

            IsUpdating = true;
            try
            {
                _toggleIndent.CheckState = (_model.Width?.AutoScale ?? false) ? CheckState.Checked : CheckState.Unchecked;
                _toggleNotching.CheckState = (_model.SecondRod?.AutoScale ?? false) ? CheckState.Checked : CheckState.Unchecked;
                _toggleBoltedGusset.CheckState = (_model.Height?.AutoScale ?? false) ? CheckState.Checked : CheckState.Unchecked;

                SetControlState(1, _model.Width?.AutoScale ?? false);
                SetControlState(2, _model.SecondRod?.AutoScale ?? false);
                SetControlState(3, _model.Height?.AutoScale ?? false);

                _indentSettings?.RefreshInputs();
                _notchingSettings?.RefreshInputs();
                _boltedGussetSettings?.RefreshInputs();
            }
            finally
            {
                // Runs even if a panel refresh throws, so the handlers are not left muted.
                IsUpdating = false;
            }
        }
    }
}
