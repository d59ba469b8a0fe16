using System;

using Resources;

using E;
using G;
using H;
using I;

using a;
using h;

using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.BeamSpacing {
	/// <summary>
	/// Интерфейс диалога для выбора координат
	/// </summary>
	public class ObjectPlacementPanel {
		/// <summary>
		/// Signature of the mode event; handlers receive both the mode just entered and the mode
		/// that was active before the switch.
		/// </summary>
		public delegate void ModeChangedHandler(ObjectPlacementPanel sender, PointMode coordinateMode, PointMode previousCoordinateMode);
		/// <summary>
		/// Signature of the selection event raised when an object is removed from one of the four
		/// selectors; it carries only the panel, so handlers read the current state back through
		/// the Get* methods.
		/// </summary>
		public delegate void PlaneChangedHandler(ObjectPlacementPanel sender);

		#region Fields

		/// <summary>
		/// Значение высоты, вычисленное исходя из геометрических объектов
		/// </summary>
		private double computedHeight;

		/// <summary>
		/// Current point mode. It starts as Spatial, which matches item 0 chosen by SelectFirstMode
		/// during construction, and only the Enter*Mode methods change it.
		/// </summary>
		private PointMode pointMode = PointMode.Spatial;

		/// <summary>
		/// Last distance accepted by SetDistanceParameter. UpdateState writes it back into the
		/// distance input when the toggle is clear and no edge is bound. The initial 1000 matches
		/// the default that CreateParameterGrid puts in the input.
		/// </summary>
		private Parameter distanceParameter = (Parameter)1000.0;
		/// <summary>
		/// The constructor overwrites this initial value before any control is built, so Localize
		/// uses the caller's name.
		/// </summary>
		private String panelName = global::Resources.BeamPanels.StringTable.ResourceString000();

		private Document document;
		/// <summary>
		/// Group control built by CreateControls; the implicit conversion to BaseControl hands it
		/// out.
		/// </summary>
		private BaseControl rootControl;
		/// <summary>
		/// Circular edge whose radius ShowEdgeRadius is currently displaying in the distance input;
		/// GetBoundObject returns it. It is cleared when a distance is set through
		/// SetDistanceParameter or applied by the user.
		/// </summary>
		private ModelObject edgeObject = null;
		/// <summary>
		/// Control references are assigned by the Create* methods during construction; the mode,
		/// state and accessor methods all assume they are non-null.
		/// </summary>
		private SelectControl modeSelect;
		private SelectControl directionSelect;
		private ObjectSelectControl firstObjectSelect;
		private ObjectSelectControl secondObjectSelect;
		private ObjectSelectControl thirdObjectSelect;
		private ObjectSelectControl planeObjectSelect;
		private StaticTextControl computedHeightText;
		private NumericInputControl distanceInput;
		private NumericInputControl angleInput;
		private NumericInputControl offsetInput;
		private ToggleControl checkToggle;
		/// <summary>
		/// Объект, обрабатываемый первым контролом выбора
		/// </summary>
		private ModelObject firstObject = null;
		/// <summary>
		/// Объект, обрабатываемый вторым контролом выбора
		/// </summary>
		private ModelObject secondObject = null;
		/// <summary>
		/// Объект, обрабатываемый третьим контролом выбора
		/// </summary>
		private ModelObject thirdObject = null;
		/// <summary>
		/// Объект, обрабатываемый контролом выбора плоскости
		/// </summary>
		private ModelObject planeObject = null;

		private ModeChangedHandler modeChanged;
		private EventHandler firstSelectActivated;
		private EventHandler secondSelectActivated;
		private EventHandler thirdSelectActivated;
		private EventHandler planeSelectActivated;
		private PlaneChangedHandler selectionChanged;

		/// <summary>
		/// Events that carry a value. They are raised from the ChangesApplied and
		/// SelectedItemChanged handlers and are suppressed while notifyEnabled is false.
		/// </summary>
		private EventHandler<ParameterChangeArgs> distanceChanged;
		private EventHandler<Parameter> angleChanged;
		private EventHandler<Parameter> offsetChanged;
		private EventHandler<DirectionKind> directionChanged;

		/// <summary>
		/// Unlike the value events, these two are raised regardless of notifyEnabled.
		/// </summary>
		private EventHandler checkChanged;
		private EventHandler distanceActivated;

		/// <summary>
		/// When false, the removal, applied and direction handlers stay silent. UpdateState,
		/// ClearBindings, SetDistanceParameter, ShowEdgeRadius and the angle, offset and direction
		/// setters clear it around their writes and set it back to true afterwards.
		/// </summary>
		private Boolean notifyEnabled = true;

		#endregion

		#region Events

		/// <summary>
		/// Подписка на изменение текущего режима задания координат
		/// </summary>
		public void AddModeChanged(ModeChangedHandler value) {
			ModeChangedHandler handler;
			var current = this.modeChanged;
			do {
				handler = current;
				var updated = (ModeChangedHandler)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.modeChanged, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Mirrors the add loop with Delegate.Remove. Removing the last handler leaves the field
		/// null, which the raising code checks for before invoking. Removing a handler that was
		/// never added leaves the list as it was.
		/// </summary>
		public void RemoveModeChanged(ModeChangedHandler value) {
			ModeChangedHandler handler;
			var current = this.modeChanged;
			do {
				handler = current;
				var updated = (ModeChangedHandler)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.modeChanged, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на активацию первого контрола выбора
		/// </summary>
		public void AddAngleChanged(EventHandler value) {
			// Adds to firstSelectActivated, which OnFirstSelectFocused raises when the first
			// selector gains focus while it is enabled.
			EventHandler handler;
			var current = this.firstSelectActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.firstSelectActivated, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Removes from firstSelectActivated. The overloads with the same name that take
		/// EventHandler&lt;T&gt; are picked by delegate type and act on distanceChanged,
		/// angleChanged and directionChanged instead.
		/// </summary>
		public void RemoveAngleChanged(EventHandler value) {
			EventHandler handler;
			var current = this.firstSelectActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.firstSelectActivated, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на активацию второго контрола выбора
		/// </summary>
		public void AddOffsetChanged(EventHandler value) {
			// Adds to secondSelectActivated. The EventHandler<Parameter> overload with the same
			// name targets offsetChanged instead.
			EventHandler handler;
			var current = this.secondSelectActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.secondSelectActivated, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Removes from secondSelectActivated; the delegate type of the argument decides which
		/// field is affected.
		/// </summary>
		public void RemoveOffsetChanged(EventHandler value) {
			EventHandler handler;
			var current = this.secondSelectActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.secondSelectActivated, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на активацию третьего контрола выбора
		/// </summary>
		public void AddThirdPointActivated(EventHandler value) {
			// The third selector is enabled only by EnterWorkplaneMode, so this event can fire
			// only in Workplane mode.
			EventHandler handler;
			var current = this.thirdSelectActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.thirdSelectActivated, updated, handler);
			} while (current != handler);
		}

		public void RemoveThirdPointActivated(EventHandler value) {
			EventHandler handler;
			var current = this.thirdSelectActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.thirdSelectActivated, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на активацию контрола выбора плоскости
		/// </summary>
		public void AddPlaneActivated(EventHandler value) {
			// The plane selector is enabled in Spatial and Local modes and disabled in Workplane
			// mode, so this event fires only in the first two.
			EventHandler handler;
			var current = this.planeSelectActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.planeSelectActivated, updated, handler);
			} while (current != handler);
		}

		public void RemovePlaneActivated(EventHandler value) {
			EventHandler handler;
			var current = this.planeSelectActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.planeSelectActivated, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на удаление объектов из контролов выбора
		/// </summary>
		public void AddPlaneChanged(PlaneChangedHandler value) {
			// Adds to selectionChanged, which the four state-update handlers raise after a
			// selector reports a removal. Removals caused by the panel's own writes while
			// notifyEnabled is false are not reported.
			PlaneChangedHandler handler;
			var current = this.selectionChanged;
			do {
				handler = current;
				var updated = (PlaneChangedHandler)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.selectionChanged, updated, handler);
			} while (current != handler);
		}

		public void RemovePlaneChanged(PlaneChangedHandler value) {
			PlaneChangedHandler handler;
			var current = this.selectionChanged;
			do {
				handler = current;
				var updated = (PlaneChangedHandler)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.selectionChanged, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на применение изменения расстояния
		/// </summary>
		public void AddAngleChanged(EventHandler<ParameterChangeArgs> value) {
			// Handlers receive a ParameterChangeArgs built from the distance input's parameter,
			// with null as its second argument; the event comes from OnDistanceApplied.
			EventHandler<ParameterChangeArgs> handler;
			var current = this.distanceChanged;
			do {
				handler = current;
				var updated = (EventHandler<ParameterChangeArgs>)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.distanceChanged, updated, handler);
			} while (current != handler);
		}

		public void RemoveAngleChanged(EventHandler<ParameterChangeArgs> value) {
			EventHandler<ParameterChangeArgs> handler;
			var current = this.distanceChanged;
			do {
				handler = current;
				var updated = (EventHandler<ParameterChangeArgs>)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.distanceChanged, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на применение изменения угла
		/// </summary>
		public void AddAngleChanged(EventHandler<Parameter> value) {
			// Raised from OnAngleApplied with the parameter read from angleInput at the time of
			// applying.
			EventHandler<Parameter> handler;
			var current = this.angleChanged;
			do {
				handler = current;
				var updated = (EventHandler<Parameter>)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.angleChanged, updated, handler);
			} while (current != handler);
		}

		public void RemoveAngleChanged(EventHandler<Parameter> value) {
			EventHandler<Parameter> handler;
			var current = this.angleChanged;
			do {
				handler = current;
				var updated = (EventHandler<Parameter>)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.angleChanged, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на применение изменения смещения
		/// </summary>
		public void AddOffsetChanged(EventHandler<Parameter> value) {
			// Raised from OnOffsetApplied with the parameter read from offsetInput.
			EventHandler<Parameter> handler;
			var current = this.offsetChanged;
			do {
				handler = current;
				var updated = (EventHandler<Parameter>)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.offsetChanged, updated, handler);
			} while (current != handler);
		}

		public void RemoveOffsetChanged(EventHandler<Parameter> value) {
			EventHandler<Parameter> handler;
			var current = this.offsetChanged;
			do {
				handler = current;
				var updated = (EventHandler<Parameter>)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.offsetChanged, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на изменение способа формирования направления
		/// </summary>
		public void AddAngleChanged(EventHandler<DirectionKind> value) {
			// Receives the DirectionKind that GetDirectionKind maps from the combo box index.
			// SetDirectionKind does not raise it because it clears notifyEnabled first.
			EventHandler<DirectionKind> handler;
			var current = this.directionChanged;
			do {
				handler = current;
				var updated = (EventHandler<DirectionKind>)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.directionChanged, updated, handler);
			} while (current != handler);
		}

		public void RemoveAngleChanged(EventHandler<DirectionKind> value) {
			EventHandler<DirectionKind> handler;
			var current = this.directionChanged;
			do {
				handler = current;
				var updated = (EventHandler<DirectionKind>)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.directionChanged, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на изменение состояния переключателя
		/// </summary>
		public void AddCheckChanged(EventHandler value) {
			// Raised from OnCheckChanged after UpdateState has already refreshed the distance and
			// direction controls.
			EventHandler handler;
			var current = this.checkChanged;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.checkChanged, updated, handler);
			} while (current != handler);
		}

		public void RemoveCheckChanged(EventHandler value) {
			EventHandler handler;
			var current = this.checkChanged;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.checkChanged, updated, handler);
			} while (current != handler);
		}

		/// <summary>
		/// Подписка на активацию поля ввода расстояния
		/// </summary>
		public void AddDistanceActivated(EventHandler value) {
			// Forwarded from distanceInput.Activated whether or not notifyEnabled is set.
			EventHandler handler;
			var current = this.distanceActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Combine(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.distanceActivated, updated, handler);
			} while (current != handler);
		}

		public void RemoveDistanceActivated(EventHandler value) {
			EventHandler handler;
			var current = this.distanceActivated;
			do {
				handler = current;
				var updated = (EventHandler)System.Delegate.Remove(handler, value);
				current = System.Threading.Interlocked.CompareExchange(ref this.distanceActivated, updated, handler);
			} while (current != handler);
		}

		#endregion

		/// <summary>
		/// Only the Checked state counts as true; any other toggle state reads as false.
		/// </summary>
		public Boolean GetChecked() { return this.checkToggle.CheckState == CheckState.Checked; }

		/// <summary>
		/// Only Checked or Unchecked is ever written. The panel reacts through OnCheckChanged when
		/// the control raises CheckedChanged.
		/// </summary>
		public void SetChecked(Boolean b) { this.checkToggle.CheckState = (b == true) ? CheckState.Checked : CheckState.Unchecked; }

		#region Construction

		/// <summary>
		/// The name must be stored before CreateControls runs, because Localize reads panelName for
		/// the captions built there.
		/// </summary>
		public ObjectPlacementPanel(String panelName, Document document) {
			this.panelName = panelName;
			this.document = document;

			this.CreateControls();
		}

		#endregion

		///<summary>
		///Номер режима выбора точки
		///</summary>
		public PointMode GetMode() { return pointMode; }

		#region Initialization

		/// <summary>
		/// Создание интерфейса для ввода данных
		/// </summary>
		private void CreateControls() {
			// Controls are created before any of them is put into the group, and all of them must
			// exist before SelectFirstMode at the end of this method.
			GroupControl optionsGroup = new GroupControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString015()));

			// Создание внутренних элементов

			StaticTextControl detectPointModeLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString016()), IconCatalog2.Gq() + global::Resources.BeamPanels.StringTable.ResourceString005());
			StaticTextControl generalPropertiesPageLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString017()), global::Resources.BeamPanels.StringTable.ResourceString018());
			StaticTextControl ucsMaxZHeightLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString019()), IconCatalog2.aZ() + global::Resources.BeamPanels.StringTable.ResourceString005());

			this.modeSelect = this.CreateModeSelect();
			BaseControl pointSelect = this.CreateObjectSelectGrid();
			BaseControl compoundDefineSelectControl = this.CreateDirectionSelect();
			// CreateDirectionSelect returns a SelectControl typed as BaseControl. The cast gives
			// UpdateState and the direction accessors access to SelectedIndex.
			this.directionSelect = compoundDefineSelectControl as SelectControl;
			BaseControl additionalPropsSelect = this.CreateParameterGrid();

			SeparatorControl separator1 = new SeparatorControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString020()));
			// The separator's label is replaced with a resource string after construction, and the
			// automatic colon is turned off so the label is shown exactly as given.
			separator1.AutoAddLabelColon = false;
			separator1.Label = global::Resources.BeamPanels.StringTable.ResourceString000();

			// Взаимная компоновка созданных элементов
			optionsGroup.Children.Add(detectPointModeLabel);
			// Children are stacked top to bottom in the order they are added here. The separator
			// divides the mode and selector part from the direction and parameter part.
			optionsGroup.Children.Add(this.modeSelect);
			optionsGroup.Children.Add(pointSelect);
			optionsGroup.Children.Add(generalPropertiesPageLabel);
			optionsGroup.Children.Add(separator1);
			optionsGroup.Children.Add(ucsMaxZHeightLabel);
			optionsGroup.Children.Add(compoundDefineSelectControl);
			optionsGroup.Children.Add(additionalPropsSelect);

			// This must come after every control above has been created. If the toolbar raises
			// SelectedItemChanged for this assignment, OnModeSelected enters Spatial mode, and
			// UpdateState then writes to the selectors, the toggle and the inputs.
			this.SelectFirstMode(); // Выбор по умолчанию - режим выбора пространственной точки

			// The group is stored last; the implicit conversion operator returns it.
			this.rootControl = optionsGroup;
		}

		private SelectControl CreateModeSelect() {
			SelectControl detectingModesSelect = new SelectControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString021()));
			// The order of the three items fixes indices 0, 1 and 2. OnModeSelected maps them to
			// Spatial, Local and Workplane, and SelectFirst/Second/ThirdMode set them.
			detectingModesSelect.Items.Add(new SelectControlItem(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString022()), IconCatalog2.hb(), IconCatalog2.hb(), new Icon(new System.Drawing.Icon(IconCatalog.k(), new System.Drawing.Size(40, 40)))));
			detectingModesSelect.Items.Add(new SelectControlItem(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString023()), IconCatalog2.mT(), IconCatalog2.mT(), new Icon(new System.Drawing.Icon(IconCatalog.K(), new System.Drawing.Size(40, 40)))));
			detectingModesSelect.Items.Add(new SelectControlItem(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString024()), IconCatalog2.ka(), IconCatalog2.ka(), new Icon(new System.Drawing.Icon(IconCatalog.j(), new System.Drawing.Size(40, 40)))));

			// Only toolbar presentation is allowed and the mode switch link is hidden, so the mode
			// list always shows as a toolbar.
			detectingModesSelect.AllowComboBoxMode = false;
			detectingModesSelect.AllowListBoxMode = false;
			detectingModesSelect.AllowRadioButtonMode = false;
			detectingModesSelect.AllowToolBarMode = true;
			detectingModesSelect.ShowModeSwitchLink = false;
			detectingModesSelect.Mode = SelectControlMode.ToolBar;

			detectingModesSelect.SelectedItemChanged += this.OnModeSelected;

			return detectingModesSelect;
		}

		private void OnModeSelected(Object sender, SelectControlItemChangedEventArgs e) {
			// Maps the toolbar index to a mode. Any other index, such as one reported when nothing
			// is selected, is ignored and pointMode stays as it was.
			switch (e.SelectedIndex) {
			case 0:
				this.EnterSpatialMode();
				break;
			case 1:
				this.EnterLocalMode();
				break;
			case 2:
				this.EnterWorkplaneMode();
				break;
			}
		}

		private BaseControl CreateObjectSelectGrid() {
			// Four rows of label and selector pairs: row 0 is the first object, row 1 the second,
			// row 2 the third and row 3 the plane. Column 0 sizes to its labels and column 1 takes
			// the remaining width.
			GridControl pointSelect = new GridControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString025()), 4, 2);

			StaticTextControl pointSelectLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString026()), IconCatalog2.Gr() + global::Resources.BeamPanels.StringTable.ResourceString027());
			StaticTextControl lcsSelectLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString028()), IconCatalog2.cx() + global::Resources.BeamPanels.StringTable.ResourceString029());
			StaticTextControl wplaneSelectLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString030()), IconCatalog2.an() + global::Resources.BeamPanels.StringTable.ResourceString031());
			StaticTextControl normalSelectLael = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString032()), IconCatalog2.aO() + global::Resources.BeamPanels.StringTable.ResourceString033());

			// Each selector holds at most one object. The point and plane accessors read it
			// through SingleObject after checking that Objects is not empty.
			this.firstObjectSelect = new ObjectSelectControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString034()), ObjectSelectControlMode.Single);
			this.secondObjectSelect = new ObjectSelectControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString035()), ObjectSelectControlMode.Single);
			this.thirdObjectSelect = new ObjectSelectControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString036()), ObjectSelectControlMode.Single);
			this.planeObjectSelect = new ObjectSelectControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString037()), ObjectSelectControlMode.Single);

			pointSelect.SetControl(0, 0, pointSelectLabel);
			pointSelect.SetControl(1, 0, lcsSelectLabel);
			pointSelect.SetControl(2, 0, wplaneSelectLabel);
			pointSelect.SetControl(3, 0, normalSelectLael);

			pointSelect.SetControl(0, 1, this.firstObjectSelect);
			pointSelect.SetControl(1, 1, this.secondObjectSelect);
			pointSelect.SetControl(2, 1, this.thirdObjectSelect);
			pointSelect.SetControl(3, 1, this.planeObjectSelect);

			pointSelect.WidthRatios[0] = GridControl.AutoRatioValue;
			pointSelect.WidthRatios[1] = 1.0;

			// Focus events feed the activation events, and state updates feed the removal tracking
			// below. Each selector has its own pair of handlers.
			this.firstObjectSelect.GotFocus += this.OnFirstSelectFocused;
			this.secondObjectSelect.GotFocus += this.OnSecondSelectFocused;
			this.thirdObjectSelect.GotFocus += this.OnThirdSelectFocused;
			this.planeObjectSelect.GotFocus += this.OnPlaneSelectFocused;

			this.firstObjectSelect.StateUpdated += this.OnFirstObjectStateUpdated;
			this.secondObjectSelect.StateUpdated += this.OnSecondObjectStateUpdated;
			this.thirdObjectSelect.StateUpdated += this.OnThirdObjectStateUpdated;
			this.planeObjectSelect.StateUpdated += this.OnPlaneObjectStateUpdated;

			return pointSelect;
		}

		/// <summary>
		/// Обработчик события обновления состояния контрола ввода нормали
		/// </summary>
		private void OnPlaneObjectStateUpdated(Object sender, ObjectSelectControlStateUpdateEventArgs e) {
			// Only removals are handled. The plane object the panel stored last is deselected in
			// the document and forgotten, then selectionChanged is raised. Added objects are not
			// recorded here; planeObject changes only through SetPlaneObject. The other three
			// state handlers follow the same pattern for their own field.
			if (this.notifyEnabled == true) {
				if (e.RemovedObjects.Count > 0) {
					// Deselect is given the stored field rather than e.RemovedObjects, so it
					// clears whatever the panel last set; a null field is skipped inside Deselect.
					this.Deselect(this.planeObject);
					this.planeObject = null;

					if (this.selectionChanged != null) {
						this.selectionChanged(this);
					}
				}
			}
		}

		/// <summary>
		/// Обработчик события обновления состояния третьего контрола выбора
		/// </summary>
		private void OnThirdObjectStateUpdated(Object sender, ObjectSelectControlStateUpdateEventArgs e) {
			// Same removal handling as for the plane selector, applied to thirdObject.
			if (this.notifyEnabled == true) {
				if (e.RemovedObjects.Count > 0) {
					this.Deselect(this.thirdObject);
					this.thirdObject = null;

					if (this.selectionChanged != null) {
						this.selectionChanged(this);
					}
				}
			}
		}

		/// <summary>
		/// Обработчик события обновления состояния второго контрола выбора
		/// </summary>
		private void OnSecondObjectStateUpdated(Object sender, ObjectSelectControlStateUpdateEventArgs e) {
			// Same removal handling, applied to secondObject.
			if (this.notifyEnabled == true) {
				if (e.RemovedObjects.Count > 0) {
					this.Deselect(this.secondObject);
					this.secondObject = null;

					if (this.selectionChanged != null) {
						this.selectionChanged(this);
					}
				}
			}
		}

		/// <summary>
		/// Обработчик события обновления состояния контрола ввода точки
		/// </summary>
		private void OnFirstObjectStateUpdated(Object sender, ObjectSelectControlStateUpdateEventArgs e) {
			// Same removal handling, applied to firstObject.
			if (this.notifyEnabled == true) {
				if (e.RemovedObjects.Count > 0) {
					this.Deselect(this.firstObject);
					this.firstObject = null;

					if (this.selectionChanged != null) {
						this.selectionChanged(this);
					}
				}
			}
		}

		private void OnPlaneSelectFocused(Object sender, BaseEventArgs e) {
			// Focus on a disabled selector is ignored, so activation is reported only for
			// selectors that the current mode uses.
			if (this.planeObjectSelect.IsEnabled == true) {
				if (this.planeSelectActivated != null) {
					this.planeSelectActivated(this, EventArgs.Empty);
				}
			}
		}

		private void OnThirdSelectFocused(Object sender, BaseEventArgs e) {
			if (this.thirdObjectSelect.IsEnabled == true) {
				if (this.thirdSelectActivated != null) {
					this.thirdSelectActivated(this, EventArgs.Empty);
				}
			}
		}

		private void OnSecondSelectFocused(Object sender, BaseEventArgs e) {
			if (this.secondObjectSelect.IsEnabled == true) {
				if (this.secondSelectActivated != null) {
					this.secondSelectActivated(this, EventArgs.Empty);
				}
			}
		}

		private void OnFirstSelectFocused(Object sender, BaseEventArgs e) {
			// The first selector is enabled in all three modes, so this check passes whenever a
			// mode has been entered.
			if (this.firstObjectSelect.IsEnabled == true) {
				if (this.firstSelectActivated != null) {
					this.firstSelectActivated(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Удаление объекта из селекции
		/// </summary>
		private void Deselect(ModelObject modelObject) {
			// The null check is needed because the stored fields start null and become null again
			// on removal. The document is taken from the object itself, not from the panel's
			// document field.
			if (modelObject != null) {
				modelObject.Document.Selection.Deselect(modelObject);
			}
		}

		private BaseControl CreateParameterGrid() {
			// Four rows. Row 0 holds a nested grid with the computed-height text and the toggle,
			// and rows 1 to 3 hold the distance, angle and offset inputs.
			GridControl pointChooseGroup = new GridControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString038()), 4, 2);

			StaticTextControl zSelectionLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString039()), IconCatalog2.gk() + global::Resources.BeamPanels.StringTable.ResourceString005());
			StaticTextControl panelHeightLable = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString040()), global::Resources.BeamPanels.StringTable.ResourceString041());
			StaticTextControl angleLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString042()), IconCatalog2.He() + global::Resources.BeamPanels.StringTable.ResourceString005());
			StaticTextControl panelRadiusLabel = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString043()), IconCatalog2.hY() + global::Resources.BeamPanels.StringTable.ResourceString005());

			// Changing the toggle runs OnCheckChanged, which switches the distance input between
			// user entry and the computed height.
			this.checkToggle = new ToggleControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString044()), IconCatalog2.Nb());
			this.checkToggle.CheckedChanged += this.OnCheckChanged;

			// Read-only text whose content comes from SetDistanceValue. UpdateState copies
			// computedHeight into the distance input while the toggle is checked.
			this.computedHeightText = new StaticTextControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString045()));
			this.distanceInput = new NumericInputControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString046()));
			this.angleInput = new NumericInputControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString047()));
			this.offsetInput = new NumericInputControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString048()));
			GridControl worksheetSelectGroup = new GridControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString049()), 1, 2);

			worksheetSelectGroup.SetControl(0, 0, this.computedHeightText);
			worksheetSelectGroup.SetControl(0, 1, this.checkToggle);

			worksheetSelectGroup.WidthRatios[0] = GridControl.AutoRatioValue;
			worksheetSelectGroup.WidthRatios[1] = 1.0;

			// Allowing variables lets the Set*Parameter methods bind an input to a parameter's
			// Variable instead of a plain number.
			this.distanceInput.AllowVariable = true;
			this.angleInput.AllowVariable = true;
			this.offsetInput.AllowVariable = true;

			computedHeightText.IsReadOnly = true;
			computedHeightText.Text = global::Resources.BeamPanels.StringTable.ResourceString050();
			// Default values. The distance default matches the initial distanceParameter. The
			// angle and offset have no backing field, so their inputs are the only place these
			// values are kept.
			distanceInput.Value = 1000.0;
			angleInput.Value = 90.0;
			offsetInput.Value = 0.0;

			this.distanceInput.Activated += this.OnDistanceActivated;

			pointChooseGroup.SetControl(0, 0, zSelectionLabel);
			pointChooseGroup.SetControl(1, 0, panelHeightLable);
			pointChooseGroup.SetControl(2, 0, angleLabel);
			pointChooseGroup.SetControl(3, 0, panelRadiusLabel);

			pointChooseGroup.SetControl(0, 1, worksheetSelectGroup);
			pointChooseGroup.SetControl(1, 1, this.distanceInput);
			pointChooseGroup.SetControl(2, 1, this.angleInput);
			pointChooseGroup.SetControl(3, 1, this.offsetInput);

			pointChooseGroup.WidthRatios[0] = GridControl.AutoRatioValue;
			pointChooseGroup.WidthRatios[1] = 1.0;

			// ChangesApplied is what raises the distance, angle and offset events through the
			// On*Applied handlers.
			this.distanceInput.ChangesApplied += this.OnDistanceApplied;
			this.angleInput.ChangesApplied += this.OnAngleApplied;
			this.offsetInput.ChangesApplied += this.OnOffsetApplied;

			// Leaving an input calls ApplyChanges, which commits pending text because timed
			// auto-apply is disabled just below.
			this.distanceInput.LostFocus += this.OnDistanceLostFocus;
			this.angleInput.LostFocus += this.OnAngleLostFocus;
			this.offsetInput.LostFocus += this.OnOffsetLostFocus;

			this.distanceInput.AutoApplyByTimeout = false;
			this.angleInput.AutoApplyByTimeout = false;
			this.offsetInput.AutoApplyByTimeout = false;

			return pointChooseGroup;
		}

		private void OnDistanceActivated(Object sender, BaseEventArgs e) {
			// The delegate is copied to a local before the null check, and the control's event
			// arguments are passed on to subscribers.
			EventHandler handler = this.distanceActivated;

			if (handler != null) {
				handler(this, (EventArgs)e);
			}
		}

		private void OnCheckChanged(Object sender, CheckedChangedEventArgs e) {
			// UpdateState runs first, so subscribers see the distance input already disabled and
			// showing computedHeight when the toggle is checked, or re-enabled when it is cleared.
			this.UpdateState();

			if (this.checkChanged != null) {
				this.checkChanged(this, EventArgs.Empty);
			}
		}

		private void OnOffsetApplied(Object sender, BaseEventArgs e) {
			// Stays silent while the panel writes to its own controls. The parameter is read from
			// the input at the moment it is applied.
			if (this.notifyEnabled == true && this.offsetChanged != null) {
				Parameter parameter = this.GetOffsetParameter();
				this.offsetChanged(this, parameter);
			}
		}

		private void OnAngleApplied(Object sender, BaseEventArgs e) {
			if (this.notifyEnabled == true && this.angleChanged != null) {
				Parameter parameter = this.GetAngleParameter();
				this.angleChanged(this, parameter);
			}
		}

		private void OnDistanceApplied(Object sender, BaseEventArgs e) {
			if (this.notifyEnabled == true) {
				// A distance typed and applied by the user replaces any bound edge. GetBoundObject
				// then returns null, and UpdateState shows distanceParameter instead of the edge
				// text.
				this.edgeObject = null;

				if (this.distanceChanged != null) {
					Parameter parameter = this.GetDistanceParameter();
					this.distanceChanged(this, new ParameterChangeArgs(parameter, null));
				}
			}
		}

		private void OnOffsetLostFocus(Object sender, BaseEventArgs e) {
			this.offsetInput.ApplyChanges();
		}

		private void OnAngleLostFocus(Object sender, BaseEventArgs e) {
			this.angleInput.ApplyChanges();
		}

		private void OnDistanceLostFocus(Object sender, BaseEventArgs e) {
			this.distanceInput.ApplyChanges();
		}

		private BaseControl CreateDirectionSelect() {
			// Combo box with three items. Indices 0, 1 and 2 map to DirectionKind First, Second
			// and Third in GetDirectionKind and back again in SetDirectionKind.
			SelectControl projectionModeSelect = new SelectControl(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString051()), SelectControlMode.ComboBox);
			projectionModeSelect.Items.Add(new SelectControlItem(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString052()), IconCatalog2.Gl()));
			projectionModeSelect.Items.Add(new SelectControlItem(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString053()), IconCatalog2.be()));
			projectionModeSelect.Items.Add(new SelectControlItem(this.Localize(global::Resources.BeamPanels.StringTable.ResourceString054()), IconCatalog2.Hq()));

			projectionModeSelect.AllowComboBoxMode = true;
			projectionModeSelect.AllowListBoxMode = false;
			projectionModeSelect.AllowRadioButtonMode = false;
			projectionModeSelect.AllowToolBarMode = false;
			projectionModeSelect.ShowModeSwitchLink = false;

			// Index 0 is set before SelectedItemChanged is wired up, so this initial choice
			// reaches no handler.
			projectionModeSelect.SelectedIndex = 0;

			projectionModeSelect.SelectedItemChanged += this.OnDirectionSelected;

			return projectionModeSelect;
		}

		private void OnDirectionSelected(Object sender, SelectControlItemChangedEventArgs e) {
			// Stays silent during the panel's own writes, including UpdateState forcing the
			// direction in Workplane mode.
			if (this.notifyEnabled == true && this.directionChanged != null) {
				DirectionKind parameter = this.GetDirectionKind();
				this.directionChanged(this, parameter);
			}
		}

		/// <summary>
		/// Метод локализует строку, добавляя префикс в виде имени панели
		/// </summary>
		private String Localize(String s) {
			// Returns panelName, then a fixed separator string from the resources, then s.
			// UpdateState finds a direction item by a caption built with this same call, so both
			// captions must go through Localize.
			return panelName + global::Resources.BeamPanels.StringTable.ResourceString055() + s;
		}

		#endregion

		#region Общее

		/// <summary>
		/// Метод переводит данный интерфейс в состояние выбора объектов для определения пространственной точки
		/// </summary>
		private void EnterSpatialMode() {
			// Spatial mode uses the first selector and the plane selector and leaves the toggle
			// available. The previous mode is captured before it is overwritten, and UpdateState
			// runs before modeChanged so subscribers see refreshed controls.
			this.firstObjectSelect.IsEnabled = true;
			this.secondObjectSelect.IsEnabled = false;
			this.thirdObjectSelect.IsEnabled = false;
			this.planeObjectSelect.IsEnabled = true;
			this.checkToggle.IsEnabled = true;

			PointMode previousCoordinateMode = this.pointMode;
			pointMode = PointMode.Spatial;

			this.UpdateState();

			if (this.modeChanged != null) {
				this.modeChanged(this, this.pointMode, previousCoordinateMode);
			}
		}

		/// <summary>
		/// Метод переводит данный интерфейс в состояние выбора объектов для определения точки в ЛСК
		/// </summary>
		private void EnterLocalMode() {
			// Local mode uses the first, second and plane selectors; the third selector is
			// disabled.
			this.firstObjectSelect.IsEnabled = true;
			this.secondObjectSelect.IsEnabled = true;
			this.thirdObjectSelect.IsEnabled = false;
			this.planeObjectSelect.IsEnabled = true;
			this.checkToggle.IsEnabled = true;

			PointMode previousCoordinateMode = this.pointMode;
			pointMode = PointMode.Local;

			this.UpdateState();

			if (this.modeChanged != null) {
				this.modeChanged(this, this.pointMode, previousCoordinateMode);
			}
		}

		/// <summary>
		/// Метод переводит данный интерфейс в состояние выбора объектов для определения точки в ПСК
		/// </summary>
		private void EnterWorkplaneMode() {
			// Workplane mode uses the first three selectors and disables both the toggle and the
			// plane selector. The toggle's checked state is kept, and UpdateState's Workplane
			// branch does not consult it.
			this.firstObjectSelect.IsEnabled = true;
			this.secondObjectSelect.IsEnabled = true;
			this.thirdObjectSelect.IsEnabled = true;
			this.checkToggle.IsEnabled = false;
			this.planeObjectSelect.IsEnabled = false;

			PointMode previousCoordinateMode = this.pointMode;
			pointMode = PointMode.Workplane;

			this.UpdateState();

			if (this.modeChanged != null) {
				this.modeChanged(this, this.pointMode, previousCoordinateMode);
			}
		}

		/// <summary>
		/// Метод обновляет графическое состояние интерфейса в зависимости от текущего режима задания координат
		/// </summary>
		private void UpdateState() {
			// Notifications are off while the selectors are refilled from the stored fields.
			// Clearing a selector the mode does not use therefore does not run its removal handler
			// and erase the stored object, even if the control reports the removal, and returning
			// to that mode shows the object again.
			notifyEnabled = false;

			switch (this.GetMode()) {
			case PointMode.Workplane:
				// Shows the three stored point objects and blanks the plane selector.
				this.firstObjectSelect.SetSingleObject(this.firstObject);
				this.secondObjectSelect.SetSingleObject(this.secondObject);
				this.thirdObjectSelect.SetSingleObject(this.thirdObject);
				this.planeObjectSelect.SetSingleObject(null);

				// Forces the direction to the second combo item by matching the caption it was
				// built with. Angle, distance and direction are then locked for this mode.
				ControlHelper.SelectByName(this.directionSelect, this.Localize(global::Resources.BeamPanels.StringTable.ResourceString053()));

				this.angleInput.IsEnabled = false;
				this.distanceInput.IsEnabled = false;
				this.directionSelect.IsEnabled = false;

				break;
			case PointMode.Local:
				this.firstObjectSelect.SetSingleObject(this.firstObject);
				this.secondObjectSelect.SetSingleObject(this.secondObject);
				this.thirdObjectSelect.SetSingleObject(null);
				this.planeObjectSelect.SetSingleObject(this.planeObject);

				this.angleInput.IsEnabled = false;

				// With the toggle clear, the distance input is editable and is refilled from
				// distanceParameter. With the toggle checked, it shows computedHeight, its
				// many-values text is reset and it is locked.
				if (!this.GetChecked()) {
					this.distanceInput.IsEnabled = true;
					this.SetDistanceParameter(this.distanceParameter);
				} else {
					this.distanceInput.IsManyValues = false;
					this.distanceInput.ManyValuesText = global::Resources.BeamPanels.StringTable.ResourceString000();
					this.distanceInput.Value = this.computedHeight;
					this.distanceInput.IsEnabled = false;
				}

				// In Local mode the direction is locked while the toggle is checked; in Spatial
				// mode it stays enabled either way.
				this.directionSelect.IsEnabled = (this.checkToggle.CheckState != CheckState.Checked);

				break;
			case PointMode.Spatial:
				this.firstObjectSelect.SetSingleObject(this.firstObject);
				this.secondObjectSelect.SetSingleObject(null);
				this.thirdObjectSelect.SetSingleObject(null);
				this.planeObjectSelect.SetSingleObject(this.planeObject);

				// Spatial is the only mode that enables the angle input.
				this.angleInput.IsEnabled = true;

				if (!this.GetChecked()) {
					this.distanceInput.IsEnabled = true;

					// A bound edge takes precedence over distanceParameter. For example, after
					// ShowEdgeRadius accepted an edge, switching back to Spatial shows the edge
					// name and radius again instead of 1000.
					if (this.edgeObject != null) {
						this.ShowEdgeRadius(this.edgeObject);
					} else {
						this.SetDistanceParameter(this.distanceParameter);
					}
				} else {
					this.distanceInput.IsManyValues = false;
					this.distanceInput.ManyValuesText = global::Resources.BeamPanels.StringTable.ResourceString000();
					this.distanceInput.Value = this.computedHeight;
					this.distanceInput.IsEnabled = false;
				}

				this.directionSelect.IsEnabled = true;

				break;
			}

			// Notifications are turned back on only after every branch has finished writing.
			notifyEnabled = true;
		}

		#endregion

		#region Concrugability

		public void SelectFirstMode() {
			// Each Select*Mode method only sets the toolbar index. The mode itself is switched in
			// OnModeSelected when the toolbar raises SelectedItemChanged.
			modeSelect.SelectedIndex = 0;
		}

		public void SelectSecondMode() {
			modeSelect.SelectedIndex = 1;
		}

		public void SelectThirdMode() {
			modeSelect.SelectedIndex = 2;
		}

		/// <summary>
		/// Lets the panel be passed wherever a BaseControl is expected, for example when it is
		/// added to a dialog. It returns the group built in the constructor.
		/// </summary>
		public static implicit operator BaseControl(ObjectPlacementPanel panel) {
			return panel.rootControl;
		}

		/// <summary>
		/// Метод получает точку, определенную по первому способу
		/// </summary>
		public ModelPoint3D GetFirstPoint() {
			// Reads the selector rather than the firstObject field. Returns null when the selector
			// is empty or when the base point is not a ModelPoint3D. A selection that is not an
			// Object3D is passed on as null.
			ModelPoint3D result = null;

			if (this.firstObjectSelect.Objects.Count > 0) {
				result = App.Controls.Object3DPointExtensions.GetBasePoint(this.firstObjectSelect.SingleObject.ModelObject as Object3D) as ModelPoint3D;
			}

			return result;
		}

		/// <summary>
		/// Метод получает объект, определяющий начало ЛСК
		/// </summary>
		public ModelPoint3D GetSecondPoint() {
			// Same lookup as GetFirstPoint, applied to the second selector.
			ModelPoint3D result = null;

			if (this.secondObjectSelect.Objects.Count > 0) {
				result = App.Controls.Object3DPointExtensions.GetBasePoint(this.secondObjectSelect.SingleObject.ModelObject as Object3D) as ModelPoint3D;
			}

			return result;
		}

		/// <summary>
		/// Метод получает объект, определяющий положение ПСК
		/// </summary>
		public ModelPoint3D GetThirdPoint() {
			// Same lookup as GetFirstPoint, applied to the third selector.
			ModelPoint3D result = null;

			if (this.thirdObjectSelect.Objects.Count > 0) {
				result = App.Controls.Object3DPointExtensions.GetBasePoint(this.thirdObjectSelect.SingleObject.ModelObject as Object3D) as ModelPoint3D;
			}

			return result;
		}

		/// <summary>
		/// Метод получает плоскость выбранного объекта
		/// </summary>
		public ModelPlane GetPlane() {
			// A workplane yields its own plane, and a topology reference to a face yields the
			// face's plane. An empty selector, or any other object such as an edge reference,
			// yields null.
			ModelPlane result = null;

			if (this.planeObjectSelect.Objects.Count > 0) {
				ObjectSelectControlPlainObject plainObject = this.planeObjectSelect.SingleObject;
				ModelObject modelObject = plainObject.ModelObject;

				if (modelObject is Workplane) {
					result = (modelObject as Workplane).Geometry.Plane;
				} else if (modelObject is TopolReference) {
					TopolReference topolReference = modelObject as TopolReference;

					if (topolReference.Topol is ModelFace) {
						result = (topolReference.Topol as ModelFace).Geometry.Plane;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Метод получает направление нормали выбранной плоскости
		/// </summary>
		public BaseDirection GetDirection() {
			// Same dispatch as GetPlane, returning the normal direction. Both methods read the
			// selector's current SingleObject, so they agree as long as the selection does not
			// change between the two calls.
			BaseDirection result = null;

			if (this.planeObjectSelect.Objects.Count > 0) {
				ObjectSelectControlPlainObject plainObject = this.planeObjectSelect.SingleObject;
				ModelObject modelObject = plainObject.ModelObject;

				if (modelObject is Workplane) {
					result = (modelObject as Workplane).Geometry.Direction;
				}else if (modelObject is TopolReference) {
					TopolReference topolReference = modelObject as TopolReference;

					if (topolReference.Topol is ModelFace) {
						result = (topolReference.Topol as ModelFace).Geometry.Direction;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Устанавливает объект в первый контрол выбора
		/// </summary>
		public void SetFirstObject(ModelObject value) {
			// The previous object is deselected in the document first, then the selector is
			// filled, then the field is stored. notifyEnabled is not cleared here, so if the
			// selector reports the old object as removed, OnFirstObjectStateUpdated clears the
			// field and raises selectionChanged before the new value is stored.
			this.Deselect(firstObject);

			this.firstObjectSelect.SetSingleObject(value);

			firstObject = value;
		}

		/// <summary>
		/// Устанавливает объект во второй контрол выбора
		/// </summary>
		public void SetSecondObject(ModelObject value) {
			// Same sequence as SetFirstObject, applied to the second selector and secondObject.
			this.Deselect(secondObject);

			this.secondObjectSelect.SetSingleObject(value);

			secondObject = value;
		}

		/// <summary>
		/// Устанавливает объект в третий контрол выбора
		/// </summary>
		public void SetThirdObject(ModelObject value) {
			// Same sequence as SetFirstObject, applied to the third selector and thirdObject.
			this.Deselect(thirdObject);

			this.thirdObjectSelect.SetSingleObject(value);

			thirdObject = value;
		}

		/// <summary>
		/// Устанавливает объект в контрол выбора плоскости
		/// </summary>
		public void SetPlaneObject(ModelObject value) {
			// Ignored while the toggle is checked; planeObject and the selector then keep their
			// old contents.
			if (this.GetChecked() == true) {
				return ;
			}

			this.Deselect(planeObject);

			this.planeObjectSelect.SetSingleObject(value);

			planeObject = value;
		}

		/// <summary>
		/// Устанавливает в поле ввода значение расстояния
		/// </summary>
		public void SetDistanceParameter(Parameter value) {
			// Ignored while the toggle is checked, because the input then shows computedHeight.
			// distanceParameter is not updated either, so clearing the toggle later brings back
			// the older value.
			if(this.GetChecked() == true) {
				return ;
			}

			this.notifyEnabled = false;
			{
				this.edgeObject = null;

				this.distanceInput.IsManyValues = false;
				this.distanceInput.ManyValuesText = global::Resources.BeamPanels.StringTable.ResourceString000();

				// A parameter bound to a variable is shown through that variable; otherwise only
				// its number is written. For example, a plain 1500 puts 1500 into the input.
				if (value.Variable == null) {
					this.distanceInput.Value = value.Value;
				} else {
					this.distanceInput.Variable = value.Variable;
				}

				// Stored so UpdateState can restore it after a mode or toggle change.
				distanceParameter = value;
			}
			this.notifyEnabled = true;

			edgeObject = null;
		}

		/// <summary>
		/// Показывает в поле ввода расстояния радиус выбранного кругового ребра
		/// </summary>
		public void ShowEdgeRadius(ModelObject value) {
			// Accepts only a topology reference to an edge whose curve is a circle. Anything else
			// returns without touching the input or edgeObject. The toggle state is not checked
			// here.
			if((value is TopolReference) == false) {
				return ;
			}

			TopolReference topolReference = value as TopolReference;

			if (((topolReference.Topol is ModelEdge) == false) || (((topolReference.Topol as ModelEdge).Curve is CircleCurve) == false)) {
				return ;
			}

			// The radius is divided by the converter's Scale for display. For example, a radius of
			// 0.025 with a Scale of 0.001 shows as 25.
			UnitConverter unit = new UnitConverter(value.Document);

			CircleCurve circleCurve = (topolReference.Topol as ModelEdge).Curve as CircleCurve;

			this.notifyEnabled = false;
			{
				this.edgeObject = value;

				// The input switches to many-values mode and shows the edge's display name, a
				// separator and the radius as text. Its numeric Value is not written here.
				this.distanceInput.IsManyValues = true;
				this.distanceInput.ManyValuesText = string.Concat(value.DisplayName, global::Resources.BeamPanels.StringTable.ResourceString056(), (circleCurve.Radius / unit.Scale));
			}
			this.notifyEnabled = true;
		}

		/// <summary>
		/// Устанавливает в поле ввода значение угла
		/// </summary>
		public void SetAngleParameter(Parameter value) {
			// Unlike the distance, the angle is not blocked by the toggle and is not stored in a
			// field, so the input is its only record.
			this.notifyEnabled = false;
			{
				this.angleInput.IsManyValues = false;
				this.angleInput.ManyValuesText = global::Resources.BeamPanels.StringTable.ResourceString000();

				if (value.Variable == null) {
					this.angleInput.Value = value.Value;
				} else {
					this.angleInput.Variable = value.Variable;
				}
			}
			this.notifyEnabled = true;
		}

		/// <summary>
		/// Устанавливает в поле ввода значение смещения
		/// </summary>
		public void SetOffsetParameter(Parameter value) {
			// Same handling as SetAngleParameter, applied to the offset input.
			this.notifyEnabled = false;
			{
				this.offsetInput.IsManyValues = false;
				this.offsetInput.ManyValuesText = global::Resources.BeamPanels.StringTable.ResourceString000();

				if (value.Variable == null) {
					this.offsetInput.Value = value.Value;
				} else {
					this.offsetInput.Variable = value.Variable;
				}
			}
			this.notifyEnabled = true;
		}

		/// <summary>
		/// Получает способ формирования проекции
		/// </summary>
		public DirectionKind GetDirectionKind() {
			// Second is returned for any index outside 0 to 2, for example -1 when nothing is
			// selected.
			DirectionKind result = DirectionKind.Second;

			switch (this.directionSelect.SelectedIndex) {
			case 0:
				result = DirectionKind.First;
				break;
			case 1:
				result = DirectionKind.Second;
				break;
			case 2:
				result = DirectionKind.Third;
				break;
			}

			return result;
		}

		/// <summary>
		/// Задает вычисленное значение и выводит его в текстовое поле
		/// </summary>
		public void SetDistanceValue(Double value) {
			// The display text is built before validation: the number is formatted with ToString
			// under the current culture, and one resource substring is replaced with another.
			String s = value.ToString().Replace(global::Resources.BeamPanels.StringTable.ResourceString057(), global::Resources.BeamPanels.StringTable.ResourceString058());

			// Non-positive values are stored as 0.1 and shown as a fixed resource message; for
			// example, -3 gives a computedHeight of 0.1. NaN fails this comparison, so it is
			// stored unchanged and falls through to the NaN branch below.
			if (value <= 0) {
				value = 0.1;
				s = global::Resources.BeamPanels.StringTable.ResourceString059();
			}

			// Only the text control is updated here. The distance input picks up computedHeight
			// the next time UpdateState runs with the toggle checked.
			computedHeight = value;

			if (Double.IsNaN(value) == false) {
				this.computedHeightText.Text = s;
			} else {
				this.computedHeightText.Text = global::Resources.BeamPanels.StringTable.ResourceString000();
			}
		}

		/// <summary>
		/// Задает текущий режим задания проекции
		/// </summary>
		public void SetDirectionKind(DirectionKind value) {
			// Notifications are off, so directionChanged is not raised. Any value other than the
			// three listed leaves the selection unchanged.
			this.notifyEnabled = false;
			{
				switch (value) {
				case DirectionKind.First:
					this.directionSelect.SelectedIndex = 0;
					break;
				case DirectionKind.Second:
					this.directionSelect.SelectedIndex = 1;
					break;
				case DirectionKind.Third:
					this.directionSelect.SelectedIndex = 2;
					break;
				}
			}
			this.notifyEnabled = true;
		}

		/// <summary>
		/// Метод получает значение расстояния
		/// </summary>
		public Parameter GetDistanceParameter() {
			// Reading is delegated to ParameterAccessor; while an edge radius is displayed, the
			// value comes from whatever the input holds.
			return ParameterAccessor.ReadParameter(this.distanceInput);
		}

		/// <summary>
		/// Получает объект, из которого получено значение расстояния
		/// </summary>
		public ModelObject GetBoundObject() {
			// Non-null only after ShowEdgeRadius has accepted an edge, and only until
			// SetDistanceParameter or a user-applied distance clears it.
			if (edgeObject != null) {
				return edgeObject;
			}

			return null;
		}

		/// <summary>
		/// Метод получает значение угла
		/// </summary>
		public Parameter GetAngleParameter() {
			return ParameterAccessor.ReadParameter(this.angleInput);
		}

		/// <summary>
		/// Метод получает значение смещения
		/// </summary>
		public Parameter GetOffsetParameter() {
			return ParameterAccessor.ReadParameter(this.offsetInput);
		}

		/// <summary>
		/// Метод очищает состав выбора
		/// </summary>
		public void ClearBindings() {
			// Empties the four selectors and unbinds the input variables without raising events.
			// The stored object fields, distanceParameter and edgeObject are kept, and nothing is
			// deselected in the document, so the next UpdateState refills the selectors from those
			// fields. The numeric values left in the inputs are not touched.
			this.notifyEnabled = false;
			{
				this.firstObjectSelect.SetSingleObject(null);
				this.secondObjectSelect.SetSingleObject(null);
				this.thirdObjectSelect.SetSingleObject(null);
				this.planeObjectSelect.SetSingleObject(null);

				this.angleInput.Variable = null;
				this.distanceInput.Variable = null;
				this.offsetInput.Variable = null;
			}
			this.notifyEnabled = true;
		}

		#endregion
	}
}
