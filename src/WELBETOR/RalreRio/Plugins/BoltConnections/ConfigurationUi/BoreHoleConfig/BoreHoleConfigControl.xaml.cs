/*
 * Edits the parameters of one bore hole for a bolt connection in a WPF user control and shows them
 * on two document previews: the hole drawing and the mounting-detail drawing. The host sets
 * ConnectionKind, Diameter, OverallLength, ManufacturerHeightText and InputDepth, then assigns
 * HoleData, whose setter runs UpdateInput. UpdateInput fills the combo boxes, the type selector
 * and the text boxes from that object and pushes the matching variables to the previews. User
 * edits flow back the other way: the combo boxes, the type selector and the text boxes write into
 * the same shared parameter object and raise PropertyChanged. Each ApplyVariables call on a
 * preview sits inside a BeginChanges/EndChanges block, and the block is opened only when the
 * document exists and is not already changing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using StringTable = global::Configuration.StringTable;
using Configuration;
using DimensionValue = App.Commands.VariableEntry;
using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.CustomTextBox;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector;
using Rectangle = TFlex.Drawing.Rectangle;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleConfig
{
    /// <summary>
    /// Логика взаимодействия для BoreHoleConfigControl.xaml
    /// </summary>
    public partial class BoreHoleConfigControl : UserControl, IDisposable
    {
        #region Input

        /// <summary>
        /// The one parameter object that every handler reads and writes. Initial creates a default
        /// instance so the handlers have a target before the host assigns HoleData. After that, the
        /// host's own object is edited in place, because the setter stores the reference and the
        /// code writes members through it. No handler checks it for null, so it must never be null.
        /// </summary>
        private BoreHoleParameters _holeData;
        /// <summary>
        /// Holds the value from the Diameter setter, already rounded to two decimals. UpdateInput
        /// writes this value into the read-only mounting height box.
        /// </summary>
        private double _diameter;
        /// <summary>
        /// Kept beside the text in overallLengthBox. No box handler writes it back, so the box's
        /// text never reaches the hole data or this field.
        /// </summary>
        private double _overallLength;
        /// <summary>
        /// Used only when the factory setup is chosen in ChangeComboBox. There the value is both
        /// shown in the diameter box and copied into BoreHoleDiameter. It must therefore be set
        /// before that selection happens, including the selection UpdateInput makes.
        /// </summary>
        private double _inputDepth;
        /// <summary>
        /// Controls the detail preview's type variable, whether the extra mounting fields appear,
        /// which of those fields are visible, and which animations run. Setting it refreshes
        /// nothing by itself, so the new value only takes effect at the next UpdateInput, detail
        /// preview load or hole-type change.
        /// </summary>
        private BoltConnectionKind _connectionKind;
        /// <summary>
        /// Read only by RunUpdateAnimation, and only for Plug connections.
        /// </summary>
        private bool _isSuppressed;
        /// <summary>
        /// Starts as the same table string the control writes into the boxes it clears, so the
        /// manufacturer field begins with that text.
        /// </summary>
        private string _manufacturerHeightText = StringTable.TableString82();
        #endregion Input

        #region Output

        /// <summary>
        /// Setting HoleData refreshes the previews, combo boxes and text fields from the new
        /// object. Assign it only after ConnectionKind, Diameter, OverallLength and
        /// ManufacturerHeightText are set, because UpdateInput reads them to choose the extra
        /// mounting fields and their text.
        /// </summary>
        public BoreHoleParameters HoleData { get => _holeData; set { _holeData = value; UpdateInput(); SelectPicture(); } }
        /// <summary>
        /// Plain storage with no side effects. The value matters only later, when ChangeComboBox
        /// handles a switch to the factory setup.
        /// </summary>
        public double InputDepth { get => _inputDepth; set => _inputDepth = value; }
        /// <summary>
        /// The value is rounded to two decimals and also written into HoleData.MountingHeight, so
        /// HoleData must be non-null before Diameter is set. For example, 12.345 is stored as 12.35
        /// in both places, with midpoint rounding to even as Math.Round does by default.
        /// </summary>
        public double Diameter { get => _diameter; set { double roundedValue = Math.Round(value, 2); _diameter = roundedValue; HoleData.MountingHeight = roundedValue; } }
        /// <summary>
        /// The text is written into overallLengthBox at once, using the current culture's number
        /// format. UpdateInput writes it again, so the box also matches after a new HoleData is
        /// assigned.
        /// </summary>
        public double OverallLength { get => _overallLength; set { _overallLength = value; overallLengthBox.SetInputText(value.ToString()); } }
        /// <summary>
        /// The text is written into the manufacturer box at once. UpdateInput rewrites it and makes
        /// it read-only only when the mounting fields are shown.
        /// </summary>
        public string ManufacturerHeightText { get => _manufacturerHeightText; set { _manufacturerHeightText = value; manufacturerMountingHeightBox.SetInputText(value); } }
        /// <summary>
        /// Assign before HoleData, because UpdateInput reads this value while it lays out the
        /// mounting fields.
        /// </summary>
        public BoltConnectionKind ConnectionKind { get => _connectionKind; set => _connectionKind = value; }
        /// <summary>
        /// Only RunUpdateAnimation reads this value. Changing it has no visible effect until that
        /// method is called.
        /// </summary>
        public bool IsSuppressed { get => _isSuppressed; set => _isSuppressed = value; }
        #endregion Output

        /// <summary>
        /// Raised through OnPropertyChanged after each committed edit from a box, combo box or type
        /// selector. Every raise carries the same name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Binds each dimension box to its view model entry, then locks most of them. Only the hole
        /// diameter box is set up as enabled here. Overall length, mounting height and manufacturer
        /// height are left as their markup defines them. The handlers later unlock boxes to match
        /// the chosen hole type and connector state.
        /// </summary>
        public BoreHoleConfigControl()
        {
            // Must run first, because it creates the named boxes, previews and combo boxes that
            // every following line uses.
            InitializeComponent();
            // Each box gets the view model entry with the same meaning. Keep these pairs aligned
            // when adding a box, or its caption and input will belong to another dimension.
            boreHoleDiameterBox.SetViewModel(viewModel.BoreHoleDiameter);
            chamferDiameterBox.SetViewModel(viewModel.ChamferDiameter);
            chamferDepthBox.SetViewModel(viewModel.ChamferDepth);
            chamferWidthBox.SetViewModel(viewModel.ChamferWidth);
            counterBoreDepthBox.SetViewModel(viewModel.CounterBoreDepth);
            counterBoreWidthBox.SetViewModel(viewModel.CounterBoreWidth);
            drillingDepthBox.SetViewModel(viewModel.DrillingDepth);
            threadDepthBox.SetViewModel(viewModel.ThreadDepth);
            overallLengthBox.SetViewModel(viewModel.OverallLength);
            boltInDepthBox.SetViewModel(viewModel.BoltInDepth);
            insertionDepthBox.SetViewModel(viewModel.InsertionDepth);
            embedmentDepthBox.SetViewModel(viewModel.EmbedmentDepth);
            manufacturerMountingHeightBox.SetViewModel(viewModel.ManufacturerMountingHeight);
            excessLengthBox.SetViewModel(viewModel.ExcessLength);
            mountingHeightBox.SetViewModel(viewModel.MountingHeight);
            // The hole diameter box is the only dimension box that starts ready for input.
            // ChangeComboBox later dims it and blocks mouse input for the factory setup.
            boreHoleDiameterBox.IsEnabled = true;
            // These boxes stay locked until OnBoreHoleTypeChanged, ChangeHoleTypeComboBox,
            // ChangeComboBox or UpdateInput enables the ones the current hole needs.
            chamferDiameterBox.SetIsEditable(false);
            chamferDepthBox.SetIsEditable(false);
            chamferWidthBox.SetIsEditable(false);
            counterBoreDepthBox.SetIsEditable(false);
            counterBoreWidthBox.SetIsEditable(false);
            drillingDepthBox.SetIsEditable(false);
            threadDepthBox.SetIsEditable(false);
            insertionDepthBox.SetIsEditable(false);
            boltInDepthBox.SetIsEditable(false);
            excessLengthBox.SetIsEditable(false);
            embedmentDepthBox.SetIsEditable(false);
            // The handlers are wired only after the view models are bound. The combo boxes are
            // still empty at this point, because their items are added in the Loaded handler.
            Initial();
            // The combo items depend on Loaded, so a HoleData assigned before the control loads
            // selects items that the boxes do not contain yet.
            Loaded += BoreHoleConfigControlLoaded;
        }

        /// <summary>
        /// Loads the main preview drawing that matches the connector state: Closed loads the
        /// flat-part drawing and Through loads the hack-saw drawing. For any other state the
        /// document path stays at the blank table string, the method returns early and the preview
        /// keeps whatever it showed before. The drawing is reopened on every call, even when the
        /// state has not changed.
        /// </summary>
        private void UpdatePreviewByConnectorState(ConnectorState connectorState)
        {
            string boreTypeDocument = StringTable.TableString82();
            // Both cases build their path from the same base path plus a per-state file part. A
            // new connector state needs its own case here, or the method returns early for it.
            switch (connectorState)
            {
                case ConnectorState.Closed:
                    {
                        boreTypeDocument = DrawingPaths.SimpleBoreHoleDocumentPath + DrawingPaths.FlatPart;
                        break;
                    }
                case ConnectorState.Through:
                    {
                        boreTypeDocument = DrawingPaths.SimpleBoreHoleDocumentPath + DrawingPaths.HackSaw;
                        break;
                    }
            }

            // The blank table string serves as the "no drawing chosen" marker. This works as long
            // as no case assigns that same string as a path.
            if (boreTypeDocument == StringTable.TableString82()) return;

            mainPreview.GetViewModel().OpenDocument(boreTypeDocument, StringTable.TableString161(), false, default(Rectangle?));
            // The block is opened only if none is open. Checking Document with ?. also skips the
            // block when OpenDocument left no document loaded.
            if (mainPreview.GetViewModel().Document?.IsChanging() == false)
            {
                mainPreview.GetViewModel().Document.BeginChanges(StringTable.TableString162());
            }
            // Redraw runs whether or not a change block could be opened, so the preview repaints
            // even without a document change block.
            mainPreview.Redraw();
            
            // If a block was already open before this method ran, the check passes and EndChanges
            // closes that block too.
            if (mainPreview.GetViewModel().Document?.IsChanging() == true)
            {
                mainPreview.GetViewModel().Document.EndChanges();
            }
        }

        /// <summary>
        /// Always loads the same drilling drawing into the detail preview, then sets its type
        /// variable from ConnectionKind. It runs when the detail preview loads and from UpdateInput
        /// for through holes. For a connection kind outside the three cases the drawing is loaded
        /// but no variable is sent, so the drawing's own default applies.
        /// </summary>
        private void UpdateDetailPreview()
        {
            // The drawing is reopened on every call, so the variable below must be applied after
            // this line each time.
            detailPreview.GetViewModel().OpenDocument(DrawingPaths.SimpleBoreHoleDocumentPath + DrawingPaths.DrillingHaftHole, StringTable.TableString161(), false, default(Rectangle?));
            if (detailPreview.GetViewModel().Document?.IsChanging() == false)
            {
                detailPreview.GetViewModel().Document.BeginChanges(StringTable.TableString163());
            }

            // The mapping is SacrificialBolt to 0, Plug to 1 and Plugin to 2. It uses the same
            // variable name as the hole type in the main preview, but only on the detail drawing.
            if (ConnectionKind == BoltConnectionKind.SacrificialBolt)
            {
                detailPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 0d) });
            }
            else if (ConnectionKind == BoltConnectionKind.Plug)
            {
                detailPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 1d) });
            }
            else if (ConnectionKind == BoltConnectionKind.Plugin)
            {
                detailPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 2d) });
            }

            // The redraw happens inside the change block, before EndChanges, unlike the main
            // preview methods that call ApplyChanges first.
            detailPreview.Redraw();
            if (detailPreview.GetViewModel().Document?.IsChanging() == true)
            {
                detailPreview.GetViewModel().Document.EndChanges();
            }
        }

        /// <summary>
        /// Wires all event handlers and creates the default hole data. The design-mode check comes
        /// after the box handlers, so the designer still gets them, but it returns before the
        /// preview Loaded hooks, so no drawing is opened at design time.
        /// </summary>
        private void Initial()
        {
            // The type selector raises TypeChanged with a string key. OnBoreHoleTypeChanged maps
            // that key to a BoreHoleType and to a preview variable.
            boreHoleTypeSelector.ViewModel.TypeChanged += OnBoreHoleTypeChanged;
            // Created here, not in the field initializer, so a HoleData assigned later replaces
            // this default completely.
            _holeData = new BoreHoleParameters();
            // Both combo handlers read e.AddedItems[0] and compare it with the label strings that
            // BoreHoleConfigControlLoaded adds.
            holeTypeComboBox.SelectionChanged += ChangeHoleTypeComboBox;
            connectionComboBox.SelectionChanged += ChangeComboBox;
            // The GotFocus handlers all forward to HidePreviewParameters with the value 12. The
            // overall length and manufacturer boxes get no focus or key handlers at all.
            boreHoleDiameterBox.GotFocus += OnGotFocusHoleDiameterBoxHandler;
            chamferDiameterBox.GotFocus += OnGotFocusChamferDiameterBoxHandler;
            chamferDepthBox.GotFocus += OnGotFocusChamferDepthBoxHandler;
            chamferWidthBox.GotFocus += OnGotFocusChamferWidthBoxHandler;
            counterBoreDepthBox.GotFocus += OnGotFocusCounterBoreDepthBoxHandler;
            counterBoreWidthBox.GotFocus += OnGotFocusCounterBoreWidthBoxHandler;
            drillingDepthBox.GotFocus += OnGotFocusDrillingDepthBoxHandler;
            threadDepthBox.GotFocus += OnGotFocusThreadDepthBoxHandler;
            boltInDepthBox.GotFocus += OnGotFocusBoltInDepthBoxHandler;
            insertionDepthBox.GotFocus += OnGotFocusInsertionDepthBoxHandler;
            excessLengthBox.GotFocus += OnGotFocusExcessLengthBoxHandler;
            embedmentDepthBox.GotFocus += OnGotFocusEmbedmentDepthBoxHandler;
            mountingHeightBox.GotFocus += OnGotFocusMountingHeightBoxHandler;
            // Losing focus commits the box text into the matching hole data member and raises
            // PropertyChanged. This is the main way typed values reach the data.
            boreHoleDiameterBox.LostFocus += OnLostFocusHoleDiameterBoxHandler;
            chamferDiameterBox.LostFocus += OnLostFocusChamferDiameterBoxHandler;
            chamferDepthBox.LostFocus += OnLostFocusChamferDepthBoxHandler;
            chamferWidthBox.LostFocus += OnLostFocusChamferWidthBoxHandler;
            counterBoreDepthBox.LostFocus += OnLostFocusCounterBoreDepthBoxHandler;
            counterBoreWidthBox.LostFocus += OnLostFocusCounterBoreWidthBoxHandler;
            drillingDepthBox.LostFocus += OnLostFocusDrillingDepthBoxHandler;
            threadDepthBox.LostFocus += OnLostFocusThreadDepthBoxHandler;
            boltInDepthBox.LostFocus += OnLostFocusBoltInDepthBoxHandler;
            insertionDepthBox.LostFocus += OnLostFocusInsertionDepthBoxHandler;
            excessLengthBox.LostFocus += OnLostFocusExcessLengthBoxHandler;
            embedmentDepthBox.LostFocus += OnLostFocusEmbedmentDepthBoxHandler;
            mountingHeightBox.LostFocus += OnLostFocusMountingHeightBoxHandler;
            // Enter is the second commit path. It writes the same member as the LostFocus handler
            // of the same box.
            boreHoleDiameterBox.KeyDown += OnKeyDownHoleDiameterBoxHandler;
            chamferDiameterBox.KeyDown += OnKeyDownChamferDiameterBoxHandler;
            chamferDepthBox.KeyDown += OnKeyDownChamferDepthBoxHandler;
            chamferWidthBox.KeyDown += OnKeyDownChamferWidthBoxHandler;
            counterBoreDepthBox.KeyDown += OnKeyDownCounterBoreDepthBoxHandler;
            counterBoreWidthBox.KeyDown += OnKeyDownCounterBoreWidthBoxHandler;
            drillingDepthBox.KeyDown += OnKeyDownDrillingDepthBoxHandler;
            threadDepthBox.KeyDown += OnKeyDownThreadDepthBoxHandler;
            boltInDepthBox.KeyDown += OnKeyDownBoltInDepthBoxHandler;
            insertionDepthBox.KeyDown += OnKeyDownInsertionDepthBoxHandler;
            excessLengthBox.KeyDown += OnKeyDownExcessLengthBoxHandler;
            embedmentDepthBox.KeyDown += OnKeyDownEmbedmentDepthBoxHandler;
            mountingHeightBox.KeyDown += OnKeyDownMountingHeightBoxHandler;
            // A fresh DependencyObject is enough for this check, because design mode is read from
            // the process-wide default of the attached property, not from the element.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }

            // The previews open their drawings only once their own Loaded fires, because a
            // document is opened only through these handlers or through UpdateInput.
            mainPreview.Loaded += OnUserControlLoadedBoreTypePreview;
            detailPreview.Loaded += OnUserControlLoadedPreview;
        }

        /// <summary>
        /// Fills the combo boxes with the label strings that every handler and UpdateInput compares
        /// against. Selecting is done by these exact strings, so the labels must stay identical
        /// across all uses.
        /// </summary>
        private void BoreHoleConfigControlLoaded(object sender, RoutedEventArgs e)
        {
            // The order here gives the closed type first and the through type second. Nothing
            // relies on the index, only on the strings.
            holeTypeComboBox.Items.Add(Labels.BoreHoleTypeComboBox_Closed);
            holeTypeComboBox.Items.Add(Labels.BoreHoleTypeComboBox_Through);
            // There are two configuration choices: the factory setup and the one-level counterbore
            // setup.
            connectionComboBox.Items.Add(Labels.BoreHoleConfigurationTypeComboBox_FromFactory);
            connectionComboBox.Items.Add(Labels.BoreHoleConfigurationTypeComboBox_CounterBoreOneLevel);
        }

        /// <summary>
        /// Handles a switch between factory and counterbore setups. The factory setup sets
        /// BoreHoleConfigurationType to true, forces the diameter to InputDepth and sends preview
        /// value 1. The counterbore setup sets the flag to false, unlocks the diameter box and
        /// sends 0. In both cases the type selector is told whether the hole is closed and whether
        /// the factory setup applies. On a through hole the thread depth box is unlocked only for
        /// the factory setup.
        /// </summary>
        private void ChangeComboBox(object sender, SelectionChangedEventArgs e)
        {
            // The block is opened before any variable is applied, so both branches' ApplyVariables
            // calls land inside one change block.
            if (mainPreview.GetViewModel().Document?.IsChanging() == false)
            {
                mainPreview.GetViewModel().Document.BeginChanges(Labels.IsChanging);
            }

            // AddedItems is indexed without a check, so a selection change that adds no item
            // throws here. A cleared selection is one such case.
            if (e.AddedItems[0] as string == Labels.BoreHoleConfigurationTypeComboBox_FromFactory)
            {
                // The caption text tells the user which kind of diameter the box now holds.
                boreHoleDiameterBox.SetCaptionText(Labels.BoreHoleDiameterName_Standard);
                // In the factory setup the diameter box takes no mouse input and is dimmed. Its
                // value is forced to InputDepth and copied into the hole data at once.
                boreHoleDiameterBox.IsHitTestVisible = false;
                boreHoleDiameterBox.Opacity = 0.5;
                // The text uses the current culture's number format, while the hole data gets the
                // exact double. For example, an InputDepth of 8 shows "8" and stores 8.0.
                boreHoleDiameterBox.SetInputText(InputDepth.ToString());
                // This overwrites any diameter the user or the host had set. When UpdateInput
                // selects the factory setup, the diameter coming from HoleData is replaced by
                // InputDepth.
                _holeData.BoreHoleDiameter = InputDepth;
                _holeData.BoreHoleConfigurationType = true;
                if ((string)holeTypeComboBox.SelectedItem == Labels.BoreHoleTypeComboBox_Closed)
                {
                    // The first argument is "hole is closed" and the second is "factory setup",
                    // the same pair that UpdateInput passes at its end.
                    boreHoleTypeSelector.SetSelectedItem(true, true);
                }
                else
                {
                    // On a through hole with the factory setup, thread depth becomes an input
                    // again and shows the stored value, which clearing had left unchanged.
                    boreHoleTypeSelector.SetSelectedItem(false, true);
                    threadDepthBox.SetIsEditable(true);
                    threadDepthBox.SetInputText(_holeData.ThreadDepth.ToString());
                }

                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString165(), 1d) });
            }
            else if (e.AddedItems[0] as string == Labels.BoreHoleConfigurationTypeComboBox_CounterBoreOneLevel)
            {
                boreHoleDiameterBox.SetCaptionText(Labels.BoreHoleDiameterName_Operational);
                boreHoleDiameterBox.IsHitTestVisible = true;
                boreHoleDiameterBox.Opacity = 1;
                // The diameter in the hole data keeps its last value, which may be InputDepth from
                // an earlier factory selection, until the user commits a new one.
                _holeData.BoreHoleConfigurationType = false;

                // Closed holes leave the thread depth box as it is here, because
                // ChangeHoleTypeComboBox has already cleared and locked it for that state.
                if ((string)holeTypeComboBox.SelectedItem == Labels.BoreHoleTypeComboBox_Closed)
                {
                    boreHoleTypeSelector.SetSelectedItem(true, false);
                }
                else
                {
                    // The thread depth box is only cleared. ThreadDepth in the hole data keeps its
                    // value and comes back if the factory setup is chosen again.
                    boreHoleTypeSelector.SetSelectedItem(false, false);
                    threadDepthBox.SetIsEditable(false);
                    threadDepthBox.SetInputText(StringTable.TableString82());
                }

                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString165(), 0d) });
            }

            // ApplyChanges runs before EndChanges so the dimension variable set above is applied
            // to the preview before the change block closes.
            if (mainPreview.GetViewModel().Document?.IsChanging() == true)
            {
                mainPreview.GetViewModel().Document.ApplyChanges();
                mainPreview.GetViewModel().Document.EndChanges();
            }
            // Raised even when the added item matched neither label, in which case only the change
            // block was opened and closed.
            OnPropertyChanged(StringTable.TableString133());
        }

        /// <summary>
        /// Handles a switch between closed and through holes. It stores the connector state,
        /// reloads the main drawing for it, updates the type selector, sets which depth boxes can
        /// be edited, shows or hides the mounting fields and resends all main preview variables.
        /// For example, choosing the through hole in the factory setup makes both drilling depth
        /// and thread depth editable, while the counterbore setup unlocks only drilling depth.
        /// </summary>
        private void ChangeHoleTypeComboBox(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems[0] as string == Labels.BoreHoleTypeComboBox_Closed)
            {
                // The state is stored before the preview reload, so the visibility test below and
                // UpdatePreview read the new state.
                _holeData.ConnectorState = ConnectorState.Closed;
                // This reopens the main drawing, so every variable set before this point must be
                // sent again. UpdatePreview at the end of this method does that.
                UpdatePreviewByConnectorState(ConnectorState.Closed);
                // If the configuration combo box has no selection yet, SelectedItem is null and
                // the counterbore branch is taken.
                if ((string)connectionComboBox.SelectedItem == Labels.BoreHoleConfigurationTypeComboBox_FromFactory)
                {
                    boreHoleTypeSelector.SetSelectedItem(true, true);
                }
                else
                {
                    boreHoleTypeSelector.SetSelectedItem(true, false);
                }
                // A closed hole has neither thread depth nor drilling depth input, whatever the
                // configuration. Only the boxes are cleared, not the stored values.
                threadDepthBox.SetIsEditable(false);
                threadDepthBox.SetInputText(StringTable.TableString82());
                drillingDepthBox.SetIsEditable(false);
                drillingDepthBox.SetInputText(StringTable.TableString82());
            }
            else if (e.AddedItems[0] as string == Labels.BoreHoleTypeComboBox_Through)
            {
                _holeData.ConnectorState = ConnectorState.Through;
                UpdatePreviewByConnectorState(ConnectorState.Through);
                // Thread depth depends on both combo boxes, so this handler and ChangeComboBox
                // each set it from the other box's current selection.
                if ((string)connectionComboBox.SelectedItem == Labels.BoreHoleConfigurationTypeComboBox_FromFactory)
                {
                    boreHoleTypeSelector.SetSelectedItem(false, true);
                    threadDepthBox.SetIsEditable(true);
                    threadDepthBox.SetInputText(_holeData.ThreadDepth.ToString());
                }
                else
                {
                    boreHoleTypeSelector.SetSelectedItem(false, false);
                    threadDepthBox.SetIsEditable(false);
                    threadDepthBox.SetInputText(StringTable.TableString82());
                }
                // Drilling depth is editable for every through hole and shows the stored
                // DrillingDepth, for example "0" for a fresh default object if that member starts
                // at zero.
                drillingDepthBox.SetIsEditable(true);
                drillingDepthBox.SetInputText(_holeData.DrillingDepth.ToString());
            }
            // The extra mounting fields are shown only for Plug or Plugin connections on a through
            // hole. In every other case the grid is hidden and the pulse animation plays.
            if ((ConnectionKind == BoltConnectionKind.Plug || ConnectionKind == BoltConnectionKind.Plugin)
                && _holeData.ConnectorState == ConnectorState.Through)
            {
                optionsGrid.Visibility = Visibility.Visible;
                PlayHideStoryboard();
            }
            else
            {
                optionsGrid.Visibility = Visibility.Hidden;
                PlayPulseStoryboard();
            }
            // UpdatePreview resends both the configuration flag and the hole-type variable. This
            // keeps the main preview consistent after UpdatePreviewByConnectorState has reloaded
            // its document.
            UpdatePreview();
            OnPropertyChanged(StringTable.TableString133());
        }

        /// <summary>
        /// Draws the main preview for the current connector state once the preview has loaded. For
        /// a state other than Closed or Through nothing is opened.
        /// </summary>
        private void OnUserControlLoadedBoreTypePreview(object sender, RoutedEventArgs e)
        {
            if (_holeData.ConnectorState == ConnectorState.Closed)
            {
                UpdatePreviewByConnectorState(ConnectorState.Closed);
            }
            else if (_holeData.ConnectorState == ConnectorState.Through)
            {
                UpdatePreviewByConnectorState(ConnectorState.Through);
            }
        }

        /// <summary>
        /// The detail drawing is loaded here for every connection kind. UpdateInput refreshes it
        /// later only for through holes.
        /// </summary>
        private void OnUserControlLoadedPreview(object sender, RoutedEventArgs e)
        {
            UpdateDetailPreview();
        }

        /// <summary>
        /// Maps the selector's key to a hole type, sets the main preview's type variable and
        /// enables only the boxes that type uses. Plain gets no extra box, Countersink gets chamfer
        /// diameter and depth, and Counterbore gets those two plus counterbore depth and width.
        /// ChamferByDiameter gets chamfer diameter and width, and ChamferByDepth gets chamfer depth
        /// and width. An unknown key changes nothing but still opens and closes the change block
        /// and raises PropertyChanged.
        /// </summary>
        private void OnBoreHoleTypeChanged(object sender, string typeKey)
        {
            // The same guarded BeginChanges pattern as the other handlers, so a block that is
            // already open is reused rather than nested.
            if (mainPreview.GetViewModel().Document?.IsChanging() == false)
            {
                mainPreview.GetViewModel().Document.BeginChanges(Labels.IsChanging);
            }

            // Each hole type sets a type variable in the main preview and enables only the
            // dimension boxes that type uses. Each box that gets disabled is also cleared, so it
            // shows no stale value.
            if (typeKey == StringTable.TableString156())
            {
                // The Plain type sends 0, and each later branch sends its own number on the same
                // variable.
                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 0d) });
                // The hole data type is written before the boxes are filled, so SelectPicture and
                // UpdatePreview see the new type on their next run.
                _holeData.BoreHoleType = BoreHoleType.Plain;
                chamferDiameterBox.SetIsEditable(false);
                chamferDiameterBox.SetInputText(StringTable.TableString82());
                chamferDepthBox.SetIsEditable(false);
                chamferDepthBox.SetInputText(StringTable.TableString82());
                chamferWidthBox.SetIsEditable(false);
                chamferWidthBox.SetInputText(StringTable.TableString82());
                counterBoreDepthBox.SetIsEditable(false);
                counterBoreDepthBox.SetInputText(StringTable.TableString82());
                counterBoreWidthBox.SetIsEditable(false);
                counterBoreWidthBox.SetInputText(StringTable.TableString82());
            }
            else if (typeKey == StringTable.TableString159())
            {
                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 1d) });
                // Re-enabled boxes show the value still kept in the hole data, because clearing a
                // box never reset the stored member.
                _holeData.BoreHoleType = BoreHoleType.Countersink;
                chamferDiameterBox.SetIsEditable(true);
                chamferDiameterBox.SetInputText(_holeData.ChamferDiameter.ToString());
                chamferDepthBox.SetIsEditable(true);
                chamferDepthBox.SetInputText(_holeData.ChamferDepth.ToString());
                chamferWidthBox.SetIsEditable(false);
                chamferWidthBox.SetInputText(StringTable.TableString82());
                counterBoreDepthBox.SetIsEditable(false);
                counterBoreDepthBox.SetInputText(StringTable.TableString82());
                counterBoreWidthBox.SetIsEditable(false);
                counterBoreWidthBox.SetInputText(StringTable.TableString82());
            }
            else if (typeKey == StringTable.TableString160())
            {
                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 2d) });
                // Counterbore is the only type that unlocks the counterbore depth and width boxes.
                // Every other branch clears them.
                _holeData.BoreHoleType = BoreHoleType.Counterbore;
                chamferDiameterBox.SetIsEditable(true);
                chamferDiameterBox.SetInputText(_holeData.ChamferDiameter.ToString());
                chamferDepthBox.SetIsEditable(true);
                chamferDepthBox.SetInputText(_holeData.ChamferDepth.ToString());
                chamferWidthBox.SetIsEditable(false);
                chamferWidthBox.SetInputText(StringTable.TableString82());
                counterBoreDepthBox.SetIsEditable(true);
                counterBoreDepthBox.SetInputText(_holeData.CounterBoreDepth.ToString());
                counterBoreWidthBox.SetIsEditable(true);
                counterBoreWidthBox.SetInputText(_holeData.CounterBoreWidth.ToString());
            }
            else if (typeKey == StringTable.TableString158())
            {
                // The two chamfer variants share the integer part 3 and are told apart by the
                // fraction, 3.1 or 3.2. UpdatePreview must send the same numbers for the same
                // types.
                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 3.1) });
                // Chamfer width is the only chamfer value that both chamfer variants share.
                // Chamfer diameter belongs to this variant and chamfer depth to the other.
                _holeData.BoreHoleType = BoreHoleType.ChamferByDiameter;
                chamferDiameterBox.SetIsEditable(true);
                chamferDiameterBox.SetInputText(_holeData.ChamferDiameter.ToString());
                chamferDepthBox.SetIsEditable(false);
                chamferDepthBox.SetInputText(StringTable.TableString82());
                chamferWidthBox.SetIsEditable(true);
                chamferWidthBox.SetInputText(_holeData.ChamferWidth.ToString());
                counterBoreDepthBox.SetIsEditable(false);
                counterBoreDepthBox.SetInputText(StringTable.TableString82());
                counterBoreWidthBox.SetIsEditable(false);
                counterBoreWidthBox.SetInputText(StringTable.TableString82());
            }
            else if (typeKey == StringTable.TableString157())
            {
                // This is the second chamfer variant. Its 3.2 must match the value UpdatePreview
                // sends for ChamferByDepth.
                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 3.2) });
                _holeData.BoreHoleType = BoreHoleType.ChamferByDepth;
                chamferDiameterBox.SetIsEditable(false);
                chamferDiameterBox.SetInputText(StringTable.TableString82());
                chamferDepthBox.SetIsEditable(true);
                chamferDepthBox.SetInputText(_holeData.ChamferDepth.ToString());
                chamferWidthBox.SetIsEditable(true);
                chamferWidthBox.SetInputText(_holeData.ChamferWidth.ToString());
                counterBoreDepthBox.SetIsEditable(false);
                counterBoreDepthBox.SetInputText(StringTable.TableString82());
                counterBoreWidthBox.SetIsEditable(false);
                counterBoreWidthBox.SetInputText(StringTable.TableString82());
            }

            // Unlike UpdatePreview and ChangeComboBox, this method closes the block without
            // calling ApplyChanges first.
            if (mainPreview.GetViewModel().Document?.IsChanging() == true)
            {
                mainPreview.GetViewModel().Document.EndChanges();
            }
            // Raised after the block is closed, so listeners that read the preview see the
            // finished state.
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnGotFocusHoleDiameterBoxHandler(object sender, RoutedEventArgs e)
        {
            // On focus, a parameter is passed to HidePreviewParameters with 12; on lost focus it
            // is passed again with 0. The method body is empty, so these calls have no effect at
            // present.
            HidePreviewParameters(mainPreview, StringTable.TableString166(), 12);
        }

        private void OnGotFocusChamferDiameterBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString169(), 12);
        }

        private void OnGotFocusChamferDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString168(), 12);
        }

        private void OnGotFocusChamferWidthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString130(), 12);
        }

        private void OnGotFocusCounterBoreDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString167(), 12);
        }

        /// <summary>
        /// The counterbore width uses the same preview parameter as the counterbore depth.
        /// </summary>
        private void OnGotFocusCounterBoreWidthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString167(), 12);
        }

        private void OnGotFocusDrillingDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString170(), 12);
        }

        private void OnGotFocusThreadDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString171(), 12);
        }

        /// <summary>
        /// The bolt-in, insertion and embedment boxes use one detail preview parameter. Excess
        /// length and mounting height share another.
        /// </summary>
        private void OnGotFocusBoltInDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString173(), 12);
        }

        private void OnGotFocusInsertionDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString173(), 12);
        }

        /// <summary>
        /// Boxes for the mounting detail use detailPreview, while the hole dimension boxes use
        /// mainPreview.
        /// </summary>
        private void OnGotFocusExcessLengthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString172(), 12);
        }

        private void OnGotFocusEmbedmentDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString173(), 12);
        }

        private void OnGotFocusMountingHeightBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString172(), 12);
        }

        /// <summary>
        /// The commit runs whether or not the box is currently editable. A box cleared by a type
        /// change that still receives and loses focus writes whatever GetInputAsDouble returns for
        /// its current text.
        /// </summary>
        private void OnLostFocusHoleDiameterBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString166(), 0);
            // The hole data is written when focus leaves a box and again when Enter is pressed,
            // and both paths raise the same change notification. Pressing Enter and then leaving
            // the box therefore notifies twice.
            _holeData.BoreHoleDiameter = boreHoleDiameterBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusChamferDiameterBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString169(), 0);
            _holeData.ChamferDiameter = chamferDiameterBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusChamferDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString168(), 0);
            _holeData.ChamferDepth = chamferDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusChamferWidthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString130(), 0);
            _holeData.ChamferWidth = chamferWidthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusCounterBoreDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString167(), 0);
            _holeData.CounterBoreDepth = counterBoreDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusCounterBoreWidthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString167(), 0);
            _holeData.CounterBoreWidth = counterBoreWidthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusDrillingDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString170(), 0);
            _holeData.DrillingDepth = drillingDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusThreadDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(mainPreview, StringTable.TableString171(), 0);
            _holeData.ThreadDepth = threadDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusBoltInDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString173(), 0);
            _holeData.BoltInDepth = boltInDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusInsertionDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString173(), 0);
            _holeData.InsertionDepth = insertionDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusExcessLengthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString172(), 0);
            _holeData.ExcessLength = excessLengthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnLostFocusEmbedmentDepthBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString173(), 0);
            _holeData.EmbedmentDepth = embedmentDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        /// <summary>
        /// The mounting height box shows the rounded Diameter as read-only text. Losing focus
        /// writes its parsed value back into MountingHeight, the same member the Diameter setter
        /// fills.
        /// </summary>
        private void OnLostFocusMountingHeightBoxHandler(object sender, RoutedEventArgs e)
        {
            HidePreviewParameters(detailPreview, StringTable.TableString172(), 0);
            _holeData.MountingHeight = mountingHeightBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        /// <summary>
        /// Commits the diameter on Enter, matching what losing focus does for this box.
        /// </summary>
        private void OnKeyDownHoleDiameterBoxHandler(object sender, KeyEventArgs e)
        {
            // Only Enter commits the value here; every other key leaves the hole data unchanged.
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.BoreHoleDiameter = boreHoleDiameterBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownChamferDiameterBoxHandler(object sender, KeyEventArgs e)
        {
            // Key.Enter and Key.Return have the same enum value in WPF, so this test matches that
            // single key.
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.ChamferDiameter = chamferDiameterBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownChamferDepthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.ChamferDepth = chamferDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownChamferWidthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.ChamferWidth = chamferWidthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownCounterBoreDepthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.CounterBoreDepth = counterBoreDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownCounterBoreWidthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.CounterBoreWidth = counterBoreWidthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownDrillingDepthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.DrillingDepth = drillingDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownThreadDepthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.ThreadDepth = threadDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownBoltInDepthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.BoltInDepth = boltInDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownInsertionDepthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.InsertionDepth = insertionDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownExcessLengthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.ExcessLength = excessLengthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownEmbedmentDepthBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.EmbedmentDepth = embedmentDepthBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        private void OnKeyDownMountingHeightBoxHandler(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;
            _holeData.MountingHeight = mountingHeightBox.GetInputAsDouble();
            OnPropertyChanged(StringTable.TableString133());
        }

        /// <summary>
        /// Resends both main preview variables from the hole data: the configuration flag, then the
        /// hole type. It runs at the end of ChangeHoleTypeComboBox and UpdateInput, after the
        /// drawing may have been reopened. A BoreHoleType outside the five cases sends no type
        /// variable, so the drawing keeps its default for that variable.
        /// </summary>
        private void UpdatePreview()
        {
            // The guarded BeginChanges puts both variables into one change block. This also reuses
            // a block that a caller already opened.
            if (mainPreview.GetViewModel().Document?.IsChanging() == false)
            {
                mainPreview.GetViewModel().Document.BeginChanges(Labels.IsChanging);
            }
            // The configuration flag maps to 1 for the factory setup and 0 for the custom setup,
            // the same mapping ChangeComboBox uses.
            if (_holeData.BoreHoleConfigurationType)
            {
                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString165(), 1d) });
            }
            else
            {
                mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString165(), 0d) });
            }
            // These numbers must match the ones set in OnBoreHoleTypeChanged for the same hole
            // type. If they differed, the preview would change when it is refreshed.
            switch (_holeData.BoreHoleType)
            {
                // Plain sends 0, which is the same value OnBoreHoleTypeChanged sends for the Plain
                // key.
                case BoreHoleType.Plain:
                    {
                        mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 0d) });
                        break;
                    }
                case BoreHoleType.ChamferByDepth:
                    {
                        mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 3.2) });
                        break;
                    }
                case BoreHoleType.ChamferByDiameter:
                    {
                        mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 3.1) });
                        break;
                    }
                case BoreHoleType.Countersink:
                    {
                        mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 1d) });
                        break;
                    }
                case BoreHoleType.Counterbore:
                    {
                        mainPreview.GetViewModel().ApplyVariables(new[] { new DimensionValue(StringTable.TableString164(), 2d) });
                        break;
                    }
            }
            
            // If a caller had a block open, this closes it as well, because the check only asks
            // whether a block is open.
            if (mainPreview.GetViewModel().Document?.IsChanging() == true)
            {
                mainPreview.GetViewModel().Document.ApplyChanges();
                mainPreview.GetViewModel().Document.EndChanges();
            }
        }

        /// <summary>
        /// Pushes a newly assigned HoleData into every part of the control, and the order of steps
        /// matters. For example, take a through, counterbore, factory-setup hole that is not
        /// locked, with a Plugin connection. The hack-saw and detail drawings are loaded, the
        /// Counterbore button is selected and the insertion and mounting boxes appear. Selecting
        /// the factory setup runs ChangeComboBox, which replaces the diameter with InputDepth.
        /// Selecting the through type runs ChangeHoleTypeComboBox. Finally the boxes are filled and
        /// UpdatePreview sends 1 and 2.
        /// </summary>
        private void UpdateInput()
        {
            // A through hole also refreshes the detail preview, since that drawing only matters
            // when the mounting fields can be shown.
            if (_holeData.ConnectorState == ConnectorState.Closed)
            {
                // A closed hole reloads only the main drawing. The detail preview keeps the
                // drawing it had.
                UpdatePreviewByConnectorState(ConnectorState.Closed);
            }
            else if (_holeData.ConnectorState == ConnectorState.Through)
            {
                UpdatePreviewByConnectorState(ConnectorState.Through);
                // The detail drawing is refreshed here so that its connection-kind variable
                // follows the current ConnectionKind.
                UpdateDetailPreview();
            }

            // Only the selector's button is set here. The hole type in the data is not changed by
            // this line.
            boreHoleTypeSelector.SelectButtonByType(_holeData.BoreHoleType);
            // A locked configuration forces the custom counterbore setup and disables the combo
            // box. The tooltip is shown to explain why the box is disabled.
            if (_holeData.IsConfigurationLocked)
            {
                // The combo box is set before it is disabled, so its SelectionChanged handler
                // still runs if the selection changes.
                connectionComboBox.SelectedItem = Labels.BoreHoleConfigurationTypeComboBox_CounterBoreOneLevel;
                connectionComboBox.IsEnabled = false;
                lockToolTip.Visibility = Visibility.Visible;
            }
            else
            {
                connectionComboBox.IsEnabled = true;
                lockToolTip.Visibility = Visibility.Hidden;
            }

            if ((ConnectionKind == BoltConnectionKind.Plug || ConnectionKind == BoltConnectionKind.Plugin)
                && _holeData.ConnectorState == ConnectorState.Through)
            {
                optionsGrid.Visibility = Visibility.Visible;
                PlayHideStoryboard();
                // A Plugin connection shows insertion depth. The Plug branch below shows embedment
                // depth instead. Both show mounting height and manufacturer height, and both hide
                // bolt-in depth and excess length.
                if (ConnectionKind == BoltConnectionKind.Plugin)
                {
                    boltInDepthBox.Visibility = Visibility.Collapsed;
                    insertionDepthBox.Visibility = Visibility.Visible;
                    excessLengthBox.Visibility = Visibility.Collapsed;
                    embedmentDepthBox.Visibility = Visibility.Collapsed;
                    mountingHeightBox.Visibility = Visibility.Visible;
                    manufacturerMountingHeightBox.Visibility = Visibility.Visible;
                    insertionDepthBox.SetIsEditable(true);
                }
                else
                {
                    boltInDepthBox.Visibility = Visibility.Collapsed;
                    insertionDepthBox.Visibility = Visibility.Collapsed;
                    excessLengthBox.Visibility = Visibility.Collapsed;
                    embedmentDepthBox.Visibility = Visibility.Visible;
                    mountingHeightBox.Visibility = Visibility.Visible;
                    manufacturerMountingHeightBox.Visibility = Visibility.Visible;
                    embedmentDepthBox.SetIsEditable(true);
                }
                // Mounting height shows the rounded Diameter and the manufacturer field shows
                // ManufacturerHeightText. Both are read-only and multi-line, so they display
                // values rather than take input.
                mountingHeightBox.SetIsReadonly(true);
                // The text is the rounded Diameter in the current culture's format, for example
                // "12.35" after Diameter was set to 12.345.
                mountingHeightBox.SetInputText(Diameter.ToString());
                mountingHeightBox.SetIsMultiLine(true);
                manufacturerMountingHeightBox.SetIsReadonly(true);
                manufacturerMountingHeightBox.SetInputText(ManufacturerHeightText);
                manufacturerMountingHeightBox.SetIsMultiLine(true);
            }
            else
            {
                optionsGrid.Visibility = Visibility.Hidden;
                PlayPulseStoryboard();
            }

            // The factory setup is selected only when the configuration is not locked. A locked
            // hole always ends up on the counterbore setup, whatever BoreHoleConfigurationType
            // holds.
            if (_holeData.BoreHoleConfigurationType && !_holeData.IsConfigurationLocked)
            {
                // SelectionChanged fires only when the selection actually changes. Reassigning the
                // item that is already selected does not rerun ChangeComboBox, so the diameter is
                // not forced to InputDepth again.
                connectionComboBox.SelectedItem = Labels.BoreHoleConfigurationTypeComboBox_FromFactory;
            }
            else
            {
                connectionComboBox.SelectedItem = Labels.BoreHoleConfigurationTypeComboBox_CounterBoreOneLevel;
            }

            // Setting the combo box selections raises their SelectionChanged handlers. Those
            // handlers rewrite the hole data and the previews, so the order of these assignments
            // matters.
            if (_holeData.ConnectorState == ConnectorState.Closed)
            {
                // This selection also fires only on a change. If the hole type combo box already
                // shows this type, its handler does not run and the main drawing loaded above
                // stays.
                holeTypeComboBox.SelectedItem = Labels.BoreHoleTypeComboBox_Closed;
            }
            else
            {
                holeTypeComboBox.SelectedItem = Labels.BoreHoleTypeComboBox_Through;
            }

            // Written after both combo handlers, so it shows the diameter they left in the hole
            // data, which is InputDepth when the factory setup was newly selected.
            boreHoleDiameterBox.SetInputText(_holeData.BoreHoleDiameter.ToString());
            // Only editable boxes are refilled, because non-editable boxes were cleared on purpose
            // by the type and state handlers.
            if (chamferDiameterBox.GetIsEditable() == true)
            {
                chamferDiameterBox.SetInputText(_holeData.ChamferDiameter.ToString());
            }
            if (chamferDepthBox.GetIsEditable() == true)
            {
                chamferDepthBox.SetInputText(_holeData.ChamferDepth.ToString());
            }
            if (chamferWidthBox.GetIsEditable() == true)
            {
                chamferWidthBox.SetInputText(_holeData.ChamferWidth.ToString());
            }
            if (counterBoreDepthBox.GetIsEditable() == true)
            {
                counterBoreDepthBox.SetInputText(_holeData.CounterBoreDepth.ToString());
            }
            if (counterBoreWidthBox.GetIsEditable() == true)
            {
                counterBoreWidthBox.SetInputText(_holeData.CounterBoreWidth.ToString());
            }
            if (drillingDepthBox.GetIsEditable() == true)
            {
                drillingDepthBox.SetInputText(_holeData.DrillingDepth.ToString());
            }
            if (threadDepthBox.GetIsEditable() == true)
            {
                threadDepthBox.SetInputText(_holeData.ThreadDepth.ToString());
            }
            if (boltInDepthBox.GetIsEditable() == true)
            {
                boltInDepthBox.SetInputText(_holeData.BoltInDepth.ToString());
            }
            if (insertionDepthBox.GetIsEditable() == true)
            {
                insertionDepthBox.SetInputText(_holeData.InsertionDepth.ToString());
            }
            if (embedmentDepthBox.GetIsEditable() == true)
            {
                embedmentDepthBox.SetInputText(_holeData.EmbedmentDepth.ToString());
            }
            // Writes the overall length again, because no handler above touches this box.
            overallLengthBox.SetInputText(OverallLength.ToString());
            // The selector is synced last, from the final connector state and configuration flag,
            // so it overrides any selection the combo-box handlers made earlier.
            boreHoleTypeSelector.SetSelectedItem(_holeData.ConnectorState == ConnectorState.Closed, _holeData.BoreHoleConfigurationType);
            // Runs last, so the main preview variables reflect the final hole data after all the
            // handler side effects.
            UpdatePreview();
        }

        private void HidePreviewParameters(DocumentPreviewControl requiredLayer, string parameterName, double parameterValue, bool isHidden = false, double offset = 0d)
        {
        }

        /// <summary>
        /// The picture is chosen from hole type × connector state × factory setup. If HoleData is
        /// null, or none of the cases match, the plain-hole image is returned. The result of the
        /// call in the HoleData setter is not used.
        /// </summary>
        private ImageSource SelectPicture()
        {
            // The plain-hole image is the starting value, so a null HoleData or an unmatched
            // combination falls back to it.
            ImageSource imageSource = ImageLoader.GetImage(IconKeys.PlainHole);
            if (HoleData != null)
            {
                BoreHoleType boreHoleType = HoleData.BoreHoleType;
                ConnectorState connectorState = HoleData.ConnectorState;
                bool boreHoleConfigurationType = HoleData.BoreHoleConfigurationType;

                // For example, Countersink with the factory setup on a through hole passes neither
                // Closed test, then matches the second Through test and returns the countersink
                // through-hole raised image.
                switch (boreHoleType)
                {
                    case BoreHoleType.Plain:
                        {
                            if (!boreHoleConfigurationType && connectorState == ConnectorState.Closed)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.PlainHole);
                            }
                            else if (boreHoleConfigurationType && connectorState == ConnectorState.Closed)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.PlainHoleRaised);
                            }

                            // The Closed and Through pairs are separate if/else chains. Only one
                            // can match, because the connector state holds a single value.
                            if (!boreHoleConfigurationType && connectorState == ConnectorState.Through)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.PlainThroughHole);
                            }
                            else if (boreHoleConfigurationType && connectorState == ConnectorState.Through)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.PlainThroughHoleRaised);
                            }

                            break;
                        }
                    // Both chamfer variants share one set of four images, so the picture cannot
                    // tell them apart.
                    case BoreHoleType.ChamferByDepth:
                    case BoreHoleType.ChamferByDiameter:
                        {
                            if (!boreHoleConfigurationType && connectorState == ConnectorState.Closed)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.ChamferHole);
                            }
                            else if (boreHoleConfigurationType && connectorState == ConnectorState.Closed)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.ChamferHoleRaised);
                            }

                            if (!boreHoleConfigurationType && connectorState == ConnectorState.Through)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.ChamferThroughHole);
                            }
                            else if (boreHoleConfigurationType && connectorState == ConnectorState.Through)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.ChamferThroughHoleRaised);
                            }

                            break;
                        }
                    case BoreHoleType.Countersink:
                        {
                            if (!boreHoleConfigurationType && connectorState == ConnectorState.Closed)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.CountersinkHole);
                            }
                            else if (boreHoleConfigurationType && connectorState == ConnectorState.Closed)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.CountersinkHoleRaised);
                            }

                            if (!boreHoleConfigurationType && connectorState == ConnectorState.Through)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.CountersinkThroughHole);
                            }
                            else if (boreHoleConfigurationType && connectorState == ConnectorState.Through)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.CountersinkThroughHoleRaised);
                            }

                            break;
                        }
                    case BoreHoleType.Counterbore:
                        {
                            if (!boreHoleConfigurationType && connectorState == ConnectorState.Closed)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.CounterboreHole);
                            }
                            else if (boreHoleConfigurationType && connectorState == ConnectorState.Closed)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.CounterboreHoleRaised);
                            }

                            if (!boreHoleConfigurationType && connectorState == ConnectorState.Through)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.CounterboreThroughHole);
                            }
                            else if (boreHoleConfigurationType && connectorState == ConnectorState.Through)
                            {
                                imageSource = ImageLoader.GetImage(IconKeys.CounterboreThroughHoleRaised);
                            }

                            break;
                        }
                }
            }
            return imageSource;
        }

        /// <summary>
        /// Always plays the show animation, then the hide animation only for the listed cases. For
        /// example, a Plug on a closed hole that is not suppressed plays only Show. A Plugin on a
        /// closed hole plays only Show even when IsSuppressed is true, because IsSuppressed is
        /// checked only for Plug.
        /// </summary>
        public void RunUpdateAnimation()
        {
            PlayShowStoryboard();
            // The hide animation follows Show for a Plug connection that is suppressed or on a
            // through hole, and for a Plugin connection on a through hole.
            bool isThrough = _holeData.ConnectorState == ConnectorState.Through;
            // Any other ConnectionKind, such as SacrificialBolt, never reaches the hide animation
            // here.
            if ((ConnectionKind == BoltConnectionKind.Plug && (IsSuppressed || isThrough))
                || (ConnectionKind == BoltConnectionKind.Plugin && isThrough))
            {
                PlayHideStoryboard();
            }
        }

        /// <summary>
        /// Storyboard.Begin returns at once, so the pulse animation starts right after the reset
        /// animation starts, not after it finishes.
        /// </summary>
        public void RunResetAnimation()
        {
            PlayResetStoryboard();
            // UpdateInput and ChangeHoleTypeComboBox also play the pulse animation whenever the
            // mounting fields are hidden.
            PlayPulseStoryboard();
        }

        /// <summary>
        /// The lookup uses this control's own resource dictionary indexer, which does not search
        /// parent elements or application resources.
        /// </summary>
        public void PlayShowStoryboard()
        {
            // A storyboard missing from Resources, or of the wrong type, is skipped without error.
            // The same applies to all four Play methods.
            if (!(Resources[StringTable.TableString174()] is Storyboard storyboard)) return;

            // Begin with no argument animates the targets the storyboard itself names, so those
            // targets must resolve inside this control.
            storyboard.Begin();
        }

        public void PlayHideStoryboard()
        {
            if (!(Resources[StringTable.TableString175()] is Storyboard storyboard)) return;

            storyboard.Begin();
        }

        public void PlayResetStoryboard()
        {
            if (!(Resources[StringTable.TableString176()] is Storyboard storyboard)) return;

            storyboard.Begin();
        }

        public void PlayPulseStoryboard()
        {
            if (!(Resources[StringTable.TableString177()] is Storyboard storyboard)) return;

            storyboard.Begin();
        }

        /// <summary>
        /// Every caller passes the same table string, so listeners learn that the hole data changed
        /// but not which member changed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null) return;
            // The sender is the control itself, not the hole data object.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only the two previews are disposed. The event subscriptions made in Initial remain in
        /// place.
        /// </summary>
        public void Dispose()
        {
            // The null checks cover previews that were never created, for example when Dispose
            // runs on a control whose markup failed to load.
            mainPreview?.Dispose();
            detailPreview?.Dispose();
        }
    }
}
