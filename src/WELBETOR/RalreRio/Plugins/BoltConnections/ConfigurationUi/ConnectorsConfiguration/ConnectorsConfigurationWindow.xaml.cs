/*
 * Runs a modal WPF dialog where the user builds one bolted joint slot by slot: the bolt, washers
 * and nuts on the head and nut sides, and up to three bore holes, each shown as a
 * ConnectorInformationControl in connectorList. The host pushes the hole count, the
 * ConnectionModel, the connector entries and the manual-length flag in through ApplySetting, and
 * OnWindowLoaded then copies the model into the controls and wires every event. A click on a slot
 * stores its level in _lastPressedButton and shows either the catalog folder tree or the bore-hole
 * panel. A catalog pick or a hole edit writes into _connectionModel, collapses slots by connection
 * kind, checks the parts against the selected package thickness and recalculates the length
 * summary. OK writes the form back into the model and hands it to a new ConfigurationResult,
 * together with its difference from the clone taken when the model arrived.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using StringTable = global::Configuration.StringTable;
using IconKeys = global::Configuration.IconKeys;
using ImageLoader = global::Configuration.ImageLoader;
using Labels = global::Configuration.Labels;
using c;
using Configuration;
using E;
using F;
using H;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleConfig;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.ConnectorInformation;
using WELBETOR.RalreRio.Shared.Folders.Ui;
using TFlex.Model;
using e;
using f;
using h;
using i;
using j;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.ConnectorsConfiguration
{
    public partial class ConnectorsConfigurationWindow : Window,
        IDisposable,
        IDialogHost<ConfigurationResult>
    {
        #region Свойства окна

        /// <summary>
        /// True only while OnWindowLoaded fills the form. ApplyConnectionData checks it, so
        /// assigning ConnectionData during loading just stores the data and does not push a length
        /// into the bolt control.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Tracks whether the bore-hole panel is hidden, so ShowHolePanel and HideHolePanel start
        /// their animations only on a real change of state. OnThicknessSelect also reads it and
        /// touches the panel's text box only while the panel is shown.
        /// </summary>
        private bool _isHolePanelHidden;
        /// <summary>
        /// Raised by FillThicknessItems while it clears and refills lengthComboBox.
        /// OnThicknessSelect returns early while it is set, so the selection events fired by the
        /// refill do not push thickness values into the model and the holes.
        /// </summary>
        private bool _isThicknessItemsFilling;
        /// <summary>
        /// Set after a catalog pick or a slot dismissal. RecalculateSummary pushes a freshly
        /// computed ConnectionData into the bolt length only while this is set and the length was
        /// not chosen by hand, and then clears it. A manual length pick in PropertyChangedHandler
        /// also clears it.
        /// </summary>
        private bool _autoLengthRequested;
        /// <summary>
        /// Kind of joint being edited. FillFromModel derives it from the bolt's product type, and
        /// ApplyConnectionKind records it. ApplyConnectionKind uses it to pick metric or inch
        /// thickness items and the slots to collapse, and the hole handlers pass it to the
        /// bore-hole panel.
        /// </summary>
        private BoltConnectionKind _connectionKind;
        /// <summary>
        /// Number of holes in the joint. SetHoleCount stores 1, 2 or 3, and an input of 0 also
        /// becomes 3; the field stays 0 only if no count was ever applied. The switches in
        /// MakeAdiitionalSort and UpdateHoleDescriptions treat 0 the same as 3.
        /// </summary>
        private int _holeCount;
        /// <summary>
        /// Bolt, nut and washer subtrees found below _partsFolder by InitiateFolderProxies.
        /// OpenFolderTree swaps the folder tree's DataContext between them according to the level
        /// of the clicked slot.
        /// </summary>
        private FolderProxy _boltFolders;
        private FolderProxy _nutFolders;
        private FolderProxy _washerFolders;
        private CatalogItem[] _catalogItems;
        /// <summary>
        /// Working list of connector entries, one per hole position, giving each hole's thickness
        /// and whether it is threaded. The hole handlers use the thicknesses for offsets,
        /// MakeAdiitionalSort uses the threaded flags, and the calculator uses the list.
        /// _initialConnectorEntries is a second list filled with the same items in
        /// SetConnectorEntries.
        /// </summary>
        private List<ConnectorEntry> _connectorEntries;
        private List<ConnectorEntry> _initialConnectorEntries;
        /// <summary>
        /// Model being edited. SetConnectionModel sets it and OnCancel clears it. Nearly every
        /// handler dereferences it, so it must be applied before the window loads.
        /// _initialConnectionModel is the clone taken at that moment, and OnOk compares the two.
        /// </summary>
        private ConnectionModel _connectionModel;
        private ConnectionModel _initialConnectionModel;
        /// <summary>
        /// The fourteen slot controls, taken from the view model's name dictionary by
        /// GetCurrentControls. Their levels, as HighlightPressedControl maps them, are: 1 bolt, 2
        /// and 3 washers, 4 to 6 holes, 7 and 8 nut washers, 9 nut, 10 end nut, 11 head nut, 12
        /// head lock nut, 13 and 14 head washers.
        /// </summary>
        private ConnectorInformationControl BoltPropertyControl;
        private ConnectorInformationControl FirstHolePropertyControl;
        private ConnectorInformationControl SecondHolePropertyControl;
        private ConnectorInformationControl ThirdHolePropertyControl;
        private ConnectorInformationControl HeadWasherPropertyControl;
        private ConnectorInformationControl HeadSecondWasherPropertyControl;
        private ConnectorInformationControl HeadNutPropertyControl;
        private ConnectorInformationControl HeadLockNutPropertyControl;
        private ConnectorInformationControl FirstWasherPropertyControl;
        private ConnectorInformationControl SecondWasherPropertyControl;
        private ConnectorInformationControl FirstNutWasherPropertyControl;
        private ConnectorInformationControl SecondNutWasherPropertyControl;
        private ConnectorInformationControl NutPropertyControl;
        private ConnectorInformationControl EndNutPropertyControl;
        /// <summary>
        /// True once the user has picked a bolt length or the host has said so through
        /// ApplySetting. While it is true, RecalculateSummary stops overwriting the bolt length
        /// with computed values. OnOk reports the flag in the result.
        /// </summary>
        private bool _isLengthSetManually;
        private SelectionState _selectionState;
        private ConfigurationResult _configurationResult;
        private FolderProxy _partsFolder;
        /// <summary>
        /// Last computed connection data. It starts as a fresh instance, so RewritePropertyValues
        /// and OnWindowLoaded can read it before any calculation has run.
        /// </summary>
        private ConnectionData _connectionData = new ConnectionData();
        /// <summary>
        /// Level code of the active slot, using the same numbering as the slot fields. It starts at
        /// 1, so the bolt slot is highlighted first and a catalog pick lands on the bolt. Catalog
        /// picks, folder-tree binding, expansion saving and panel edits all switch on it.
        /// </summary>
        private int _lastPressedButton = 1;
        /// <summary>
        /// One-based index of the hole forced to the threaded state, or -1 when there is none.
        /// ResetVisibility clears it. HideUnusedControls and MakeAdiitionalSort set it, and
        /// ResetThroughForStud reads it to decide which hole becomes blind.
        /// </summary>
        private int _lockedHoleIndex = -1;

        /// <summary>
        /// Reading the property returns the stored data. Assigning it goes through
        /// ApplyConnectionData, which also selects the computed bolt length in the bolt control.
        /// </summary>
        private ConnectionData ConnectionData
        {
            get { return _connectionData; }
            set { ApplyConnectionData(value); }
        }

        public SelectionState GetSelectionState()
        {
            return _selectionState;
        }

        public void SetSelectionState(SelectionState selectionState)
        {
            _selectionState = selectionState;
        }

        /// <summary>
        /// Returns null until OnOk builds a new result, unless a caller has set one. OnCancel never
        /// builds a result.
        /// </summary>
        public ConfigurationResult GetConfigurationResult()
        {
            return _configurationResult;
        }

        public void SetConfigurationResult(ConfigurationResult configurationResult)
        {
            _configurationResult = configurationResult;
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// The order matters here. InitializeComponent creates viewModel, connectorList and the
        /// other named elements. The loop registers every control by name and by level,
        /// GetCurrentControls reads those registrations, and InitiateControls dereferences the
        /// fields that GetCurrentControls fills.
        /// </summary>
        public ConnectorsConfigurationWindow()
        {
            InitializeComponent();

            // Each named option becomes one control in the list. The two dictionaries are filled
            // with the indexer, so a repeated name or level replaces the earlier entry, while both
            // controls stay in connectorList.
            foreach (var connectorInformation in viewModel.GetNamedOptions())
            {
                var connectorInformationControl = new ConnectorInformationControl(connectorInformation.Value);
                connectorList.Items.Add(connectorInformationControl);
                viewModel.GetControlsByName()[connectorInformation.Key] = connectorInformationControl;
                viewModel.GetControlsById()[connectorInformation.Value.Level()] = connectorInformationControl;
            }

            GetCurrentControls(); // Получаем коннекторы

            InitiateControls(); // Инициализируем и располагаем коннекторы
        }

        /// <summary>
        /// Расположение контролов в таблице по параметрам
        /// </summary>
        private void GetCurrentControls()
        {
            // Every lookup uses the dictionary indexer, so a name missing from the view model's
            // options throws KeyNotFoundException and the window cannot be built.
            var controlsDictionary = viewModel.GetControlsByName();
            BoltPropertyControl = controlsDictionary[StringTable.TableString90()];
            FirstHolePropertyControl = controlsDictionary[StringTable.TableString93()];
            SecondHolePropertyControl = controlsDictionary[StringTable.TableString94()];
            ThirdHolePropertyControl = controlsDictionary[StringTable.TableString95()];
            HeadNutPropertyControl = controlsDictionary[StringTable.TableString100()];
            HeadLockNutPropertyControl = controlsDictionary[StringTable.TableString101()];
            HeadWasherPropertyControl = controlsDictionary[StringTable.TableString102()];
            HeadSecondWasherPropertyControl = controlsDictionary[StringTable.TableString103()];
            FirstWasherPropertyControl = controlsDictionary[StringTable.TableString91()];
            SecondWasherPropertyControl = controlsDictionary[StringTable.TableString92()];
            FirstNutWasherPropertyControl = controlsDictionary[StringTable.TableString96()];
            SecondNutWasherPropertyControl = controlsDictionary[StringTable.TableString97()];
            NutPropertyControl = controlsDictionary[StringTable.TableString98()];
            EndNutPropertyControl = controlsDictionary[StringTable.TableString99()];
        }

        private void GetControls()
        {
            // Creates a default ConnectorOptions when none exists, because ExpandSavedFolders and
            // SaveExpandedFolders read ConnectorOptions.Default without a null check.
            if (ConnectorOptions.Default == null)
                ConnectorOptions.Default = new ConnectorOptions();
            _catalogItems = DataService.GetInstance().GetCatalog().Load<CatalogItem>(StringTable.TableString108());
        }

        /// <summary>
        /// Набор папок для последующего парсинга
        /// </summary>
        private void InitiateFolderProxies()
        {
            // Builds one root proxy and then runs three recursive, folder-only searches under it.
            // They share one FolderSearchOptions, and each search collapses and renames its
            // result. The folder names are cleared between searches, so each subtree matches only
            // its own list.
            _partsFolder = new FolderProxy(FolderRoots.GetRoot());
            _partsFolder.Name = StringTable.TableString109();

            FolderSearchOptions searchOptions = new FolderSearchOptions();
            searchOptions.SetIncludeFiles(false);
            searchOptions.SetIncludeFolders(true);
            searchOptions.SetRecursive(true);
            searchOptions.FolderNames.AddRange(new[]
            {
                StringTable.TableString110(),
                StringTable.TableString90(),
                StringTable.TableString111(),
                StringTable.TableString112(),
                StringTable.TableString113(),
                StringTable.TableString114(),
                StringTable.TableString115(),
                StringTable.TableString116(),
            });
            _boltFolders = _partsFolder.SearchSubFolder(searchOptions) as FolderProxy;
            _boltFolders.CollapseAll();
            _boltFolders.Name = StringTable.TableString117();

            // Clearing first is what keeps the bolt folder names out of the washer search, because
            // the same options object is reused.
            searchOptions.FolderNames.Clear();
            searchOptions.FolderNames.AddRange(new[] { StringTable.TableString118(), StringTable.TableString119() });
            _washerFolders = _partsFolder.SearchSubFolder(searchOptions) as FolderProxy;
            _washerFolders.CollapseAll();
            _washerFolders.Name = StringTable.TableString120();

            searchOptions.FolderNames.Clear();
            searchOptions.FolderNames.AddRange(new[] { StringTable.TableString121(), StringTable.TableString122() });
            _nutFolders = _partsFolder.SearchSubFolder(searchOptions) as FolderProxy;
            _nutFolders.CollapseAll();
            _nutFolders.Name = StringTable.TableString123();
        }

        /// <summary>
        /// Набор инициирующих процедур
        /// </summary>
        private void InitiateControls()
        {
            // Binds the folder tree to the bolt subtree to match the initial _lastPressedButton of
            // 1. HideHolePanel runs its reset animation here, because _isHolePanelHidden starts
            // false. The three hole slots are activated at construction and are never picked from
            // the catalog.
            InitiateFolderProxies();
            SetSelectionState(SelectionState.None);
            folderTree.Context = new global::Localization.FolderViewModel(_boltFolders);
            folderTree.SearchByFolderNames = true;
            // Catalog loading and event wiring are deferred to Loaded. The host therefore has time
            // to call ApplySetting first, and FillFromModel finds the model when the window
            // appears.
            Loaded += OnWindowLoaded;
            folderTree.Context.AddSelectionChangedHandler(OnFolderSelectionChanged);
            HideHolePanel();
            HighlightPressedControl();
            FirstHolePropertyControl.Model.IsActive = true;
            SecondHolePropertyControl.Model.IsActive = true;
            ThirdHolePropertyControl.Model.IsActive = true;
            okButton.Content = StringResources.StringResource01();
            cancelButton.Content = StringResources.StringResource34();
        }

        #endregion

        #region Обработчик событий

        public void OnWindowLoaded(object sender, EventArgs e)
        {
            // _isLoading stays true until every control is filled and every handler is attached,
            // so ApplyConnectionData only stores data during this phase.
            _isLoading = true;
            GetControls();
            // Starts with the metric thickness list. Selecting 12 takes effect only if that
            // dictionary contains the value 12, and FillFromModel may then replace the selection
            // with one taken from the model.
            foreach (KeyValuePair<string, string> key in DataService.GetInstance().GetDictionaries().Get(StringTable.TableString124()))
            {
                lengthComboBox.Items.Add(double.Parse(key.Value));
            }
            lengthLabel.Content = Labels.MetricThickness();
            lengthComboBox.SelectedItem = 12d;
            // Runs before any handler is attached, so the selections and owners set from the model
            // do not fire OnThicknessSelect, OnConnectorUpdated or PropertyChangedHandler.
            FillFromModel();

            // Clicking a part slot opens the catalog tree through OnConnectorUpdated. The hole
            // slots get their own handlers, which open the bore-hole panel with a depth offset for
            // each hole.
            HeadNutPropertyControl.Updated += OnConnectorUpdated;
            HeadLockNutPropertyControl.Updated += OnConnectorUpdated;
            HeadWasherPropertyControl.Updated += OnConnectorUpdated;
            HeadSecondWasherPropertyControl.Updated += OnConnectorUpdated;
            BoltPropertyControl.Updated += OnConnectorUpdated;
            FirstWasherPropertyControl.Updated += OnConnectorUpdated;
            SecondWasherPropertyControl.Updated += OnConnectorUpdated;
            FirstNutWasherPropertyControl.Updated += OnConnectorUpdated;
            SecondNutWasherPropertyControl.Updated += OnConnectorUpdated;
            NutPropertyControl.Updated += OnConnectorUpdated;
            EndNutPropertyControl.Updated += OnConnectorUpdated;
            FirstHolePropertyControl.Updated += OnFirstHoleUpdated;
            SecondHolePropertyControl.Updated += OnSecondHoleUpdated;
            ThirdHolePropertyControl.Updated += OnThirdHoleUpdated;

            // Only the eleven part slots get a Dismissed handler. The hole slots have none.
            HeadNutPropertyControl.Dismissed += OnConnectorDismissed;
            HeadLockNutPropertyControl.Dismissed += OnConnectorDismissed;
            HeadWasherPropertyControl.Dismissed += OnConnectorDismissed;
            HeadSecondWasherPropertyControl.Dismissed += OnConnectorDismissed;
            BoltPropertyControl.Dismissed += OnConnectorDismissed;
            FirstWasherPropertyControl.Dismissed += OnConnectorDismissed;
            SecondWasherPropertyControl.Dismissed += OnConnectorDismissed;
            FirstNutWasherPropertyControl.Dismissed += OnConnectorDismissed;
            SecondNutWasherPropertyControl.Dismissed += OnConnectorDismissed;
            NutPropertyControl.Dismissed += OnConnectorDismissed;
            EndNutPropertyControl.Dismissed += OnConnectorDismissed;

            // Panel edits flow back through OnBoreHolePropertyChanged. Length and variant changes
            // on the bolt slot are caught by PropertyChangedHandler.
            boreHoleConfig.PropertyChanged += OnBoreHolePropertyChanged;
            BoltPropertyControl.PropertyChanged += PropertyChangedHandler;
            lengthComboBox.SelectionChanged += OnThicknessSelect;
            okButton.Click += OnOk;
            cancelButton.Click += OnCancel;
            connectorImage.Source = ImageLoader.Load(IconNames.ConnectorScheme());
            _isLoading = false;
            // Refreshes the summary panel from the stored ConnectionData once loading is finished.
            ShowConnectionSummary(_connectionData);
        }

        /// <summary>
        /// Обработчик выбора толщины пакета
        /// </summary>
        private void OnThicknessSelect(object sender, SelectionChangedEventArgs e)
        {
            // Returns when nothing was added, such as when the selection is cleared, and while
            // FillThicknessItems is rebuilding the list.
            if (e.AddedItems.Count <= 0 || _isThicknessItemsFilling)
            {
                return;
            }

            // The new package thickness is sent to the panel's input depth, to the model and to
            // the bolt control. Each through hole then takes the thickness as its depth in both
            // its control and the model, and its description is rebuilt. Blind holes keep their
            // depth. For example, choosing 16 makes a through hole 16 deep, while a blind hole 10
            // deep stays 10 and then fails IsHoleDeepEnough.
            var temp = (double)lengthComboBox.SelectedItem;
            boreHoleConfig.InputDepth = temp;
            _connectionModel.SetThickness(temp);
            BoltPropertyControl.Model.SetThickness(temp);

            if (FirstHolePropertyControl.Model.GetHoleParameters().IsThrough())
            {
                FirstHolePropertyControl.Model.GetHoleParameters().SetDepth(temp);
                _connectionModel.GetHoles()[0].SetDepth(temp);
                FirstHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[0].GetDescription();
            }

            if (SecondHolePropertyControl.Model.GetHoleParameters().IsThrough())
            {
                SecondHolePropertyControl.Model.GetHoleParameters().SetDepth(temp);
                _connectionModel.GetHoles()[1].SetDepth(temp);
                SecondHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[1].GetDescription();
            }

            if (ThirdHolePropertyControl.Model.GetHoleParameters().IsThrough())
            {
                ThirdHolePropertyControl.Model.GetHoleParameters().SetDepth(temp);
                _connectionModel.GetHoles()[2].SetDepth(temp);
                ThirdHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[2].GetDescription();
            }

            if (!_isHolePanelHidden && boreHoleConfig.HoleData.IsThrough())
            {
                boreHoleConfig.boreHoleDiameterBox.SetValueText(temp.ToString());
            }

            // Revalidates every part and hole against the new thickness, then recalculates the
            // summary.
            ValidateControls();
            RecalculateSummary();
        }

        /// <summary>
        /// Изменение параметров активного контрола
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only two property names matter. A length pick writes the nominal length into the
            // model and marks the length as manual, so later calculations no longer replace it; it
            // returns without recalculating. A variant pick stores the variant. Any other property
            // name is ignored.
            string propertyName = e.PropertyName;
            if (propertyName == StringTable.TableString126())
            {
                if (BoltPropertyControl.Model.LengthVisibility == Visibility.Visible && BoltPropertyControl.Model.SelectedLength != null)
                {
                    _connectionModel.SetNominalLength((double)BoltPropertyControl.Model.SelectedLength.Tag);
                }
                _autoLengthRequested = false;
                _isLengthSetManually = true;
                return;
            }
            else if (propertyName != StringTable.TableString127())
            {
                return;
            }

            // After a variant change, both the manufacturer height shown in the panel and the
            // overall length are reread from the bolt's CAD document, with the new variant written
            // into it.
            if (BoltPropertyControl.Model.VariantVisibility == Visibility.Visible && BoltPropertyControl.Model.SelectedVariant != null)
            {
                _connectionModel.SetVariant((string)BoltPropertyControl.Model.SelectedVariant.Tag);
                boreHoleConfig.ManufacturerHeightText = ReadManufacturerHeight();
                UpdateOverallLength();
            }
        }

        private void OnFolderSelectionChanged(object sender, EventArgs e)
        {
            // Looks up the catalog item for the tree's selected folder and name, then resets the
            // selected name on the tree context.
            CatalogItem item = CatalogLookup.Find(folderTree.Context.GetSelectedFolder(), folderTree.Context.GetSelectedName());
            folderTree.Context.SetSelectedName(null);

            // Routes the pick into the slot that was clicked last. Levels 4 to 6, the holes, have
            // no case, so a pick made while a hole slot is active changes no part, yet still
            // validates and recalculates.
            switch (_lastPressedButton)
            {
                case 1:
                    // The connection kind changes only when the picked type differs from the
                    // current bolt's type. A screw or alternative screw gives Screw, a stud bolt
                    // gives StudBolt and a stud gives Stud. Any type other than those and Anchor
                    // reapplies Bolt and resets the variant. An anchor leaves the kind as it is.
                    // For example, picking a stud while a bolt is set switches to Stud, while
                    // picking a second stud changes nothing.
                    if (item.GetProductType() == ProductType.Screw && BoltPropertyControl.Model.Owner().GetProductType() != ProductType.Screw
                        || item.GetProductType() == ProductType.ScrewAlternative && BoltPropertyControl.Model.Owner().GetProductType() != ProductType.ScrewAlternative)
                    {
                        ApplyConnectionKind(BoltConnectionKind.Screw);
                    }
                    else if (item.GetProductType() == ProductType.StudBolt && BoltPropertyControl.Model.Owner().GetProductType() != ProductType.StudBolt)
                    {
                        ApplyConnectionKind(BoltConnectionKind.StudBolt);
                    }
                    else if (item.GetProductType() == ProductType.Stud && BoltPropertyControl.Model.Owner().GetProductType() != ProductType.Stud)
                    {
                        ApplyConnectionKind(BoltConnectionKind.Stud);
                    }
                    else if (item.GetProductType() != ProductType.Screw && item.GetProductType() != ProductType.StudBolt
                        && item.GetProductType() != ProductType.Stud && item.GetProductType() != ProductType.Anchor
                        && item.GetProductType() != ProductType.ScrewAlternative)
                    {
                        ApplyConnectionKind(BoltConnectionKind.Bolt);
                        _connectionModel.SetVariant(StringTable.TableString82());
                    }

                    BoltPropertyControl.Model.IsActive = true;
                    BoltPropertyControl.Model.SetOwner(item);
                    BoltPropertyControl.Model.SetThickness((double)lengthComboBox.SelectedItem);
                    _connectionModel.SetBolt(item);
                    _connectionModel.SetBoltUsed(true);
                    // The nominal length is -1 when no length item is selected. That is the same
                    // sentinel FillFromModel checks before it selects a length.
                    _connectionModel.SetNominalLength(BoltPropertyControl.Model.SelectedLength == null
                        ? -1d
                        : (double)BoltPropertyControl.Model.SelectedLength.Tag);
                    BoltPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;

                    // A kit bolt comes with its nut, so picking a different bolt breaks the kit.
                    // The nut slot is emptied and deactivated, and SelectBoltSlot makes the bolt
                    // and nut editable again.
                    if (_connectionModel.IsKit())
                    {
                        _connectionModel.SetKit(false);
                        NutPropertyControl.Model.SetOwner(null);
                        NutPropertyControl.Model.IsActive = false;
                        SelectBoltSlot();
                    }

                    // After a bolt change, this chain may force the last hole to threaded, makes
                    // that hole blind for studs, rereads the overall length from the CAD document,
                    // and refreshes the hole descriptions and images for the new bolt.
                    MakeAdiitionalSort();
                    ResetThroughForStud();
                    UpdateOverallLength();
                    UpdateHoleDescriptions();
                    BoltPropertyControl.Model.Image = GetPartImage(item, ImageKind.Bolt, false);
                    break;
                // Each washer and nut case follows the same pattern: activate the slot, set its
                // owner, store the item in the model and mark it used, make the description bold
                // and set the image. The head-side slots, levels 11 to 14, pass true so
                // GetPartImage can choose the head-side icons.
                case 2:
                    FirstWasherPropertyControl.Model.IsActive = true;
                    FirstWasherPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetFirstWasher(item);
                    _connectionModel.SetFirstWasherUsed(true);
                    FirstWasherPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    FirstWasherPropertyControl.Model.Image = GetPartImage(item, ImageKind.Washer, false);
                    break;
                case 3:
                    SecondWasherPropertyControl.Model.IsActive = true;
                    SecondWasherPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetSecondWasher(item);
                    _connectionModel.SetSecondWasherUsed(true);
                    SecondWasherPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    SecondWasherPropertyControl.Model.Image = GetPartImage(item, ImageKind.Washer, false);
                    break;
                case 7:
                    FirstNutWasherPropertyControl.Model.IsActive = true;
                    FirstNutWasherPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetFirstNutWasher(item);
                    _connectionModel.SetFirstNutWasherUsed(true);
                    FirstNutWasherPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    FirstNutWasherPropertyControl.Model.Image = GetPartImage(item, ImageKind.Washer, false);
                    break;
                case 8:
                    SecondNutWasherPropertyControl.Model.IsActive = true;
                    SecondNutWasherPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetSecondNutWasher(item);
                    _connectionModel.SetSecondNutWasherUsed(true);
                    SecondNutWasherPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    SecondNutWasherPropertyControl.Model.Image = GetPartImage(item, ImageKind.Washer, false);
                    break;
                case 9:
                    NutPropertyControl.Model.IsActive = true;
                    NutPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetNut(item);
                    _connectionModel.SetNutUsed(true);
                    NutPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    NutPropertyControl.Model.Image = GetPartImage(item, ImageKind.Nut, false);
                    break;
                case 10:
                    EndNutPropertyControl.Model.IsActive = true;
                    EndNutPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetLockNut(item);
                    _connectionModel.SetLockNutUsed(true);
                    EndNutPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    EndNutPropertyControl.Model.Image = GetPartImage(item, ImageKind.Nut, false);
                    break;
                case 11:
                    HeadNutPropertyControl.Model.IsActive = true;
                    HeadNutPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetHeadNut(item);
                    _connectionModel.SetHeadNutUsed(true);
                    HeadNutPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    HeadNutPropertyControl.Model.Image = GetPartImage(item, ImageKind.Nut, true);
                    break;
                case 12:
                    HeadLockNutPropertyControl.Model.IsActive = true;
                    HeadLockNutPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetHeadLockNut(item);
                    _connectionModel.SetHeadLockNutUsed(true);
                    HeadLockNutPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    HeadLockNutPropertyControl.Model.Image = GetPartImage(item, ImageKind.Nut, true);
                    break;
                case 13:
                    HeadWasherPropertyControl.Model.IsActive = true;
                    HeadWasherPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetHeadWasher(item);
                    _connectionModel.SetHeadWasherUsed(true);
                    HeadWasherPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    HeadWasherPropertyControl.Model.Image = GetPartImage(item, ImageKind.Washer, true);
                    break;
                case 14:
                    HeadSecondWasherPropertyControl.Model.IsActive = true;
                    HeadSecondWasherPropertyControl.Model.SetOwner(item);
                    _connectionModel.SetHeadSecondWasher(item);
                    _connectionModel.SetHeadSecondWasherUsed(true);
                    HeadSecondWasherPropertyControl.Model.DescriptionFontWeight = FontWeights.Bold;
                    HeadSecondWasherPropertyControl.Model.Image = GetPartImage(item, ImageKind.Washer, true);
                    break;
            }

            // Runs after every pick. _autoLengthRequested is set before RecalculateSummary so the
            // computed bolt length is applied, unless the length was set by hand.
            ValidateControls();
            _autoLengthRequested = true;
            RecalculateSummary();
            _connectionModel.Refresh();
        }

        private void OnConnectorUpdated(object sender, EventArgs e)
        {
            // Clicking a part slot only opens the folder tree for that slot. The part itself
            // changes later, in OnFolderSelectionChanged.
            OpenFolderTree(sender);
        }

        private void OnConnectorDismissed(object sender, EventArgs e)
        {
            // The slot's level decides which model flag to update. A slot stays used only while it
            // is active and has a part, and only then does it become the last pressed slot. For
            // example, dismissing an active but empty nut slot (level 9) marks the nut unused and
            // leaves _lastPressedButton unchanged.
            var record = sender as IRecordFields;
            int level = record.Level();
            switch (level)
            {
                case 1:
                    if (BoltPropertyControl.Model.IsActive && BoltPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetBoltUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetBoltUsed(false);
                    }
                    break;
                case 2:
                    if (FirstWasherPropertyControl.Model.IsActive && FirstWasherPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetFirstWasherUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetFirstWasherUsed(false);
                    }
                    break;
                case 3:
                    if (SecondWasherPropertyControl.Model.IsActive && SecondWasherPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetSecondWasherUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetSecondWasherUsed(false);
                    }
                    break;
                case 7:
                    if (FirstNutWasherPropertyControl.Model.IsActive && FirstNutWasherPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetFirstNutWasherUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetFirstNutWasherUsed(false);
                    }
                    break;
                case 8:
                    if (SecondNutWasherPropertyControl.Model.IsActive && SecondNutWasherPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetSecondNutWasherUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetSecondNutWasherUsed(false);
                    }
                    break;
                case 9:
                    if (NutPropertyControl.Model.IsActive && NutPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetNutUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetNutUsed(false);
                    }
                    break;
                case 10:
                    if (EndNutPropertyControl.Model.IsActive && EndNutPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetLockNutUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetLockNutUsed(false);
                    }
                    break;
                case 11:
                    if (HeadNutPropertyControl.Model.IsActive && HeadNutPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetHeadNutUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetHeadNutUsed(false);
                    }
                    break;
                case 12:
                    if (HeadLockNutPropertyControl.Model.IsActive && HeadLockNutPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetHeadLockNutUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetHeadLockNutUsed(false);
                    }
                    break;
                case 13:
                    if (HeadWasherPropertyControl.Model.IsActive && HeadWasherPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetHeadWasherUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetHeadWasherUsed(false);
                    }
                    break;
                case 14:
                    if (HeadSecondWasherPropertyControl.Model.IsActive && HeadSecondWasherPropertyControl.Model.Owner() != null)
                    {
                        _connectionModel.SetHeadSecondWasherUsed(true);
                        _lastPressedButton = level;
                    }
                    else
                    {
                        _connectionModel.SetHeadSecondWasherUsed(false);
                    }
                    break;
            }

            // If the dismissed slot is still selected and is either inactive or filled, the folder
            // tree is opened again for it.
            if (record.IsSelected())
            {
                if (!record.IsActive() || record.Owner() != null)
                {
                    OpenFolderTree(sender);
                }
            }

            // Deactivates the last pressed slot if it is empty, requests an automatic length and
            // recalculates, just as a catalog pick does.
            DeactivateEmptyControl();
            _autoLengthRequested = true;
            RecalculateSummary();
            _connectionModel.Refresh();
        }

        private void OnFirstHoleUpdated(object sender, EventArgs e)
        {
            // The expansion state is saved before _lastPressedButton changes, because
            // StoreExpandedFolders chooses the tree mode from the old level. Done afterwards, it
            // would save the wrong tree's state.
            StoreExpandedFolders();
            _lastPressedButton = ((ConnectorDescriptor)sender).Level();
            HighlightPressedControl();
            boreHoleConfig.InputDepth = (double)lengthComboBox.SelectedItem;
            // The value given to the panel as Diameter is the offset of this hole within the
            // package. It is 0 for the first hole and is also stored on the model's hole.
            boreHoleConfig.Diameter = 0d;
            _connectionModel.GetHoles()[0].SetDiameter(boreHoleConfig.Diameter);
            boreHoleConfig.ConnectionKind = _connectionKind;
            boreHoleConfig.HoleData = FirstHolePropertyControl.Model.GetHoleParameters();
            // The panel is suppressed when this is the last hole: for the first hole only when the
            // count is 1, and always for the third hole, because it is always last.
            boreHoleConfig.IsSuppressed = _holeCount == 1;
            // For a kit the hole type cannot be changed, so the panel's hole type selector is
            // disabled.
            if (_connectionModel.IsKit())
            {
                boreHoleConfig.holeTypeComboBox.IsEnabled = false;
            }
            else
            {
                boreHoleConfig.holeTypeComboBox.IsEnabled = true;
            }
            ShowHolePanel();
        }

        private void OnSecondHoleUpdated(object sender, EventArgs e)
        {
            StoreExpandedFolders();
            _lastPressedButton = ((ConnectorDescriptor)sender).Level();
            HighlightPressedControl();
            boreHoleConfig.InputDepth = (double)lengthComboBox.SelectedItem;
            // The offset is the first entry's thickness minus the allowance of the first hole, or
            // 0 when fewer than two entries exist. For example, an entry 10 thick with an
            // allowance of 1 gives 9.
            boreHoleConfig.Diameter = _connectorEntries == null || _connectorEntries.Count <= 1
                ? 0d
                : _connectorEntries[0].GetThickness() - ConnectionCalculator.GetHoleAllowance(_connectionModel.GetHoles()[0]);
            _connectionModel.GetHoles()[1].SetDiameter(boreHoleConfig.Diameter);
            boreHoleConfig.ConnectionKind = _connectionKind;
            boreHoleConfig.HoleData = SecondHolePropertyControl.Model.GetHoleParameters();
            boreHoleConfig.IsSuppressed = _holeCount == 2;
            if (_connectionModel.IsKit())
            {
                boreHoleConfig.holeTypeComboBox.IsEnabled = false;
            }
            else
            {
                boreHoleConfig.holeTypeComboBox.IsEnabled = true;
            }
            ShowHolePanel();
        }

        private void OnThirdHoleUpdated(object sender, EventArgs e)
        {
            StoreExpandedFolders();
            _lastPressedButton = ((ConnectorDescriptor)sender).Level();
            HighlightPressedControl();
            boreHoleConfig.InputDepth = (double)lengthComboBox.SelectedItem;
            // The offset is the first two entries' thicknesses minus the first hole's allowance,
            // or 0 when fewer than three entries exist. For example, thicknesses 10 and 6 with an
            // allowance of 1 give 15.
            boreHoleConfig.Diameter = _connectorEntries == null || _connectorEntries.Count <= 2
                ? 0d
                : _connectorEntries[1].GetThickness() + _connectorEntries[0].GetThickness()
                  - ConnectionCalculator.GetHoleAllowance(_connectionModel.GetHoles()[0]);
            _connectionModel.GetHoles()[2].SetDiameter(boreHoleConfig.Diameter);
            boreHoleConfig.ConnectionKind = _connectionKind;
            boreHoleConfig.HoleData = ThirdHolePropertyControl.Model.GetHoleParameters();
            boreHoleConfig.IsSuppressed = true;
            if (_connectionModel.IsKit())
            {
                boreHoleConfig.holeTypeComboBox.IsEnabled = false;
            }
            else
            {
                boreHoleConfig.holeTypeComboBox.IsEnabled = true;
            }
            ShowHolePanel();
        }

        private void OnBoreHolePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only one property name writes the panel's HoleData back into the model and into the
            // active hole control, chosen by level 4, 5 or 6. Every property change then reapplies
            // the connection kind, recalculates, validates and refreshes the model.
            BoreHoleParameters hole = boreHoleConfig.HoleData;
            if (e.PropertyName == StringTable.TableString133())
            {
                switch (_lastPressedButton)
                {
                    case 4:
                        _connectionModel.GetHoles()[0] = hole;
                        FirstHolePropertyControl.Model.SetHoleParameters(hole);
                        FirstHolePropertyControl.Model.Image = GetHoleImage(hole);
                        break;
                    case 5:
                        _connectionModel.GetHoles()[1] = hole;
                        SecondHolePropertyControl.Model.SetHoleParameters(hole);
                        SecondHolePropertyControl.Model.Image = GetHoleImage(hole);
                        break;
                    case 6:
                        _connectionModel.GetHoles()[2] = hole;
                        ThirdHolePropertyControl.Model.SetHoleParameters(hole);
                        ThirdHolePropertyControl.Model.Image = GetHoleImage(hole);
                        break;
                }
            }

            // Reapplying the kind resets visibility and clears the locked hole, then locks again
            // on the first threaded hole. A hole just set to threaded therefore immediately
            // collapses the nut side and the holes after it.
            ApplyConnectionKind(_connectionKind);
            RecalculateSummary();
            ValidateControls();
            _connectionModel.Refresh();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Drops the edited model and closes the modal window with a false result. No
            // ConfigurationResult is built.
            _connectionModel = null;
            DialogResult = false;
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // The order matters. An empty active slot is deactivated first so it is reported as
            // unused. The form is written into the model, the result is built with the changes
            // against the clone taken in SetConnectionModel, and the tree expansion is saved.
            // Setting DialogResult then closes the window.
            DeactivateEmptyControl();
            RewritePropertyValues();
            SetConfigurationResult(new ConfigurationResult());
            GetConfigurationResult().SetModel(_connectionModel);
            GetConfigurationResult().SetChanges(ConnectionCalculator.Compare(_initialConnectionModel, _connectionModel));
            GetConfigurationResult().SetLengthManual(_isLengthSetManually);
            StoreExpandedFolders();
            DialogResult = true;
        }

        private void OnScrollViewerGotFocus(object sender, RoutedEventArgs e)
        {
            scrollViewer.FocusVisualStyle = null;
        }

        #endregion

        #region Вспомогательные процедуры

        /// <summary>
        /// The data is always stored. The bolt length is selected only after loading, when a bolt
        /// is set and its length list is not empty; otherwise the bolt control keeps its current
        /// length.
        /// </summary>
        private void ApplyConnectionData(ConnectionData connectionData)
        {
            _connectionData = connectionData;
            if (_isLoading || BoltPropertyControl.Model.Owner() == null || BoltPropertyControl.Model.LengthItems.Count <= 0)
            {
                return;
            }

            BoltPropertyControl.Model.SetUpdating(true);
            BoltPropertyControl.Model.SelectLength(_connectionData.GetBoltLength());
            BoltPropertyControl.Model.SetUpdating(false);
        }

        /// <summary>
        /// A positive bolt length is treated as a successful calculation: the value and a tooltip
        /// with the details, or a no-details label, are shown and the total length goes into the
        /// model. Otherwise the panel is hidden and the model's total length becomes the -1
        /// sentinel. For example, a bolt length of 0 hides the panel and sets -1.
        /// </summary>
        private void ShowConnectionSummary(ConnectionData connectionData)
        {
            if (connectionData.GetBoltLength() > 0d)
            {
                valueLabel.Content = connectionData.GetValue().ToString();
                if (connectionData.GetDetails() != null)
                {
                    connectorImage.ToolTip = ConnectionCalculator.GetTooltip(_connectionModel, connectionData.GetDetails(), _connectorEntries);
                }
                else
                {
                    connectorImage.ToolTip = Labels.NoDetails();
                }
                summaryPanel.Visibility = Visibility.Visible;
                _connectionModel.SetTotalLength(connectionData.GetTotalLength());
                return;
            }

            summaryPanel.Visibility = Visibility.Hidden;
            _connectionModel.SetTotalLength(-1d);
        }

        /// <summary>
        /// Заполнение списка толщин
        /// </summary>
        private void FillThicknessItems(LengthUnit lengthUnit)
        {
            // Keeps the current thickness across the refill when the new list contains it.
            // Otherwise the selection is clamped: a value at or below the first item selects the
            // first, and anything larger selects the last. For example, with no prior selection
            // (0) the first item is chosen. The list must not be empty, because Items[0] is read.
            _isThicknessItemsFilling = true;
            double selectedLength = 0;
            if (lengthComboBox.SelectedItem != null)
            {
                selectedLength = (double)lengthComboBox.SelectedItem;
            }

            switch (lengthUnit)
            {
                case LengthUnit.Metric:
                    // While the flag is raised, OnThicknessSelect ignores these changes, so the
                    // model and the holes take up a clamped thickness only later, through
                    // RewritePropertyValues.
                    lengthComboBox.Items.Clear();
                    foreach (KeyValuePair<string, string> key in DataService.GetInstance().GetDictionaries().Get(StringTable.TableString124()))
                    {
                        lengthComboBox.Items.Add(double.Parse(key.Value));
                    }
                    lengthLabel.Content = Labels.MetricThickness();
                    break;
                case LengthUnit.Inch:
                    lengthComboBox.Items.Clear();
                    foreach (KeyValuePair<string, string> key in DataService.GetInstance().GetDictionaries().Get(StringTable.TableString125()))
                    {
                        lengthComboBox.Items.Add(double.Parse(key.Value));
                    }
                    lengthLabel.Content = Labels.InchThickness();
                    break;
            }

            if (selectedLength != 0 && lengthComboBox.Items.Contains(selectedLength))
            {
                lengthComboBox.SelectedItem = selectedLength;
            }
            else if (selectedLength <= (double)lengthComboBox.Items[0])
            {
                lengthComboBox.SelectedItem = lengthComboBox.Items[0];
            }
            else
            {
                lengthComboBox.SelectedItem = lengthComboBox.Items[lengthComboBox.Items.Count - 1];
            }

            _isThicknessItemsFilling = false;
        }

        /// <summary>
        /// Hiding a slot also deactivates it, so RewritePropertyValues reports it unused.
        /// ResetVisibility shows it again but does not reactivate it, and the slot stays empty
        /// until it gets a new pick.
        /// </summary>
        private void CollapseControl(ConnectorInformationControl control)
        {
            control.Visibility = Visibility.Collapsed;
            control.Model.IsActive = false;
        }

        private void ApplyConnectionKind(BoltConnectionKind connectionKind)
        {
            // Every part slot is first made visible again and the hole slots are restored to the
            // hole count. Each kind then collapses its own set: Bolt hides the four head-side
            // slots, Screw also hides the nut side, and StudBolt and Stud keep only the bolt.
            // Anchor has no case, so all slots stay visible, the thickness list is not refilled
            // and the field is left unchanged.
            ResetVisibility();
            switch (connectionKind)
            {
                case BoltConnectionKind.Bolt:
                    FillThicknessItems(LengthUnit.Metric);
                    CollapseControl(HeadNutPropertyControl);
                    CollapseControl(HeadLockNutPropertyControl);
                    CollapseControl(HeadWasherPropertyControl);
                    CollapseControl(HeadSecondWasherPropertyControl);
                    _connectionKind = BoltConnectionKind.Bolt;
                    break;
                case BoltConnectionKind.Screw:
                    FillThicknessItems(LengthUnit.Inch);
                    CollapseControl(HeadNutPropertyControl);
                    CollapseControl(HeadLockNutPropertyControl);
                    CollapseControl(HeadWasherPropertyControl);
                    CollapseControl(HeadSecondWasherPropertyControl);
                    CollapseControl(FirstNutWasherPropertyControl);
                    CollapseControl(SecondNutWasherPropertyControl);
                    CollapseControl(NutPropertyControl);
                    CollapseControl(EndNutPropertyControl);
                    _connectionKind = BoltConnectionKind.Screw;
                    break;
                case BoltConnectionKind.StudBolt:
                    FillThicknessItems(LengthUnit.Metric);
                    CollapseControl(HeadNutPropertyControl);
                    CollapseControl(HeadLockNutPropertyControl);
                    CollapseControl(HeadWasherPropertyControl);
                    CollapseControl(HeadSecondWasherPropertyControl);
                    CollapseControl(FirstWasherPropertyControl);
                    CollapseControl(SecondWasherPropertyControl);
                    CollapseControl(FirstNutWasherPropertyControl);
                    CollapseControl(SecondNutWasherPropertyControl);
                    CollapseControl(NutPropertyControl);
                    CollapseControl(EndNutPropertyControl);
                    _connectionKind = BoltConnectionKind.StudBolt;
                    break;
                case BoltConnectionKind.Stud:
                    FillThicknessItems(LengthUnit.Metric);
                    CollapseControl(HeadNutPropertyControl);
                    CollapseControl(HeadLockNutPropertyControl);
                    CollapseControl(HeadWasherPropertyControl);
                    CollapseControl(HeadSecondWasherPropertyControl);
                    CollapseControl(FirstWasherPropertyControl);
                    CollapseControl(SecondWasherPropertyControl);
                    CollapseControl(FirstNutWasherPropertyControl);
                    CollapseControl(SecondNutWasherPropertyControl);
                    CollapseControl(NutPropertyControl);
                    CollapseControl(EndNutPropertyControl);
                    _connectionKind = BoltConnectionKind.Stud;
                    break;
            }
            // Runs last, so a threaded hole can collapse further slots on top of what the kind has
            // hidden.
            ApplyLockedHole();
        }

        private void UpdateOverallLength()
        {
            // Only screws, alternative screws, stud bolts, studs and anchors read an overall
            // length. For a plain bolt the method returns and the panel's OverallLength stays as
            // it was.
            if (_connectionModel.GetBolt().GetProductType() != ProductType.Screw
                && _connectionModel.GetBolt().GetProductType() != ProductType.ScrewAlternative
                && _connectionModel.GetBolt().GetProductType() != ProductType.StudBolt
                && _connectionModel.GetBolt().GetProductType() != ProductType.Stud
                && _connectionModel.GetBolt().GetProductType() != ProductType.Anchor)
            {
                return;
            }

            // Opens the bolt's part document, writes the variant and total length into its
            // variables where they exist, and regenerates fully. It reads the overall length, or 0
            // when that variable is missing, then cancels the changes so the part file keeps its
            // values. If the document cannot be opened, nothing changes.
            using (DocumentReference reference = new DocumentReference(_connectionModel.GetBolt().GetFilePath()))
            using (Document document = TFlex.Application.OpenDocument(reference.GetPath(), false, true))
            {
                if (document == null)
                {
                    return;
                }

                document.BeginChanges(StringTable.TableString128());
                Variable variantVariable = document.FindVariable(StringTable.TableString129());
                if (variantVariable != null)
                {
                    variantVariable.TextValue = _connectionModel.GetVariant();
                }

                Variable lengthVariable = document.FindVariable(StringTable.TableString130());
                if (lengthVariable != null)
                {
                    lengthVariable.RealValue = _connectionModel.GetTotalLength();
                }

                document.Regenerate(new RegenerateOptions { Full = true });
                Variable overallVariable = document.FindVariable(StringTable.TableString131());
                boreHoleConfig.OverallLength = overallVariable == null ? 0d : overallVariable.RealValue;
                document.CancelChanges(true);
                document.Close();
            }
        }

        private string ReadManufacturerHeight()
        {
            // Starts from StringTable.TableString82(), which is returned when the document cannot
            // be opened or has no height variable. Otherwise it runs the same write, regenerate,
            // read and cancel cycle as UpdateOverallLength and returns the height variable's text.
            string result = StringTable.TableString82();
            using (DocumentReference reference = new DocumentReference(_connectionModel.GetBolt().GetFilePath()))
            using (Document document = TFlex.Application.OpenDocument(reference.GetPath(), false, false))
            {
                if (document != null)
                {
                    document.BeginChanges(StringTable.TableString128());
                    Variable variantVariable = document.FindVariable(StringTable.TableString129());
                    if (variantVariable != null)
                    {
                        variantVariable.TextValue = _connectionModel.GetVariant();
                    }

                    Variable lengthVariable = document.FindVariable(StringTable.TableString130());
                    if (lengthVariable != null)
                    {
                        lengthVariable.RealValue = _connectionModel.GetTotalLength();
                    }

                    document.Regenerate(new RegenerateOptions { Full = true });
                    Variable heightVariable = document.FindVariable(StringTable.TableString132());
                    if (heightVariable != null)
                    {
                        result = heightVariable.TextValue;
                    }
                    document.CancelChanges(true);
                    document.Close();
                }
            }
            return result;
        }

        private void OpenFolderTree(object sender)
        {
            // The expansion state of the previous tree and the emptiness of the previous slot are
            // handled before the level changes, because both are keyed on the old
            // _lastPressedButton.
            StoreExpandedFolders();
            DeactivateEmptyControl();
            _lastPressedButton = (sender as IRecordFields).Level();
            HighlightPressedControl();
            // Binds the tree to the subtree for the new level, restores that subtree's saved
            // expansion and refreshes it. Hole levels have no case, so the tree keeps its binding.
            // The hole panel is hidden in every case.
            switch (_lastPressedButton)
            {
                case 1:
                    ((FrameworkElement)folderTree).DataContext = _boltFolders;
                    ExpandSavedFolders(FolderTreeMode.Bolts);
                    folderTree.Context.Refresh();
                    break;
                case 2:
                case 3:
                case 7:
                case 8:
                case 13:
                case 14:
                    ((FrameworkElement)folderTree).DataContext = _washerFolders;
                    ExpandSavedFolders(FolderTreeMode.Washers);
                    folderTree.Context.Refresh();
                    break;
                case 9:
                case 10:
                case 11:
                case 12:
                    ((FrameworkElement)folderTree).DataContext = _nutFolders;
                    ExpandSavedFolders(FolderTreeMode.Nuts);
                    folderTree.Context.Refresh();
                    break;
            }
            HideHolePanel();
        }

        private void HighlightPressedControl()
        {
            // The control-level IsActive is the highlight, separate from Model.IsActive, which
            // marks a slot as used. All slots are cleared, then only the one matching
            // _lastPressedButton is set; a level outside 1 to 14 leaves nothing highlighted.
            HeadNutPropertyControl.IsActive = false;
            HeadLockNutPropertyControl.IsActive = false;
            HeadWasherPropertyControl.IsActive = false;
            HeadSecondWasherPropertyControl.IsActive = false;
            BoltPropertyControl.IsActive = false;
            FirstWasherPropertyControl.IsActive = false;
            SecondWasherPropertyControl.IsActive = false;
            FirstNutWasherPropertyControl.IsActive = false;
            SecondNutWasherPropertyControl.IsActive = false;
            NutPropertyControl.IsActive = false;
            EndNutPropertyControl.IsActive = false;
            FirstHolePropertyControl.IsActive = false;
            SecondHolePropertyControl.IsActive = false;
            ThirdHolePropertyControl.IsActive = false;

            switch (_lastPressedButton)
            {
                case 1:
                    BoltPropertyControl.IsActive = true;
                    break;
                case 2:
                    FirstWasherPropertyControl.IsActive = true;
                    break;
                case 3:
                    SecondWasherPropertyControl.IsActive = true;
                    break;
                case 4:
                    FirstHolePropertyControl.IsActive = true;
                    break;
                case 5:
                    SecondHolePropertyControl.IsActive = true;
                    break;
                case 6:
                    ThirdHolePropertyControl.IsActive = true;
                    break;
                case 7:
                    FirstNutWasherPropertyControl.IsActive = true;
                    break;
                case 8:
                    SecondNutWasherPropertyControl.IsActive = true;
                    break;
                case 9:
                    NutPropertyControl.IsActive = true;
                    break;
                case 10:
                    EndNutPropertyControl.IsActive = true;
                    break;
                case 11:
                    HeadNutPropertyControl.IsActive = true;
                    break;
                case 12:
                    HeadLockNutPropertyControl.IsActive = true;
                    break;
                case 13:
                    HeadWasherPropertyControl.IsActive = true;
                    break;
                case 14:
                    HeadSecondWasherPropertyControl.IsActive = true;
                    break;
            }
        }

        private void SelectBoltSlot()
        {
            // The nut stays locked for a kit, because its part is given by the kit bolt.
            BoltPropertyControl.Model.IsEditable = true;
            if (!_connectionModel.IsKit())
            {
                NutPropertyControl.Model.IsEditable = true;
            }
            _lastPressedButton = 1;
            HighlightPressedControl();
            ((FrameworkElement)folderTree).DataContext = _boltFolders;
            HideHolePanel();
            ExpandSavedFolders(FolderTreeMode.Bolts);
        }

        private void ExpandSavedFolders(FolderTreeMode mode)
        {
            // Reexpands the folders saved for the mode: Names for bolts, Codes for washers and
            // Tags for nuts. Each name is expanded in whatever proxy the tree is bound to, so the
            // caller must rebind the tree before calling this.
            ConnectorOptions options = ConnectorOptions.Default;
            switch (mode)
            {
                case FolderTreeMode.Bolts:
                    options.Names.ForEach(ExpandBoltFolder);
                    return;
                case FolderTreeMode.Washers:
                    options.Codes.ForEach(ExpandWasherFolder);
                    return;
                case FolderTreeMode.Nuts:
                    options.Tags.ForEach(ExpandNutFolder);
                    return;
            }
        }

        private void StoreExpandedFolders()
        {
            // Maps the current level to a tree mode. Hole levels map to Holes, which
            // SaveExpandedFolders has no case for, so nothing is saved while a hole slot is
            // active.
            switch (_lastPressedButton)
            {
                case 1:
                    SaveExpandedFolders(FolderTreeMode.Bolts);
                    return;
                case 2:
                case 3:
                case 7:
                case 8:
                case 13:
                case 14:
                    SaveExpandedFolders(FolderTreeMode.Washers);
                    return;
                case 4:
                case 5:
                case 6:
                    SaveExpandedFolders(FolderTreeMode.Holes);
                    return;
                case 9:
                case 10:
                case 11:
                case 12:
                    SaveExpandedFolders(FolderTreeMode.Nuts);
                    return;
            }
        }

        private void SaveExpandedFolders(FolderTreeMode mode)
        {
            // Each mode replaces its list in ConnectorOptions.Default with the tree's current
            // expansion state and clears the list paired with it (Items, Labels or Errors).
            switch (mode)
            {
                case FolderTreeMode.Bolts:
                    ConnectorOptions.Default.Names.Clear();
                    ConnectorOptions.Default.Names.AddRange(folderTree.Context.GetExpansionState());
                    ConnectorOptions.Default.Items.Clear();
                    return;
                case FolderTreeMode.Washers:
                    ConnectorOptions.Default.Codes.Clear();
                    ConnectorOptions.Default.Codes.AddRange(folderTree.Context.GetExpansionState());
                    ConnectorOptions.Default.Labels.Clear();
                    return;
                case FolderTreeMode.Nuts:
                    ConnectorOptions.Default.Tags.Clear();
                    ConnectorOptions.Default.Tags.AddRange(folderTree.Context.GetExpansionState());
                    ConnectorOptions.Default.Errors.Clear();
                    return;
            }
        }

        private void ShowHolePanel()
        {
            // Animates only when the panel goes from hidden to shown. The storyboard is looked up
            // in the window resources, and a missing key returns null, so a missing storyboard
            // skips the animation without failing.
            if (_isHolePanelHidden)
            {
                boreHoleConfig.RunUpdateAnimation();
                object resource = Resources[StringTable.TableString134()];
                if (resource != null)
                {
                    (resource as Storyboard).Begin();
                }
            }
            _isHolePanelHidden = false;
        }

        private void HideHolePanel()
        {
            // Mirrors ShowHolePanel: the reset animation and the hide storyboard run only when the
            // panel goes from shown to hidden.
            if (!_isHolePanelHidden)
            {
                boreHoleConfig.RunResetAnimation();
                object resource = Resources[StringTable.TableString135()];
                if (resource != null)
                {
                    (resource as Storyboard).Begin();
                }
            }
            _isHolePanelHidden = true;
        }

        private void ResetVisibility()
        {
            // Clears the locked hole, so ApplyLockedHole decides it again. The first hole is never
            // touched here. Count 2 shows the second hole, count 3 shows the second and third, and
            // count 1 or 0 shows neither.
            _lockedHoleIndex = -1;
            HeadNutPropertyControl.Visibility = Visibility.Visible;
            HeadLockNutPropertyControl.Visibility = Visibility.Visible;
            HeadWasherPropertyControl.Visibility = Visibility.Visible;
            HeadSecondWasherPropertyControl.Visibility = Visibility.Visible;
            BoltPropertyControl.Visibility = Visibility.Visible;
            FirstWasherPropertyControl.Visibility = Visibility.Visible;
            SecondWasherPropertyControl.Visibility = Visibility.Visible;
            FirstNutWasherPropertyControl.Visibility = Visibility.Visible;
            SecondNutWasherPropertyControl.Visibility = Visibility.Visible;
            NutPropertyControl.Visibility = Visibility.Visible;
            EndNutPropertyControl.Visibility = Visibility.Visible;
            if (_holeCount == 2)
            {
                SecondHolePropertyControl.Visibility = Visibility.Visible;
                return;
            }
            if (_holeCount != 3)
            {
                return;
            }
            SecondHolePropertyControl.Visibility = Visibility.Visible;
            ThirdHolePropertyControl.Visibility = Visibility.Visible;
        }

        private void HideUnusedControls(int holeNumber, BoreHoleParameters hole)
        {
            // Each threaded hole hides the four nut-side slots, and every hole after the threaded
            // one is collapsed. Thread in hole 1 hides holes 2 and 3, thread in hole 2 hides hole
            // 3, and thread in hole 3 hides no hole. The index is recorded as the locked hole.
            if (holeNumber <= 3)
            {
                CollapseControl(FirstNutWasherPropertyControl);
                CollapseControl(SecondNutWasherPropertyControl);
                CollapseControl(NutPropertyControl);
                CollapseControl(EndNutPropertyControl);
                if (holeNumber <= 2)
                {
                    ThirdHolePropertyControl.Visibility = Visibility.Collapsed;
                    if (holeNumber == 1)
                    {
                        SecondHolePropertyControl.Visibility = Visibility.Collapsed;
                    }
                }
            }
            _lockedHoleIndex = holeNumber;
        }

        /// <summary>
        /// Получение значений из формы
        /// </summary>
        private void RewritePropertyValues()
        {
            // Copies each slot's active flag into the model's used flags. Strength classes are
            // copied only for active slots with a part; the bolt is checked only for being active.
            _connectionModel.SetThickness((double)lengthComboBox.SelectedItem);
            _connectionModel.SetHeadNutUsed(HeadNutPropertyControl.Model.IsActive);
            if (HeadNutPropertyControl.Model.IsActive && HeadNutPropertyControl.Model.Owner() != null)
            {
                _connectionModel.GetHeadNut().SetStrengthClass(HeadNutPropertyControl.Model.StrengthClassText);
            }

            _connectionModel.SetHeadLockNutUsed(HeadLockNutPropertyControl.Model.IsActive);
            if (HeadLockNutPropertyControl.Model.IsActive && HeadLockNutPropertyControl.Model.Owner() != null)
            {
                _connectionModel.GetHeadLockNut().SetStrengthClass(HeadLockNutPropertyControl.Model.StrengthClassText);
            }

            _connectionModel.SetHeadWasherUsed(HeadWasherPropertyControl.Model.IsActive);
            _connectionModel.SetHeadSecondWasherUsed(HeadSecondWasherPropertyControl.Model.IsActive);
            _connectionModel.SetBoltUsed(BoltPropertyControl.Model.IsActive);
            if (BoltPropertyControl.Model.IsActive)
            {
                _connectionModel.GetBolt().SetStrengthClass(BoltPropertyControl.Model.StrengthClassText);
            }

            _connectionModel.SetFirstWasherUsed(FirstWasherPropertyControl.Model.IsActive);
            _connectionModel.SetSecondWasherUsed(SecondWasherPropertyControl.Model.IsActive);
            _connectionModel.SetFirstNutWasherUsed(FirstNutWasherPropertyControl.Model.IsActive);
            _connectionModel.SetSecondNutWasherUsed(SecondNutWasherPropertyControl.Model.IsActive);
            _connectionModel.SetNutUsed(NutPropertyControl.Model.IsActive);
            if (NutPropertyControl.Model.IsActive && NutPropertyControl.Model.Owner() != null)
            {
                _connectionModel.GetNut().SetStrengthClass(NutPropertyControl.Model.StrengthClassText);
            }

            _connectionModel.SetLockNutUsed(EndNutPropertyControl.Model.IsActive);
            if (EndNutPropertyControl.Model.IsActive && EndNutPropertyControl.Model.Owner() != null)
            {
                _connectionModel.GetLockNut().SetStrengthClass(EndNutPropertyControl.Model.StrengthClassText);
            }

            // The nominal length follows the selected length item when there is one. The total
            // length is copied from ConnectionData unless it equals the -1 sentinel within 1e-5.
            // For example, after a failed calculation the model keeps its earlier total length.
            if (BoltPropertyControl.Model.SelectedLength != null)
            {
                _connectionModel.SetNominalLength((double)BoltPropertyControl.Model.SelectedLength.Tag);
            }

            if (Math.Abs(ConnectionData.GetTotalLength() - -1d) > 1e-05)
            {
                _connectionModel.SetTotalLength(ConnectionData.GetTotalLength());
            }

            _connectionModel.Refresh();
        }

        private void FillFromModel()
        {
            // Returns when no model has been applied, leaving the controls with their defaults.
            if (_connectionModel == null)
            {
                return;
            }

            lengthComboBox.SelectedItem = _connectionModel.GetTotalLength();
            HeadNutPropertyControl.Model.IsActive = _connectionModel.IsHeadNutUsed();
            HeadNutPropertyControl.Model.SetOwner(_connectionModel.GetHeadNut());
            HeadLockNutPropertyControl.Model.IsActive = _connectionModel.IsHeadLockNutUsed();
            HeadLockNutPropertyControl.Model.SetOwner(_connectionModel.GetHeadLockNut());
            HeadWasherPropertyControl.Model.IsActive = _connectionModel.IsHeadWasherUsed();
            HeadWasherPropertyControl.Model.SetOwner(_connectionModel.GetHeadWasher());
            HeadSecondWasherPropertyControl.Model.IsActive = _connectionModel.IsHeadSecondWasherUsed();
            HeadSecondWasherPropertyControl.Model.SetOwner(_connectionModel.GetHeadSecondWasher());
            BoltPropertyControl.Model.IsActive = _connectionModel.IsBoltUsed();
            BoltPropertyControl.Model.SetOwner(_connectionModel.GetBolt());

            // Maps the bolt's product type to the connection kind: Screw, StudBolt, Stud or
            // Anchor. Any other type, a missing bolt and also ScrewAlternative keep the current
            // _connectionKind.
            if (_connectionModel.GetBolt() != null && _connectionModel.GetBolt().GetProductType() == ProductType.Screw)
            {
                _connectionKind = BoltConnectionKind.Screw;
            }
            else if (_connectionModel.GetBolt() != null && _connectionModel.GetBolt().GetProductType() == ProductType.StudBolt)
            {
                _connectionKind = BoltConnectionKind.StudBolt;
            }
            else if (_connectionModel.GetBolt() != null && _connectionModel.GetBolt().GetProductType() == ProductType.Stud)
            {
                _connectionKind = BoltConnectionKind.Stud;
            }
            else if (_connectionModel.GetBolt() != null && _connectionModel.GetBolt().GetProductType() == ProductType.Anchor)
            {
                _connectionKind = BoltConnectionKind.Anchor;
            }

            BoltPropertyControl.Model.SetThickness(_connectionModel.GetTotalLength());
            // Selects the stored nominal length unless it is the -1 sentinel.
            if (Math.Abs(_connectionModel.GetNominalLength() - -1d) > 1e-05)
            {
                BoltPropertyControl.Model.SelectLength(_connectionModel.GetNominalLength());
            }

            // A stored variant other than StringTable.TableString82() is selected when the bolt
            // control knows it. If the control does not know it and has variants, the model's
            // variant is replaced with the first one.
            if (_connectionModel.GetVariant() != StringTable.TableString82()
                && BoltPropertyControl.Model.FindVariant(_connectionModel.GetVariant()) != null)
            {
                BoltPropertyControl.Model.SelectVariant(_connectionModel.GetVariant());
            }
            else if (_connectionModel.GetVariant() != StringTable.TableString82()
                && BoltPropertyControl.Model.FindVariant(_connectionModel.GetVariant()) == null
                && BoltPropertyControl.Model.VariantItems.Count > 0)
            {
                _connectionModel.SetVariant((string)BoltPropertyControl.Model.VariantItems.First().Tag);
            }

            FirstWasherPropertyControl.Model.IsActive = _connectionModel.IsFirstWasherUsed();
            FirstWasherPropertyControl.Model.SetOwner(_connectionModel.GetFirstWasher());
            SecondWasherPropertyControl.Model.IsActive = _connectionModel.IsSecondWasherUsed();
            SecondWasherPropertyControl.Model.SetOwner(_connectionModel.GetSecondWasher());

            if (_connectionModel.GetHoles()[0] != null)
            {
                FirstHolePropertyControl.Model.SetHoleParameters(_connectionModel.GetHoles()[0]);
            }
            if (_connectionModel.GetHoles()[1] != null)
            {
                SecondHolePropertyControl.Model.SetHoleParameters(_connectionModel.GetHoles()[1]);
            }
            if (_connectionModel.GetHoles()[2] != null)
            {
                ThirdHolePropertyControl.Model.SetHoleParameters(_connectionModel.GetHoles()[2]);
            }

            FirstNutWasherPropertyControl.Model.IsActive = _connectionModel.IsFirstNutWasherUsed();
            FirstNutWasherPropertyControl.Model.SetOwner(_connectionModel.GetFirstNutWasher());
            SecondNutWasherPropertyControl.Model.IsActive = _connectionModel.IsSecondNutWasherUsed();
            SecondNutWasherPropertyControl.Model.SetOwner(_connectionModel.GetSecondNutWasher());
            NutPropertyControl.Model.IsActive = _connectionModel.IsNutUsed();
            NutPropertyControl.Model.SetOwner(_connectionModel.GetNut());
            EndNutPropertyControl.Model.IsActive = _connectionModel.IsLockNutUsed();
            EndNutPropertyControl.Model.SetOwner(_connectionModel.GetLockNut());

            // For a kit, the bolt and nut slots show kit labels with the bolt designation, and the
            // nut slot becomes read-only.
            if (_connectionModel.IsKit())
            {
                BoltPropertyControl.Model.DescriptionText = Labels.KitBolt() + StringTable.TableString136() + _connectionModel.GetBolt().GetDesignation();
                NutPropertyControl.Model.DescriptionText = Labels.KitNut() + StringTable.TableString136() + _connectionModel.GetBolt().GetDesignation();
                NutPropertyControl.Model.IsEditable = false;
            }

            // For studs and stud bolts, the head nut and head washer slots are emptied but kept
            // active and read-only, and they are labelled with the bolt's designation.
            if (_connectionModel.GetBolt().GetProductType() == ProductType.StudBolt || _connectionModel.GetBolt().GetProductType() == ProductType.Stud)
            {
                HeadNutPropertyControl.Model.SetOwner(null);
                HeadNutPropertyControl.Model.IsActive = true;
                HeadNutPropertyControl.Model.IsEditable = false;
                HeadNutPropertyControl.Model.DescriptionText = Labels.StudNut() + StringTable.TableString136() + _connectionModel.GetBolt().GetDesignation();
                HeadWasherPropertyControl.Model.SetOwner(null);
                HeadWasherPropertyControl.Model.IsActive = true;
                HeadWasherPropertyControl.Model.IsEditable = false;
                HeadWasherPropertyControl.Model.DescriptionText = Labels.StudWasher() + StringTable.TableString136() + _connectionModel.GetBolt().GetDesignation();
            }

            // Runs the same refresh chain as a bolt pick, then sets the images and validates.
            ApplyConnectionKind(_connectionKind);
            MakeAdiitionalSort();
            ResetThroughForStud();
            UpdateOverallLength();
            UpdateHoleDescriptions();
            RecalculateSummary();
            UpdateSampleImages();
            ValidateControls();
        }

        /// <summary>
        /// Назначение резьбового отверстия для винтов и шпилек
        /// </summary>
        private void MakeAdiitionalSort()
        {
            // Acts only for screws, stud bolts and studs. When no hole is locked and entries
            // exist, the last hole by hole count is made threaded, but only if its entry is
            // threaded; with count 0 or 3 there must also be exactly three entries. For example,
            // with two holes and a threaded second entry, hole 2 becomes threaded and is locked.
            if (BoltPropertyControl.Model.Owner().GetProductType() != ProductType.Screw
                && BoltPropertyControl.Model.Owner().GetProductType() != ProductType.StudBolt
                && BoltPropertyControl.Model.Owner().GetProductType() != ProductType.Stud)
            {
                return;
            }

            if (_lockedHoleIndex == -1 && _connectorEntries.Count > 0)
            {
                switch (_holeCount)
                {
                    case 0:
                    case 3:
                        if (_connectorEntries.Count != 3 || !_connectorEntries[2].IsThreaded())
                        {
                            return;
                        }
                        ThirdHolePropertyControl.Model.GetHoleParameters().SetState(ConnectorState.Threaded);
                        _lockedHoleIndex = 3;
                        return;
                    case 1:
                        if (!_connectorEntries[0].IsThreaded())
                        {
                            return;
                        }
                        FirstHolePropertyControl.Model.GetHoleParameters().SetState(ConnectorState.Threaded);
                        _lockedHoleIndex = 1;
                        return;
                    case 2:
                        if (!_connectorEntries[1].IsThreaded())
                        {
                            return;
                        }
                        SecondHolePropertyControl.Model.GetHoleParameters().SetState(ConnectorState.Threaded);
                        _lockedHoleIndex = 2;
                        return;
                    default:
                        return;
                }
            }

            // Only reached when no hole is locked and the entry list is empty. The last hole is
            // then made threaded without any entry check.
            if (_lockedHoleIndex != -1 || _connectorEntries.Count != 0)
            {
                return;
            }

            switch (_holeCount)
            {
                case 0:
                case 3:
                    ThirdHolePropertyControl.Model.GetHoleParameters().SetState(ConnectorState.Threaded);
                    _lockedHoleIndex = 3;
                    break;
                case 1:
                    FirstHolePropertyControl.Model.GetHoleParameters().SetState(ConnectorState.Threaded);
                    _lockedHoleIndex = 1;
                    break;
                case 2:
                    SecondHolePropertyControl.Model.GetHoleParameters().SetState(ConnectorState.Threaded);
                    _lockedHoleIndex = 2;
                    break;
            }
        }

        private void ResetThroughForStud()
        {
            // Only stud bolts and studs get here. Their locked threaded hole is made blind, and
            // with no locked hole (-1) nothing changes.
            if (BoltPropertyControl.Model.Owner().GetProductType() != ProductType.StudBolt
                && BoltPropertyControl.Model.Owner().GetProductType() != ProductType.Stud)
            {
                return;
            }

            switch (_lockedHoleIndex)
            {
                case 1:
                    FirstHolePropertyControl.Model.GetHoleParameters().SetThrough(false);
                    return;
                case 2:
                    SecondHolePropertyControl.Model.GetHoleParameters().SetThrough(false);
                    return;
                case 3:
                    ThirdHolePropertyControl.Model.GetHoleParameters().SetThrough(false);
                    return;
            }
        }

        private void UpdateHoleDescriptions()
        {
            // Passes the bolt to each hole slot in use and rebuilds its description and image from
            // the model's holes. A count of 0 is treated as 3, and the first hole is always
            // updated.
            switch (_holeCount)
            {
                case 0:
                case 3:
                    FirstHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
                    SecondHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
                    ThirdHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
                    FirstHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[0].GetDescription();
                    FirstHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[0]);
                    SecondHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[1].GetDescription();
                    SecondHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[1]);
                    ThirdHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[2].GetDescription();
                    ThirdHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[2]);
                    return;
                case 1:
                    FirstHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
                    FirstHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[0].GetDescription();
                    FirstHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[0]);
                    return;
                case 2:
                    FirstHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
                    SecondHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
                    FirstHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[0].GetDescription();
                    FirstHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[0]);
                    SecondHolePropertyControl.Model.DescriptionText = _connectionModel.GetHoles()[1].GetDescription();
                    SecondHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[1]);
                    return;
            }
        }

        /// <summary>
        /// Passes only when the item lists exactly the selected thickness, using double equality.
        /// For example, an item listing 10 and 12 passes at 12 and fails at 12.5.
        /// </summary>
        private bool IsThicknessAllowed(CatalogItem item)
        {
            bool isAllowed = false;
            double thickness = (double)lengthComboBox.SelectedItem;
            if (item.GetThicknesses().Contains(thickness))
            {
                isAllowed = true;
            }
            return isAllowed;
        }

        /// <summary>
        /// Passes when the hole depth is at least the selected thickness. For example, at thickness
        /// 12 a blind hole 10 deep fails, while a through hole passes once OnThicknessSelect has
        /// set its depth to 12.
        /// </summary>
        private bool IsHoleDeepEnough(BoreHoleParameters hole)
        {
            bool isDeepEnough = false;
            double thickness = (double)lengthComboBox.SelectedItem;
            if (hole.GetDepth() >= thickness)
            {
                isDeepEnough = true;
            }
            return isDeepEnough;
        }

        /// <summary>
        /// The first threaded hole wins, checked in the order 1, 2, 3. Hole 2 counts only when
        /// there are 2 or 3 holes, and hole 3 only when there are 3. For example, with two holes
        /// and hole 2 threaded, the nut side and hole 3 are collapsed.
        /// </summary>
        private void ApplyLockedHole()
        {
            if (_connectionModel.GetHoles()[0] != null && _connectionModel.GetHoles()[0].GetState() == ConnectorState.Threaded)
            {
                HideUnusedControls(1, _connectionModel.GetHoles()[0]);
                return;
            }

            if (_connectionModel.GetHoles()[1] != null && _connectionModel.GetHoles()[1].GetState() == ConnectorState.Threaded)
            {
                if (_holeCount == 2 || _holeCount == 3)
                {
                    HideUnusedControls(2, _connectionModel.GetHoles()[1]);
                    return;
                }
            }

            if (_connectionModel.GetHoles()[2] == null || _connectionModel.GetHoles()[2].GetState() != ConnectorState.Threaded || _holeCount != 3)
            {
                return;
            }

            HideUnusedControls(3, _connectionModel.GetHoles()[2]);
        }

        private void ValidateControls()
        {
            // Combines the results of all fourteen checks. Any failure shows the validation label
            // with a red border, and otherwise both are hidden.
            bool hasErrors = false;
            hasErrors = ValidatePart(HeadNutPropertyControl, hasErrors);
            hasErrors = ValidatePart(HeadLockNutPropertyControl, hasErrors);
            hasErrors = ValidatePart(HeadWasherPropertyControl, hasErrors);
            hasErrors = ValidatePart(HeadSecondWasherPropertyControl, hasErrors);
            hasErrors = ValidatePart(BoltPropertyControl, hasErrors);
            hasErrors = ValidatePart(FirstWasherPropertyControl, hasErrors);
            hasErrors = ValidatePart(SecondWasherPropertyControl, hasErrors);
            hasErrors = ValidatePart(FirstNutWasherPropertyControl, hasErrors);
            hasErrors = ValidatePart(SecondNutWasherPropertyControl, hasErrors);
            hasErrors = ValidatePart(NutPropertyControl, hasErrors);
            hasErrors = ValidatePart(EndNutPropertyControl, hasErrors);
            hasErrors = ValidateHole(FirstHolePropertyControl, hasErrors);
            hasErrors = ValidateHole(SecondHolePropertyControl, hasErrors);
            hasErrors = ValidateHole(ThirdHolePropertyControl, hasErrors);

            if (hasErrors)
            {
                validationLabel.Visibility = Visibility.Visible;
                validationBorder.BorderBrush = Brushes.Red;
                return;
            }

            validationLabel.Visibility = Visibility.Hidden;
            validationBorder.BorderBrush = Brushes.Transparent;
        }

        private bool ValidatePart(ConnectorInformationControl control, bool hasErrors)
        {
            // Only active slots with a part are checked. The assignment goes to the control's own
            // IsVisible member, which is separate from UIElement.IsVisible, the value ValidateHole
            // reads through its cast, and it marks the slot as failing.
            if (control.Model.IsActive && control.Model.Owner() != null)
            {
                if (IsThicknessAllowed(control.Model.Owner()))
                {
                    control.IsVisible = false;
                }
                else
                {
                    control.IsVisible = true;
                    hasErrors = true;
                }
            }
            return hasErrors;
        }

        private bool ValidateHole(ConnectorInformationControl control, bool hasErrors)
        {
            // UIElement.IsVisible is false for collapsed or unrendered controls, so hole slots
            // hidden by the hole count or by a threaded hole are skipped.
            if (((UIElement)control).IsVisible && control.Model.GetHoleParameters() != null)
            {
                if (IsHoleDeepEnough(control.Model.GetHoleParameters()))
                {
                    control.IsVisible = false;
                }
                else
                {
                    control.IsVisible = true;
                    hasErrors = true;
                }
            }
            return hasErrors;
        }

        private void DeactivateIfEmpty(ConnectorInformationControl control)
        {
            // An active slot with no part is deactivated, so the model reports it unused.
            if (control.Model.IsActive && control.Model.Owner() == null)
            {
                control.Model.IsActive = false;
            }
        }

        private void DeactivateEmptyControl()
        {
            // Checks only the last pressed slot. Hole levels have no case.
            switch (_lastPressedButton)
            {
                case 1:
                    DeactivateIfEmpty(BoltPropertyControl);
                    return;
                case 2:
                    DeactivateIfEmpty(FirstWasherPropertyControl);
                    return;
                case 3:
                    DeactivateIfEmpty(SecondWasherPropertyControl);
                    return;
                case 7:
                    DeactivateIfEmpty(FirstNutWasherPropertyControl);
                    return;
                case 8:
                    DeactivateIfEmpty(SecondNutWasherPropertyControl);
                    return;
                case 9:
                    DeactivateIfEmpty(NutPropertyControl);
                    return;
                case 10:
                    DeactivateIfEmpty(EndNutPropertyControl);
                    return;
                case 11:
                    DeactivateIfEmpty(HeadNutPropertyControl);
                    return;
                case 12:
                    DeactivateIfEmpty(HeadLockNutPropertyControl);
                    return;
                case 13:
                    DeactivateIfEmpty(HeadWasherPropertyControl);
                    return;
                case 14:
                    DeactivateIfEmpty(HeadSecondWasherPropertyControl);
                    return;
            }
        }

        private void RecalculateSummary()
        {
            // The summary is hidden when there are no entries, and also for studs, stud bolts,
            // screws and alternative screws. For other bolts, the form is written into the model
            // and a new calculation is run. It replaces the bolt length only when an automatic
            // length was requested and the length is not manual; the summary is always shown.
            if (_connectorEntries.Count > 0)
            {
                if (_connectionModel.GetBolt().GetProductType() != ProductType.Stud
                    && _connectionModel.GetBolt().GetProductType() != ProductType.StudBolt
                    && _connectionModel.GetBolt().GetProductType() != ProductType.Screw
                    && _connectionModel.GetBolt().GetProductType() != ProductType.ScrewAlternative)
                {
                    summaryPanel.Visibility = Visibility.Visible;
                    RewritePropertyValues();
                    ConnectionData connectionData = ConnectionCalculator.Calculate(_connectionModel, _connectorEntries);
                    if (_autoLengthRequested && !_isLengthSetManually)
                    {
                        ConnectionData = connectionData;
                    }
                    ShowConnectionSummary(connectionData);
                    _autoLengthRequested = false;
                    return;
                }
                summaryPanel.Visibility = Visibility.Hidden;
                return;
            }
            summaryPanel.Visibility = Visibility.Hidden;
        }

        private void UpdateSampleImages()
        {
            // Rebuilds every slot image from the model's current parts and holes. The head-side
            // slots pass true.
            HeadNutPropertyControl.Model.Image = GetPartImage(_connectionModel.GetHeadNut(), ImageKind.Nut, true);
            HeadLockNutPropertyControl.Model.Image = GetPartImage(_connectionModel.GetHeadLockNut(), ImageKind.Nut, true);
            HeadWasherPropertyControl.Model.Image = GetPartImage(_connectionModel.GetHeadWasher(), ImageKind.Washer, true);
            HeadSecondWasherPropertyControl.Model.Image = GetPartImage(_connectionModel.GetHeadSecondWasher(), ImageKind.Washer, true);
            BoltPropertyControl.Model.Image = GetPartImage(_connectionModel.GetBolt(), ImageKind.Bolt, false);
            FirstWasherPropertyControl.Model.Image = GetPartImage(_connectionModel.GetFirstNutWasher(), ImageKind.Washer, false);
            SecondWasherPropertyControl.Model.Image = GetPartImage(_connectionModel.GetSecondNutWasher(), ImageKind.Washer, false);
            FirstHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[0]);
            SecondHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[1]);
            ThirdHolePropertyControl.Model.Image = GetHoleImage(_connectionModel.GetHoles()[2]);
            FirstNutWasherPropertyControl.Model.Image = GetPartImage(_connectionModel.GetFirstWasher(), ImageKind.Washer, false);
            SecondNutWasherPropertyControl.Model.Image = GetPartImage(_connectionModel.GetSecondWasher(), ImageKind.Washer, false);
            NutPropertyControl.Model.Image = GetPartImage(_connectionModel.GetNut(), ImageKind.Nut, false);
            EndNutPropertyControl.Model.Image = GetPartImage(_connectionModel.GetLockNut(), ImageKind.Nut, false);
        }

        private ImageSource GetHoleImage(BoreHoleParameters hole = null)
        {
            // Starts from the blind cylindrical icon, which is also returned for a null hole, an
            // unknown type or a state other than Clearance or Threaded. Otherwise the icon follows
            // the hole type, whether the hole is through and its state, and the two countersunk
            // types share icons. For example, a counterbored through threaded hole gets
            // HoleCounterboredThroughThreaded.
            ImageSource image = ImageLoader.Load(IconKeys.HoleCylindricalBlind());
            if (hole != null)
            {
                BoreHoleType holeType = hole.GetHoleType();
                ConnectorState state = hole.GetState();
                bool isThrough = hole.IsThrough();
                switch (holeType)
                {
                    case BoreHoleType.Cylindrical:
                        if (!isThrough && state == ConnectorState.Clearance)
                            image = ImageLoader.Load(IconKeys.HoleCylindricalBlind());
                        else if (isThrough && state == ConnectorState.Clearance)
                            image = ImageLoader.Load(IconKeys.HoleCylindricalThrough());
                        if (!isThrough && state == ConnectorState.Threaded)
                            image = ImageLoader.Load(IconKeys.HoleCylindricalBlindThreaded());
                        else if (isThrough && state == ConnectorState.Threaded)
                            image = ImageLoader.Load(IconKeys.HoleCylindricalThroughThreaded());
                        break;
                    case BoreHoleType.Countersunk:
                    case BoreHoleType.CountersunkAngled:
                        if (!isThrough && state == ConnectorState.Clearance)
                            image = ImageLoader.Load(IconKeys.HoleCountersunkBlind());
                        else if (isThrough && state == ConnectorState.Clearance)
                            image = ImageLoader.Load(IconKeys.HoleCountersunkThrough());
                        if (!isThrough && state == ConnectorState.Threaded)
                            image = ImageLoader.Load(IconKeys.HoleCountersunkBlindThreaded());
                        else if (isThrough && state == ConnectorState.Threaded)
                            image = ImageLoader.Load(IconKeys.HoleCountersunkThroughThreaded());
                        break;
                    case BoreHoleType.Counterbored:
                        if (!isThrough && state == ConnectorState.Clearance)
                            image = ImageLoader.Load(IconKeys.HoleCounterboredBlind());
                        else if (isThrough && state == ConnectorState.Clearance)
                            image = ImageLoader.Load(IconKeys.HoleCounterboredThrough());
                        if (!isThrough && state == ConnectorState.Threaded)
                            image = ImageLoader.Load(IconKeys.HoleCounterboredBlindThreaded());
                        else if (isThrough && state == ConnectorState.Threaded)
                            image = ImageLoader.Load(IconKeys.HoleCounterboredThroughThreaded());
                        break;
                    case BoreHoleType.Stepped:
                        if (!isThrough && state == ConnectorState.Clearance)
                            image = ImageLoader.Load(IconKeys.HoleSteppedBlind());
                        else if (isThrough && state == ConnectorState.Clearance)
                            image = ImageLoader.Load(IconKeys.HoleSteppedThrough());
                        if (!isThrough && state == ConnectorState.Threaded)
                            image = ImageLoader.Load(IconKeys.HoleSteppedBlindThreaded());
                        else if (isThrough && state == ConnectorState.Threaded)
                            image = ImageLoader.Load(IconKeys.HoleSteppedThroughThreaded());
                        break;
                }
            }
            return image;
        }

        private ImageSource GetPartImage(CatalogItem item, ImageKind imageKind, bool isHeadSide = false)
        {
            // Starts from a default icon for the kind, which stays for a null item,
            // ProductType.None or any type without a case. A specific product type then overrides
            // it. Only Nut6, Nut7 and Washer1 depend on isHeadSide; for example, a Nut7 in a
            // head-nut slot gets Nut7HeadSide.
            ImageSource image = ImageLoader.Load(IconKeys.EmptyPart());
            switch (imageKind)
            {
                case ImageKind.Bolt:
                    image = ImageLoader.Load(IconKeys.BoltDefault());
                    break;
                case ImageKind.Nut:
                    image = ImageLoader.Load(IconKeys.NutDefault());
                    break;
                case ImageKind.Washer:
                    image = ImageLoader.Load(IconKeys.WasherDefault());
                    break;
            }

            if (item != null && item.GetProductType() != ProductType.None)
            {
                switch (item.GetProductType())
                {
                    case ProductType.Bolt0:
                        image = ImageLoader.Load(IconKeys.Bolt0());
                        break;
                    case ProductType.Bolt1:
                        image = ImageLoader.Load(IconKeys.Bolt1());
                        break;
                    case ProductType.Bolt2:
                        image = ImageLoader.Load(IconKeys.Bolt2());
                        break;
                    case ProductType.Bolt3:
                        image = ImageLoader.Load(IconKeys.Bolt3());
                        break;
                    case ProductType.Bolt4:
                        image = ImageLoader.Load(IconKeys.Bolt4());
                        break;
                    case ProductType.Bolt5:
                        image = ImageLoader.Load(IconKeys.Bolt5());
                        break;
                    case ProductType.Bolt6:
                        image = ImageLoader.Load(IconKeys.Bolt6());
                        break;
                    case ProductType.Bolt7:
                        image = ImageLoader.Load(IconKeys.Bolt7());
                        break;
                    case ProductType.Bolt8:
                        image = ImageLoader.Load(IconKeys.Bolt8());
                        break;
                    case ProductType.Bolt9:
                        image = ImageLoader.Load(IconKeys.Bolt9());
                        break;
                    case ProductType.Bolt10:
                        image = ImageLoader.Load(IconKeys.Bolt10());
                        break;
                    case ProductType.Bolt11:
                        image = ImageLoader.Load(IconKeys.Bolt11());
                        break;
                    case ProductType.Bolt12:
                        image = ImageLoader.Load(IconKeys.Bolt12());
                        break;
                    case ProductType.Bolt13:
                        image = ImageLoader.Load(IconKeys.BoltDefault());
                        break;
                    case ProductType.Bolt14:
                        image = ImageLoader.Load(IconKeys.Bolt14());
                        break;
                    case ProductType.Bolt15:
                        image = ImageLoader.Load(IconKeys.Bolt15());
                        break;
                    case ProductType.Bolt16:
                        image = ImageLoader.Load(IconKeys.Bolt16());
                        break;
                    case ProductType.Nut0:
                        image = ImageLoader.Load(IconKeys.NutDefault());
                        break;
                    case ProductType.Nut1:
                        image = ImageLoader.Load(IconKeys.Nut1());
                        break;
                    case ProductType.Nut2:
                        image = ImageLoader.Load(IconKeys.Nut2());
                        break;
                    case ProductType.Nut3:
                        image = ImageLoader.Load(IconKeys.Nut3());
                        break;
                    case ProductType.Nut4:
                        image = ImageLoader.Load(IconKeys.Nut4());
                        break;
                    case ProductType.Nut5:
                        image = ImageLoader.Load(IconKeys.Nut5());
                        break;
                    case ProductType.Nut6:
                        image = !isHeadSide ? ImageLoader.Load(IconKeys.Nut6()) : ImageLoader.Load(IconKeys.Nut6HeadSide());
                        break;
                    case ProductType.Nut7:
                        image = !isHeadSide ? ImageLoader.Load(IconKeys.Nut7()) : ImageLoader.Load(IconKeys.Nut7HeadSide());
                        break;
                    case ProductType.Nut8:
                        image = ImageLoader.Load(IconKeys.Nut8());
                        break;
                    case ProductType.Nut9:
                        image = ImageLoader.Load(IconKeys.Nut9());
                        break;
                    case ProductType.Washer0:
                        image = ImageLoader.Load(IconKeys.WasherDefault());
                        break;
                    case ProductType.Washer1:
                        image = !isHeadSide ? ImageLoader.Load(IconKeys.Washer1()) : ImageLoader.Load(IconKeys.Washer1HeadSide());
                        break;
                    case ProductType.Stud:
                    case ProductType.StudBolt:
                        image = ImageLoader.Load(IconKeys.Stud());
                        break;
                    case ProductType.Screw:
                        image = ImageLoader.Load(IconKeys.Screw());
                        break;
                }
            }
            return image;
        }

        public void Dispose()
        {
            // Disposes the bore-hole panel when it exists.
            boreHoleConfig?.Dispose();
        }

        public object FindNamedResource(string name)
        {
            return null;
        }

        public void SetConfigurationResults(ConfigurationResult[] configurationResults)
        {
        }

        public void ApplySetting(string name, object value)
        {
            // Dispatches each setting by name and ignores unknown names. The hole count must come
            // before the model and the entries, because SetConnectionModel passes _holeCount to
            // the model and both setters check the hole-control visibility set by SetHoleCount.
            // All settings must be applied before Loaded.
            if (name == StringTable.TableString137())
            {
                SetHoleCount(value);
            }
            else if (name == StringTable.TableString138())
            {
                SetConnectionModel(value);
            }
            else if (name == StringTable.TableString139())
            {
                SetConnectorEntries(value);
            }
            else if (name == StringTable.TableString140())
            {
                _isLengthSetManually = (bool)value;
            }
        }

        private void SetConnectorEntries(object value)
        {
            // Both lists receive the same items. An empty input leaves both empty and returns.
            _initialConnectorEntries = new List<ConnectorEntry>();
            _initialConnectorEntries.AddRange((IEnumerable<ConnectorEntry>)value);
            _connectorEntries = new List<ConnectorEntry>();
            _connectorEntries.AddRange((IEnumerable<ConnectorEntry>)value);
            if (_connectorEntries.Count <= 0)
            {
                return;
            }

            // Each entry is routed by its index to a hole slot. Indexes 1 and 2 are used only when
            // that slot is visible for the hole count, and any other index is ignored.
            foreach (ConnectorEntry entry in _connectorEntries)
            {
                switch (entry.GetIndex())
                {
                    case 0:
                        FirstHolePropertyControl.Model.SetEntry(_connectorEntries[0]);
                        break;
                    case 1:
                        if (SecondHolePropertyControl.Visibility == Visibility.Visible)
                        {
                            SecondHolePropertyControl.Model.SetEntry(_connectorEntries[1]);
                        }
                        break;
                    case 2:
                        if (ThirdHolePropertyControl.Visibility == Visibility.Visible)
                        {
                            ThirdHolePropertyControl.Model.SetEntry(_connectorEntries[2]);
                        }
                        break;
                }
            }
        }

        private void SetConnectionModel(object value)
        {
            // The clone is taken before SetHoleCount changes the model, so OnOk compares against
            // the model exactly as it arrived.
            _connectionModel = value as ConnectionModel;
            _initialConnectionModel = _connectionModel.Clone();
            _connectionModel.SetHoleCount(_holeCount);
            // Hole slots receive their parameters and the bolt only when the model has that hole
            // and the slot is visible.
            if (_connectionModel.GetHoles()[0] != null)
            {
                FirstHolePropertyControl.Model.SetHoleParameters(_connectionModel.GetHoles()[0]);
                FirstHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
            }
            if (_connectionModel.GetHoles()[1] != null && SecondHolePropertyControl.Visibility == Visibility.Visible)
            {
                SecondHolePropertyControl.Model.SetHoleParameters(_connectionModel.GetHoles()[1]);
                SecondHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
            }
            if (_connectionModel.GetHoles()[2] != null && ThirdHolePropertyControl.Visibility == Visibility.Visible)
            {
                ThirdHolePropertyControl.Model.SetHoleParameters(_connectionModel.GetHoles()[2]);
                ThirdHolePropertyControl.Model.SetBolt(_connectionModel.GetBolt());
            }
            // Reads the manufacturer height from the bolt document at once, so the model must
            // already hold a bolt.
            boreHoleConfig.ManufacturerHeightText = ReadManufacturerHeight();
        }

        private void SetHoleCount(object value)
        {
            // Count 1 collapses holes 2 and 3, and count 2 collapses hole 3. Counts 0 and 3 both
            // store 3 and collapse nothing. Any other value leaves the count and the visibility
            // unchanged.
            if ((int)value == 1)
            {
                SecondHolePropertyControl.Visibility = Visibility.Collapsed;
                ThirdHolePropertyControl.Visibility = Visibility.Collapsed;
                _holeCount = 1;
                return;
            }
            if ((int)value == 2)
            {
                ThirdHolePropertyControl.Visibility = Visibility.Collapsed;
                _holeCount = 2;
                return;
            }
            if ((int)value != 3 && (int)value != 0)
            {
                return;
            }
            _holeCount = 3;
        }

        bool? IDialogHost<ConfigurationResult>.ShowDialog()
        {
            // Shows the window modally and returns only after OnOk or OnCancel sets DialogResult.
            return ShowDialog();
        }

        /// <summary>
        /// Expands the named folder in whichever proxy the tree is bound to, and does nothing when
        /// the DataContext is not a FolderProxy. The washer and nut versions below behave the same
        /// way and rely on the tree having been rebound first.
        /// </summary>
        private void ExpandBoltFolder(string folderName)
        {
            (((FrameworkElement)folderTree).DataContext as FolderProxy)?.ExpandAll(folderName);
        }

        private void ExpandWasherFolder(string folderName)
        {
            (((FrameworkElement)folderTree).DataContext as FolderProxy)?.ExpandAll(folderName);
        }

        private void ExpandNutFolder(string folderName)
        {
            (((FrameworkElement)folderTree).DataContext as FolderProxy)?.ExpandAll(folderName);
        }

        #endregion
    }
}
