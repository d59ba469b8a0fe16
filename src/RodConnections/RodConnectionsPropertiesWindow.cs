/*
 * Builds a three-page properties window for a rod connection and keeps its controls in step with a
 * ConnectionViewModel. The constructor reads two sorted row sets from the catalog, builds the
 * controls, places them on the pages, wires events, and then copies the model's current values
 * into the controls. User edits go from control handlers into view model setters. View model
 * change events come back through UpdateFormAccordingToParameters and UpdateTableControlValue. The
 * shared suppressUpdates flag keeps these two directions from feeding each other. The two
 * selection hosts' events are raised again through private events that outside code subscribes to,
 * and picked faces are stored as records on the view model.
 */
using ItemRepository = D.ItemRepository;
using ChangeEventArgs = A.Connections.ChangeEventArgs;
using ConnectionEnd = J.ConnectionEnd;
using DecorationService = D.DecorationService;
using DetailsEventArgs = a.DetailsEventArgs;
using ElementKind = a.ElementKind;
using IconMenuItem = A.IconMenuItem;
using ModelHandle = m.ModelHandle;
using ParameterBinder = A.Connections.ParameterBinder;
using SelectionChangedEventArgs = a.SelectionChangedEventArgs;
using ServiceContainer = c.ServiceContainer;
using System;
using System.Collections.Generic;
using System.Linq;
using App.Strings;
using WELBETOR.RalreRio.Plugins.RodsConnections.Controls.TableDSTV;
using NLog;
using ParameterDialogs;
using RodConnectionCommands;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using AlignMode = Kernel.AlignMode;
using A;
using AngleRodParameters = D.AngleRodParameters;
using ApplicationHost = h.ApplicationHost;
using CatalogItem = a.CatalogItem;
using ModelObjectConverter = H.ModelObjectConverter;
using ParameterBinding2 = a.ParameterBinding2;
using ParameterResources = Q.ParameterResources;
using TextFormatter = c.TextFormatter;
using ResourceStrings = E.ResourceStrings;

namespace RodConnections
{
    public class RodConnectionsPropertiesWindow : PropertiesWindow
    {
        /// <summary>
        /// Read once per type and reused by CreateModelHandle and by the profile-change handler, so
        /// both build their record from the same format string.
        /// </summary>
        private static readonly string ProfileSelectionCheckFormatString = StringTable.GetString383();

        /// <summary>
        /// The three pages are appended in field order by AppendForms: the selection lists, then
        /// the profile and table page, then the covers page.
        /// </summary>
        private ControlsWindowForm form1;
        private ControlsWindowForm form2;
        private ControlsWindowForm form3;

        private TypeFilterPanel magnetoFrictionalScrewControl;
        private ModePanel _overallDimensionsControl;
        private ImagePairSelector _shiftDimensionsControl;

        private GridControl externalElementsGridControl;
        private GridControl coversTableGridControl;

        private NumericParameterControl connectionTypeControl;
        private TabControl rodCoverComponentsTabControl;

        private SecondaryBasicParameterPanel coversSettingsControl;
        private SecondaryParameterPanel coverParametersControl;

        private ModelHandle modelHandle;
        private TableDstv tableControl;
        private NativeControl _tableDstvControl;

        /// <summary>
        /// Catalog rows cached at construction. UpdateTableControlValue picks one of these two
        /// lists for the table according to the current layout kind.
        /// </summary>
        private List<RodConnectionItem> _rodSizesForElevens;
        private List<RodConnectionItem> _rodSizesForMagnetosForm;

        protected readonly ServiceContainer serviceProvider;
        protected readonly ParameterBinder subscriptions;
        protected readonly ILogger logger;
        protected readonly RodViewModelBase connectionContext;
        protected readonly DecorationService dataSource;
        protected readonly ItemRepository profileCatalog;

        /// <summary>
        /// Re-entrancy guard. While UpdateFormAccordingToParameters or
        /// ConnectionTypeControlOnValueChanged holds it true, the control handlers return early, so
        /// values pushed into controls are not written back to the view model.
        /// </summary>
        protected bool suppressUpdates;

        protected IconMenuItem leftSelection;
        protected IconMenuItem rightSelection;

