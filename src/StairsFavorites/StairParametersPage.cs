/*
 * Builds a dimension-editing panel for one staircase favorite entry and keeps it in step with that
 * entry. The constructor stores the entry, bus and context, builds the control tree once and hands
 * OnMessageReceived to the bus; CreateControl returns that same tree. Each of the five editable
 * millimetre inputs runs the same handler chain: skip while _isUpdating is set, pass the entry's
 * parameter and the input's numeric control to Formatter.A, save _param.ab() and raise the plain
 * value-changed event. Two more inputs have no change handlers and are filled only from
 * ItemSelectedEvent and ItemValuesEvent, whether these arrive through the bus or are built by
 * Apply.
 */
using System;
using A;
using a;
using App.Bindings;
using d;
using k;
using L;
using Resources;
using StringTable = StairsFavorites.Resources.StringTable;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;
using Formatter = a.Formatter;

namespace StairsFavorites
{
    internal class StairParametersPage : FavoriteControlBase
    {
        /// <summary>
        /// Built once in the constructor and returned by every CreateControl call, so the page has
        /// a single control tree.
        /// </summary>
        private readonly TFlex.Dialogs.BaseControl _control;
        /// <summary>
        /// Raised with an empty change list, carrying only a caption, when an input gains focus or
        /// when OnMeasureUnitChanged runs.
        /// </summary>
        private System.EventHandler<ChangeEventArgs> _parametersChanged;
        /// <summary>
        /// Raised with EventArgs.Empty after one of the five editable inputs has saved a new value.
        /// </summary>
        private System.EventHandler _controlValueChanged;
        /// <summary>
        /// Set for the whole of Apply. The value-changed handlers return early while it is set, so
        /// values pushed into the inputs there are not formatted, saved or re-announced.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Replaced by SetSegment. Apply and the handlers read it at call time, so after a swap
        /// they act on the new entry.
        /// </summary>
        private FavoriteEntry _param;
        private readonly EventBus _eventBus;
        private readonly FavoriteContext _favoriteContext;
        /// <summary>
        /// Each input field is paired with the row that holds it: ShowDimensionRows works on the
        /// rows, while Apply and the handlers work on the inputs.
        /// </summary>
        private NumericParameterControl _horTreadWidthInput;
        private IFormRow _horTreadWidthRow;
        private NumericParameterControl _vertHorTreadWidthInput;
        private IFormRow _vertHorTreadWidthRow;
        private NumericParameterControl _horVertExtensionInput;
        private IFormRow _horVertExtensionRow;
        private NumericParameterControl _horTreadInsertInput;
        private IFormRow _horTreadInsertRow;
        private NumericParameterControl _horTreadOverhangInput;
        private IFormRow _horTreadOverhangRow;
        /// <summary>
        /// These two inputs get no value-changed handlers. Their values come only through
        /// OnStepSizeMessage and OnStepLengthMessage.
        /// </summary>
        private NumericParameterControl _stepSizeInput;
        private NumericParameterControl _stepLengthInput;

        /// <summary>
        /// The fields must be assigned before BuildControl, because the input factories read _param
        /// for their starting values. OnMessageReceived goes to the bus only after the tree exists,
        /// since the step handlers dereference _stepSizeInput and _stepLengthInput without a null
        /// check.
        /// </summary>
        public StairParametersPage(FavoriteEntry param, EventBus stairsController, FavoriteContext nlStairController, FavoriteEditorContext<WELBETOR.RalreRio.Stairs.Favorites.StraightStairsFavoriteItemPayload> favoritesBuilder)
            : base(favoritesBuilder)
        {
            _param = param;
            _eventBus = stairsController;
            _favoriteContext = nlStairController;
            _control = BuildControl();
            _eventBus.A(new System.EventHandler<MessageEventArgs>(OnMessageReceived));
        }

        public override TFlex.Dialogs.BaseControl CreateControl()
        {
            return _control;
        }

        /// <summary>
        /// This is a compare-and-swap add. It snapshots the delegate, combines the new handler into
        /// it and swaps it in only if the field still holds the snapshot. If another add or remove
        /// got in between, CompareExchange returns the newer value and the loop retries with it.
        /// </summary>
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

