/*
 * Edits the stain and every-stair settings of a favorite collection and pushes each change out to
 * its marches. The control is a two-row grid: the left and right stain toggles on top, then a
 * frame with the every-stair toggle and the buttons of three ParameterEditor objects. Toggle
 * handlers write the new flag into _param, adjust which editor buttons are visible, call
 * RefreshMarches, save the collection and post RefreshMessage and RecalcEvent on the bus; profile
 * choices go through SetLeftStain and SetRightStain instead. RefreshMarches posts
 * ItemSelectedEvent and ItemValuesEvent built from the same getters StairParametersPage.Apply
 * uses. _isUpdating is set around Apply and UpdateToggles so that handlers ignore changes the page
 * makes itself.
 */
using System;
using A;
using App.Bindings;
using c;
using D;
using d;
using j;
using k;
using L;
using Resources;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using IStairFavorite = global::Stairs.Catalog.Dimension;
using StairFavoriteEntry = global::Stairs.Catalog.CatalogConnectorItem;

namespace StairsFavorites
{
    internal class StairStepPage : FavoriteControlBase
    {
        private readonly TFlex.Dialogs.BaseControl _control;
        private System.EventHandler<ChangeEventArgs> _parametersChanged;
        /// <summary>
        /// Carries a CommandKind payload and is raised only by the three editor click handlers.
        /// </summary>
        private System.EventHandler<PayloadEventArgs> _controlValueChanged;
        /// <summary>
        /// Set during Apply and while OnevaryStairsByThreeCarriageBeamsChanged calls UpdateToggles.
        /// While it is set, the toggle handlers, SetLeftStain, SetRightStain and the
        /// width-reduction profile handler return early.
        /// </summary>
        private bool _isUpdating;
        private readonly FavoriteCollection _param;
        private readonly ServiceLocator _services;
        private readonly EventBus _eventBus;
        private readonly FavoriteContext _favoriteContext;
        private TFlex.Dialogs.ToggleControl _leftStainToggle;
        private TFlex.Dialogs.ToggleControl _rightStainToggle;
        /// <summary>
        /// Its IsEnabled follows whichever side toggle changed last, and UpdateToggles enables it
        /// when every-stair is on.
        /// </summary>
        private TFlex.Dialogs.ToggleControl _everyStairToggle;
        private ParameterEditor _leftStainEditor;
        private ParameterEditor _rightStainEditor;
        /// <summary>
        /// Built from the same _param.D() and _param.B() as the left editor, but shown only in
        /// every-stair mode, where it writes to both sides.
        /// </summary>
        private ParameterEditor _widthReductionEditor;

        public override TFlex.Dialogs.BaseControl CreateControl()
        {
            return _control;
        }