        /// <summary>
        /// Private backing events for the Add/Remove methods below. The On…Selection handlers near
        /// the end raise them again with the hosts' own sender and arguments.
        /// </summary>
        private event EventHandler primaryChanged;
        private event EventHandler secondaryChanged;
        private event EventHandler<SelectionChangedEventArgs> primarySelectionChanged;
        private event EventHandler<SelectionChangedEventArgs> secondarySelectionChanged;
        private event EventHandler<SelectionChangedEventArgs> faceChanged;
        private event EventHandler<DetailsEventArgs> primaryDetailsRequested;
        private event EventHandler<DetailsEventArgs> secondaryDetailsRequested;

        /// <summary>
        /// The constructor stores a ConnectionViewModel in connectionContext, so this cast returns
        /// that same object unless the argument was null.
        /// </summary>
        private ConnectionViewModel ViewModel => connectionContext as ConnectionViewModel;

        /// <summary>
        /// These Add and Remove pairs forward the two selection hosts' events to outside
        /// subscribers. The overloads are told apart only by the handler type, so EventHandler,
        /// SelectionChangedEventArgs and DetailsEventArgs each reach a different event.
        /// </summary>
        // The lists' events under the table command's names: each list's pick button and the objects removed from it
        // (their handlers drop the records of the objects removed).
        public event EventHandler FaceSelected
        {
            add => AddFaceSelected(value);
            remove => RemoveFaceSelected(value);
        }

        /// <summary>
        /// The handler is wrapped as EventHandler&lt;DetailsEventArgs&gt;, so it lands on
        /// primaryDetailsRequested and is called when the primary list asks for details.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectedObjectChangedFirstList
        {
            add => AddFaceSelected(new EventHandler<DetailsEventArgs>(value.Invoke));
            remove => RemoveFaceSelected(new EventHandler<DetailsEventArgs>(value.Invoke));
        }

        public event EventHandler SecondaryFaceSelected
        {
            add => AddSecondaryFaceSelected(value);
            remove => RemoveSecondaryFaceSelected(value);
        }

        /// <summary>
        /// Same wrapping as the first list, so subscribers land on secondaryDetailsRequested.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectedObjectChangedSecondList
        {
            add => AddSecondaryFaceSelected(new EventHandler<DetailsEventArgs>(value.Invoke));
            remove => RemoveSecondaryFaceSelected(new EventHandler<DetailsEventArgs>(value.Invoke));
        }

        public void AddFaceSelected(EventHandler handler)
        {
            primaryChanged += handler;
        }

        public void RemoveFaceSelected(EventHandler handler)
        {
            primaryChanged -= handler;
        }

        public void AddSecondaryFaceSelected(EventHandler handler)
        {
            secondaryChanged += handler;
        }

        public void RemoveSecondaryFaceSelected(EventHandler handler)
        {
            secondaryChanged -= handler;
        }

        public void AddFaceSelected(EventHandler<SelectionChangedEventArgs> handler)
        {
            primarySelectionChanged += handler;
        }

        public void RemoveFaceSelected(EventHandler<SelectionChangedEventArgs> handler)
        {
            primarySelectionChanged -= handler;
        }

        public void AddSecondaryFaceSelected(EventHandler<SelectionChangedEventArgs> handler)
        {
            secondarySelectionChanged += handler;
        }

        public void RemoveSecondaryFaceSelected(EventHandler<SelectionChangedEventArgs> handler)
        {
            secondarySelectionChanged -= handler;
        }

        public void AddFaceChanged(EventHandler<SelectionChangedEventArgs> handler)
        {
            faceChanged += handler;
        }

        public void RemoveFaceChanged(EventHandler<SelectionChangedEventArgs> handler)
        {
            faceChanged -= handler;
        }

        public void AddFaceSelected(EventHandler<DetailsEventArgs> handler)
        {
            primaryDetailsRequested += handler;
        }

        public void RemoveFaceSelected(EventHandler<DetailsEventArgs> handler)
        {
            primaryDetailsRequested -= handler;
        }

        public void AddSecondaryFaceSelected(EventHandler<DetailsEventArgs> handler)
        {
            secondaryDetailsRequested += handler;
        }

