/*
 * Builds the detail properties window for a rod connection, with three pages: two selection lists;
 * a table plus the toggle, side and run-mode selectors; and orientation, width and a two-tab
 * parameter area. All of them read from and write to the SectionCalculator obtained from
 * RodSourceRef. Control events write values into the calculator and run the matching
 * recalculation, and RefreshValues then pushes the results back into every control. The
 * Initialized flag keeps that push from re-entering the handlers. Picks from the two selectors
 * fill the calculator's record lists, which drive width, height and angle, and selector events are
 * re-raised to handlers registered through the Add/Remove methods.
 */
using ParameterPanel = RodConnectionCommands.ParameterPanel;
using ChangeEventArgs = A.Connections.ChangeEventArgs;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using A;
using a;
using c;
using D;
using H;
using J;
using N;
using Q;
using g;
using h;
using j;
using m;
using App.Strings;
using ParameterDialogs;
using RodConnectionCommands;
using NLog;
using AlignMode = Kernel.AlignMode;

namespace RodConnections
{
	/// <summary>
	/// The BoltSource argument matches the table rows handled in OnTableItemSelected, where only
	/// rows wrapping a BoltSource are applied.
	/// </summary>
	public class RodConnectionDetailsWindow : RodProfileWindowBase<BoltSource>
	{
		private ControlsWindowForm _propertiesPagePrimaryElements;
		private ControlsWindowForm _propertiesPageGrids;
		private ControlsWindowForm _propertiesPageAdditionalElements;
		private GridControl _primaryElements;
		private SelectionGroup<Toggle> _toggleSelector;
		private ImagePairSelector _sideSelector;
		private LayoutControl _runModeSelector;
		private OrientationPage _orientationPage;
		private NumericParameterControl _widthControl;
		private TabControl _tabControl;
		private GeometryParameterDialog _geometryDialog;
		private ParameterPanel _parameterPanel;
		private GridControl _sideGrid;
		private GridControl _runModeGrid;
		private ModelHandle _modelHandle;

		private EventHandler _itemChanged;
		private EventHandler _itemCommitted;
		private EventHandler<SelectionChangedEventArgs> _itemSelectionChanged;
		private EventHandler<SelectionChangedEventArgs> _itemCommittedSelectionChanged;
		private EventHandler<DetailsEventArgs> _itemDetails;
		private EventHandler<DetailsEventArgs> _itemCommittedDetails;

		/// <summary>
		/// Handlers use this without null checks, so RodSourceRef must be a SectionCalculator.
		/// </summary>
		private SectionCalculator Calculator => RodSourceRef as SectionCalculator;

		/// <summary>
		/// Same object as Calculator, seen through its RodViewModelBase members: Width, State,
		/// Category and the two record lists.
		/// </summary>
		private RodViewModelBase BaseModel => Calculator;

		/// <summary>
		/// Hard casts that throw InvalidCastException if ItemAdd or ItemDelete does not implement
		/// ISelectionHost&lt;ModelObject[]&gt;. AddSelector feeds the first record group (Records)
		/// and DeleteSelector feeds the second (SelectedRecords).
		/// </summary>
		private ISelectionHost<ModelObject[]> AddSelector => (ISelectionHost<ModelObject[]>)ItemAdd;

		private ISelectionHost<ModelObject[]> DeleteSelector => (ISelectionHost<ModelObject[]>)ItemDelete;

		public RodConnectionDetailsWindow(ServiceContainer services, ILogger logger, SectionCalculator calculator) : base(services, logger, calculator)
		{
			// Order matters. Controls must exist before events are attached to them and before
			// AttachForms places them, and the pages must exist before AttachForms. RefreshValues
			// comes last so the controls show the calculator's starting values.
			InitializeControls();
			SubscribeToEvents();
			InitializePropertiesPage();
			AttachForms();
			AppendForms();
			base.Refresh();
			RefreshValues();
		}

		#region Элементы управления и инициализация вкладок