        /// <summary>
        /// Same retry loop as AddChangedHandler but with Delegate.Remove. Removing a handler that
        /// was never added leaves the delegate as it was.
        /// </summary>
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

        /// <summary>The same subscription under the name the landing panel uses.</summary>
        public void AddChangedHandler(System.EventHandler value) => AddValueChangedHandler(value);

        /// <summary>
        /// Same compare-and-swap loop, on _controlValueChanged, which the editable inputs raise
        /// after saving.
        /// </summary>
        public void AddValueChangedHandler(System.EventHandler value)
        {
            System.EventHandler eventHandler = _controlValueChanged;
            System.EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _controlValueChanged, (System.EventHandler)System.Delegate.Combine(eventHandler2, value), eventHandler);
            }
            while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Mirror of AddValueChangedHandler. Once the last handler is removed the field becomes
        /// null, and the ?.Invoke calls then do nothing.
        /// </summary>
        public void RemoveValueChangedHandler(System.EventHandler value)
        {
            System.EventHandler eventHandler = _controlValueChanged;
            System.EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _controlValueChanged, (System.EventHandler)System.Delegate.Remove(eventHandler2, value), eventHandler);
            }
            while ((object)eventHandler != eventHandler2);
        }

        public override void Apply()
        {
            // Set first so that any change events caused by the writes below hit the _isUpdating
            // guard and are not formatted, saved and re-announced.
            _isUpdating = true;
            // The ?. lets Apply run even if an input has not been built; once the constructor has
            // finished, all five exist.
            _horTreadWidthInput?.A(_param.Q());
            _vertHorTreadWidthInput?.A(_param.q());
            _horVertExtensionInput?.A(_param.r());
            _horTreadInsertInput?.A(_param.S());
            _horTreadOverhangInput?.A(_param.s());
            // The step values reuse the message handlers by wrapping the entry's getters in the
            // same event types the bus delivers, so both paths update the inputs the same way.
            OnStepSizeMessage(new ItemSelectedEvent(_param.B()));
            OnStepLengthMessage(new ItemValuesEvent(_param.J(), _param.i(), _param.j(), _param.g(), _param.H()));
            _isUpdating = false;
        }

        /// <summary>
        /// Swaps the entry and then reloads every input from it. The input objects and their
        /// handlers stay; only the entry they read and save changes.
        /// </summary>
        public void SetSegment(FavoriteEntry param)
        {
            _param = param;
            Apply();
        }

        /// <summary>
        /// Each call lands in exactly one branch, because if the first test fails then
        /// isInternalTread or isHorTread must be true. isExternalTread wins, and all-false also
        /// takes the first branch. With internal and horizontal both true and external false, the
        /// internal branch runs. Example: (false, false, true) gives C on the width and extension
        /// rows and b on the other three.
        /// </summary>
        public void ShowDimensionRows(bool isExternalTread, bool isInternalTread, bool isHorTread)
        {
            if (isExternalTread || !isInternalTread && !isHorTread)
            {
                _horTreadWidthRow?.C();
                _horVertExtensionRow?.C();
                _vertHorTreadWidthRow?.C();
                _horTreadInsertRow?.C();
                // The overhang row gets b in all three branches.
                _horTreadOverhangRow?.b();
            }
            else if (isInternalTread)
            {
                _vertHorTreadWidthRow?.C();
                _horTreadInsertRow?.C();
                _horTreadWidthRow?.b();
                _horVertExtensionRow?.b();
                _horTreadOverhangRow?.b();
            }
            else if (isHorTread)
            {
                _horTreadWidthRow?.C();
                _horVertExtensionRow?.C();
                _vertHorTreadWidthRow?.b();
                _horTreadInsertRow?.b();
                _horTreadOverhangRow?.b();
            }
        }

        private TFlex.Dialogs.FrameControl BuildControl()
        {
            TFlex.Dialogs.FrameControl frameControl = new TFlex.Dialogs.FrameControl();
            frameControl.Orientation = TFlex.Dialogs.GroupControlOrientation.Vertical;
            frameControl.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Left;
            frameControl.HeaderText = Labels.s();
            frameControl.AutoAddLabelColon = true;
            TFlex.Dialogs.GridControl control = CreateHorTreadControl();
            frameControl.Children.Add(control);
            return frameControl;
        }

        /// <summary>
        /// Two rows in one column: row 0 holds the five editable dimension rows and row 1 the two
        /// message-fed step rows. Each ControlGroup is placed through its A() result.
        /// </summary>
        private TFlex.Dialogs.GridControl CreateHorTreadControl()
        {
            TFlex.Dialogs.GridControl gridControl = new TFlex.Dialogs.GridControl();
            int rowsCount = 2;
            int columnsCount = 1;
            gridControl.SetDimensions(rowsCount, columnsCount);
            ControlGroup control = CreatePart_HTD();
            gridControl.SetControl(0, 0, control.A());
            ControlGroup control2 = CreatePart_HTND();
            gridControl.SetControl(1, 0, control2.A());
            return gridControl;
        }

        private ControlGroup CreatePart_HTD()
        {
            // The 5 passed here equals the number of rows in the array below.
            FormTable table = new FormTable(new DefaultLayout(), LayoutConstants.bhi, 5, LayoutConstants.bhh);
            // Each factory also stores its input and row in fields that Apply and
            // ShowDimensionRows use later.
            IFormRow[] children = new IFormRow[5]
            {
                CreateHorTreadWidthControl(),
                CreateVertHorTreadWidthControl(),
                CreateHorVertExtensionControl(),
                CreateHorTreadInsertTypeControl(),
                CreateHorTreadOverhangControl()
            };
            table.A(children);
            return table;
        }

        private ControlGroup CreatePart_HTND()
        {
            FormTable table = new FormTable(new DefaultLayout(), LayoutConstants.bhi, 2, LayoutConstants.bhh);
            IFormRow[] children = new IFormRow[2]
            {
                CreateStepSizeControl(),
                CreateStepLengthControl()
            };
            table.A(children);
            return table;
        }

        /// <summary>
        /// Seeds the input from _param.Q() in millimetres and hands it three handlers through its A
        /// and B overloads. It then wraps title, caption and input in the row kept in
        /// _horTreadWidthRow.
        /// </summary>
        private IFormRow CreateHorTreadWidthControl()
        {
            ControlLabel titleLabel = new ControlLabel(StringTable.Text259());
            ControlLabel captionLabel = new ControlLabel(Labels.bN());
            _horTreadWidthInput = new NumericParameterControl(_param.Q(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text260());
            _horTreadWidthInput.A(new System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs>(OnHorTreadWidthValueChanged));
            _horTreadWidthInput.A(new System.EventHandler(OnMeasureUnitChanged));
            _horTreadWidthInput.B(new System.EventHandler(OnGotFocus));
            _horTreadWidthRow = new FormRow(new IControlItem[] { titleLabel, captionLabel, _horTreadWidthInput });
            return _horTreadWidthRow;
        }

        /// <summary>
        /// Every editable handler follows this shape. Formatter.A runs before SaveToFavorite, so
        /// whatever it does with the entry's parameter and the input's control is in place when
        /// _param.ab() is saved; listeners hear of the change last.
        /// </summary>
        private void OnHorTreadWidthValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            // The as cast yields null if A() returns some other control type, and that null is
            // what reaches Formatter.A.
            Formatter.A(_param.Q(), ((IParameterInput)_horTreadWidthInput).A() as TFlex.Dialogs.NumericInputControl);
            SaveToFavorite(_param.ab());
            _controlValueChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Builds a caption from the Tag of the input's control and announces it with an empty
        /// change list. A sender that is not a NumericParameterControl, or a control without a
        /// string Tag, starts the caption as null.
        /// </summary>
        private void OnMeasureUnitChanged(object sender, EventArgs e)
        {
            string localized = ((IParameterInput)(sender as NumericParameterControl))?.A()?.Tag as string;
            // Only the vertical-width and insert inputs get a suffix, chosen by _param.ab().h():
            // exactly 1 appends Text261 and any other value appends Text262. In C#, appending to a
            // null string yields just the suffix.
            if (sender == (object)_vertHorTreadWidthInput || sender == (object)_horTreadInsertInput)
            {
                if (_param.ab().h() == 1)
                {
                    localized += StringTable.Text261();
                }
                else
                {
                    localized += StringTable.Text262();
                }
            }

            ChangeInfo changes = new ChangeInfo(localized, Array.Empty<ChangeItem>());
            _parametersChanged?.Invoke(this, new ChangeEventArgs(changes));
        }

        /// <summary>
        /// Announces an empty caption and change list when an input gains focus, then calls
        /// ApplyChanges on the focused input's numeric control. Both ?. steps skip senders of other
        /// types.
        /// </summary>
        private void OnGotFocus(object sender, EventArgs e)
        {
            ChangeInfo changes = new ChangeInfo(string.Empty, Array.Empty<ChangeItem>());
            _parametersChanged?.Invoke(this, new ChangeEventArgs(changes));
            (sender as NumericParameterControl)?.GetNumericControl()?.ApplyChanges();
        }

        /// <summary>
        /// Same wiring as the width row, seeded from _param.q(). This input also gets a suffix in
        /// OnMeasureUnitChanged.
        /// </summary>
        private IFormRow CreateVertHorTreadWidthControl()
        {
            ControlLabel titleLabel = new ControlLabel(StringTable.Text263());
            ControlLabel captionLabel = new ControlLabel(Labels.J());
            _vertHorTreadWidthInput = new NumericParameterControl(_param.q(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text264());
            _vertHorTreadWidthInput.A(new System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs>(OnVertHorTreadWidthValueChanged));
            _vertHorTreadWidthInput.A(new System.EventHandler(OnMeasureUnitChanged));
            _vertHorTreadWidthInput.B(new System.EventHandler(OnGotFocus));
            _vertHorTreadWidthRow = new FormRow(new IControlItem[] { titleLabel, captionLabel, _vertHorTreadWidthInput });
            return _vertHorTreadWidthRow;
        }

        private void OnVertHorTreadWidthValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            // Same path as OnHorTreadWidthValueChanged, using the q() parameter.
            Formatter.A(_param.q(), ((IParameterInput)_vertHorTreadWidthInput).A() as TFlex.Dialogs.NumericInputControl);
            SaveToFavorite(_param.ab());
            _controlValueChanged?.Invoke(this, System.EventArgs.Empty);
        }

        private IFormRow CreateHorVertExtensionControl()
        {
            ControlLabel titleLabel = new ControlLabel(StringTable.Text267());
            ControlLabel captionLabel = new ControlLabel(Labels.af());
            _horVertExtensionInput = new NumericParameterControl(_param.r(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text268());
            _horVertExtensionInput.A(new System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs>(OnHorVertExtensionValueChanged));
            _horVertExtensionInput.A(new System.EventHandler(OnMeasureUnitChanged));
            _horVertExtensionInput.B(new System.EventHandler(OnGotFocus));
            _horVertExtensionRow = new FormRow(new IControlItem[] { titleLabel, captionLabel, _horVertExtensionInput });
            return _horVertExtensionRow;
        }

        private void OnHorVertExtensionValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
        {
            if (_isUpdating)
            {
                return;
            }

            Formatter.A(_param.r(), ((IParameterInput)_horVertExtensionInput).A() as TFlex.Dialogs.NumericInputControl);
            SaveToFavorite(_param.ab());
            _controlValueChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// The handler here is a local function whose guard is written as !_isUpdating. It behaves
        /// like the named handlers above.
        /// </summary>
        private IFormRow CreateHorTreadInsertTypeControl()
        {
            ControlLabel titleLabel = new ControlLabel(StringTable.Text269());
            ControlLabel captionLabel = new ControlLabel(Labels.aF());
            _horTreadInsertInput = new NumericParameterControl(_param.S(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text270());
            _horTreadInsertInput.A(new System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs>(OnInsertValueChanged));
            _horTreadInsertInput.A(new System.EventHandler(OnMeasureUnitChanged));
            _horTreadInsertInput.B(new System.EventHandler(OnGotFocus));
            _horTreadInsertRow = new FormRow(new IControlItem[] { titleLabel, captionLabel, _horTreadInsertInput });
            return _horTreadInsertRow;

            void OnInsertValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
            {
                if (!_isUpdating)
                {
                    Formatter.A(_param.S(), ((IParameterInput)_horTreadInsertInput).A() as TFlex.Dialogs.NumericInputControl);
                    SaveToFavorite(_param.ab());
                    _controlValueChanged?.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Same pattern, seeded from _param.s(). This row gets b from every branch of
        /// ShowDimensionRows.
        /// </summary>
        private IFormRow CreateHorTreadOverhangControl()
        {
            ControlLabel titleLabel = new ControlLabel(StringTable.Text271());
            ControlLabel captionLabel = new ControlLabel(Labels.K());
            _horTreadOverhangInput = new NumericParameterControl(_param.s(), TFlex.Application.Units.CommonUnits.Milimeter, StringTable.Text272());
            _horTreadOverhangInput.A(new System.EventHandler<TFlex.Dialogs.ValueChangedEventArgs>(OnOverhangValueChanged));
            _horTreadOverhangInput.A(new System.EventHandler(OnMeasureUnitChanged));
            _horTreadOverhangInput.B(new System.EventHandler(OnGotFocus));
            _horTreadOverhangRow = new FormRow(new IControlItem[] { titleLabel, captionLabel, _horTreadOverhangInput });
            return _horTreadOverhangRow;

            void OnOverhangValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
            {
                if (!_isUpdating)
                {
                    Formatter.A(_param.s(), ((IParameterInput)_horTreadOverhangInput).A() as TFlex.Dialogs.NumericInputControl);
                    SaveToFavorite(_param.ab());
                    _controlValueChanged?.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The step size input passes an empty third argument where the editable inputs pass a
        /// string-table entry, and it gets no handlers. row.D() is called on its row before the row
        /// is returned.
        /// </summary>
        private IFormRow CreateStepSizeControl()
        {
            ControlLabel titleLabel = new ControlLabel(StringTable.Text273());
            ControlLabel captionLabel = new ControlLabel(Labels.bE());
            _stepSizeInput = new NumericParameterControl(_param.B(), TFlex.Application.Units.CommonUnits.Milimeter, string.Empty);
            FormRow row = new FormRow(new IControlItem[] { titleLabel, captionLabel, _stepSizeInput });
            row.D();
            return row;
        }

        /// <summary>
        /// Passes the same message to both handlers, and each acts only on its own event type. A
        /// message of another type, or a null e (which makes message null), changes nothing.
        /// </summary>
        private void OnMessageReceived(object sender, MessageEventArgs e)
        {
            OnStepSizeMessage(e?.A());
            OnStepLengthMessage(e?.A());
        }

        private void OnStepSizeMessage(IChangeMessage message)
        {
            if (message is ItemSelectedEvent selected)
            {
                // There is no _isUpdating check here: bus messages write the input at any time,
                // and when called from Apply this runs while the flag is set.
                _stepSizeInput.A(selected.A());
            }
        }

        /// <summary>
        /// Built like the step size row, seeded from _param.J().
        /// </summary>
        private IFormRow CreateStepLengthControl()
        {
            ControlLabel titleLabel = new ControlLabel(StringTable.Text246());
            ControlLabel captionLabel = new ControlLabel(Labels.bK());
            _stepLengthInput = new NumericParameterControl(_param.J(), TFlex.Application.Units.CommonUnits.Milimeter, string.Empty);
            FormRow row = new FormRow(new IControlItem[] { titleLabel, captionLabel, _stepLengthInput });
            row.D();
            return row;
        }

        private void OnStepLengthMessage(IChangeMessage message)
        {
            if (message is ItemValuesEvent values)
            {
                // Only values.A() reaches the input, although Apply builds the event from five
                // getters.
                _stepLengthInput.A(values.A());
            }
        }
    }
}