        public void RemoveSecondaryFaceSelected(EventHandler<DetailsEventArgs> handler)
        {
            secondaryDetailsRequested -= handler;
        }

        /// <summary>
        /// The call order matters. The catalog rows must exist before CreateControls, whose last
        /// step fills the table from them. The controls must exist before CreatePropertiesForm
        /// places them and before InitEvents subscribes to them. The final refresh then loads the
        /// model's values with events already wired, and the guard keeps those pushes from reaching
        /// the handlers.
        /// </summary>
        public RodConnectionsPropertiesWindow(ServiceContainer application, ILogger logger, ConnectionViewModel parameters)
        {
            serviceProvider = application;
            this.logger = logger;
            connectionContext = parameters;
            subscriptions = new ParameterBinder(null, null, null);

            dataSource = application.GetService<DecorationService>();
            // A missing ItemRepository stops construction with InvalidOperationException. The
            // DecorationService result above is used later by AppendSteelRebarTable.
            profileCatalog = application.GetService<ItemRepository>() ?? throw new InvalidOperationException(StringTable.GetString358());

            AppendSteelRebarTable();
            CreateForms();
            CreateControls();
            CreatePropertiesForm();
            AppendForms();
            InitEvents();

            UpdateFormAccordingToParameters();
        }

        private void CreateForms()
        {
            form1 = new ControlsWindowForm { Caption = UiStrings.StringResource13 };
            form2 = new ControlsWindowForm { Caption = UiStrings.StringResource05 };
            form3 = new ControlsWindowForm { Caption = UiStrings.StringResource12 };
        }

        /// <summary>
        /// Several steps depend on earlier ones. The dimension and type controls must exist before
        /// CreateMainControlGroup frames them. The shift selector must exist before
        /// CreateCoversTableControl puts its grid in a cell. The table control must exist before
        /// the last step loads rows into it.
        /// </summary>
        private void CreateControls()
        {
            CreateInsideRodsControl();
            CreateElementsList();
            CreateDimensionsForm();
            CreateMainControlGroup();
            CreateTableControl();
            CreateShiftDimensionsControl();
            CreateCoversTableControl();
            CreateConnectionTypeControl();
            CreateCoversSettingsControl();
            CreateModelHandle();
            CreateMagnetoFrictionalScrewFormSteelRebarTables();
        }

        private void CreateModelHandle()
        {
            // The handle starts with empty text and no items, and is then filled with one item
            // showing the view model's current Width category.
            modelHandle = new ModelHandle(ApplicationHost.Instance, string.Empty, Array.Empty<ControlItem>());
            modelHandle.Update(new ModelRecord(ProfileSelectionCheckFormatString, new[] { new ControlItem(StringTable.GetString384(), TextFormatter.Format<Category>(ViewModel.Width())) }));
        }

        private void CreateElementsList()
        {
            // Only these three categories are offered by the type filter. The panel then selects
            // the model's current width category.
            HashSet<Category> visible = new HashSet<Category>
            {
                Category.GroupA,
                Category.GroupB,
                Category.GroupC,
            };

            magnetoFrictionalScrewControl = new TypeFilterPanel(visible);
            magnetoFrictionalScrewControl.SelectType(ViewModel.Width());
        }

        private void CreateDimensionsForm()
        {
            _overallDimensionsControl = new ModePanel();
            _overallDimensionsControl.SetMode(ViewModel.Layout());
        }

        private void CreateShiftDimensionsControl()
        {
            _shiftDimensionsControl = new ImagePairSelector(ParameterResources.PrimaryImage, ParameterResources.SecondaryImage);
            _shiftDimensionsControl.Select(ViewModel.Records());
        }

        private FrameControl CreateOverallDimensionsFrame()
        {
            FrameControl cgr = new FrameControl { HeaderText = ResourceStrings.OverallDimensionsGroupCaption };
            cgr.Children.Add(_overallDimensionsControl.Grid());

            return cgr;
        }

        private FrameControl CreateShiftDimensionsFrame()
        {
            FrameControl cgr = new FrameControl { HeaderText = StringTable.GetString385() };
            cgr.Children.Add(magnetoFrictionalScrewControl.TypeGrid());

            return cgr;
        }

