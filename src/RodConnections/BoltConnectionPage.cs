/*
 * Runs a bolt-connection page built from three control forms for selection, view and parameters,
 * and keeps its controls and the ReportModel in step. When a control event is not suppressed, its
 * handler writes the new value into Report and then calls UpdateControls. UpdateControls pushes
 * Report's state back into the controls while Initialized is set, so the guarded handlers ignore
 * the echoes. Events of the two object lists and the face item are re-raised through private
 * events, which outside code joins through the public add and remove methods. The pick methods put
 * model objects into those lists, add grouped records to Report and then load or set the matching
 * catalog value.
 */
using System;
using System.Linq;
using App.Strings;
using NLog;
using ParameterDialogs;
using RodConnectionCommands;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace RodConnections
{
	/// <summary>
	/// Initialized doubles as a re-entry flag here: UpdateControls sets it, and most handlers
	/// return at once while it is set.
	/// </summary>
	public class BoltConnectionPage : RodProfileWindowBase<global::D.BoltConnectionData>
	{
		/// <summary>
		/// The three forms are created empty in CreateForms, filled in FillForms and appended by
		/// AppendForms in the order selection, view, parameters.
		/// </summary>
		private ControlsWindowForm selectionForm;

		private ControlsWindowForm viewForm;

		private ControlsWindowForm parametersForm;

		private ImageChoicePanel imageChoicePanel;

		private RadioSelectionPage radioSelectionPage;

		/// <summary>
		/// Third selection host beside ItemAdd and ItemDelete; SetPickedFace empties it before
		/// adding the picked object.
		/// </summary>
		private global::A.IconMenuItem faceItem;

		private GridControl parameterGrid;

		private ToggleControl toggleControl;

		private TabControl tabControl;

		private TabHolder tabHolder;

		private ParameterListPage parameterListPage;

		private ParameterSettingsPage parameterSettingsPage;

		private OrientationPage orientationPage;

		private NumericParameterControl numericParameterControl;

		/// <summary>
		/// Owned by the page: created in CreateModelHandle, its control shown in the view form, and
		/// disposed in Dispose.
		/// </summary>
		private global::m.ModelHandle modelHandle;

		/// <summary>
		/// Raised by OnParametersChanged with this page as sender; joined through the plain
		/// EventHandler overload of AddFinished and the public Finished event.
		/// </summary>
		private event EventHandler parametersChanged;

		private event EventHandler itemAddChanged;

		private event EventHandler itemDeleteChanged;

		/// <summary>
		/// These backing events are raised only by the relay handlers at the end of the class, each
		/// of which passes its sender and arguments through.
		/// </summary>
		private event EventHandler<global::a.SelectionChangedEventArgs> itemAddSelectionChanged;

		private event EventHandler<global::a.SelectionChangedEventArgs> itemDeleteSelectionChanged;

		private event EventHandler faceItemChanged;

		private event EventHandler<global::a.SelectionChangedEventArgs> faceItemSelectionChanged;

		private event EventHandler<global::a.DetailsEventArgs> itemAddDetails;

		private event EventHandler<global::a.DetailsEventArgs> itemDeleteDetails;

		/// <summary>
		/// Null when RodSourceRef is not a ReportModel, and every use below dereferences it
		/// directly.
		/// </summary>
		private ReportModel Report
		{
			get { return RodSourceRef as ReportModel; }
		}

		public GridControl GetParameterGrid()
		{
			return parameterGrid;
		}

		public void SetParameterGrid(GridControl value)
		{
			parameterGrid = value;
		}

		public void AddFinished(EventHandler value)
		{
			parametersChanged += value;
		}

		public void RemoveFinished(EventHandler value)
		{
			parametersChanged -= value;
		}

		/// <summary>
		/// Order matters: the forms must exist before FillForms adds to them, CreateControls must
		/// set every field that FillForms and SubscribeEvents dereference, and Refresh runs last,
		/// after the handlers are attached.
		/// </summary>
		public BoltConnectionPage(global::c.ServiceContainer services, ILogger logger, ReportModel report)
			: base(services, logger, report)
		{
			CreateForms();
			CreateControls();
			FillForms();
			AppendForms();
			SubscribeEvents();
			Refresh();
		}

		/// <summary>
		/// The casts reach the ISelectionHost overloads; each of the eight handlers attached there
		/// only re-raises one private event.
		/// </summary>
		private void SubscribeEvents()
		{
			((global::A.ISelectionHost<ModelObject[]>)ItemAdd).A(new EventHandler<global::a.DetailsEventArgs>(OnItemAddDetails));
			((global::A.ISelectionHost<ModelObject[]>)ItemAdd).A(new EventHandler<global::a.SelectionChangedEventArgs>(OnItemAddSelectionChanged));
			((global::A.ISelectionHost<ModelObject[]>)ItemAdd).A(new EventHandler<global::A.Connections.ChangeEventArgs>(OnItemAddChanged));
			((global::A.ISelectionHost<ModelObject[]>)ItemDelete).A(new EventHandler<global::a.DetailsEventArgs>(OnItemDeleteDetails));
			((global::A.ISelectionHost<ModelObject[]>)ItemDelete).A(new EventHandler<global::a.SelectionChangedEventArgs>(OnItemDeleteSelectionChanged));
			((global::A.ISelectionHost<ModelObject[]>)ItemDelete).A(new EventHandler<global::A.Connections.ChangeEventArgs>(OnItemDeleteChanged));
			((global::A.ISelectionHost<ModelObject[]>)faceItem).A(new EventHandler<global::A.Connections.ChangeEventArgs>(OnFaceItemChanged));
			((global::A.ISelectionHost<ModelObject[]>)faceItem).A(new EventHandler<global::a.SelectionChangedEventArgs>(OnFaceItemSelectionChanged));

			TableView.CJU += OnConnectionSelected;

			imageChoicePanel.AddSelectionChanged(OnSwitchChanged);

			radioSelectionPage.Changed += OnLoadModeChanged;

			toggleControl.CheckedChanged += OnToggleChecked;

			orientationPage.Changed += OnUnitSystemChanged;

			// Three handlers on one control, told apart by delegate type: base arguments only
			// refresh, value edits write straight into Report, and plain notifications make the
			// sending input apply its changes.
			numericParameterControl.AddChangesApplied(new EventHandler<BaseEventArgs>(OnParameterApplied));
			numericParameterControl.AddChangesApplied(new EventHandler<ValueChangedEventArgs>(OnParameterValueEdited));
			numericParameterControl.AddChangesApplied(new EventHandler((sender, e) =>
			{
				(sender as NumericInputControl).ApplyChanges();
			}));

			Report.AddPropertyChangedHandler(OnReportPropertyChanged);
			// Every ParameterBinding2 among the binding keys gets the same two handlers, so an
			// edit to any one parameter copies all page values in OnParameterValueChanged.
			foreach (var binding in EventBindings.aX.Keys.OfType<global::a.ParameterBinding2>())
			{
				binding.a(false);
				binding.C(new EventHandler(OnParameterValueChanged));
				binding.B(new EventHandler(OnBindingUpdated));
			}

			foreach (var choiceCell in EventBindings.aX.Keys.OfType<global::a.ChoiceCell<string>>())
			{
				choiceCell.A(new EventHandler<SelectControlItemChangedEventArgs>(OnChoiceChanged));
			}

			Report.AddCaptionChanged(OnReportCaptionChanged);
			Report.AddTitleChanged(OnReportTitleChanged);
			Report.AddPropertyChangedHandler(OnReportPropertyChanged);
		}

		private void OnReportTitleChanged(object sender, EventArgs e)
		{
			Refresh();
		}

		private void OnReportCaptionChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Copies all twelve values, five sizes from the list page and seven settings from the
		/// settings page, into the object each Report.GetGuid() call returns, then refreshes. It is
		/// skipped while Initialized is set, so page refreshes inside UpdateControls do not loop
		/// back here.
		/// </summary>
		private void OnParameterValueChanged(object sender, EventArgs e)
		{
			if (Initialized) return;
			Report.GetGuid().B(parameterListPage.Length.Value);
			Report.GetGuid().b(parameterListPage.Width.Value);
			Report.GetGuid().C(parameterListPage.Height.Value);
			Report.GetGuid().a(parameterListPage.Depth.Value);
			Report.GetGuid().h(parameterListPage.Radius.Value);

			Report.GetGuid().d(parameterSettingsPage.BuildLayout.Value);
			Report.GetGuid().E(parameterSettingsPage.UpperBound.Value);
			Report.GetGuid().e(parameterSettingsPage.CreateRangeSettings.Value);
			Report.GetGuid().F(parameterSettingsPage.StepCount.Value);
			Report.GetGuid().f(parameterSettingsPage.MinRange.Value);
			Report.GetGuid().G(parameterSettingsPage.MaxRange.Value);
			Report.GetGuid().D(parameterSettingsPage.Gain.Value);
			
			UpdateControls();
		}

		private void OnBindingUpdated(object sender, EventArgs e)
		{
			// Senders that are not a ParameterBinding2 are ignored.
			var binding = sender as global::a.ParameterBinding2;
			if (binding != null)
			{
				binding.G();
			}
		}

		/// <summary>
		/// Nothing happens unless the sender is a SelectControl; its Tag is used only when it is a
		/// BoxedValue, but the refresh runs either way.
		/// </summary>
		private void OnChoiceChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			if (Initialized) return;
			var selectControl = sender as SelectControl;
			if (selectControl != null)
			{
				var boxedValue = selectControl.Tag as global::A.BoxedValue;
				if (boxedValue != null)
				{
					boxedValue.A();
				}

				UpdateControls();
			}
		}

		/// <summary>
		/// Skipped during UpdateControls, where UpdateSelection selects the panel from Report and
		/// may raise this event, which would otherwise write the same value straight back.
		/// </summary>
		private void OnSwitchChanged(object sender, Switch e)
		{
			if (Initialized) return;
			Report.SetMode(e);
			UpdateControls();
		}

		/// <summary>
		/// Same guard as OnSwitchChanged, for the radio page that UpdateSelection sets from
		/// Report.GetKind().
		/// </summary>
		private void OnLoadModeChanged(object sender, LoadMode e)
		{
			if (Initialized) return;
			Report.SetKind(e);
			UpdateControls();
		}

		/// <summary>
		/// Ignored unless the row's inner object is a BoltConnectionData. The summary is filled
		/// field by field and stored, the rod profile is found by MetalRodProfileId and loaded, and
		/// the angle profile is resolved before the list page text is reset.
		/// </summary>
		private void OnConnectionSelected(object sender, RodConnectionItem e)
		{
			if (Initialized) return;
			var summary = new SummaryBuilder();
			global::D.ConnectionEntity entity = e.InnerObject;
			var connection = entity as global::D.BoltConnectionData;
			if (connection != null)
			{
				summary.a(connection.VerticalBoltCount);
				summary.B(connection.HorizontalBoltCount);
				summary.A(((global::D.BoltSpecification)connection).Code);
				summary.b(connection.StrengthClass);
				// The diameter is held as text; one string-table entry is replaced by another
				// before parsing, and double.Parse, which uses the current culture, throws
				// FormatException if the result is not a number.
				summary.A(double.Parse(connection.BoltDiameter.Replace(StringTable.GetString88(), StringTable.GetString86())));
				summary.f(connection.DistanceBetweenBolts);
				summary.a(connection.AngleLength);
				summary.h(connection.U);
				summary.d(((global::D.BoltSpecification)connection).HolePattern.Ax0);
				summary.E(((global::D.BoltSpecification)connection).HolePattern.Ax1);
				summary.e(((global::D.BoltSpecification)connection).HolePattern.Az0);
				summary.F(((global::D.BoltSpecification)connection).HolePattern.Az1);
				summary.G(((global::D.BoltSpecification)connection).HolePattern.Eu);

				Report.SetSummary(summary);

				global::a.CatalogItem rodProfile = ProfileRepository.a(item => item.Guid == ((global::D.ConnectionEntity)connection).MetalRodProfileId);
				Report.LoadItem(rodProfile, false);

				// The angle profile is searched in ProfileRepository first and in UserSettings
				// only if that finds nothing. With no AngleMetalRodGuid both lookups are skipped
				// and null goes into AngleRodParameters.
				global::a.CatalogItem angleProfile = connection.AngleMetalRodGuid.HasValue
					? ProfileRepository.a(item => item.Guid == connection.AngleMetalRodGuid)
					: null;
				if (angleProfile == null && connection.AngleMetalRodGuid.HasValue)
				{
					angleProfile = UserSettings.A(item => item.Guid == connection.AngleMetalRodGuid);
				}

				Report.SetCurrentItem(new global::D.AngleRodParameters(angleProfile, null, null, StringTable.GetString86()));
				
				// Info() may be null; in that case a null text is passed along with it.
				parameterListPage.SetText(Report.Info(), Report.Info()?.a());

				UpdateControls();
			}
		}

		/// <summary>
		/// Each field created here is dereferenced later by FillForms or SubscribeEvents, so none
		/// may be left out; faceItem comes from the InitializeIcons override.
		/// </summary>
		private void CreateControls()
		{
			InitializeIcons();
			InitializeTable(global::Kernel.AlignMode.Stretch);
			CreateSelectionGrid();
			CreateOrientationPage();
			CreateParameterControl();
			CreateTabs();
			toggleControl = new ToggleControl
			{
				Type = ToggleControlType.NormalText,
				Text = UiStrings.StringResource04
			};
			CreateModelHandle();
		}

		private void CreateModelHandle()
		{
			modelHandle = new global::m.ModelHandle(global::h.ApplicationHost.amr, string.Empty, Array.Empty<global::A.ControlItem>());
		}

		private void CreateOrientationPage()
		{
			orientationPage = new OrientationPage();
			// Hidden here, yet FillForms still adds this grid to the parameters form, and
			// UpdateOrientation keeps selecting its value.
			orientationPage.grid.IsVisible = false;
		}

		private void CreateParameterControl()
		{
			numericParameterControl = new NumericParameterControl(UiStrings.StringResource02, false);
		}

		/// <summary>
		/// Initialized is set around the write, so any guarded handler of this page raised by it
		/// returns early instead of pushing the value back into the control it came from.
		/// </summary>
		private void OnParameterValueEdited(object sender, ValueChangedEventArgs e)
		{
			Initialized = true;
			Report.Width().A().AKdl = e.Value;
			Initialized = false;
		}

		/// <summary>
		/// The base icons are created first, then faceItem is added with its control enabled.
		/// </summary>
		protected override void InitializeIcons()
		{
			base.InitializeIcons();
			faceItem = new global::A.IconMenuItem(StringTable.GetString386(), null, true, 0d);
			((global::A.ISelectionHost<ModelObject[]>)faceItem).a().IsEnabled = true;
		}

		/// <summary>
		/// A one-row, two-cell grid with both columns auto-sized: the radio page goes in cell (0,0)
		/// and the image panel in (0,1). The grid is stored through SetParameterGrid and later
		/// added to the view form.
		/// </summary>
		private void CreateSelectionGrid()
		{
			imageChoicePanel = new ImageChoicePanel(global::Q.CatalogProvider.B(), global::Q.CatalogProvider.b());
			radioSelectionPage = new RadioSelectionPage();
			SetParameterGrid(new GridControl());
			GetParameterGrid().SetDimensions(1, 2);
			GetParameterGrid().SetAutoWidth(0);
			GetParameterGrid().SetAutoWidth(1);
			GetParameterGrid().SetControl(0, 0, radioSelectionPage.Grid);
			GetParameterGrid().SetControl(0, 1, imageChoicePanel.GetGrid());
		}

		private void CreateTabs()
		{
			// The Changed handler is attached before InitializeView, so changes raised while the
			// view is built already reach OnParametersChanged.
			parameterListPage = new ParameterListPage(Services, EventBindings, Report);
			parameterListPage.AddChanged(OnParametersChanged);
			parameterListPage.InitializeView();

			parameterSettingsPage = new ParameterSettingsPage(EventBindings, Report);
			((DialogPageBase)parameterSettingsPage).BuildLayout();
			
			tabHolder = new TabHolder(Report.Width(), true);
			// The angle tab starts visible only when Report.Angle() is true; OnToggleChecked and
			// OnReportPropertyChanged keep it in step afterwards.
			tabHolder.Tab.Control.IsVisible = Report.Angle();

			// Tab order is list page, settings page, angle holder; OnReportPropertyChanged falls
			// back to the first of these.
			tabControl = new TabControl();
			tabControl.Tabs.Add(((FileTabBase)parameterListPage).GetActiveTab());
			tabControl.Tabs.Add(((DialogPageBase)parameterSettingsPage).Tab);
			tabControl.Tabs.Add(tabHolder.Tab);
		}

		/// <summary>
		/// Not guarded by Initialized: when UpdateToggle sets IsChecked inside UpdateControls, this
		/// still writes the state to Report, but its own UpdateControls call then returns at once.
		/// An indeterminate state counts as unchecked.
		/// </summary>
		private void OnToggleChecked(object sender, CheckedChangedEventArgs e)
		{
			var state = e.Arg == CheckState.Checked;
			tabHolder.Tab.Control.IsVisible = state;
			Report.IsVisible(state);

			UpdateControls();
		}

		private void FillForms()
		{
			selectionForm.Controls.Add(((global::A.ISelectionHost<ModelObject[]>)ItemAdd).a());
			selectionForm.Controls.Add(((global::A.ISelectionHost<ModelObject[]>)ItemDelete).a());
			selectionForm.Controls.Add(((global::A.ISelectionHost<ModelObject[]>)faceItem).a());
			viewForm.Controls.Add(modelHandle.A());
			viewForm.Controls.Add((BaseControl)NativeHost);
			viewForm.Controls.Add(GetParameterGrid());
			parametersForm.Controls.Add(orientationPage.grid);
			parametersForm.Controls.Add(numericParameterControl.GetGrid());
			parametersForm.Controls.Add(toggleControl);
			parametersForm.Controls.Add(tabControl);
		}

		private void AppendForms()
		{
			AppendForm(selectionForm);
			AppendForm(viewForm);
			AppendForm(parametersForm);
		}

		private void CreateForms()
		{
			selectionForm = new ControlsWindowForm
			{
				Caption = UiStrings.StringResource13
			};
			viewForm = new ControlsWindowForm
			{
				Caption = UiStrings.StringResource05
			};
			parametersForm = new ControlsWindowForm
			{
				Caption = UiStrings.StringResource12
			};
		}

		/// <summary>
		/// Re-entry guard: a call made while Initialized is set returns at once. Setting the flag
		/// here makes every guarded handler ignore the events raised while values are pushed into
		/// controls. Selection, toggle, orientation and the numeric value are taken from Report
		/// before the pages refresh, and the null checks let this run before the pages exist.
		/// </summary>
		private void UpdateControls()
		{
			if (Initialized) return;
			Initialized = true;
			UpdateSelection();
			UpdateToggle();
			UpdateOrientation();
			UpdateParameter();
			parameterListPage?.Refresh();
			parameterSettingsPage?.Refresh();
			tabHolder?.Activate();
			Initialized = false;
		}

		private void UpdateOrientation()
		{
			orientationPage.SelectValue(((RodViewModelBase)Report).State());
		}

		private void UpdateParameter()
		{
			// A new Parameter wraps Report's current value on every call.
			numericParameterControl.SetParameter(new Parameter(Report.Width().A().AKdl));
		}

		private void OnUnitSystemChanged(object sender, UnitSystem e)
		{
			// The unit system chosen on the orientation page becomes Report's state, and the
			// refresh then reselects it from Report.
			if (Initialized) return;
			((RodViewModelBase)Report).State(e);
			UpdateControls();
		}

		private void OnParameterApplied(object sender, BaseEventArgs e)
		{
			if (Initialized) return;
			UpdateControls();
		}

		private void UpdateSelection()
		{
			imageChoicePanel.Select(Report.IsDefaultState());
			radioSelectionPage.SelectValue(Report.GetKind());
		}

		private void UpdateToggle()
		{
			toggleControl.IsChecked = Report.Angle();
		}

		/// <summary>
		/// Lighter than UpdateControls: only the angle tab, the numeric value and the holder are
		/// refreshed. When Angle() turns false while its tab is selected, the selection moves to
		/// the list page's tab so that a hidden tab is not left active.
		/// </summary>
		private void OnReportPropertyChanged(object sender, EventArgs e)
		{
			if (Initialized) return;

			if (tabHolder?.Tab?.Control != null)
			{
				var buttonIsChecked = Report.Angle();
				tabHolder.Tab.Control.IsVisible = buttonIsChecked;

				if (!buttonIsChecked && tabControl.SelectedTab == tabHolder.Tab)
				{
					tabControl.SelectedTab = ((FileTabBase)parameterListPage).GetActiveTab();
				}
			}

			UpdateParameter();

			tabHolder?.Activate();
		}

		// The page's events under the bolt command's names: the first list's and the second list's pick buttons
		// (ItemChanged, Closed) and objects removed from them (their handlers drop the records of the objects removed),
		// the face list's pick button and selection (Validated, SelectedObjectChanged), the parameters' part picker
		// (Finished: the command waits for a part).
		public event EventHandler ItemChanged
		{
			add => AddItemChanged(value);
			remove => RemoveItemChanged(value);
		}

		public event EventHandler<global::a.SelectionChangedEventArgs> SelectedObjectChangedFirstList
		{
			// value.Invoke is wrapped in a new EventHandler<DetailsEventArgs>. Remove builds an
			// equal delegate with the same target and method, so unsubscribing works. Both go to
			// itemAddDetails through the AddFinished overload for that type.
			add => AddFinished(new EventHandler<global::a.DetailsEventArgs>(value.Invoke));
			remove => RemoveFinished(new EventHandler<global::a.DetailsEventArgs>(value.Invoke));
		}

		public event EventHandler Closed
		{
			add => AddClosed(value);
			remove => RemoveClosed(value);
		}

		public event EventHandler<global::a.SelectionChangedEventArgs> SelectedObjectChangedSecondList
		{
			// Same wrapping, routed to itemDeleteDetails through the AddItemChanged overload for
			// DetailsEventArgs.
			add => AddItemChanged(new EventHandler<global::a.DetailsEventArgs>(value.Invoke));
			remove => RemoveItemChanged(new EventHandler<global::a.DetailsEventArgs>(value.Invoke));
		}

		public event EventHandler Validated
		{
			add => AddValidated(value);
			remove => RemoveValidated(value);
		}

		public event EventHandler<global::a.SelectionChangedEventArgs> SelectedObjectChanged
		{
			// Routed to faceItemSelectionChanged by the AddClosed overload for
			// SelectionChangedEventArgs, whereas Closed reaches itemDeleteChanged.
			add => AddClosed(value);
			remove => RemoveClosed(value);
		}

		public event EventHandler Finished
		{
			add => AddFinished(value);
			remove => RemoveFinished(value);
		}

		/// <summary>
		/// The AddItemChanged overloads are chosen by delegate type: a plain EventHandler goes to
		/// itemAddChanged, SelectionChangedEventArgs to itemDeleteSelectionChanged, and
		/// DetailsEventArgs to itemDeleteDetails.
		/// </summary>
		public void AddItemChanged(EventHandler value)
		{
			itemAddChanged += value;
		}

		public void RemoveItemChanged(EventHandler value)
		{
			itemAddChanged -= value;
		}

		/// <summary>
		/// The AddClosed overloads: a plain EventHandler goes to itemDeleteChanged, and
		/// SelectionChangedEventArgs to faceItemSelectionChanged.
		/// </summary>
		public void AddClosed(EventHandler value)
		{
			itemDeleteChanged += value;
		}

		public void RemoveClosed(EventHandler value)
		{
			itemDeleteChanged -= value;
		}

		/// <summary>
		/// This AddFinished overload reaches itemAddSelectionChanged, the plain EventHandler one
		/// reaches parametersChanged, and the DetailsEventArgs one reaches itemAddDetails.
		/// </summary>
		public void AddFinished(EventHandler<global::a.SelectionChangedEventArgs> value)
		{
			itemAddSelectionChanged += value;
		}

		public void RemoveFinished(EventHandler<global::a.SelectionChangedEventArgs> value)
		{
			itemAddSelectionChanged -= value;
		}

		public void AddItemChanged(EventHandler<global::a.SelectionChangedEventArgs> value)
		{
			itemDeleteSelectionChanged += value;
		}

		public void RemoveItemChanged(EventHandler<global::a.SelectionChangedEventArgs> value)
		{
			itemDeleteSelectionChanged -= value;
		}

		/// <summary>
		/// Validated is joined here, so its handlers run on face item changes.
		/// </summary>
		public void AddValidated(EventHandler value)
		{
			faceItemChanged += value;
		}

		public void RemoveValidated(EventHandler value)
		{
			faceItemChanged -= value;
		}

		public void AddClosed(EventHandler<global::a.SelectionChangedEventArgs> value)
		{
			faceItemSelectionChanged += value;
		}

		public void RemoveClosed(EventHandler<global::a.SelectionChangedEventArgs> value)
		{
			faceItemSelectionChanged -= value;
		}

		public void AddFinished(EventHandler<global::a.DetailsEventArgs> value)
		{
			itemAddDetails += value;
		}

		public void RemoveFinished(EventHandler<global::a.DetailsEventArgs> value)
		{
			itemAddDetails -= value;
		}

		public void AddItemChanged(EventHandler<global::a.DetailsEventArgs> value)
		{
			itemDeleteDetails += value;
		}

		public void RemoveItemChanged(EventHandler<global::a.DetailsEventArgs> value)
		{
			itemDeleteDetails -= value;
		}

		/// <summary>
		/// When Report.IsVisible() is true, the new object joins those already in ItemAdd;
		/// otherwise the host is emptied first. A record is added only if the host call with the
		/// converted element object returns true, and nothing is stored when Records() is null. The
		/// catalog item is loaded in both cases.
		/// </summary>
		public void OnFacePicked(global::J.ConnectionEnd element, ModelObject obj, ModelFace face)
		{
			var itemAddHost = (global::A.ISelectionHost<ModelObject[]>)ItemAdd;
			if (((RodViewModelBase)Report).IsVisible())
			{
				if (itemAddHost.A(global::H.ModelObjectConverter.A((ModelObject)element.l())))
				{
					((RodViewModelBase)Report).Records()?.Add(new RodConnectionGroupedRecord(element, obj, face));
				}
			}
			else
			{
				// Runs while A() still yields a first item and hands that item to a on each pass,
				// ending only when A() yields none.
				while (itemAddHost.A().FirstOrDefault() != null)
				{
					itemAddHost.a(itemAddHost.A().First());
				}

				if (itemAddHost.A(global::H.ModelObjectConverter.A((ModelObject)element.l())))
				{
					((RodViewModelBase)Report).Records()?.Add(new RodConnectionGroupedRecord(element, obj, face));
				}
			}

			var item = element.r().V();
			Report.LoadItem(item, true);
		}

		/// <summary>
		/// Mirrors OnFacePicked for ItemDelete, switching on IsLocked() and storing into
		/// SelectedRecords(), and it ends by setting the pending item instead of loading one.
		/// </summary>
		public void OnFacePickedSecondary(global::J.ConnectionEnd element, ModelObject obj, ModelFace face)
		{
			var itemDeleteHost = (global::A.ISelectionHost<ModelObject[]>)ItemDelete;
			if (((RodViewModelBase)Report).IsLocked())
			{
				if (itemDeleteHost.A(global::H.ModelObjectConverter.A((ModelObject)element.l())))
				{
					((RodViewModelBase)Report).SelectedRecords()?.Add(new RodConnectionGroupedRecord(element, obj, face));
				}
			}
			else
			{
				while (itemDeleteHost.A().FirstOrDefault() != null)
				{
					itemDeleteHost.a(itemDeleteHost.A().First());
				}

				if (itemDeleteHost.A(global::H.ModelObjectConverter.A((ModelObject)element.l())))
				{
					((RodViewModelBase)Report).SelectedRecords()?.Add(new RodConnectionGroupedRecord(element, obj, face));
				}
			}

			Report.SetPendingItem(element.r().ToConnectionValue());
		}

		/// <summary>
		/// The face and its object are written to the first selected record only if the host call
		/// returns true. That write needs SelectedRecords() to hold at least one record.
		/// </summary>
		public void SetPickedFace(ModelObject obj, ModelFace face)
		{
			var faceHost = (global::A.ISelectionHost<ModelObject[]>)faceItem;
			while (faceHost.A().FirstOrDefault() != null)
			{
				faceHost.a(faceHost.A().First());
			}

			if (faceHost.A(obj))
			{
				RodSourceRef.SelectedRecords()[0].ModelFace = face;
				RodSourceRef.SelectedRecords()[0].ModelObjectFace = obj;
			}
		}

		/// <summary>
		/// Puts the first selected record's stored face object back into faceItem; with no selected
		/// records nothing happens.
		/// </summary>
		public void ApplyPickedFace()
		{
			if (RodSourceRef.SelectedRecords().Count > 0)
			{
				((global::A.ISelectionHost<ModelObject[]>)faceItem).a(RodSourceRef.SelectedRecords()[0].ModelObjectFace);
			}
		}

		/// <summary>
		/// modelHandle is disposed after the base on every call, whatever the value of disposing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			modelHandle.Dispose();
		}

		public void ApplyParameters(global::D.ConnectionValue value, string text)
		{
			parameterListPage.SetText(value, text);
		}

		/// <summary>
		/// Each relay passes sender and arguments through unchanged; the null-conditional call
		/// makes it do nothing when no handler is attached.
		/// </summary>
		private void OnItemAddDetails(object sender, global::a.DetailsEventArgs e)
		{
			itemAddDetails?.Invoke(sender, e);
		}

		private void OnItemAddSelectionChanged(object sender, global::a.SelectionChangedEventArgs e)
		{
			itemAddSelectionChanged?.Invoke(sender, e);
		}

		private void OnItemAddChanged(object sender, global::A.Connections.ChangeEventArgs e)
		{
			itemAddChanged?.Invoke(sender, e);
		}

		private void OnItemDeleteDetails(object sender, global::a.DetailsEventArgs e)
		{
			itemDeleteDetails?.Invoke(sender, e);
		}

		private void OnItemDeleteSelectionChanged(object sender, global::a.SelectionChangedEventArgs e)
		{
			itemDeleteSelectionChanged?.Invoke(sender, e);
		}

		private void OnItemDeleteChanged(object sender, global::A.Connections.ChangeEventArgs e)
		{
			itemDeleteChanged?.Invoke(sender, e);
		}

		private void OnFaceItemChanged(object sender, global::A.Connections.ChangeEventArgs e)
		{
			faceItemChanged?.Invoke(sender, e);
		}

		private void OnFaceItemSelectionChanged(object sender, global::a.SelectionChangedEventArgs e)
		{
			faceItemSelectionChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// Unlike the other relays, this one sends the page itself as sender rather than the list
		/// page that raised the change.
		/// </summary>
		private void OnParametersChanged(object sender, EventArgs e)
		{
			parametersChanged?.Invoke(this, e);
		}
	}
}