		/// <summary>
		/// Прикрепляет элементы управления к соответствующим вкладкам
		/// </summary>
		private void AttachForms()
		{
			// The first page holds the two selection lists. The second holds the model handle, the
			// native host and the selector grid built in InitializeSelectors. The third holds the
			// orientation grid (hidden at start), the width input and the parameter tabs.
			_propertiesPagePrimaryElements.Controls.Add(AddSelector.a());
			_propertiesPagePrimaryElements.Controls.Add(DeleteSelector.a());

			_propertiesPageGrids.Controls.Add(_modelHandle.A());
			_propertiesPageGrids.Controls.Add((BaseControl)NativeHost);
			_propertiesPageGrids.Controls.Add(_primaryElements);

			_propertiesPageAdditionalElements.Controls.Add(_orientationPage.grid);
			_propertiesPageAdditionalElements.Controls.Add(_widthControl.GetGrid());
			_propertiesPageAdditionalElements.Controls.Add(_tabControl);
		}

		private void AppendForms()
		{
			AppendForm(_propertiesPagePrimaryElements);
			AppendForm(_propertiesPageGrids);
			AppendForm(_propertiesPageAdditionalElements);
		}

		/// <summary>
		/// Инициализирует вкладки
		/// </summary>
		private void InitializePropertiesPage()
		{
			_propertiesPagePrimaryElements = new ControlsWindowForm
			{
				Caption = UiStrings.StringResource13
			};

			_propertiesPageGrids = new ControlsWindowForm
			{
				Caption = UiStrings.StringResource05
			};

			_propertiesPageAdditionalElements = new ControlsWindowForm
			{
				Caption = UiStrings.StringResource12
			};
		}

		/// <summary>
		/// Подписывается на события.
		/// </summary>
		private void SubscribeToEvents()
		{
			// Each selector event is re-raised through its own delegate field, so outside handlers
			// registered through the Add*Handler overloads receive add-list and delete-list events
			// separately.
			AddSelector.A(new EventHandler<DetailsEventArgs>(OnAddSelectorDetails));
			AddSelector.A(new EventHandler<SelectionChangedEventArgs>(OnAddSelectorSelectionChanged));
			AddSelector.A(new EventHandler<ChangeEventArgs>(OnAddSelectorChanged));
			DeleteSelector.A(new EventHandler<DetailsEventArgs>(OnDeleteSelectorDetails));
			DeleteSelector.A(new EventHandler<SelectionChangedEventArgs>(OnDeleteSelectorSelectionChanged));
			DeleteSelector.A(new EventHandler<ChangeEventArgs>(OnDeleteSelectorChanged));

			TableView.CJU += new EventHandler<RodConnectionItem>(OnTableItemSelected);
			_orientationPage.Changed += new EventHandler<UnitSystem>(OnUnitSystemChanged);
			_toggleSelector.A(new EventHandler<object>(OnToggleChanged));
			_sideSelector.AddSelectionChanged(new EventHandler<Side>(OnSideChanged));
			_runModeSelector.Changed += new EventHandler<RunMode>(OnRunModeChanged);

			// Only the ParameterBinding2 keys of EventBindings.aX get handlers. Each binding
			// routes its change to OnParameterChanged, which recomputes the calculator, and its
			// apply step to OnChangesApplied.
			foreach (ParameterBinding2 binding in EventBindings.aX.Keys.OfType<ParameterBinding2>())
			{
				binding.a(false);
				binding.C(new EventHandler(OnParameterChanged));
				binding.B(new EventHandler(OnChangesApplied));
				binding.A(new EventHandler<ValueChangedEventArgs>(OnParameterValueChanged));
			}

			// Width edits reach the model through OnWidthValueChanged, and applying them triggers
			// ComputeLength followed by a full RefreshValues.
			_widthControl.AddChangesApplied(new EventHandler<BaseEventArgs>(OnWidthChangesApplied));
			_widthControl.AddChangesApplied(new EventHandler(OnChangesApplied));
			_widthControl.AddChangesApplied(new EventHandler<ValueChangedEventArgs>(OnWidthValueChanged));
		}

		/// <summary>
		/// Инициализирует контролы
		/// </summary>
		private void InitializeControls()
		{
			InitializeIcons();
			// The table starts in AlignMode.Primary, the same category UpdateCategory falls back
			// to when neither run mode Stop nor toggle Off applies.
			InitializeTable(AlignMode.Primary);
			InitializeSelectors();
			InitializeOrientationPage();
			InitializeWidthControl();
			InitializeTabController();
			InitializeModelHandle();
		}

		private void InitializeModelHandle()
		{
			_modelHandle = new ModelHandle(ApplicationHost.amQ, string.Empty, Array.Empty<ControlItem>());
		}

