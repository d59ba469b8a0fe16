/*
 * Builds the railing options UI as three frames: a top frame for three railing measurements, a
 * bottom frame for three half-rail measurements, and a root frame of toggles. The number of
 * toggles, one or five, is fixed by the sort order given at construction. The measurement groups
 * are created lazily the first time a settings object is available; after that, SetSettings and
 * UpdateControls push that object's values into the controls while _isUpdating blocks change
 * notifications. Toggle edits write flags straight into the held settings object, and both toggle
 * and numeric edits raise the single Changed event with this panel as sender.
 */
namespace App.Options
{
    internal class StairOptionsPanel
    {
        #region Fields

        /// <summary>
        /// Режим отображения переключателей ограждения.
        /// </summary>
        private readonly SortOrder _order;

        /// <summary>
        /// Параметры лестницы.
        /// </summary>
        private l.GridPanelVariables _settings;

        /// <summary>
        /// <see langword="True"/>, если  значения устанавливаются через <see cref="UpdateControls"/>.
        /// </summary>
        private bool _isUpdating;

        /// <summary>
        /// Настройщик.
        /// </summary>
        private A.ParameterBinder _binder;

        /// <summary>
        /// Контрол таблицы параметров ограждения.
        /// </summary>
        private TFlex.Dialogs.GridControl _railingsGrid;

        /// <summary>
        /// Контрол таблицы параметров полурук.
        /// </summary>
        private TFlex.Dialogs.GridControl _halfRailingsGrid;

        /// <summary>
        /// Контрол таблицы параметров ограждения.
        /// </summary>
        private a.GroupBuilder _railingsGroup;

        /// <summary>
        /// Контрол таблицы параметров полурук.
        /// </summary>
        private a.GroupBuilder _halfRailingsGroup;

        /// <summary>
        /// Высота перил.
        /// </summary>
        private a.NumericBinding _railingHeight;

        /// <summary>
        /// Высота полупоручней.
        /// </summary>
        private a.NumericBinding _halfRailHeight;

        /// <summary>
        /// Расстояние между перилами.
        /// </summary>
        private a.NumericBinding _railSpacing;

        /// <summary>
        /// Шаг стоек.
        /// </summary>
        private a.NumericBinding _postStep;

        /// <summary>
        /// Числовой контрол вертикальной разреженности.
        /// </summary>
        private a.NumericBinding _verticalSparsity;

        /// <summary>
        /// Числовой контрол горизонтальной разреженности.
        /// </summary>
        private a.NumericBinding _horizontalSparsity;

        /// <summary>
        /// Контрол параметра нижних перил.
        /// </summary>
        private TFlex.Dialogs.ToggleControl _firstToggle;

        /// <summary>
        /// Контрол параметра нижних перил.
        /// </summary>
        private TFlex.Dialogs.ToggleControl _secondToggle;

        /// <summary>
        /// Контрол параметра средних перил.
        /// </summary>
        private TFlex.Dialogs.ToggleControl _thirdToggle;

        /// <summary>
        /// Контрол параметра нижних перил.
        /// </summary>
        private TFlex.Dialogs.ToggleControl _fourthToggle;

        /// <summary>
        /// Контрол параметра средних перил.
        /// </summary>
        private TFlex.Dialogs.ToggleControl _fifthToggle;

        /// <summary>
        /// Контрол ограждения.
        /// </summary>
        private readonly TFlex.Dialogs.FrameControl _topFrame;

        /// <summary>
        /// Контрол полурук лестницы.
        /// </summary>
        private readonly TFlex.Dialogs.FrameControl _bottomFrame;

        /// <summary>
        /// Контрол присоединения перил.
        /// </summary>
        private readonly TFlex.Dialogs.FrameControl _rootFrame;

        /// <summary>
        /// Событие, вызываемое при изменении значений.
        /// </summary>
        private System.EventHandler _changed;

        #endregion

        #region Constructors

