using App.Fragments.Railings;
using System;
using App.Fragments;
using App.Naming;
using App.Text.Railings;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    ///     Панель настройки углов.
    /// </summary>
    public class SettingsDialog
    {
        /// <summary>
        ///     Окно с контролами.
        /// </summary>
        private ControlsWindowForm _window;

        /// <summary>
        ///     Главная группа контролов.
        /// </summary>
        private GridControl _layoutGrid;

        /// <summary>
        ///     Признак блокировки обновлений.
        /// </summary>
        private bool _updatesLocked;

        /// <summary>
        ///     Первый редактор угла.
        /// </summary>
        private AngleParameter _firstAngle;

        /// <summary>
        ///     Второй редактор угла.
        /// </summary>
        private AngleParameter _secondAngle;

        /// <summary>
        ///     Третий редактор угла.
        /// </summary>
        private AngleParameter _thirdAngle;

        /// <summary>
        ///     Редактор угла с признаком.
        /// </summary>
        private AngleFlagParameter _flagAngle;

        /// <summary>
        ///     Модель, настройки которой редактируются.
        /// </summary>
        private FragmentBuilder _model;

        /// <summary>
        ///     Модель, настройки которой редактируются.
        /// </summary>
        public FragmentBuilder Model
        {
            get => _model;
            set
            {
                // Setting the model refreshes the editors through RefreshEditors, so editor change
                // events are suppressed and nothing is written back into the new model.
                _model = value;
                RefreshEditors();
            }
        }

        /// <summary>
        ///     Окно с контролами.
        /// </summary>
        public ControlsWindowForm Window
        {
            get => _window;
            set => _window = value;
        }

        /// <summary>
        ///     Задать доступность редакторов.
        /// </summary>
        /// <param name="value">Доступность редакторов.</param>
        public void SetEditorsEnabled(bool value)
        {
            global::H.ControlHelper.SetRowEnabled(_firstAngle.RootGrid, 0, value);
            global::H.ControlHelper.SetRowEnabled(_secondAngle.RootGrid, 0, value);
            global::H.ControlHelper.SetRowEnabled(_thirdAngle.RootGrid, 0, value);
            global::H.ControlHelper.SetRowEnabled(_flagAngle.RootGrid, 0, value);
        }

        /// <summary>
        ///     Главная группа контролов.
        /// </summary>
        public GridControl LayoutGrid
        {
            get => _layoutGrid;
            set => _layoutGrid = value;
        }

        /// <summary>
        ///     Признак блокировки обновлений.
        /// </summary>
        public bool UpdatesLocked
        {
            get => _updatesLocked;
            set
            {
                _updatesLocked = value;
                _firstAngle.SuppressEvents = value;
                _secondAngle.SuppressEvents = value;
                _thirdAngle.SuppressEvents = value;
                _flagAngle.SuppressEvents = value;
            }
        }

        /// <summary>
        ///     Событие изменения настроек.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        ///     Событие подтверждения значения первого редактора.
        /// </summary>
        public event EventHandler FirstCommitted;

        /// <summary>
        ///     Событие подтверждения значения второго редактора.
        /// </summary>
        public event EventHandler SecondCommitted;

        /// <summary>
        ///     Событие подтверждения значения третьего редактора.
        /// </summary>
        public event EventHandler ThirdCommitted;

        /// <summary>
        ///     Событие изменения значения редактора с признаком.
        /// </summary>
        public event EventHandler FlagChanged;

        /// <summary>
        ///     Событие подтверждения значения редактора с признаком.
        /// </summary>
        public event EventHandler Committed;

        // The railing panel's names of the subscriptions.
        public void AddChanged(EventHandler handler) => Changed += handler;
        public void AddFirstCommitted(EventHandler handler) => FirstCommitted += handler;
        public void AddSecondCommitted(EventHandler handler) => SecondCommitted += handler;
        public void AddThirdCommitted(EventHandler handler) => ThirdCommitted += handler;
        public void AddFlagChanged(EventHandler handler) => FlagChanged += handler;
        public void AddCommitted(EventHandler handler) => Committed += handler;

        /// <summary>
        ///     Создать новый экземпляр класса <see cref="SettingsDialog"/>.
        /// </summary>
        /// <param name="model">Модель, настройки которой редактируются.</param>
        public SettingsDialog(FragmentBuilder model)
        {
            // The model must be set before CreateControls, because every editor is built from the
            // model's current settings and a null model would throw there.
            _model = model;
            CreateControls();
        }

        /// <summary>
        ///     Создать контролы.
        /// </summary>
        private void CreateControls()
        {
            _window = new ControlsWindowForm();
            _window.Caption = Localization.Resources2.eK();

            _layoutGrid = new GridControl(StringTable.GetString368(), 4, 1);

            // Each editor gets its change, commit and angle handlers before it is put into the
            // grid, so no user edit can arrive unhandled.
            _firstAngle = new AngleParameter(_model.GetSettings().f().cMW, _model.GetSettings().f().G(), Localization.Resources2.eD());
            _firstAngle.A(new EventHandler(FirstAngle_ValueChanged));
            _firstAngle.B(new EventHandler(FirstAngle_Committed));
            _firstAngle.AngleChanged += FirstAngle_AngleChanged;

            _secondAngle = new AngleParameter(_model.GetSettings().f().cMw, _model.GetSettings().f().g(), Localization.Resources2.dl());
            _secondAngle.A(new EventHandler(SecondAngle_ValueChanged));
            _secondAngle.B(new EventHandler(SecondAngle_Committed));
            _secondAngle.AngleChanged += SecondAngle_AngleChanged;

            _thirdAngle = new AngleParameter(_model.GetSettings().f().cMX, _model.GetSettings().f().H(), Localization.Resources2.Er());
            _thirdAngle.A(new EventHandler(ThirdAngle_ValueChanged));
            _thirdAngle.B(new EventHandler(ThirdAngle_Committed));
            _thirdAngle.AngleChanged += ThirdAngle_AngleChanged;

            _flagAngle = new AngleFlagParameter(_model.GetSettings().f().f(), _model.GetSettings().f().h(), _model.GetSettings().f().d(), Localization.Resources2.I());
            _flagAngle.A(new EventHandler(FlagAngle_ValueChanged));
            ((AngleRotator)_flagAngle).AngleChanged += FlagAngle_AngleChanged;
            // For the flag editor the commit handler is attached after AngleChanged, while the
            // other three attach it before; the order matters only if these registrations fire
            // events straight away.
            _flagAngle.B(new EventHandler(FlagAngle_Committed));

            // The grid has four rows, and editors fill them in a fixed order from row 0 to row 3.
            _layoutGrid.SetControl(0, 0, _firstAngle.RootGrid);
            _layoutGrid.SetControl(1, 0, _secondAngle.RootGrid);
            _layoutGrid.SetControl(2, 0, _thirdAngle.RootGrid);
            _layoutGrid.SetControl(3, 0, _flagAngle.RootGrid);

            _window.Controls.Add(_layoutGrid);
        }

        /// <summary>
        ///     Обработать подтверждение значения редактора с признаком.
        /// </summary>
        private void FlagAngle_Committed(object sender, EventArgs e)
        {
            Committed?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать поворот первого угла.
        /// </summary>
        private void FirstAngle_AngleChanged(object sender, EventArgs e)
        {
            // Each rotation handler stores the new angle and then raises its own settings flag;
            // the same flag is read back in UpdateEditors as the fifth argument of that editor.
            _model.GetSettings().f().A(_firstAngle.Angle);
            _model.GetSettings().f().cmB = true;
            Changed?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать поворот второго угла.
        /// </summary>
        private void SecondAngle_AngleChanged(object sender, EventArgs e)
        {
            _model.GetSettings().f().a(_secondAngle.Angle);
            _model.GetSettings().f().cmC = true;
            Changed?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать поворот третьего угла.
        /// </summary>
        private void ThirdAngle_AngleChanged(object sender, EventArgs e)
        {
            _model.GetSettings().f().B(_thirdAngle.Angle);
            _model.GetSettings().f().cmc = true;
            Changed?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать поворот угла с признаком.
        /// </summary>
        private void FlagAngle_AngleChanged(object sender, EventArgs e)
        {
            _model.GetSettings().f().b(_flagAngle.Angle);
            _model.GetSettings().f().cmD = true;
            Changed?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать изменение значения редактора с признаком.
        /// </summary>
        private void FlagAngle_ValueChanged(object sender, EventArgs e)
        {
            // The flag editor's value change only raises FlagChanged and writes nothing to the
            // settings; the subscriber has to apply it.
            FlagChanged?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать изменение значения третьего редактора.
        /// </summary>
        private void ThirdAngle_ValueChanged(object sender, EventArgs e)
        {
            // Value and angle are written first and the two flags set after, so Changed
            // subscribers see settings that are already fully updated.
            _model.GetSettings().f().cMX = _thirdAngle.A();
            _model.GetSettings().f().B(_thirdAngle.a());
            _model.GetSettings().f().cMy = true;
            _model.GetSettings().f().cmA = true;
            Changed?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать изменение значения второго редактора.
        /// </summary>
        private void SecondAngle_ValueChanged(object sender, EventArgs e)
        {
            _model.GetSettings().f().cMw = _secondAngle.A();
            _model.GetSettings().f().a(_secondAngle.a());
            _model.GetSettings().f().cMY = true;
            _model.GetSettings().f().cMz = true;
            Changed?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать изменение значения первого редактора.
        /// </summary>
        private void FirstAngle_ValueChanged(object sender, EventArgs e)
        {
            _model.GetSettings().f().cMW = _firstAngle.A();
            _model.GetSettings().f().A(_firstAngle.a());
            _model.GetSettings().f().cMx = true;
            _model.GetSettings().f().cMZ = true;
            Changed?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать подтверждение значения первого редактора.
        /// </summary>
        private void FirstAngle_Committed(object sender, EventArgs e)
        {
            FirstCommitted?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать подтверждение значения второго редактора.
        /// </summary>
        private void SecondAngle_Committed(object sender, EventArgs e)
        {
            SecondCommitted?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обработать подтверждение значения третьего редактора.
        /// </summary>
        private void ThirdAngle_Committed(object sender, EventArgs e)
        {
            ThirdCommitted?.Invoke(sender, e);
        }

        /// <summary>
        ///     Обновить редакторы без генерации событий.
        /// </summary>
        internal void RefreshEditors()
        {
            // The previous lock state is kept and restored, so calling RefreshEditors inside an
            // already locked section does not unlock it early.
            bool locked = _updatesLocked;
            LockUpdates(true);
            // While locked, all four editors suppress their events, so pushing the settings into
            // them does not write the same values back into the model.
            UpdateEditors();
            LockUpdates(locked);
        }

        /// <summary>
        ///     Перенести значения настроек в редакторы.
        /// </summary>
        private void UpdateEditors()
        {
            // Each editor is given its own fields and flags in the same order used by its change
            // handlers, so both directions stay matched field for field.
            _firstAngle.A(_model.GetSettings().f().cMW, _model.GetSettings().f().G(), _model.GetSettings().f().C(), _model.GetSettings().f().cMx, _model.GetSettings().f().cmB, _model.GetSettings().f().cMZ);
            _secondAngle.A(_model.GetSettings().f().cMw, _model.GetSettings().f().g(), _model.GetSettings().f().c(), _model.GetSettings().f().cMY, _model.GetSettings().f().cmC, _model.GetSettings().f().cMz);
            _thirdAngle.A(_model.GetSettings().f().cMX, _model.GetSettings().f().H(), _model.GetSettings().f().D(), _model.GetSettings().f().cMy, _model.GetSettings().f().cmc, _model.GetSettings().f().cmA);
            _flagAngle.A(_model.GetSettings().f().f(), _model.GetSettings().f().h(), _model.GetSettings().f().d(), _model.GetSettings().f().cmd, _model.GetSettings().f().cmD, _model.GetSettings().f().cma);
        }

        /// <summary>
        ///     Задать блокировку обновлений.
        /// </summary>
        /// <param name="value">Признак блокировки обновлений.</param>
        private void LockUpdates(bool value)
        {
            // This mirrors the UpdatesLocked setter; both have to keep the panel flag and all four
            // editors in step.
            _updatesLocked = value;
            _firstAngle.SuppressEvents = value;
            _secondAngle.SuppressEvents = value;
            _thirdAngle.SuppressEvents = value;
            _flagAngle.SuppressEvents = value;
        }

        /// <summary>
        ///     Загрузить видимость редакторов из модели.
        /// </summary>
        internal void LoadFromModel()
        {
            // The visibility getters do not follow the editor order: the first editor uses
            // GetFirstEnabled and the flag editor uses GetSecondEnabled, while the second and
            // third use the Visible getters.
            ToggleState state = BendLineBuilder.ToPathOptions(_model);
            _firstAngle.RootVisible = state.GetFirstEnabled();
            _secondAngle.RootVisible = state.GetFirstVisible();
            _thirdAngle.RootVisible = state.GetSecondVisible();
            _flagAngle.RootVisible = state.GetSecondEnabled();
        }

        /// <summary>
        ///     Задать значение первого редактора.
        /// </summary>
        internal void SetFirstValue(J.ParameterValue value)
        {
            // Passing true here does not go through UpdatesLocked, so whether this call raises
            // change events is decided inside the editor.
            _firstAngle.A(value, true);
        }

        /// <summary>
        ///     Задать значение второго редактора.
        /// </summary>
        internal void SetSecondValue(J.ParameterValue value)
        {
            _secondAngle.A(value, true);
        }

        /// <summary>
        ///     Задать значение третьего редактора.
        /// </summary>
        internal void SetThirdValue(J.ParameterValue value)
        {
            _thirdAngle.A(value, true);
        }

        /// <summary>
        ///     Задать значение редактора с признаком.
        /// </summary>
        internal void SetFlagValue(J.BendOperation value)
        {
            _flagAngle.A(value);
        }

        /// <summary>
        ///     Сделать доступным первый редактор.
        /// </summary>
        public void EnableFirstEditor()
        {
            // Only the first editor is enabled here; the others keep whatever SetEditorsEnabled
            // last gave them.
            global::H.ControlHelper.SetRowEnabled(_firstAngle.RootGrid, 0, true);
        }
    }
}