		/// <summary>
		/// Инициализирует вкладки с параметрами
		/// </summary>
		private void InitializeTabController()
		{
			_tabControl = new TabControl();
			// Both tab objects share EventBindings and the calculator. Their numbered parameters
			// are what OnParameterChanged copies into Calculator.GetGuid().
			_geometryDialog = new GeometryParameterDialog(EventBindings, Calculator);
			((DialogPageBase)_geometryDialog).BuildLayout();
			_parameterPanel = new ParameterPanel(Services, EventBindings, Calculator);
			_parameterPanel.InitializeView();
			_tabControl.Tabs.Add(_parameterPanel.GetActiveTab());
			_tabControl.Tabs.Add(_geometryDialog.Tab);
		}

		private void InitializeWidthControl()
		{
			_widthControl = new NumericParameterControl(UiStrings.StringResource32, false);
		}

		private void InitializeOrientationPage()
		{
			_orientationPage = new OrientationPage();
			// Hidden at start; nothing in this class makes it visible again.
			_orientationPage.grid.IsVisible = false;
		}

		/// <summary>
		/// Инициализирует выбор типа профиля, стороны и режима
		/// </summary>
		private void InitializeSelectors()
		{
			// Two choices, Off and On. OnToggleChanged receives the chosen value as object and
			// acts only when it is a Toggle.
			List<ChoiceItem> choices = new List<ChoiceItem>
			{
				new ChoiceItem(Toggle.Off, ItemValues.B(), UiStrings.StringResource60),
				new ChoiceItem(Toggle.On, ItemValues.b(), UiStrings.StringResource61)
			};

			_toggleSelector = new SelectionGroup<Toggle>(false, null, null);
			_toggleSelector.A(choices);
			_sideSelector = new ImagePairSelector(ItemValues.C(), ItemValues.c());
			_runModeSelector = new LayoutControl();

			FrameControl toggleFrame = new FrameControl { HeaderText = UiStrings.StringResource35 };
			toggleFrame.Children.Add(_toggleSelector.B());

			FrameControl modeFrame = new FrameControl { HeaderText = UiStrings.StringResource31 };
			// The side and run-mode selectors each sit in a one-cell grid, so OnToggleChanged can
			// show one and hide the other as a unit: Off shows the side grid, On shows the
			// run-mode grid.
			_sideGrid = new GridControl { RowCount = 1, ColumnCount = 1 };
			_sideGrid.SetControl(0, 0, _sideSelector.GetGrid());
			_runModeGrid = new GridControl { RowCount = 1, ColumnCount = 1 };
			_runModeGrid.SetControl(0, 0, _runModeSelector.Grid);
			modeFrame.Orientation = default(GroupControlOrientation);
			modeFrame.Children.Add(_sideGrid);
			modeFrame.Children.Add(_runModeGrid);

			// One row with two auto-width columns: the toggle frame in column 0 and the mode frame
			// in column 1.
			_primaryElements = new GridControl();
			_primaryElements.SetDimensions(1, 2);
			_primaryElements.SetAutoWidth(0);
			_primaryElements.SetAutoWidth(1);
			_primaryElements.SetControl(0, 0, toggleFrame);
			_primaryElements.SetControl(0, 1, modeFrame);
		}

		#endregion

		#region Обработчики событий

		private void OnWidthValueChanged(object sender, ValueChangedEventArgs e)
		{
			// This runs on every value change, while the length is recomputed only when the change
			// is applied, in OnWidthChangesApplied.
			BaseModel.Width(e.Value);
		}

		private void OnWidthChangesApplied(object sender, BaseEventArgs e)
		{
			// Length is recomputed from the new width before RefreshValues, so the controls show
			// the updated result.
			Calculator.ComputeLength();
			RefreshValues();
		}

		/// <summary>
		/// Применяет изменения в поле ввода.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Аргументы события.</param>
		private void OnChangesApplied(object sender, EventArgs e)
		{
			// The sender may be a binding or a numeric input. The two checks run independently,
			// and any other sender is ignored.
			ParameterBinding2 binding = sender as ParameterBinding2;
			if (binding != null)
			{
				binding.G();
			}

			NumericInputControl input = sender as NumericInputControl;
			if (input != null)
			{
				input.ApplyChanges();
			}
		}