        /// <summary>
        /// A single cell with automatic width that holds the shift selector's grid.
        /// </summary>
        private void CreateCoversTableControl()
        {
            coversTableGridControl = new GridControl();
            coversTableGridControl.SetDimensions(1, 1);
            coversTableGridControl.SetAutoWidth(0);
            coversTableGridControl.SetControl(0, 0, _shiftDimensionsControl.GetGrid());
        }

        private void CreateMainControlGroup()
        {
            // One row with two auto-width columns: column 0 holds the overall-dimensions mode
            // frame and column 1 holds the category filter frame.
            externalElementsGridControl = new GridControl();
            externalElementsGridControl.SetDimensions(1, 2);
            externalElementsGridControl.SetAutoWidth(0);
            externalElementsGridControl.SetAutoWidth(1);
            externalElementsGridControl.SetControl(0, 0, CreateOverallDimensionsFrame());
            externalElementsGridControl.SetControl(0, 1, CreateShiftDimensionsFrame());
        }

        private void CreateInsideRodsControl()
        {
            leftSelection = new IconMenuItem(UiStrings.StringResource03, null, true, 0d);
            rightSelection = new IconMenuItem(UiStrings.StringResource25, null, true, 0d);
        }

        private void CreateConnectionTypeControl()
        {
            connectionTypeControl = new NumericParameterControl(UiStrings.StringResource01, false);
        }

        private void CreateCoversSettingsControl()
        {
            rodCoverComponentsTabControl = new TabControl();

            // The settings panel and the hidden parameters panel share the binder and the view
            // model. InitEvents later walks the binder's bindings, so these panels must be built
            // before it runs.
            coversSettingsControl = new SecondaryBasicParameterPanel(serviceProvider, subscriptions, ViewModel);
            coversSettingsControl.InitializeView();

            coverParametersControl = new SecondaryParameterPanel(subscriptions, ViewModel);
            ((DialogPageBase)coverParametersControl).BuildLayout();
            // The parameters tab is added to the tab control but starts hidden.
            coverParametersControl.SetVisible(false);

            rodCoverComponentsTabControl.Tabs.Add(coversSettingsControl.GetActiveTab());
            rodCoverComponentsTabControl.Tabs.Add(coverParametersControl.Tab);
        }

        private void CreatePropertiesForm()
        {
            // The left and right selection hosts are placed on the first page through their
            // ISelectionHost control.
            form1.Controls.Add(((ISelectionHost<ModelObject[]>)leftSelection).Control);
            form1.Controls.Add(((ISelectionHost<ModelObject[]>)rightSelection).Control);

            form2.Controls.Add(modelHandle.Control);
            form2.Controls.Add(externalElementsGridControl);
            form2.Controls.Add(_tableDstvControl);

            FrameControl rodCoversOptionsWithParametersFrame = new FrameControl
            {
                HeaderText = ResourceStrings.RodCoversOptionsWithParametersFrameTitle
            };

            rodCoversOptionsWithParametersFrame.Children.Add(coversTableGridControl);
            form3.Controls.Add(rodCoversOptionsWithParametersFrame);
            form3.Controls.Add(connectionTypeControl.GetGrid());
            form3.Controls.Add(rodCoverComponentsTabControl);
        }

        private void AppendForms()
        {
            AppendForm(form1);
            AppendForm(form2);
            AppendForm(form3);
        }

        private void CreateTableControl()
        {
            tableControl = new TableDstv();

            // Each construction gets a new GUID string as the native control's identifier. The WPF
            // TableDstv is hosted in a WPFWindow and shows all columns.
            _tableDstvControl = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(tableControl));
            tableControl.UpdateColumnVisibility(AlignMode.All);
            tableControl.RodSelected += TableControlColumnChanged;
        }