        public StairOptionsPanel(SortOrder order = SortOrder.Ascending)
        {
            // Descending builds all five toggles; any other order builds only the first and leaves
            // the other four toggle fields null, which is why UpdateToggles stops after the first
            // for those orders.
            _order = order;
            // One-cell placeholder grids let the frames exist before any settings arrive;
            // EnsureTables fills them later.
            _railingsGrid = DialogTabBase.CreateGrid(1, 1);
            _halfRailingsGrid = DialogTabBase.CreateGrid(1, 1);
            _topFrame = DialogTabBase.CreateFrame(global::E.Resources2.FD(), _railingsGrid);
            _bottomFrame = DialogTabBase.CreateFrame(global::E.Resources2.C(), _halfRailingsGrid);
            _rootFrame = _order == SortOrder.Descending ? CreateFullTogglesFrame() : CreateSingleToggleFrame();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Контрол ограждения.
        /// </summary>
        public TFlex.Dialogs.FrameControl GetTopFrame() => 
            _topFrame;

        /// <summary>
        /// Контрол полурук лестницы.
        /// </summary>
        public TFlex.Dialogs.FrameControl GetBottomFrame() =>
            _bottomFrame;

        /// <summary>
        /// Контрол присоединения перил.
        /// </summary>
        public TFlex.Dialogs.FrameControl GetRootFrame() => 
            _rootFrame;

        #endregion

        #region Events

        /// <summary>
        /// Подписывает обработчик на изменение значений.
        /// </summary>
        public void AddChanged(System.EventHandler handler)
        {
            // Lock-free subscribe: combine with the current delegate and commit only if no other
            // thread replaced it meanwhile, otherwise retry, so concurrent subscriptions are not
            // lost.
            System.EventHandler oldHandler = _changed;
            System.EventHandler newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler newValue = (System.EventHandler)System.Delegate.Combine(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _changed, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Отписывает обработчик от изменения значений.
        /// </summary>
        public void RemoveChanged(System.EventHandler handler)
        {
            // Same retry loop; removing an absent handler leaves the delegate unchanged.
            System.EventHandler oldHandler = _changed;
            System.EventHandler newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler newValue = (System.EventHandler)System.Delegate.Remove(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _changed, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Устанавливает параметры лестницы.
        /// </summary>
        public void SetSettings(l.GridPanelVariables value)
        {
            // The toggles later write into the object held here. Passing null makes EnsureTables
            // and UpdateControls return at once, so the controls keep showing the previous values.
            _settings = value;
            // Tables are built once, from the first non-null settings; a later SetSettings reuses
            // the existing bindings and only pushes the new values into them through
            // UpdateControls.
            EnsureTables();
            UpdateControls();
        }

        /// <summary>
        /// Обновляет отображаемые настройки.
        /// </summary>
        public void UpdateControls()
        {
            // There is nothing to show until SetSettings has supplied an object.
            if (_settings == null)
                return;
            EnsureTables();
            // Set while values are pushed, so change handlers triggered by these assignments
            // neither write back nor raise Changed; the finally block clears it even if a binding
            // throws.
            _isUpdating = true;
            try
            {
                // Each binding receives the current object's value; on a later SetSettings, this
                // is how bindings built for an earlier object pick up the new values.
                _railingHeight.A(_settings.BVj);
                _halfRailHeight.A(_settings.BVK);
                _railSpacing.A(_settings.BVk);
                _postStep.A(_settings.BVL);
                _verticalSparsity.A(_settings.BVl);
                _horizontalSparsity.A(_settings.BVM);
                // Toggles are refreshed inside the same guarded block, so their change handlers
                // are suppressed too.
                UpdateToggles();
            }
            finally
            {
                _isUpdating = false;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Обновляет отображаемое состояние переключателей.
        /// </summary>
        private void UpdateToggles()
        {
            // Flag Yes is shown as CheckState.Normal and any other value as Checked; ToBoolFlag
            // applies the reverse mapping (Normal to Yes, anything else to No), so Yes and No
            // round-trip.
            _firstToggle.CheckState = _settings.BVm == L.BoolFlag.Yes ? TFlex.Dialogs.CheckState.Normal : TFlex.Dialogs.CheckState.Checked;
            // Only the Descending layout created the other four toggles.
            if (_order != SortOrder.Descending)
                return;
            _secondToggle.CheckState = _settings.BVN == L.BoolFlag.Yes ? TFlex.Dialogs.CheckState.Normal : TFlex.Dialogs.CheckState.Checked;
            _thirdToggle.CheckState = _settings.BVn == L.BoolFlag.Yes ? TFlex.Dialogs.CheckState.Normal : TFlex.Dialogs.CheckState.Checked;
            _fourthToggle.CheckState = _settings.BVO == L.BoolFlag.Yes ? TFlex.Dialogs.CheckState.Normal : TFlex.Dialogs.CheckState.Checked;
            _fifthToggle.CheckState = _settings.BVo == L.BoolFlag.Yes ? TFlex.Dialogs.CheckState.Normal : TFlex.Dialogs.CheckState.Checked;
        }

        /// <summary>
        /// Создаёт контрол таблицы параметров ограждения.
        /// </summary>
        private void EnsureTables()
        {
            // Build once, and only when settings exist, because each binding takes its initial
            // value from the settings.
            if (_railingsGroup != null || _settings == null)
                return;
            // The binder is created together with the tables, and OnBindingChanged is the callback
            // it receives.
            _binder = new A.ParameterBinder(null, OnBindingChanged, null);
            // Both groups share one descriptor set with three column widths, matching the group
            // column count of 3.
            A.ParameterDescriptors root = CreateDescriptors();
            _railingsGroup = new a.GroupBuilder(new a.DefaultBuilderBase(), root, 3, A.ParameterBinder.C());
            // The binding fields are passed by ref to the binder and are subscribed only after
            // this call, so the subscriptions act on whatever the binder left in them.
            _railingsGroup.A(new[]
            {
                _binder.A(global::E.Resources2.B(), DialogTabBase.ComposeLabel(global::E.Resources2.Fh(), DialogTabBase.UnitSymbol), _settings.BVj, App.Strings.StringTable.GetString64(), ref _railingHeight),
                _binder.A(global::E.Resources2.aW(), DialogTabBase.ComposeLabel(global::E.Resources2.FA(), DialogTabBase.UnitSymbol), _settings.BVK, App.Strings.StringTable.GetString65(), ref _halfRailHeight),
                _binder.A(global::E.Resources2.BV(), DialogTabBase.ComposeLabel(global::E.Resources2.FG(), DialogTabBase.UnitSymbol), _settings.BVk, App.Strings.StringTable.GetString66(), ref _railSpacing)
            });
            Subscribe(_railingHeight);
            Subscribe(_halfRailHeight);
            Subscribe(_railSpacing);
            // The built group fills the placeholder cell inside the top frame's grid.
            _railingsGrid.SetControl(0, 0, _railingsGroup.A());

            // Second group for the bottom frame, built the same way with the shared descriptors.
            _halfRailingsGroup = new a.GroupBuilder(new a.DefaultBuilderBase(), root, 3, A.ParameterBinder.C());
            _halfRailingsGroup.A(new[]
            {
                _binder.A(global::E.Resources2.CU(), DialogTabBase.ComposeLabel(global::E.Resources2.Fh(), DialogTabBase.UnitSymbol), _settings.BVL, App.Strings.StringTable.GetString67(), ref _postStep),
                _binder.A(global::E.Resources2.cT(), DialogTabBase.ComposeLabel(global::E.Resources2.FA(), DialogTabBase.UnitSymbol), _settings.BVl, App.Strings.StringTable.GetString68(), ref _verticalSparsity),
                _binder.A(global::E.Resources2.DB(), DialogTabBase.ComposeLabel(global::E.Resources2.GB(), DialogTabBase.UnitSymbol), _settings.BVM, App.Strings.StringTable.GetString69(), ref _horizontalSparsity),
            });
            Subscribe(_postStep);
            Subscribe(_verticalSparsity);
            Subscribe(_horizontalSparsity);
            // Fills the bottom frame's placeholder grid.
            _halfRailingsGrid.SetControl(0, 0, _halfRailingsGroup.A());
        }

        /// <summary>
        /// Создаёт разметку для окон передачи значений.
        /// </summary>
        private static A.ParameterDescriptors CreateDescriptors()
        {
            // The column widths 0.12, 0.58 and 0.3 sum to 1.0 across the three declared columns.
            A.ParameterDescriptors root = new A.ParameterDescriptors(3);
            root.A(new A.ParameterItem(0.12));
            root.A(new A.ParameterItem(0.58));
            root.A(new A.ParameterItem(0.3));
            return root;
        }

        /// <summary>
        /// Подписывается на события контрола.
        /// </summary>
        private void Subscribe(a.NumericBinding binding) =>
            binding.A(OnBindingValueChanged);

        /// <summary>
        /// Оповещает о изменении данных.
        /// </summary>
        private void OnBindingValueChanged(object sender, TFlex.Dialogs.ValueChangedEventArgs e)
        {
            // Edits that happen while UpdateControls pushes values are not reported.
            if (_isUpdating)
                return;
            // This handler itself writes nothing into the settings; it only raises Changed, with
            // this panel as sender and empty arguments.
            _changed?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Обрабатывает изменение привязки.
        /// </summary>
        private void OnBindingChanged(object sender, System.EventArgs e) =>
            (sender as a.NumericBinding)?.G();

        /// <summary>
        /// Создаёт контрол съёма ограждения с сторон лестницы.
        /// </summary>
        private TFlex.Dialogs.FrameControl CreateSingleToggleFrame()
        {
            // Single layout: only the first toggle exists, in a one-row grid with automatic
            // height.
            _firstToggle = CreateToggle(global::E.Resources2.Fb(), OnFirstToggleChanged);
            TFlex.Dialogs.GridControl root = DialogTabBase.CreateGrid(1, 1);
            root.SetControl(0, 0, _firstToggle);
            root.SetAutoHeight(0);
            return DialogTabBase.CreateFrame(global::E.Resources2.FF(), root);
        }

        /// <summary>
        /// Создаёт контрол съёма ограждения с сторон лестницы.
        /// </summary>
        private TFlex.Dialogs.FrameControl CreateFullTogglesFrame()
        {
            // Full layout: five toggles, each wired to its own handler that writes a different
            // settings flag.
            _firstToggle = CreateToggle(global::E.Resources2.Fb(), OnFirstToggleChanged);
            _secondToggle = CreateToggle(global::E.Resources2.FH(), OnSecondToggleChanged);
            _thirdToggle = CreateToggle(global::E.Resources2.Fg(), OnThirdToggleChanged);

            _fourthToggle = CreateToggle(global::E.Resources2.Fd(), OnFourthToggleChanged);
            _fifthToggle = CreateToggle(global::E.Resources2.Fa(), OnFifthToggleChanged);

            // Five rows in one column, in creation order, each row sized automatically.
            TFlex.Dialogs.GridControl root = DialogTabBase.CreateGrid(5, 1);
            root.SetControl(0, 0, _firstToggle);
            root.SetControl(1, 0, _secondToggle);
            root.SetControl(2, 0, _thirdToggle);
            root.SetControl(3, 0, _fourthToggle);
            root.SetControl(4, 0, _fifthToggle);
            root.SetAutoHeight(0);
            root.SetAutoHeight(1);
            root.SetAutoHeight(2);
            root.SetAutoHeight(3);
            root.SetAutoHeight(4);
            return DialogTabBase.CreateFrame(global::E.Resources2.FF(), root);
        }

        /// <summary>
        /// Создаёт контрол переключения съёма ограждения.
        /// </summary>
        private static TFlex.Dialogs.ToggleControl CreateToggle(string text, System.EventHandler<TFlex.Dialogs.CheckedChangedEventArgs> handler)
        {
            // New toggles start Checked, which ToBoolFlag reads as No, until UpdateToggles applies
            // the settings; Type is left at the enum's default value.
            TFlex.Dialogs.ToggleControl toggle = new TFlex.Dialogs.ToggleControl
            {
                Text = text,
                Type = default(TFlex.Dialogs.ToggleControlType),
                CheckState = TFlex.Dialogs.CheckState.Checked
            };
            // Handlers are attached at construction, before any settings exist, so ApplyChange
            // drops toggle changes until SetSettings supplies an object.
            toggle.CheckedChanged += handler;
            return toggle;
        }

        /// <summary>
        /// Устанавливает параметр ограждения.
        /// </summary>
        private void OnFirstToggleChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) =>
            ApplyChange(settings => settings.BVm = ToBoolFlag(e));

        /// <summary>
        /// Устанавливает параметр ограждения.
        /// </summary>
        private void OnSecondToggleChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) =>
            ApplyChange(settings => settings.BVN = ToBoolFlag(e));

        /// <summary>
        /// Устанавливает параметр ограждения.
        /// </summary>
        private void OnThirdToggleChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) =>
            ApplyChange(settings => settings.BVn = ToBoolFlag(e));

        /// <summary>
        /// Устанавливает параметр ограждения.
        /// </summary>
        private void OnFourthToggleChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) =>
            ApplyChange(settings => settings.BVO = ToBoolFlag(e));

        /// <summary>
        /// Устанавливает параметр ограждения.
        /// </summary>
        private void OnFifthToggleChanged(object sender, TFlex.Dialogs.CheckedChangedEventArgs e) =>
            ApplyChange(settings => settings.BVo = ToBoolFlag(e));

        /// <summary>
        /// Применяет изменение к параметрам и оповещает об изменении.
        /// </summary>
        private void ApplyChange(System.Action<l.GridPanelVariables> change)
        {
            // Ignored during UpdateControls, so state changes made in code don't write back into
            // the settings, and ignored before any settings exist.
            if (_isUpdating || _settings == null)
                return;
            // The settings flag is changed first, so Changed handlers read the new value; the
            // sender is this panel, not the toggle.
            change(_settings);
            _changed?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Приводит значение переключателя к логическому.
        /// </summary>
        private static L.BoolFlag ToBoolFlag(TFlex.Dialogs.CheckedChangedEventArgs e) =>
            e.Arg == TFlex.Dialogs.CheckState.Normal ? L.BoolFlag.Yes : L.BoolFlag.No;

        #endregion
    }
}