		/// <summary>
		/// Переносит значения параметров в расчёт и пересчитывает зависимые величины.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Аргументы события.</param>
		private void OnParameterChanged(object sender, EventArgs e)
		{
			// Initialized is true while RefreshValues writes into the controls. Returning here
			// stops those writes from being copied back into the calculator and recomputed in a
			// loop.
			if (Initialized)
			{
				return;
			}

			// All thirteen values from both tab pages are copied on every change, not just the one
			// edited. The calculator therefore holds every shown value before any recomputation
			// below.
			Calculator.GetGuid().Height = _parameterPanel.SecondParameter.Value;
			Calculator.GetGuid().Length = _parameterPanel.FirstParameter.Value;
			Calculator.GetGuid().Depth = _parameterPanel.ThirdParameter.Value;
			Calculator.GetGuid().Radius = _parameterPanel.FourthParameter.Value;
			Calculator.GetGuid().StartOffset = _parameterPanel.FifthParameter.Value;
			Calculator.GetGuid().Spacing = _geometryDialog.FirstParameter.Value;
			Calculator.GetGuid().Clearance = _geometryDialog.SecondParameter.Value;
			Calculator.GetGuid().Pitch = _geometryDialog.ThirdParameter.Value;
			Calculator.GetGuid().Gap = _geometryDialog.FourthParameter.Value;
			Calculator.GetGuid().Margin = _geometryDialog.FifthParameter.Value;
			Calculator.GetGuid().Bevel = _geometryDialog.SixthParameter.Value;
			Calculator.GetGuid().Taper = _geometryDialog.SeventhParameter.Value;
			Calculator.GetGuid().EndOffset = _geometryDialog.EighthParameter.Value;

			// The binding's name picks at most one follow-up computation: three names share
			// ComputeOffsets and two share ComputeHeight. A name matching none of the entries, or
			// a sender that is not a ParameterBinding2, goes straight to RefreshValues.
			ParameterBinding2 binding = sender as ParameterBinding2;
			if (binding != null)
			{
				string name = (binding.H() as BoxedValue).A();
				if (name == StringTable.GetString168())
				{
					Calculator.Refresh2();
				}
				else if (name == StringTable.GetString170())
				{
					Calculator.ComputeRemainder();
				}
				else if (name == StringTable.GetString116() || name == StringTable.GetString117() || name == StringTable.GetString118())
				{
					Calculator.ComputeOffsets();
				}
				else if (name == StringTable.GetString120() || name == StringTable.GetString121())
				{
					Calculator.ComputeHeight();
				}
				else if (name == StringTable.GetString119())
				{
					Calculator.ComputeOffsetsA();
				}
				else if (name == StringTable.GetString122())
				{
					Calculator.ComputeHeightTotal();
				}
			}

			// Pushes the recomputed values back into all controls; the guard at the top keeps this
			// from re-triggering this handler.
			RefreshValues();
		}

		private void OnParameterValueChanged(object sender, ValueChangedEventArgs e)
		{
		}

		private void OnUnitSystemChanged(object sender, UnitSystem e)
		{
			BaseModel.State(e);
		}

		private void OnRunModeChanged(object sender, RunMode e)
		{
			// Each of the three selector handlers stores its choice and then recomputes the
			// category from both LoadKind and ProfileType, so the order in which the user makes
			// choices does not matter.
			Calculator.SetLoadKind(e);
			UpdateCategory();
		}

		private void OnSideChanged(object sender, Side e)
		{
			Calculator.SetState(e);
			UpdateCategory();
		}

		private void OnToggleChanged(object sender, object value)
		{
			// Values that are not a Toggle are ignored, leaving both the model and the grid
			// visibility unchanged.
			if (value is Toggle toggle)
			{
				Calculator.SetProfileType(toggle);
				UpdateCategory();
				// Off makes the side choice apply and hides run mode; On does the reverse. The
				// model is updated before the grids switch.
				if (toggle == Toggle.Off)
				{
					_sideGrid.IsVisible = true;
					_runModeGrid.IsVisible = false;
					return;
				}
				_sideGrid.IsVisible = false;
				_runModeGrid.IsVisible = true;
			}
		}

		/// <summary>
		/// Переносит параметры выбранной записи таблицы в расчёт.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Выбранная запись.</param>
		private void OnTableItemSelected(object sender, RodConnectionItem e)
		{
			// Rows whose InnerObject is not a BoltSource are ignored. For a bolt, its converted
			// settings replace the calculator data, then the length is adjusted, the controls are
			// refreshed and the geometry tab updates its visibility, in that order.
			BoltSource bolt = e.InnerObject as BoltSource;
			if (bolt != null)
			{
				SettingsSnapshot settings = BoltConverter.ConvertBolt(bolt);
				Calculator.SetData(settings);
				Calculator.AdjustLength();
				RefreshValues();
				_geometryDialog.UpdateVisibility();
			}
		}