        private void AppendSteelRebarTable()
        {
            // The first list keeps catalog items whose abbreviation passes Label, sorted by Height
            // ascending. For example, heights 12, 8, 10 become 8, 10, 12. OrderBy is stable, so
            // equal heights keep their catalog order.
            List<CatalogItem> steelRebarList = dataSource.FindAll(x => ConnectionViewModel.Label(x.Description.Abbreviation))
                .OrderBy(x => x.Dimensions.Height)
                .ToList();
            _rodSizesForElevens = steelRebarList.Select(x => new RodConnectionItem(x)).ToList();

            // The second list keeps items whose abbreviation passes IsAlternateCode, sorted by
            // Width instead of Height.
            List<CatalogItem> magnetsList = dataSource.FindAll(x => ConnectionViewModel.IsAlternateCode(x.Description.Abbreviation))
                .OrderBy(x => x.Dimensions.Width)
                .ToList();
            _rodSizesForMagnetosForm = magnetsList.Select(x => new RodConnectionItem(x)).ToList();
        }

        private void UpdateTableControlValue()
        {
            if (suppressUpdates)
            {
                return;
            }

            // Layout decides which rows load. Rebar, RoundBar or SquareBar gives the first list,
            // and Strip gives the second. Any other kind loads an empty list, so the table shows
            // no rows.
            ElementKind sizeValue = ViewModel.Layout();

            List<RodConnectionItem> rows;
            if (IsRebarsGroup(sizeValue))
            {
                rows = _rodSizesForElevens;
            }
            else if (IsMagnetsGroup(sizeValue))
            {
                rows = _rodSizesForMagnetosForm;
            }
            else
            {
                rows = new List<RodConnectionItem>();
            }

            tableControl.LoadRods(rows);
        }

        /// <summary>
        /// Called when a row is picked in the table. A null row, or a row without a profile,
        /// changes nothing.
        /// </summary>
        private void TableControlColumnChanged(object sender, RodConnectionItem e)
        {
            if (suppressUpdates)
            {
                return;
            }

            if (e == null || e.MetalRodProfile == null)
            {
                return;
            }

            // The picked profile goes to the view model as AngleRodParameters. Only the profile
            // and a fixed string are set; the two middle arguments are null.
            ViewModel.Part(new AngleRodParameters(e.MetalRodProfile, null, null, StringTable.GetString86()));
        }

        /// <summary>
        /// Only fills the table from the cached rows, using the layout the model has at
        /// construction.
        /// </summary>
        private void CreateMagnetoFrictionalScrewFormSteelRebarTables()
        {
            UpdateTableControlValue();
        }

        /// <summary>
        /// Each selection host's three notifications are routed to the forwarding handlers, and
        /// each editing control is routed to its own view model setter.
        /// </summary>
        private void InitEvents()
        {
            ISelectionHost<ModelObject[]> left = leftSelection;
            left.AddDetailsRequested(OnLeftSelectionDetailsRequested);
            left.AddSelectionChanged(OnLeftSelectionChanged);
            left.AddValueChanged(OnLeftSelectionValueChanged);

            ISelectionHost<ModelObject[]> right = rightSelection;
            right.AddDetailsRequested(OnRightSelectionDetailsRequested);
            right.AddSelectionChanged(OnRightSelectionChanged);
            right.AddValueChanged(OnRightSelectionValueChanged);

            magnetoFrictionalScrewControl.AddSelectionChanged(MagnetoFrictionalScrewControlOnMetalRodProfileChanged);
            _overallDimensionsControl.AddModeChanged(OverallDimensionsControlOnDimensionsChanged);
            _shiftDimensionsControl.AddSelectionChanged(ShiftDimensionsControlOnDimensionsChanged);
            connectionTypeControl.AddChangesApplied(new EventHandler<BaseEventArgs>(ConnectionTypeControlOnChanged));
            connectionTypeControl.AddChangesApplied(new EventHandler<ValueChangedEventArgs>(ConnectionTypeControlOnValueChanged));

            // AllChecked is reset before OnClicked is attached, so any change event raised by that
            // reset reaches no OnClicked handler.
            foreach (ParameterBinding2 control in subscriptions.Bindings.Keys.OfType<ParameterBinding2>())
            {
                control.AllChecked = false;
                control.CheckedChanged += OnClicked;
            }
            // The two overloads register different callbacks. A plain EventHandler triggers a full
            // form refresh, while an ElementKind change reloads the table and the covers settings.
            ViewModel.AddCaptionChanged(new EventHandler(ViewModelOnCaptionChanged));
            ViewModel.AddCaptionChanged(new EventHandler<ElementKind>(ViewModelOnKindChanged));
        }