        public override void AddChangedHandler(System.EventHandler<ChangeEventArgs> value)
        {
            System.EventHandler<ChangeEventArgs> eventHandler = _parametersChanged;
            System.EventHandler<ChangeEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _parametersChanged, (System.EventHandler<ChangeEventArgs>)System.Delegate.Combine(eventHandler2, value), eventHandler);
            }
            while ((object)eventHandler != eventHandler2);
        }

        public override void RemoveChangedHandler(System.EventHandler<ChangeEventArgs> value)
        {
            System.EventHandler<ChangeEventArgs> eventHandler = _parametersChanged;
            System.EventHandler<ChangeEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _parametersChanged, (System.EventHandler<ChangeEventArgs>)System.Delegate.Remove(eventHandler2, value), eventHandler);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Subscribers receive a CommandKind payload naming which distance editor's control value
        /// changed.
        /// </summary>
        /// <summary>The same subscription under the name the landing panel uses.</summary>
        public void AddPayloadHandler(System.EventHandler<PayloadEventArgs> value) => AddValueChangedHandler(value);

        public void AddValueChangedHandler(System.EventHandler<PayloadEventArgs> value)
        {
            System.EventHandler<PayloadEventArgs> eventHandler = _controlValueChanged;
            System.EventHandler<PayloadEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _controlValueChanged, (System.EventHandler<PayloadEventArgs>)System.Delegate.Combine(eventHandler2, value), eventHandler);
            }
            while ((object)eventHandler != eventHandler2);
        }

        public void RemoveValueChangedHandler(System.EventHandler<PayloadEventArgs> value)
        {
            System.EventHandler<PayloadEventArgs> eventHandler = _controlValueChanged;
            System.EventHandler<PayloadEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _controlValueChanged, (System.EventHandler<PayloadEventArgs>)System.Delegate.Remove(eventHandler2, value), eventHandler);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// The left and width-reduction editors are both shown _param.D(), and the right editor
        /// gets _param.d(). Toggles and visibility are then recomputed from _param.F(), all under
        /// _isUpdating; if the CheckState writes raise CheckedChanged, the handlers return before
        /// saving or refreshing.
        /// </summary>
        public override void Apply()
        {
            _isUpdating = true;
            _leftStainEditor.ShowProfile(_param.D(), _param.D().a());
            _rightStainEditor.ShowProfile(_param.d(), _param.d().a());
            _widthReductionEditor.ShowProfile(_param.D(), _param.D().a());
            UpdateToggles(_param.F());
            UpdateEditorsVisibility(_param.F());
            _isUpdating = false;
        }

        /// <summary>
        /// _param and _services are set first because the factories read them, and the bus and
        /// context come from the locator before BuildControl. Each ParameterEditor receives
        /// _services directly.
        /// </summary>
        public StairStepPage(FavoriteCollection param, ServiceLocator containerService, FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> favoritesBuilder)
            : base(favoritesBuilder)
        {
            _param = param;
            _services = containerService;
            _eventBus = _services.A<EventBus>();
            _favoriteContext = _services.A<FavoriteContext>();
            _control = BuildControl();
        }

        private TFlex.Dialogs.GridControl BuildControl()
        {
            int rowsCount = 2;
            int columnsCount = 1;
            TFlex.Dialogs.GridControl gridControl = new TFlex.Dialogs.GridControl();
            gridControl.SetDimensions(rowsCount, columnsCount);
            TFlex.Dialogs.GridControl control = CreateStainControl();
            gridControl.SetControl(0, 0, control);
            TFlex.Dialogs.FrameControl control2 = CreateBasicControl();
            gridControl.SetControl(1, 0, control2);
            return gridControl;
        }

        private TFlex.Dialogs.GridControl CreateStainControl()
        {
            int rowsCount = 1;
            int columnsCount = 2;
            TFlex.Dialogs.GridControl gridControl = new TFlex.Dialogs.GridControl();
            gridControl.SetDimensions(rowsCount, columnsCount);
            // The ratios 0.35 and 0.65 add up to 1 and split the row between the left and right
            // toggle columns.
            gridControl.WidthRatios[0] = 0.35;
            gridControl.WidthRatios[1] = 0.65;
            // The toggles start from _param.A() and _param.a(). Their handlers are attached after
            // CheckState is set, so these starting states do not run them.
            _leftStainToggle = CreateToggleControl(Labels.X(), _param.A(), OnleftStainsChanged);
            _rightStainToggle = CreateToggleControl(Labels.ad(), _param.a(), OnrightStainsChanged);
            gridControl.SetControl(0, 0, _leftStainToggle);
            gridControl.SetControl(0, 1, _rightStainToggle);
            return gridControl;
        }

        /// <summary>
        /// The order matters. The change is announced from e before the flag is written, the editor
        /// button and the every-stair enablement then read the stored flag back, and RefreshMarches
        /// runs before the save and the bus messages.
        /// </summary>
        private void OnleftStainsChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            string propertyName = LayoutConstants.bhJ;
            RaiseStainChanged(e, propertyName);
            _param.A(IsChecked(e));
            _leftStainEditor.GetButton().IsVisible = _param.A();
            // Example: check left, then uncheck right, and the every-stair toggle ends up
            // disabled, because the last handler to run set it from _param.a().
            _everyStairToggle.IsEnabled = _param.A();
            RefreshMarches();
            SaveToFavorite(_param);
            _eventBus.A(this, new RefreshMessage());
            _eventBus.A(this, new RecalcEvent());
        }

        /// <summary>
        /// Mirror of the left handler, using _param.a(), the right editor and LayoutConstants.bhj.
        /// </summary>
        private void OnrightStainsChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            string propertyName = LayoutConstants.bhj;
            RaiseStainChanged(e, propertyName);
            _param.a(IsChecked(e));
            _rightStainEditor.GetButton().IsVisible = _param.a();
            _everyStairToggle.IsEnabled = _param.a();
            RefreshMarches();
            SaveToFavorite(_param);
            _eventBus.A(this, new RefreshMessage());
            _eventBus.A(this, new RecalcEvent());
        }

        /// <summary>
        /// Any state other than Unchecked, including an indeterminate one, is reported as 1.0, and
        /// Unchecked as 0.0. The caption is always Text205 and the list holds exactly one item.
        /// </summary>
        private void RaiseStainChanged(TFlex.Dialogs.CheckedChangedEventArgs e, string propertyName)
        {
            ChangeItem value = new ChangeItem(propertyName, 1.0);
            if (e.Arg == TFlex.Dialogs.CheckState.Unchecked)
            {
                value = new ChangeItem(propertyName, 0.0);
            }

            ChangeInfo changes = new ChangeInfo(StringTable.Text205(), new ChangeItem[] { value });
            this._parametersChanged?.Invoke(this, new ChangeEventArgs(changes));
        }

        /// <summary>
        /// CheckState is assigned before the handler is attached, so building a toggle never
        /// invokes its handler.
        /// </summary>
        private TFlex.Dialogs.ToggleControl CreateToggleControl(string text, bool isChecked, System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs> eventHandler)
        {
            TFlex.Dialogs.ToggleControl toggleControl = new TFlex.Dialogs.ToggleControl
            {
                Text = text,
                Type = TFlex.Dialogs.ToggleControlType.CheckBox
            };
            toggleControl.CheckState = (isChecked ? TFlex.Dialogs.CheckState.Checked : TFlex.Dialogs.CheckState.Unchecked);
            toggleControl.CheckedChanged += eventHandler;
            return toggleControl;
        }

        /// <summary>
        /// Only Checked counts as true; Unchecked and any other state give false.
        /// </summary>
        private bool IsChecked(TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            return e.Arg == TFlex.Dialogs.CheckState.Checked;
        }

        /// <summary>
        /// UpdateEditorsVisibility must come after all three editors exist, because it reads their
        /// buttons without null checks. The buttons are added after the every-stair toggle, in the
        /// order left, right, width reduction.
        /// </summary>
        private TFlex.Dialogs.FrameControl CreateBasicControl()
        {
            TFlex.Dialogs.FrameControl frameControl = new TFlex.Dialogs.FrameControl();
            frameControl.Orientation = TFlex.Dialogs.GroupControlOrientation.Vertical;
            frameControl.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Left;
            frameControl.HeaderText = Labels.H();
            frameControl.AutoAddLabelColon = true;
            _everyStairToggle = CreateEveryStairControl();
            _leftStainEditor = CreateDistanceToLeftStainControl();
            _rightStainEditor = CreateDistanceToRightStainControl();
            _widthReductionEditor = CreateDistToMarchWidthReductionControl();
            UpdateEditorsVisibility(_param.F());
            frameControl.Children.Add(_everyStairToggle);
            frameControl.Children.Add(_leftStainEditor.GetButton());
            frameControl.Children.Add(_rightStainEditor.GetButton());
            frameControl.Children.Add(_widthReductionEditor.GetButton());
            return frameControl;
        }

        private TFlex.Dialogs.ToggleControl CreateEveryStairControl()
        {
            return CreateToggleControl(Labels.g(), _param.F(), OnevaryStairsByThreeCarriageBeamsChanged);
        }

        /// <summary>
        /// Writes the new flag with _param.B(bool), then redraws the toggles under _isUpdating,
        /// because UpdateToggles sets CheckState on all three toggles, including the one that
        /// raised this event.
        /// </summary>
        private void OnevaryStairsByThreeCarriageBeamsChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            _param.B(IsChecked(e));
            _isUpdating = true;
            // Example: with left unchecked, turning every-stair on shows left as checked and
            // disabled, but _param.A() stays false. Turning every-stair off again restores the
            // unchecked state from _param.A().
            UpdateToggles(_param.F());
            _isUpdating = false;
            UpdateEditorsVisibility(_param.F());
            RefreshMarches();
            SaveToFavorite(_param);
            _eventBus.A(this, new RefreshMessage());
            _eventBus.A(this, new RecalcEvent());
        }

        /// <summary>
        /// In every-stair mode both side toggles are forced to Checked and disabled, which changes
        /// only what is shown, not _param.A() or _param.a(). Otherwise they are re-enabled and
        /// reloaded from _param, and the every-stair toggle is unchecked while its IsEnabled is
        /// left as it was.
        /// </summary>
        private void UpdateToggles(bool stepsAsObject)
        {
            if (stepsAsObject)
            {
                _leftStainToggle.IsEnabled = false;
                _leftStainToggle.CheckState = TFlex.Dialogs.CheckState.Checked;
                _rightStainToggle.IsEnabled = false;
                _rightStainToggle.CheckState = TFlex.Dialogs.CheckState.Checked;
                _everyStairToggle.IsEnabled = true;
                _everyStairToggle.CheckState = TFlex.Dialogs.CheckState.Checked;
            }
            else
            {
                _leftStainToggle.IsEnabled = true;
                _leftStainToggle.CheckState = (_param.A() ? TFlex.Dialogs.CheckState.Checked : TFlex.Dialogs.CheckState.Unchecked);
                _rightStainToggle.IsEnabled = true;
                _rightStainToggle.CheckState = (_param.a() ? TFlex.Dialogs.CheckState.Checked : TFlex.Dialogs.CheckState.Unchecked);
                _everyStairToggle.CheckState = TFlex.Dialogs.CheckState.Unchecked;
            }

        }

        /// <summary>
        /// Every-stair mode shows only the width-reduction button. Otherwise each side button is
        /// visible exactly when its side flag is set.
        /// </summary>
        private void UpdateEditorsVisibility(bool everyStair)
        {
            if (everyStair)
            {
                _widthReductionEditor.GetButton().IsVisible = true;
                _leftStainEditor.GetButton().IsVisible = false;
                _rightStainEditor.GetButton().IsVisible = false;
            }
            else
            {
                _widthReductionEditor.GetButton().IsVisible = false;
                _leftStainEditor.GetButton().IsVisible = _param.A();
                _rightStainEditor.GetButton().IsVisible = _param.a();
            }
        }

        /// <summary>
        /// Each editor gets two handlers: a profile choice writes to _param, and a click raises
        /// _controlValueChanged with that editor's CommandKind.
        /// </summary>
        private ParameterEditor CreateDistanceToLeftStainControl()
        {
            ParameterEditor pbLPBWSetting = new ParameterEditor(_param.D(), Labels.ag(), _param.B(), _services, null);
            pbLPBWSetting.AddProfileChosenHandler(new System.EventHandler<ParameterEditArgs>(OnDistanceToLeftStainChanged));
            pbLPBWSetting.AddClickedHandler(new System.EventHandler(OnDistanceToLeftStainControlChanged));
            return pbLPBWSetting;
        }

        private void OnDistanceToLeftStainControlChanged(object sender, EventArgs e)
        {
            this._controlValueChanged?.Invoke(this, new PayloadEventArgs(CommandKind.bWO));
        }

        private ParameterEditor CreateDistanceToRightStainControl()
        {
            ParameterEditor pbLPBWSetting = new ParameterEditor(_param.d(), Labels.aZ(), _param.b(), _services, null);
            pbLPBWSetting.AddProfileChosenHandler(new System.EventHandler<ParameterEditArgs>(OnDistanceToRightStainChanged));
            pbLPBWSetting.AddClickedHandler(new System.EventHandler(OnDistanceToRightStainControlChanged));
            return pbLPBWSetting;
        }

        private void OnDistanceToRightStainControlChanged(object sender, EventArgs e)
        {
            this._controlValueChanged?.Invoke(this, new PayloadEventArgs(CommandKind.bWN));
        }

        private ParameterEditor CreateDistToMarchWidthReductionControl()
        {
            // Seeded from the left side's D() and B(), matching Apply, which also shows it
            // _param.D().
            ParameterEditor pbLPBWSetting = new ParameterEditor(_param.D(), Labels.Bf(), _param.B(), _services, null);
            pbLPBWSetting.AddProfileChosenHandler(new System.EventHandler<ParameterEditArgs>(OnDistToMarchWidthReductionChanged));
            pbLPBWSetting.AddClickedHandler(new System.EventHandler(OnDistToMarchWidthReductionControlChanged));
            return pbLPBWSetting;
        }

        private void OnDistToMarchWidthReductionControlChanged(object sender, EventArgs e)
        {
            this._controlValueChanged?.Invoke(this, new PayloadEventArgs(CommandKind.bWI));
        }

        /// <summary>
        /// The chosen material string is passed as SetLeftStain's propertyName. This handler has no
        /// guard, so while _isUpdating is set SetLeftStain returns early but RefreshMarches still
        /// runs.
        /// </summary>
        private void OnDistanceToLeftStainChanged(object sender, ParameterEditArgs e)
        {
            StairFavoriteEntry entity = new StairFavoriteEntry(e.GetProfile(), e.GetMaterial(), null, StringTable.Text203());
            SetLeftStain(entity, e.GetMaterial());
            RefreshMarches();
        }

        /// <summary>
        /// Same as the left handler, but writes through SetRightStain.
        /// </summary>
        private void OnDistanceToRightStainChanged(object sender, ParameterEditArgs e)
        {
            StairFavoriteEntry entity = new StairFavoriteEntry(e.GetProfile(), e.GetMaterial(), null, StringTable.Text203());
            SetRightStain(entity, e.GetMaterial());
            RefreshMarches();
        }

        /// <summary>
        /// Writes one new entry to both sides, so left and right share the chosen profile and
        /// material. SetLeftStain and SetRightStain each save, and the collection is saved once
        /// more after RefreshMarches.
        /// </summary>
        private void OnDistToMarchWidthReductionChanged(object sender, ParameterEditArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            StairFavoriteEntry entity = new StairFavoriteEntry(e.GetProfile(), e.GetMaterial(), null, StringTable.Text203());
            SetLeftStain(entity, e.GetMaterial());
            SetRightStain(entity, e.GetMaterial());
            RefreshMarches();
            SaveToFavorite(_param);
        }

        /// <summary>
        /// A null entity falls back to the current _param.D(), so the call rewrites the existing
        /// entry together with the new string. The Guid of entity.A() is written first, then the
        /// string and the entity itself, and then the collection is saved.
        /// </summary>
        private void SetLeftStain(IStairFavorite entity, string propertyName)
        {
            if (_isUpdating)
            {
                return;
            }

            if (entity == null)
            {
                entity = _param.D();
            }

            _param.A(entity.A().Guid);
            _param.A(propertyName);
            _param.A(entity);
            SaveToFavorite(_param);
        }

        /// <summary>
        /// Mirror of SetLeftStain, using the lower-case setters and _param.d() as the fallback.
        /// </summary>
        private void SetRightStain(IStairFavorite entity, string propertyName)
        {
            if (_isUpdating)
            {
                return;
            }

            if (entity == null)
            {
                entity = _param.d();
            }

            _param.a(entity.A().Guid);
            _param.a(propertyName);
            _param.a(entity);
            SaveToFavorite(_param);
        }

        /// <summary>
        /// With no entries in _param.N() nothing is posted. Otherwise each entry goes to
        /// _favoriteContext.A before its two events are posted, so both events come after the
        /// context update.
        /// </summary>
        private void RefreshMarches()
        {
            foreach (FavoriteEntry march in _param.N())
            {
                _favoriteContext.A(march);
                _eventBus.A(this, new ItemSelectedEvent(march.B()));
                _eventBus.A(this, new ItemValuesEvent(march.J(), march.i(), march.j(), march.g(), march.H()));
            }
        }
    }
}