		#endregion Обработчики событий

		/// <summary>
		/// Category is set to Primary, then to Tertiary if LoadKind is Stop, then to Secondary if
		/// ProfileType is Off. For example, Stop with Off calls Primary, Tertiary, Secondary in
		/// turn, while any other run mode with On calls only Primary.
		/// </summary>
		private void UpdateCategory()
		{
			BaseModel.Category(AlignMode.Primary);
			if (Calculator.LoadKind == RunMode.Stop)
			{
				BaseModel.Category(AlignMode.Tertiary);
			}
			if (Calculator.ProfileType == Toggle.Off)
			{
				BaseModel.Category(AlignMode.Secondary);
			}
		}

		/// <summary>
		/// Обновляет значения элементов управления по данным расчёта.
		/// </summary>
		private void RefreshValues()
		{
			// A nested call made while a refresh is already running returns at once.
			if (Initialized)
			{
				return;
			}

			// Setting the flag before writing to the controls makes OnParameterChanged ignore the
			// change events those writes fire. It is cleared only after both tab pages have
			// refreshed.
			Initialized = true;
			RefreshWidth();
			RefreshSelectors();
			RefreshOrientation();
			_parameterPanel.Refresh();
			_geometryDialog.Refresh();
			Initialized = false;
		}

		private void RefreshWidth()
		{
			// The model width is wrapped in a new Parameter on every refresh.
			_widthControl.SetParameter(new Parameter(BaseModel.Width()));
		}

		private void RefreshOrientation()
		{
			_orientationPage.SelectValue(BaseModel.State());
		}

		private void RefreshSelectors()
		{
			_toggleSelector.A(Calculator.ProfileType);
			_sideSelector.Select(Calculator.State2);
			_runModeSelector.SelectValue(Calculator.LoadKind);
		}

		/// <summary>
		/// Добавляет выбранный элемент первой группы.
		/// </summary>
		/// <param name="connectionEnd">Конец соединения.</param>
		/// <param name="joint">Элемент присоединения.</param>
		/// <param name="face">Грань.</param>
		public void RecordConnectionSelection(ConnectionEnd connectionEnd, ModelObject joint, ModelFace face)
		{
			// When BaseModel.IsVisible() is false, each element AddSelector.A() yields is passed
			// to AddSelector.a. The loop ends only when that sequence comes back empty.
			if (!BaseModel.IsVisible())
			{
				while (AddSelector.A().FirstOrDefault() != null)
				{
					AddSelector.a(AddSelector.A().First());
				}
			}

			// A record is added only when the selector accepts the connection end's object. If
			// Records() is null, the pick is not stored.
			if (AddSelector.A(ModelObjectConverter.A((ModelObject)connectionEnd.l())))
			{
				BaseModel.Records()?.Add(new RodConnectionGroupedRecord(connectionEnd, joint, face));
			}

			// Width always follows the first record's profile, whichever pick was just made. If
			// that profile is not a RodProfile, the width is left as it was.
			if (BaseModel.Records() != null && BaseModel.Records().Count > 0)
			{
				RodProfile profile = BaseModel.Records()[0].Profil as RodProfile;
				if (profile != null)
				{
					BaseModel.Width(profile.r().e());
				}
			}

			// UpdateAngle needs entries in both groups, so the angle changes only once both lists
			// are filled. base.Refresh runs afterwards.
			UpdateAngle();
			base.Refresh();
		}

		/// <summary>
		/// Добавляет выбранный элемент второй группы.
		/// </summary>
		/// <param name="connectionEnd">Конец соединения.</param>
		/// <param name="joint">Элемент присоединения.</param>
		/// <param name="face">Грань.</param>
		public void RecordProfileConnection(ConnectionEnd connectionEnd, ModelObject joint, ModelFace face)
		{
			// Same pattern as the first group, but gated on IsLocked and filling SelectedRecords.
			// The first selected profile sets Calculator.Height rather than the width.
			if (!BaseModel.IsLocked())
			{
				while (DeleteSelector.A().FirstOrDefault() != null)
				{
					DeleteSelector.a(DeleteSelector.A().First());
				}
			}

			if (DeleteSelector.A(ModelObjectConverter.A((ModelObject)connectionEnd.l())))
			{
				BaseModel.SelectedRecords()?.Add(new RodConnectionGroupedRecord(connectionEnd, joint, face));
			}

			if (BaseModel.SelectedRecords() != null && BaseModel.SelectedRecords().Count > 0)
			{
				RodProfile profile = BaseModel.SelectedRecords()[0].Profil as RodProfile;
				if (profile != null)
				{
					Calculator.Height(profile.r().f());
				}
			}

			UpdateAngle();
		}