        private void ShiftDimensionsControlOnDimensionsChanged(object sender, Side e)
        {
            if (suppressUpdates)
            {
                return;
            }

            ViewModel.Scope(e);
        }

        /// <summary>
        /// Raised by any ParameterBinding2 check box. The panels' current values are written onto
        /// the object that Clone returns, and only that object goes to Profile. A panel that is
        /// null leaves its fields as they were cloned.
        /// </summary>
        private void OnClicked(object sender, EventArgs e)
        {
            if (suppressUpdates)
            {
                return;
            }

            DisplayModel settings = ViewModel.SelectedRecords().Clone();
            if (coversSettingsControl != null)
            {
                settings.Height = coversSettingsControl.FirstParameter().Value;
                settings.Spacing = coversSettingsControl.SecondParameter().Value;
                settings.Margin = coversSettingsControl.ThirdParameter().Value;
            }
            if (coverParametersControl != null)
            {
                settings.Span = coverParametersControl.BuildLayout().Value;
                settings.Inset = coverParametersControl.SecondParameter().Value;
                settings.Extent = coverParametersControl.CreateRangeSettings().Value;
                settings.Gap = coverParametersControl.FourthParameter().Value;
                settings.Limit = coverParametersControl.FifthParameter().Value;
                settings.Offset = coverParametersControl.SixthParameter().Value;
            }
            ViewModel.Profile(settings);
        }

        /// <summary>
        /// Writes the new bias directly onto the selected record. The guard is held around the
        /// write so anything it triggers skips the handlers.
        /// </summary>
        private void ConnectionTypeControlOnValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (suppressUpdates)
            {
                return;
            }

            suppressUpdates = true;
            try
            {
                ViewModel.SelectedRecords().Bias = e.Value;
            }
            finally
            {
                suppressUpdates = false;
            }
        }

        /// <summary>
        /// The "changes applied" form of the event reloads every control from the model. The
        /// value-changed overload above only stores Bias.
        /// </summary>
        private void ConnectionTypeControlOnChanged(object sender, BaseEventArgs e)
        {
            if (suppressUpdates)
            {
                return;
            }

            UpdateFormAccordingToParameters();
        }

        private void OverallDimensionsControlOnDimensionsChanged(object sender, ElementKind e)
        {
            if (suppressUpdates)
            {
                return;
            }

            ViewModel.Kind(e);
        }

        /// <summary>
        /// The shown record is updated before the view model, so the handle already displays the
        /// chosen category when Status runs.
        /// </summary>
        private void MagnetoFrictionalScrewControlOnMetalRodProfileChanged(object sender, Category e)
        {
            if (suppressUpdates)
            {
                return;
            }

            modelHandle.Update(new ModelRecord(ProfileSelectionCheckFormatString, new[] { new ControlItem(StringTable.GetString384(), TextFormatter.Format<Category>(e)) }));
            ViewModel.Status(e);
        }

        private void UpdateCoverCheckBoxes()
        {
            coverParametersControl?.SyncCheckBoxes();
        }

        /// <summary>
        /// When IsVisible is true, matching picks are added to those already recorded. Otherwise
        /// the host is first emptied and then the single new pick is recorded. Records() may return
        /// null, in which case nothing is added.
        /// </summary>
        public void OnPrimaryFaceSelected(ConnectionEnd obj, ModelObject objOwner, ModelFace modelFace)
        {
            ISelectionHost<ModelObject[]> host = leftSelection;

            if (ViewModel.IsVisible())
            {
                // Only elements the host accepts after conversion become records. Others are
                // ignored, and nothing is added to Records().
                if (host.IsMatchElement(ModelObjectConverter.Convert((ModelObject)obj.GetElement())))
                {
                    connectionContext.Records()?.Add(new RodConnectionGroupedRecord(obj, objOwner, modelFace));
                }
            }
            else
            {
                // The loop repeats until Elements has no first element, so it relies on each
                // Cancel call removing the element passed to it.
                while (host.Elements.FirstOrDefault() != null)
                {
                    host.Cancel(host.Elements.First());
                }

                if (host.IsMatchElement(ModelObjectConverter.Convert((ModelObject)obj.GetElement())))
                {
                    connectionContext.Records()?.Add(new RodConnectionGroupedRecord(obj, objOwner, modelFace));
                }
            }
        }

        /// <summary>
        /// Mirrors OnPrimaryFaceSelected for the right host, but IsLocked decides whether to add or
        /// replace, and the records go into SelectedRecords().
        /// </summary>
        public void OnSecondaryFaceSelected(ConnectionEnd obj, ModelObject objOwner, ModelFace modelFace)
        {
            ISelectionHost<ModelObject[]> host = rightSelection;

            if (ViewModel.IsLocked())
            {
                if (host.IsMatchElement(ModelObjectConverter.Convert((ModelObject)obj.GetElement())))
                {
                    connectionContext.SelectedRecords()?.Add(new RodConnectionGroupedRecord(obj, objOwner, modelFace));
                }
            }
            else
            {
                while (host.Elements.FirstOrDefault() != null)
                {
                    host.Cancel(host.Elements.First());
                }

                if (host.IsMatchElement(ModelObjectConverter.Convert((ModelObject)obj.GetElement())))
                {
                    connectionContext.SelectedRecords()?.Add(new RodConnectionGroupedRecord(obj, objOwner, modelFace));
                }
            }
        }

        /// <summary>
        /// Refreshes the view model and then copies each of its values into the matching control.
        /// The null-conditional calls let this run even if a control was never created. While the
        /// guard is set, a nested call returns at once.
        /// </summary>
        private void UpdateFormAccordingToParameters()
        {
            if (suppressUpdates)
            {
                return;
            }

            suppressUpdates = true;
            ViewModel.Refresh();
            magnetoFrictionalScrewControl?.SelectType(ViewModel.Width());
            _overallDimensionsControl?.SetMode(ViewModel.Layout());
            _shiftDimensionsControl?.Select(ViewModel.Records());
            // Bias is wrapped in a new Parameter each time. The control's value-changed handler
            // writes it back only when the guard is clear.
            connectionTypeControl?.SetParameter(new Parameter(ViewModel.SelectedRecords().Bias));
            coversSettingsControl?.Refresh();
            coverParametersControl?.Refresh();
            UpdateCoverCheckBoxes();
            suppressUpdates = false;
        }

        private static bool IsRebarsGroup(ElementKind usedGroup)
        {
            return usedGroup == ElementKind.Rebar || usedGroup == ElementKind.RoundBar || usedGroup == ElementKind.SquareBar;
        }

        private static bool IsMagnetsGroup(ElementKind sizeValue)
        {
            return sizeValue == ElementKind.Strip;
        }

        /// <summary>
        /// The base class is disposed first, then the model handle created in CreateModelHandle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            modelHandle.Dispose();
        }

        private void OnLeftSelectionDetailsRequested(object sender, DetailsEventArgs e)
        {
            primaryDetailsRequested?.Invoke(sender, e);
        }

        private void OnLeftSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            primarySelectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// The host's ChangeEventArgs is passed on as plain EventArgs to FaceSelected subscribers.
        /// </summary>
        private void OnLeftSelectionValueChanged(object sender, ChangeEventArgs e)
        {
            primaryChanged?.Invoke(sender, e);
        }

        private void OnRightSelectionDetailsRequested(object sender, DetailsEventArgs e)
        {
            secondaryDetailsRequested?.Invoke(sender, e);
        }

        private void OnRightSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            secondarySelectionChanged?.Invoke(sender, e);
        }

        private void OnRightSelectionValueChanged(object sender, ChangeEventArgs e)
        {
            secondaryChanged?.Invoke(sender, e);
        }

        private void ViewModelOnCaptionChanged(object sender, EventArgs e)
        {
            UpdateFormAccordingToParameters();
        }

        /// <summary>
        /// Not guarded here. UpdateTableControlValue checks the flag itself, but the covers
        /// settings refresh always runs.
        /// </summary>
        private void ViewModelOnKindChanged(object sender, ElementKind e)
        {
            UpdateTableControlValue();
            coversSettingsControl?.Refresh();
        }
    }
}