		private void UpdateAngle()
		{
			// Needs a non-null first-record profile in the first group and a non-null first record
			// in the second; otherwise the angle is left unchanged.
			if (BaseModel.Records() == null || BaseModel.Records().Count <= 0 || BaseModel.Records()[0].Profil == null
				|| BaseModel.SelectedRecords() == null || BaseModel.SelectedRecords().Count <= 0 || BaseModel.SelectedRecords()[0] == null)
			{
				return;
			}

			ushort index = 0;
			// The result is rounded to two decimals with banker's rounding, so 45.125 gives 45.12
			// and 30.375 gives 30.38. AdjustForProfile runs only after the angle is set.
			Calculator.Angle(Math.Round(global::g.Logger.A(BaseModel.Records()[0].Profil, BaseModel.SelectedRecords()[0].Profil, ref index), 2, MidpointRounding.ToEven));
			Calculator.AdjustForProfile();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The base window is disposed first, then the model handle this class created in
			// InitializeModelHandle.
			_modelHandle.Dispose();
		}

		/// <summary>
		/// The overloads are grouped by delegate type: plain EventHandler for the selectors' change
		/// events, SelectionChangedEventArgs for selection changes, DetailsEventArgs for details.
		/// The Changed overloads receive events from the add list and the Committed overloads from
		/// the delete list.
		/// </summary>
		public void AddItemChangedHandler(EventHandler handler)
		{
			_itemChanged += handler;
		}

		public void RemoveItemChangedHandler(EventHandler handler)
		{
			_itemChanged -= handler;
		}

		public void AddItemCommittedHandler(EventHandler handler)
		{
			_itemCommitted += handler;
		}

		public void RemoveItemCommittedHandler(EventHandler handler)
		{
			_itemCommitted -= handler;
		}

		public void AddItemChangedHandler(EventHandler<SelectionChangedEventArgs> handler)
		{
			_itemSelectionChanged += handler;
		}

		public void RemoveItemChangedHandler(EventHandler<SelectionChangedEventArgs> handler)
		{
			_itemSelectionChanged -= handler;
		}

		public void AddItemCommittedHandler(EventHandler<SelectionChangedEventArgs> handler)
		{
			_itemCommittedSelectionChanged += handler;
		}

		public void RemoveItemCommittedHandler(EventHandler<SelectionChangedEventArgs> handler)
		{
			_itemCommittedSelectionChanged -= handler;
		}

		public void AddItemChangedHandler(EventHandler<DetailsEventArgs> handler)
		{
			_itemDetails += handler;
		}

		public void RemoveItemChangedHandler(EventHandler<DetailsEventArgs> handler)
		{
			_itemDetails -= handler;
		}

		public void AddItemCommittedHandler(EventHandler<DetailsEventArgs> handler)
		{
			_itemCommittedDetails += handler;
		}

		public void RemoveItemCommittedHandler(EventHandler<DetailsEventArgs> handler)
		{
			_itemCommittedDetails -= handler;
		}

		private void OnAddSelectorDetails(object sender, DetailsEventArgs e)
		{
			// The handlers from here down only re-raise, passing the original sender and
			// arguments, and do nothing when nobody is subscribed.
			_itemDetails?.Invoke(sender, e);
		}

		private void OnAddSelectorSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			_itemSelectionChanged?.Invoke(sender, e);
		}

		private void OnAddSelectorChanged(object sender, ChangeEventArgs e)
		{
			// ChangeEventArgs is raised through a plain EventHandler field, so subscribers receive
			// it typed as EventArgs.
			_itemChanged?.Invoke(sender, e);
		}

		private void OnDeleteSelectorDetails(object sender, DetailsEventArgs e)
		{
			_itemCommittedDetails?.Invoke(sender, e);
		}

		private void OnDeleteSelectorSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			_itemCommittedSelectionChanged?.Invoke(sender, e);
		}

		private void OnDeleteSelectorChanged(object sender, ChangeEventArgs e)
		{
			_itemCommitted?.Invoke(sender, e);
		}
	}
}
