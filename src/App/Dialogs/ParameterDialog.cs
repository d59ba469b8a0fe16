/*
 * Builds a parameter panel for a PatternSettings model and keeps its drop-downs, check boxes and
 * numeric fields in step with that model. The model's Items() list holds a common entry at index
 * 0, followed by one entry per segment, and Offset picks the entry being edited. Construction
 * creates the controls, fills the lists, pushes model values into the controls, lays out nested
 * grids and attaches handlers, in that order. The shared updating flag is saved, set and restored
 * around every programmatic change, and each handler returns early while it is set. Handlers write
 * user edits into the model, copy edits on the common entry to every segment, refresh the controls
 * and raise the panel's events.
 */
using Paths;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;
using A;
using App.Controls;
using App.Ranges;
using Dialogs;
using Dimensioning;
using Localization;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;

namespace App.Dialogs
{
    /// <summary>
    /// Диалог параметров
    /// </summary>
    public partial class ParameterDialog
    {
        #region Поля

        /// <summary>
        /// Флаг обновления элементов без обработки событий
        /// </summary>
        private bool updating;

        /// <summary>
        /// Параметры шаблона
        /// </summary>
        private PatternSettings model;

        /// <summary>
        /// Контекст панели
        /// </summary>
        private TextPair context;

        /// <summary>
        /// Элементы, видимые в базовом режиме
        /// </summary>
        private List<BaseControl> basicControls = new List<BaseControl>();

        /// <summary>
        /// Элементы, видимые в расширенном режиме
        /// </summary>
        private List<BaseControl> extendedControls = new List<BaseControl>();

        /// <summary>
        /// Элементы, видимые в полном режиме
        /// </summary>
        private List<BaseControl> fullControls = new List<BaseControl>();

        /// <summary>
        /// Текстовые поля уровней
        /// </summary>
        private List<StaticTextControl> levelLabels;

        /// <summary>
        /// Текстовые поля масштабов
        /// </summary>
        private List<StaticTextControl> scaleLabels;

        /// <summary>
        /// Числовые поля уровней
        /// </summary>
        private List<NumericInputControl> levelInputs;

        /// <summary>
        /// Числовые поля масштабов
        /// </summary>
        private List<NumericInputControl> scaleInputs;

        /// <summary>
        /// Текстовые поля ограничений
        /// </summary>
        private List<StaticTextControl> limitLabels;

        /// <summary>
        /// Числовые поля ограничений
        /// </summary>
        private List<NumericInputControl> limitInputs;

        /// <summary>
        /// Текущая запись
        /// </summary>
        private SlotRecord entry;

        /// <summary>
        /// Флаг, разрешающий использование переменных
        /// </summary>
        private bool allowVariables;

        /// <summary>
        /// Группа элементов всей панели
        /// </summary>
        private GridControl rootGrid;

        /// <summary>
        /// Режим панели
        /// </summary>
        private PanelMode source = PanelMode.Default;

        /// <summary>
        /// Текстовое поле типа
        /// </summary>
        private StaticTextControl typeLabel;

        /// <summary>
        /// Текстовое поле дополнительного типа
        /// </summary>
        private StaticTextControl typeSecondaryLabel;

        /// <summary>
        /// Текстовое поле единицы
        /// </summary>
        private StaticTextControl unitLabel;

        /// <summary>
        /// Текстовое поле дополнительной единицы
        /// </summary>
        private StaticTextControl unitSecondaryLabel;

        /// <summary>
        /// Текстовое поле способа
        /// </summary>
        private StaticTextControl modeLabel;

        /// <summary>
        /// Информационное текстовое поле
        /// </summary>
        private StaticTextControl infoLabel;

        /// <summary>
        /// Текстовое поле примечания
        /// </summary>
        private StaticTextControl noteLabel;

        /// <summary>
        /// Текстовое поле уровня 1
        /// </summary>
        private StaticTextControl levelLabel1;

        /// <summary>
        /// Текстовое поле уровня 2
        /// </summary>
        private StaticTextControl levelLabel2;

        /// <summary>
        /// Текстовое поле уровня 3
        /// </summary>
        private StaticTextControl levelLabel3;

        /// <summary>
        /// Текстовое поле уровня 4
        /// </summary>
        private StaticTextControl levelLabel4;

        /// <summary>
        /// Текстовое поле уровня 5
        /// </summary>
        private StaticTextControl levelLabel5;

        /// <summary>
        /// Текстовое поле уровня 6
        /// </summary>
        private StaticTextControl levelLabel6;

        /// <summary>
        /// Текстовое поле уровня 7
        /// </summary>
        private StaticTextControl levelLabel7;

        /// <summary>
        /// Текстовое поле масштаба 1
        /// </summary>
        private StaticTextControl scaleLabel1;

        /// <summary>
        /// Текстовое поле масштаба 2
        /// </summary>
        private StaticTextControl scaleLabel2;

        /// <summary>
        /// Текстовое поле масштаба 3
        /// </summary>
        private StaticTextControl scaleLabel3;

        /// <summary>
        /// Текстовое поле масштаба 4
        /// </summary>
        private StaticTextControl scaleLabel4;

        /// <summary>
        /// Текстовое поле масштаба 5
        /// </summary>
        private StaticTextControl scaleLabel5;

        /// <summary>
        /// Текстовое поле масштаба 6
        /// </summary>
        private StaticTextControl scaleLabel6;

        /// <summary>
        /// Текстовое поле масштаба 7
        /// </summary>
        private StaticTextControl scaleLabel7;

        /// <summary>
        /// Текстовое поле ограничения 1
        /// </summary>
        private StaticTextControl limitLabel1;

        /// <summary>
        /// Текстовое поле ограничения 2
        /// </summary>
        private StaticTextControl limitLabel2;

        /// <summary>
        /// Текстовое поле ограничения 3
        /// </summary>
        private StaticTextControl limitLabel3;

        /// <summary>
        /// Текстовое поле ограничения 4
        /// </summary>
        private StaticTextControl limitLabel4;

        /// <summary>
        /// Текстовое поле ограничения 5
        /// </summary>
        private StaticTextControl limitLabel5;

        /// <summary>
        /// Текстовое поле ограничения 6
        /// </summary>
        private StaticTextControl limitLabel6;

        /// <summary>
        /// Текстовое поле ограничения 7
        /// </summary>
        private StaticTextControl limitLabel7;

        /// <summary>
        /// Выпадающий список типа
        /// </summary>
        private SelectControl typeSelect;

        /// <summary>
        /// Выпадающий список дополнительного типа
        /// </summary>
        private SelectControl typeSelectSecondary;

        /// <summary>
        /// Выпадающий список единицы
        /// </summary>
        private SelectControl unitSelect;

        /// <summary>
        /// Выпадающий список дополнительной единицы
        /// </summary>
        private SelectControl unitSelectSecondary;

        /// <summary>
        /// Выпадающий список способа
        /// </summary>
        private SelectControl modeSelect;

        /// <summary>
        /// Выпадающий список выбора сегмента
        /// </summary>
        private SelectControl modeSelectSecondary;

        /// <summary>
        /// Выпадающий список вида
        /// </summary>
        private SelectControl kindSelect;

        /// <summary>
        /// Выпадающий список дополнительного вида
        /// </summary>
        private SelectControl kindSelectSecondary;

        /// <summary>
        /// Основной переключатель
        /// </summary>
        private ToggleControl primaryToggle;

        /// <summary>
        /// Дополнительный переключатель
        /// </summary>
        private ToggleControl secondaryToggle;

        /// <summary>
        /// Переключатель блокировки
        /// </summary>
        private ToggleControl tertiaryToggle;

        /// <summary>
        /// Числовое поле уровня 1
        /// </summary>
        private NumericInputControl levelInput1;

        /// <summary>
        /// Числовое поле уровня 2
        /// </summary>
        private NumericInputControl levelInput2;

        /// <summary>
        /// Числовое поле уровня 3
        /// </summary>
        private NumericInputControl levelInput3;

        /// <summary>
        /// Числовое поле уровня 4
        /// </summary>
        private NumericInputControl levelInput4;

        /// <summary>
        /// Числовое поле уровня 5
        /// </summary>
        private NumericInputControl levelInput5;

        /// <summary>
        /// Числовое поле уровня 6
        /// </summary>
        private NumericInputControl levelInput6;

        /// <summary>
        /// Числовое поле уровня 7
        /// </summary>
        private NumericInputControl levelInput7;

        /// <summary>
        /// Числовое поле масштаба 1
        /// </summary>
        private NumericInputControl scaleInput1;

        /// <summary>
        /// Числовое поле масштаба 2
        /// </summary>
        private NumericInputControl scaleInput2;

        /// <summary>
        /// Числовое поле масштаба 3
        /// </summary>
        private NumericInputControl scaleInput3;

        /// <summary>
        /// Числовое поле масштаба 4
        /// </summary>
        private NumericInputControl scaleInput4;

        /// <summary>
        /// Числовое поле масштаба 5
        /// </summary>
        private NumericInputControl scaleInput5;

        /// <summary>
        /// Числовое поле масштаба 6
        /// </summary>
        private NumericInputControl scaleInput6;

        /// <summary>
        /// Числовое поле масштаба 7
        /// </summary>
        private NumericInputControl scaleInput7;

        /// <summary>
        /// Числовое поле ограничения 1
        /// </summary>
        private NumericInputControl limitInput1;

        /// <summary>
        /// Числовое поле ограничения 2
        /// </summary>
        private NumericInputControl limitInput2;

        /// <summary>
        /// Числовое поле ограничения 3
        /// </summary>
        private NumericInputControl limitInput3;

        /// <summary>
        /// Числовое поле ограничения 4
        /// </summary>
        private NumericInputControl limitInput4;

        /// <summary>
        /// Числовое поле ограничения 5
        /// </summary>
        private NumericInputControl limitInput5;

        /// <summary>
        /// Числовое поле ограничения 6
        /// </summary>
        private NumericInputControl limitInput6;

        /// <summary>
        /// Числовое поле ограничения 7
        /// </summary>
        private NumericInputControl limitInput7;

        #endregion

        #region Свойства

        /// <summary>
        /// Текущая запись
        /// </summary>
        public SlotRecord Entry
        {
            // Set by LoadEntry. UpdateLockState reads Entry.Index whenever the model is both
            // visible and locked, so an entry must be loaded before the panel reaches that state.
            get { return entry; }
            set { entry = value; }
        }

        /// <summary>
        /// Флаг, разрешающий использование переменных
        /// </summary>
        public bool AllowVariables
        {
            // InitializeControls copies this value into each numeric field's AllowVariable once,
            // during construction. Changing it later only changes the field and does not reach
            // fields that already exist.
            get { return allowVariables; }
            set { allowVariables = value; }
        }

        /// <summary>
        /// Параметры шаблона
        /// </summary>
        public PatternSettings Model
        {
            // Replacing the model here does not refresh any control. LoadParameters and
            // RefreshValues, or LoadEntry, must run afterwards for the panel to show the new
            // model's values.
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        /// Группа элементов всей панели
        /// </summary>
        public GridControl RootGrid
        {
            // initializationGridControl assigns a new 8x1 grid here each time BuildLayout runs.
            get { return rootGrid; }
            set { rootGrid = value; }
        }

        /// <summary>
        /// Выпадающий список типа
        /// </summary>
        public SelectControl TypeSelect
        {
            get { return typeSelect; }
            set { typeSelect = value; }
        }

        /// <summary>
        /// Выпадающий список дополнительного типа
        /// </summary>
        public SelectControl TypeSelectSecondary
        {
            get { return typeSelectSecondary; }
            set { typeSelectSecondary = value; }
        }

        /// <summary>
        /// Выпадающий список единицы
        /// </summary>
        public SelectControl UnitSelect
        {
            get { return unitSelect; }
            set { unitSelect = value; }
        }

        /// <summary>
        /// Выпадающий список дополнительной единицы
        /// </summary>
        public SelectControl UnitSelectSecondary
        {
            get { return unitSelectSecondary; }
            set { unitSelectSecondary = value; }
        }

        /// <summary>
        /// Выпадающий список способа
        /// </summary>
        public SelectControl ModeSelect
        {
            get { return modeSelect; }
            set { modeSelect = value; }
        }

        /// <summary>
        /// Выпадающий список выбора сегмента
        /// </summary>
        public SelectControl ModeSelectSecondary
        {
            get { return modeSelectSecondary; }
            set { modeSelectSecondary = value; }
        }

        /// <summary>
        /// Выпадающий список вида
        /// </summary>
        public SelectControl KindSelect
        {
            get { return kindSelect; }
            set { kindSelect = value; }
        }

        /// <summary>
        /// Выпадающий список дополнительного вида
        /// </summary>
        public SelectControl KindSelectSecondary
        {
            get { return kindSelectSecondary; }
            set { kindSelectSecondary = value; }
        }

        /// <summary>
        /// Основной переключатель
        /// </summary>
        public ToggleControl PrimaryToggle
        {
            get { return primaryToggle; }
            set { primaryToggle = value; }
        }

        /// <summary>
        /// Дополнительный переключатель
        /// </summary>
        public ToggleControl SecondaryToggle
        {
            get { return secondaryToggle; }
            set { secondaryToggle = value; }
        }

        /// <summary>
        /// Переключатель блокировки
        /// </summary>
        public ToggleControl TertiaryToggle
        {
            get { return tertiaryToggle; }
            set { tertiaryToggle = value; }
        }

        /// <summary>
        /// Числовое поле уровня 1
        /// </summary>
        public NumericInputControl LevelInput1
        {
            get { return levelInput1; }
            set { levelInput1 = value; }
        }

        /// <summary>
        /// Числовое поле уровня 2
        /// </summary>
        public NumericInputControl LevelInput2
        {
            get { return levelInput2; }
            set { levelInput2 = value; }
        }

        /// <summary>
        /// Числовое поле уровня 3
        /// </summary>
        public NumericInputControl LevelInput3
        {
            get { return levelInput3; }
            set { levelInput3 = value; }
        }

        /// <summary>
        /// Числовое поле уровня 4
        /// </summary>
        public NumericInputControl LevelInput4
        {
            get { return levelInput4; }
            set { levelInput4 = value; }
        }

        /// <summary>
        /// Числовое поле уровня 5
        /// </summary>
        public NumericInputControl LevelInput5
        {
            get { return levelInput5; }
            set { levelInput5 = value; }
        }

        /// <summary>
        /// Числовое поле уровня 6
        /// </summary>
        public NumericInputControl LevelInput6
        {
            get { return levelInput6; }
            set { levelInput6 = value; }
        }

        /// <summary>
        /// Числовое поле уровня 7
        /// </summary>
        public NumericInputControl LevelInput7
        {
            get { return levelInput7; }
            set { levelInput7 = value; }
        }

        /// <summary>
        /// Числовое поле масштаба 1
        /// </summary>
        public NumericInputControl ScaleInput1
        {
            get { return scaleInput1; }
            set { scaleInput1 = value; }
        }

        /// <summary>
        /// Числовое поле масштаба 2
        /// </summary>
        public NumericInputControl ScaleInput2
        {
            get { return scaleInput2; }
            set { scaleInput2 = value; }
        }

        /// <summary>
        /// Числовое поле масштаба 3
        /// </summary>
        public NumericInputControl ScaleInput3
        {
            get { return scaleInput3; }
            set { scaleInput3 = value; }
        }

        /// <summary>
        /// Числовое поле масштаба 4
        /// </summary>
        public NumericInputControl ScaleInput4
        {
            get { return scaleInput4; }
            set { scaleInput4 = value; }
        }

        /// <summary>
        /// Числовое поле масштаба 5
        /// </summary>
        public NumericInputControl ScaleInput5
        {
            get { return scaleInput5; }
            set { scaleInput5 = value; }
        }

        /// <summary>
        /// Числовое поле масштаба 6
        /// </summary>
        public NumericInputControl ScaleInput6
        {
            get { return scaleInput6; }
            set { scaleInput6 = value; }
        }

        /// <summary>
        /// Числовое поле масштаба 7
        /// </summary>
        public NumericInputControl ScaleInput7
        {
            get { return scaleInput7; }
            set { scaleInput7 = value; }
        }

        /// <summary>
        /// Числовое поле ограничения 1
        /// </summary>
        public NumericInputControl LimitInput1
        {
            get { return limitInput1; }
            set { limitInput1 = value; }
        }

        /// <summary>
        /// Числовое поле ограничения 2
        /// </summary>
        public NumericInputControl LimitInput2
        {
            get { return limitInput2; }
            set { limitInput2 = value; }
        }

        /// <summary>
        /// Числовое поле ограничения 3
        /// </summary>
        public NumericInputControl LimitInput3
        {
            get { return limitInput3; }
            set { limitInput3 = value; }
        }

        /// <summary>
        /// Числовое поле ограничения 4
        /// </summary>
        public NumericInputControl LimitInput4
        {
            get { return limitInput4; }
            set { limitInput4 = value; }
        }

        /// <summary>
        /// Числовое поле ограничения 5
        /// </summary>
        public NumericInputControl LimitInput5
        {
            get { return limitInput5; }
            set { limitInput5 = value; }
        }

        /// <summary>
        /// Числовое поле ограничения 6
        /// </summary>
        public NumericInputControl LimitInput6
        {
            get { return limitInput6; }
            set { limitInput6 = value; }
        }

        /// <summary>
        /// Числовое поле ограничения 7
        /// </summary>
        public NumericInputControl LimitInput7
        {
            get { return limitInput7; }
            set { limitInput7 = value; }
        }

        /// <summary>
        /// Флаг обновления элементов без обработки событий
        /// </summary>
        public bool Updating
        {
            // External code can set this to true to make every change handler ignore control
            // events. Internal methods restore whatever value they found, so an outer true
            // survives nested refreshes.
            get { return updating; }
            set { updating = value; }
        }

        /// <summary>
        /// Режим панели
        /// </summary>
        public PanelMode Source
        {
            // ReloadModeItems reads this to choose the ModeSelect options. LoadEntry overwrites it
            // from the record. Setting it alone does not rebuild the list.
            get { return source; }
            set { source = value; }
        }

        #endregion

        #region События

        /// <summary>
        /// Изменения применены
        /// </summary>
        public event EventHandler ChangesApplied;

        /// <summary>
        /// Поле получило фокус
        /// </summary>
        public event EventHandler InputFocused;

        /// <summary>
        /// Поле ограничения получило фокус
        /// </summary>
        public event EventHandler InputBlurred;

        /// <summary>
        /// Изменён параметр
        /// </summary>
        public event EventHandler ParameterChanged;

        /// <summary>
        /// Изменено состояние блокировки
        /// </summary>
        public event EventHandler StateValidated;

        /// <summary>
        /// Выбран другой сегмент
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Изменена доступность настроек
        /// </summary>
        public event EventHandler<bool> AvailabilityChanged;

        #endregion

        /// <summary>
        /// Инициализация параметров при автозагрузке диалога
        /// </summary>
        /// <param name="model">Параметры шаблона</param>
        /// <param name="context">Контекст панели</param>
        public ParameterDialog(PatternSettings model, TextPair context)
        {
            // Set before Initialize because InitializeControls copies this flag into every numeric
            // field it creates.
            AllowVariables = false;
            this.model = model;
            this.context = context;
            // RefreshValues, which runs during initialization, indexes model.Items() at
            // model.Offset, so the supplied model must already hold an entry at that offset.
            Initialize();
        }

        /// <summary>
        /// Инициализация параметров при открытии диалога без автоматической загрузки
        /// </summary>
        public ParameterDialog()
        {
            // Same setup as the two-argument constructor, but on a freshly constructed
            // PatternSettings and TextPair.
            AllowVariables = false;
            model = new PatternSettings();
            context = new TextPair();
            Initialize();
        }

        /// <summary>
        /// Запуск инициализации
        /// </summary>
        private void Initialize()
        {
            Initialization();
        }

        /// <summary>
        /// Обрамление методов инициализации элементов
        /// </summary>
        private void Initialization()
        {
            // The order matters. LoadParameters needs the controls to exist. RefreshValues needs
            // the filled lists. BuildLayout fills the basic, extended and full visibility lists
            // and then applies them. SubscribeEvents comes last, so selections made during setup
            // never reach the handlers.
            InitializeControls();
            LoadParameters();
            RefreshValues();
            BuildLayout();
            SubscribeEvents();
        }

        /// <summary>
        /// Создание элементов панели
        /// </summary>
        private void InitializeControls()
        {
            // Every control gets a resource-supplied name. Text controls also get a separate
            // resource-supplied display text.
            typeLabel = new StaticTextControl(ResourceStrings.TypeLabelName());
            typeLabel.Text = ResourceStrings2.TypeLabelText();
            typeSecondaryLabel = new StaticTextControl(ResourceStrings.TypeSecondaryLabelName());
            typeSecondaryLabel.Text = ResourceStrings2.TypeSecondaryLabelText();
            unitLabel = new StaticTextControl(ResourceStrings.UnitLabelName());
            unitLabel.Text = ResourceStrings2.UnitLabelText();
            unitSecondaryLabel = new StaticTextControl(ResourceStrings.UnitSecondaryLabelName());
            unitSecondaryLabel.Text = ResourceStrings2.UnitSecondaryLabelText();
            modeLabel = new StaticTextControl(ResourceStrings.ModeLabelName());
            modeLabel.Text = ResourceStrings2.ModeLabelText();
            infoLabel = new StaticTextControl(ResourceStrings.InfoLabelName());
            infoLabel.Text = ResourceStrings2.InfoLabelText();
            noteLabel = new StaticTextControl(ResourceStrings.NoteLabelName());
            noteLabel.Text = ResourceStrings2.NoteLabelText();
            levelLabel1 = new StaticTextControl(ResourceStrings.LevelLabel1Name());
            levelLabel2 = new StaticTextControl(ResourceStrings.LevelLabel2Name());
            levelLabel3 = new StaticTextControl(ResourceStrings.LevelLabel3Name());
            levelLabel4 = new StaticTextControl(ResourceStrings.LevelLabel4Name());
            levelLabel5 = new StaticTextControl(ResourceStrings.LevelLabel5Name());
            levelLabel6 = new StaticTextControl(ResourceStrings.LevelLabel6Name());
            levelLabel7 = new StaticTextControl(ResourceStrings.LevelLabel7Name());
            scaleLabel1 = new StaticTextControl(ResourceStrings.ScaleLabel1Name());
            scaleLabel2 = new StaticTextControl(ResourceStrings.ScaleLabel2Name());
            scaleLabel3 = new StaticTextControl(ResourceStrings.ScaleLabel3Name());
            scaleLabel4 = new StaticTextControl(ResourceStrings.ScaleLabel4Name());
            scaleLabel5 = new StaticTextControl(ResourceStrings.ScaleLabel5Name());
            scaleLabel6 = new StaticTextControl(ResourceStrings.ScaleLabel6Name());
            scaleLabel7 = new StaticTextControl(ResourceStrings.ScaleLabel7Name());
            // Each level and scale label takes its own resource text. The lists built next keep
            // the 1-to-7 order of the numeric fields, so label i and field i share a grid row and
            // an index.
            levelLabel1.Text = ResourceStrings2.Message083();
            levelLabel2.Text = ResourceStrings2.Message099();
            levelLabel3.Text = ResourceStrings2.Message167();
            levelLabel4.Text = ResourceStrings2.ResourceText1122();
            levelLabel5.Text = ResourceStrings2.ResourceText201();
            levelLabel6.Text = ResourceStrings2.ResourceText0142();
            levelLabel7.Text = ResourceStrings2.ResourceText0152();
            scaleLabel1.Text = ResourceStrings2.ResourceText019();
            scaleLabel2.Text = ResourceStrings2.ResourceText0333();
            scaleLabel3.Text = ResourceStrings2.ResourceText0553();
            scaleLabel4.Text = ResourceStrings2.ResourceText0703();
            scaleLabel5.Text = ResourceStrings2.ResourceText1133();
            scaleLabel6.Text = ResourceStrings2.LocalizedString001();
            scaleLabel7.Text = ResourceStrings2.LocalizedString002();
            levelLabels = new List<StaticTextControl>() { levelLabel1, levelLabel2, levelLabel3, levelLabel4, levelLabel5, levelLabel6, levelLabel7 };
            scaleLabels = new List<StaticTextControl>() { scaleLabel1, scaleLabel2, scaleLabel3, scaleLabel4, scaleLabel5, scaleLabel6, scaleLabel7 };
            limitLabel3 = new StaticTextControl(ResourceStrings.LimitLabel3Name());
            // Limit label texts join two resource strings with the shared delimiter string between
            // them.
            limitLabel3.Text = ResourceStrings2.ResourceText0953() + ResourceStrings.Delimiter() + ResourceStrings2.Message044();
            limitLabel1 = new StaticTextControl(ResourceStrings.LimitLabel1Name());
            limitLabel2 = new StaticTextControl(ResourceStrings.LimitLabel2Name());
            limitLabel5 = new StaticTextControl(ResourceStrings.LimitLabel5Name());
            limitLabel4 = new StaticTextControl(ResourceStrings.LimitLabel4Name());
            limitLabel1.Text = ResourceStrings2.ResourceText001() + ResourceStrings.Delimiter() + ResourceStrings2.LimitLabel1Suffix();
            limitLabel2.Text = ResourceStrings2.ResourceText001() + ResourceStrings.Delimiter() + ResourceStrings2.LimitLabel2Suffix();
            limitLabel5.Text = ResourceStrings2.Message033() + ResourceStrings.Delimiter() + ResourceStrings2.LimitLabel5Suffix();
            limitLabel4.Text = ResourceStrings2.ResourceText145() + ResourceStrings.Delimiter() + ResourceStrings2.LimitLabel4Suffix();
            // limitLabels holds only labels 1 to 5. Labels 6 and 7 are kept out, so the
            // UpdateLockState loops over limitLabels never enable or disable them.
            limitLabels = new List<StaticTextControl>() { limitLabel1, limitLabel2, limitLabel3, limitLabel4, limitLabel5 };
            limitLabel6 = new StaticTextControl(ResourceStrings.LimitLabel6Name());
            limitLabel7 = new StaticTextControl(ResourceStrings.LimitLabel7Name());
            limitLabel6.Text = ResourceStrings2.LimitLabel6Prefix() + ResourceStrings.Delimiter() + ResourceStrings2.LimitLabel6Suffix();
            limitLabel7.Text = ResourceStrings2.LimitLabel7Prefix() + ResourceStrings.Delimiter() + ResourceStrings2.LimitLabel7Suffix();

            // All eight drop-downs run in combo box mode. Their items are filled later by
            // LoadParameters, ReloadUnitItems and ReloadModeItems.
            this.TypeSelect = new SelectControl(ResourceStrings.TypeSelectName());
            TypeSelect.Mode = SelectControlMode.ComboBox;
            this.TypeSelectSecondary = new SelectControl(ResourceStrings.TypeSelectSecondaryName());
            TypeSelectSecondary.Mode = SelectControlMode.ComboBox;
            this.UnitSelect = new SelectControl(ResourceStrings.UnitSelectName());
            UnitSelect.Mode = SelectControlMode.ComboBox;
            this.UnitSelectSecondary = new SelectControl(ResourceStrings.UnitSelectSecondaryName());
            UnitSelectSecondary.Mode = SelectControlMode.ComboBox;
            this.ModeSelect = new SelectControl(ResourceStrings.ModeSelectName());
            ModeSelect.Mode = SelectControlMode.ComboBox;
            this.ModeSelectSecondary = new SelectControl(ResourceStrings.ModeSelectSecondaryName());
            ModeSelectSecondary.Mode = SelectControlMode.ComboBox;
            this.KindSelect = new SelectControl(ResourceStrings.KindSelectName());
            KindSelect.Mode = SelectControlMode.ComboBox;
            this.KindSelectSecondary = new SelectControl(ResourceStrings.KindSelectSecondaryName());
            KindSelectSecondary.Mode = SelectControlMode.ComboBox;

            // The three check boxes start unchecked. RefreshValues then sets their real state from
            // the model's primary and secondary alignments and its IsVisible flag.
            this.PrimaryToggle = new ToggleControl(ResourceStrings.PrimaryToggleName());
            PrimaryToggle.Type = ToggleControlType.CheckBox;
            PrimaryToggle.Text = ResourceStrings2.PrimaryToggleText();
            PrimaryToggle.CheckState = CheckState.Unchecked;
            this.SecondaryToggle = new ToggleControl(ResourceStrings.SecondaryToggleName());
            SecondaryToggle.Type = ToggleControlType.CheckBox;
            SecondaryToggle.Text = ResourceStrings2.SecondaryToggleText();
            SecondaryToggle.CheckState = CheckState.Unchecked;
            this.TertiaryToggle = new ToggleControl(ResourceStrings.TertiaryToggleName());
            TertiaryToggle.Type = ToggleControlType.CheckBox;
            TertiaryToggle.Text = ResourceStrings2.TertiaryToggleText();
            TertiaryToggle.CheckState = CheckState.Unchecked;

            this.LevelInput1 = new NumericInputControl(ResourceStrings.LevelInput1Name());
            this.LevelInput2 = new NumericInputControl(ResourceStrings.LevelInput2Name());
            this.LevelInput3 = new NumericInputControl(ResourceStrings.LevelInput3Name());
            this.LevelInput4 = new NumericInputControl(ResourceStrings.LevelInput4Name());
            this.LevelInput5 = new NumericInputControl(ResourceStrings.LevelInput5Name());
            this.LevelInput6 = new NumericInputControl(ResourceStrings.LevelInput6Name());
            this.LevelInput7 = new NumericInputControl(ResourceStrings.LevelInput7Name());
            this.ScaleInput1 = new NumericInputControl(ResourceStrings.ScaleInput1Name());
            this.ScaleInput2 = new NumericInputControl(ResourceStrings.ScaleInput2Name());
            this.ScaleInput3 = new NumericInputControl(ResourceStrings.ScaleInput3Name());
            this.ScaleInput4 = new NumericInputControl(ResourceStrings.ScaleInput4Name());
            this.ScaleInput5 = new NumericInputControl(ResourceStrings.ScaleInput5Name());
            this.ScaleInput6 = new NumericInputControl(ResourceStrings.ScaleInput6Name());
            this.ScaleInput7 = new NumericInputControl(ResourceStrings.ScaleInput7Name());
            // Each numeric field's Tag is an IndexTag carrying a resource key. InputGotFocus
            // copies that key into the context note. The loops below also store the field's
            // position in the tag, so the value handlers know which RowValues or ColumnValues slot
            // to use.
            LevelInput1.Tag = new IndexTag(ResourceStrings.LevelInput1Key());
            LevelInput2.Tag = new IndexTag(ResourceStrings.LevelInput2Key());
            LevelInput3.Tag = new IndexTag(ResourceStrings.LevelInput3Key());
            LevelInput4.Tag = new IndexTag(ResourceStrings.LevelInput4Key());
            LevelInput5.Tag = new IndexTag(ResourceStrings.LevelInput5Key());
            LevelInput6.Tag = new IndexTag(ResourceStrings.LevelInput6Key());
            LevelInput7.Tag = new IndexTag(ResourceStrings.LevelInput7Key());
            ScaleInput1.Tag = new IndexTag(ResourceStrings.ScaleInput1Key());
            ScaleInput2.Tag = new IndexTag(ResourceStrings.ScaleInput2Key());
            ScaleInput3.Tag = new IndexTag(ResourceStrings.ScaleInput3Key());
            ScaleInput4.Tag = new IndexTag(ResourceStrings.ScaleInput4Key());
            ScaleInput5.Tag = new IndexTag(ResourceStrings.ScaleInput5Key());
            ScaleInput6.Tag = new IndexTag(ResourceStrings.ScaleInput6Key());
            ScaleInput7.Tag = new IndexTag(ResourceStrings.ScaleInput7Key());
            levelInputs = new List<NumericInputControl>() { LevelInput1, LevelInput2, LevelInput3, LevelInput4, LevelInput5, LevelInput6, LevelInput7 };
            scaleInputs = new List<NumericInputControl>() { ScaleInput1, ScaleInput2, ScaleInput3, ScaleInput4, ScaleInput5, ScaleInput6, ScaleInput7 };
            // Position i in levelInputs becomes the tag Index, so LevelInput1 maps to
            // RowValues()[0] and LevelInput7 to RowValues()[6]. Spin buttons are off, the minimum
            // is 0 and the step is 1.
            for (int i = 0; i < levelInputs.Count; i++)
            {
                NumericInputControl input = levelInputs[i];
                input.HasUpDown = false;
                input.AllowVariable = AllowVariables;
                input.IsEnabled = true;
                input.SetMin(0);
                (input.Tag as IndexTag).Index = i;
                input.IncrementStep = 1;
            }
            // Scale fields get the same setup and map to ColumnValues() by position, from
            // ScaleInput1 at index 0 to ScaleInput7 at index 6.
            for (int i = 0; i < scaleInputs.Count; i++)
            {
                NumericInputControl input = scaleInputs[i];
                input.HasUpDown = false;
                input.AllowVariable = AllowVariables;
                input.IsEnabled = true;
                input.SetMin(0);
                (input.Tag as IndexTag).Index = i;
                input.IncrementStep = 1;
            }

            // The first five limit fields share one setup pass, with a minimum of 0. The
            // individual bounds set right after the loop replace that minimum.
            this.LimitInput1 = new NumericInputControl(ResourceStrings.LimitInput1Name());
            this.LimitInput2 = new NumericInputControl(ResourceStrings.LimitInput2Name());
            this.LimitInput3 = new NumericInputControl(ResourceStrings.LimitInput3Name());
            this.LimitInput4 = new NumericInputControl(ResourceStrings.LimitInput4Name());
            this.LimitInput5 = new NumericInputControl(ResourceStrings.LimitInput5Name());
            LimitInput1.Tag = new IndexTag(ResourceStrings.LimitInput1Key());
            LimitInput2.Tag = new IndexTag(ResourceStrings.LimitInput2Key());
            LimitInput3.Tag = new IndexTag(ResourceStrings.LimitInput3Key());
            LimitInput4.Tag = new IndexTag(ResourceStrings.LimitInput4Key());
            LimitInput5.Tag = new IndexTag(ResourceStrings.LimitInput5Key());
            limitInputs = new List<NumericInputControl>() { LimitInput1, LimitInput2, LimitInput3, LimitInput4, LimitInput5 };
            // Limit field tags get a key but no Index. Their value handlers address fixed model
            // properties, not list slots.
            foreach (NumericInputControl item in limitInputs)
            {
                item.HasUpDown = false;
                item.AllowVariable = AllowVariables;
                item.SetMin(0);
                item.IncrementStep = 1;
            }
            // Fields 1 to 4 get a minimum of 0.00001 instead of 0, so a zero entry falls below
            // their range. Field 5 gets both a minimum of -360 and a maximum of 360.
            LimitInput1.SetMin(0.00001);
            LimitInput2.SetMin(0.00001);
            LimitInput3.SetMin(0.00001);
            LimitInput4.SetMin(0.00001);
            LimitInput5.SetMin(-360);
            LimitInput5.SetMax(360);

            // Fields 6 and 7 are set up apart from limitInputs. They get no SetMin or SetMax here,
            // and the lock-state loops over limitInputs never touch them.
            this.LimitInput6 = new NumericInputControl(ResourceStrings.LimitInput6Name());
            this.LimitInput7 = new NumericInputControl(ResourceStrings.LimitInput7Name());
            LimitInput6.Tag = new IndexTag(ResourceStrings.LimitInput6Key());
            LimitInput7.Tag = new IndexTag(ResourceStrings.LimitInput7Key());
            LimitInput6.HasUpDown = false;
            LimitInput6.AllowVariable = AllowVariables;
            LimitInput6.IncrementStep = 1;
            LimitInput7.HasUpDown = false;
            LimitInput7.AllowVariable = AllowVariables;
            LimitInput7.IncrementStep = 1;
        }

        /// <summary>
        /// Заполнение выпадающих списков
        /// </summary>
        public void LoadParameters()
        {
            // Saves the caller's updating value and restores it at the end. A call from inside
            // another guarded method therefore leaves the flag true for that caller.
            bool cache = updating;
            updating = true;
            // The type list is filled first. The mode and unit lists follow, chosen by the model's
            // current layout mode. Then come the fixed segment and kind lists. UpdateControlItems
            // finally selects the matching entry in each filled list.
            TaggedItem<int>[] items = ChoiceLists.CreateDefaultItems(false);
            this.FillTypeItems(items);
            this.ReloadModeItems(model.Layout().GetMode());
            this.ReloadUnitItems(model.Layout().GetMode());
            TaggedItem<int>[] items1 = ChoiceLists.CreateBasicItems();
            this.FillModeSecondaryItems(items1);
            TaggedItem<int>[] items2 = ChoiceLists.CreateSecondaryItems();
            this.FillKindItems(items2);
            TaggedItem<int>[] items3 = ChoiceLists.CreateTertiaryItems();
            this.FillKindSecondaryItems(items3);
            // Selection is done only after every list is filled, because UpdateControlItems
            // searches each list for the item whose tag matches a model value.
            UpdateControlItems();
            updating = cache;
        }

        /// <summary>
        /// Выбор дополнительного вида текущего сегмента
        /// </summary>
        private void SelectKindSecondary()
        {
            // The current segment's side mode is mapped to a product-kind value. The item tagged
            // with that integer becomes the selection, after the list is first reset to no
            // selection.
            KindSelectSecondary.SelectedIndex = -1;
            KindSelectSecondary.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(KindSelectSecondary.Items, (int)FastenerEnumMappings.ToProductKindFromGrade(model.Items()[model.Offset].SideMode));
        }

        /// <summary>
        /// Выбор вида текущего сегмента
        /// </summary>
        private void SelectKind()
        {
            // The current segment's face mode is mapped to a product-kind value, and the item with
            // that tag is selected, after the list is first reset to no selection.
            KindSelect.SelectedIndex = -1;
            KindSelect.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(KindSelect.Items, (int)FastenerEnumMappings.ToProductKind(model.Items()[model.Offset].FaceMode));
        }

        /// <summary>
        /// Выбор текущего сегмента
        /// </summary>
        private void SelectModeSecondary()
        {
            // Segment items are tagged with segment numbers, so the selected item is the one whose
            // tag equals model.Offset. Offset 0 is the common entry that CopyFirstValuesToAll
            // fills from the segments.
            ModeSelectSecondary.SelectedIndex = -1;
            ModeSelectSecondary.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(ModeSelectSecondary.Items, model.Offset);
        }

        /// <summary>
        /// Выбор типа
        /// </summary>
        private void SelectType()
        {
            // Selects by the layout mode cast to int. TypeSelect tags must therefore hold
            // ModeOption.ModeKind values, and TypeSelectChanged casts them back the same way.
            TypeSelect.SelectedIndex = -1;
            TypeSelect.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(TypeSelect.Items, (int)model.Layout().GetMode());
        }

        /// <summary>
        /// Обновление значений элементов по параметрам шаблона
        /// </summary>
        public void RefreshValues()
        {
            // Pushes model values into the controls under the updating guard, so setting Value,
            // SelectedItem and CheckState does not feed back into the model through the handlers.
            bool cache = updating;
            updating = true;
            UpdateControlItems();
            UpdateInputAvailability();
            // A single segment (Offset not 0) always shows its own depth. The common entry shows
            // it only when ShowDepth is true. Otherwise the field switches to many-values text.
            // Example: Offset 0 with segment depths 5 and 7 leaves ShowDepth false, so the field
            // shows the resource text instead of a number.
            if (model.Items()[model.Offset].ShowDepth || model.Offset != 0)
            {
                LimitInput1.IsManyValues = false;
                LimitInput1.Value = model.Items()[model.Offset].Depth.Value;
                LimitInput1.Variable = model.Items()[model.Offset].Depth.Variable;
            }
            else
            {
                // For the many-values case, the variable is reset to null before many-values
                // display is switched on with a resource text.
                LimitInput1.Variable = null;
                LimitInput1.IsManyValues = true;
                LimitInput1.ManyValuesText = ResourceStrings2.ResourceText2043();
            }
            // Thickness follows the same rule, using ShowThickness on the common entry.
            if (model.Items()[model.Offset].ShowThickness || model.Offset != 0)
            {
                LimitInput2.IsManyValues = false;
                LimitInput2.Value = model.Items()[model.Offset].Thickness.Value;
                LimitInput2.Variable = model.Items()[model.Offset].Thickness.Variable;
            }
            else
            {
                LimitInput2.Variable = null;
                LimitInput2.IsManyValues = true;
                LimitInput2.ManyValuesText = ResourceStrings2.ResourceText2043();
            }
            // Height follows the same rule, using ShowHeight.
            if (model.Items()[model.Offset].ShowHeight || model.Offset != 0)
            {
                LimitInput3.IsManyValues = false;
                LimitInput3.Value = model.Items()[model.Offset].Height.Value;
                LimitInput3.Variable = model.Items()[model.Offset].Height.Variable;
            }
            else
            {
                LimitInput3.Variable = null;
                LimitInput3.IsManyValues = true;
                LimitInput3.ManyValuesText = ResourceStrings2.ResourceText2043();
            }
            // The X offset follows the same rule, using ShowOffsetX.
            if (model.Items()[model.Offset].ShowOffsetX || model.Offset != 0)
            {
                LimitInput6.IsManyValues = false;
                LimitInput6.Value = model.Items()[model.Offset].OffsetX.Value;
                LimitInput6.Variable = model.Items()[model.Offset].OffsetX.Variable;
            }
            else
            {
                LimitInput6.Variable = null;
                LimitInput6.IsManyValues = true;
                LimitInput6.ManyValuesText = ResourceStrings2.ResourceText2043();
            }
            // The Y offset follows the same rule, using ShowOffsetY.
            if (model.Items()[model.Offset].ShowOffsetY || model.Offset != 0)
            {
                LimitInput7.IsManyValues = false;
                LimitInput7.Value = model.Items()[model.Offset].OffsetY.Value;
                LimitInput7.Variable = model.Items()[model.Offset].OffsetY.Variable;
            }
            else
            {
                LimitInput7.Variable = null;
                LimitInput7.IsManyValues = true;
                LimitInput7.ManyValuesText = ResourceStrings2.ResourceText2043();
            }
            // Fields 4 and 5 show model-wide values, Scale and BaseValue, instead of per-segment
            // ones. They have no many-values case and copy both the value and the variable.
            LimitInput4.Value = model.Scale().Value;
            LimitInput4.Variable = model.Scale().Variable;
            LimitInput5.Value = model.BaseValue().Value;
            LimitInput5.Variable = model.BaseValue().Variable;
            // Each level field reads RowValues at its tag Index, from 0 to 6, and each scale field
            // reads ColumnValues the same way. Only Value is copied into these fields, not
            // Variable.
            foreach (NumericInputControl input in levelInputs)
            {
                input.Value = model.RowValues()[(input.Tag as IndexTag).Index].Value;
            }
            foreach (NumericInputControl input in scaleInputs)
            {
                input.Value = model.ColumnValues()[(input.Tag as IndexTag).Index].Value;
            }
            // The tri-state mapping is LeftAligned to unchecked, Right to checked, and any other
            // alignment to indeterminate. PrimaryToggleCheckedChanged writes back only for
            // unchecked and checked.
            if (model.PrimaryMode() == Alignment.LeftAligned)
                PrimaryToggle.CheckState = CheckState.Unchecked;
            else if (model.PrimaryMode() == Alignment.Right)
                PrimaryToggle.CheckState = CheckState.Checked;
            else
                PrimaryToggle.CheckState = CheckState.Indeterminate;
            // The secondary alignment uses the same tri-state mapping on SecondaryToggle.
            if (model.SecondaryMode() == Alignment.LeftAligned)
                SecondaryToggle.CheckState = CheckState.Unchecked;
            else if (model.SecondaryMode() == Alignment.Right)
                SecondaryToggle.CheckState = CheckState.Checked;
            else
                SecondaryToggle.CheckState = CheckState.Indeterminate;
            // The mapping is inverted: the lock toggle is checked when the model is not visible,
            // and TertiaryToggleCheckedChanged uses the same inversion when writing back.
            if (model.IsVisible)
                TertiaryToggle.CheckState = CheckState.Unchecked;
            else
                TertiaryToggle.CheckState = CheckState.Checked;
            // The face kind is selected for a single segment, or for the common entry when its
            // segments agree (ShowFace). Otherwise the list is left with no selection.
            KindSelect.SelectedIndex = -1;
            if (model.Items()[model.Offset].ShowFace || model.Offset != 0)
                KindSelect.SelectedItem = TaggedItem<int>.Find(KindSelect.Items, (int)FastenerEnumMappings.ToProductKind(model.Items()[model.Offset].FaceMode));
            else
                KindSelect.SelectedIndex = -1;
            // The side kind follows the same rule, using ShowSide and the side-mode mapping.
            KindSelectSecondary.SelectedIndex = -1;
            if (model.Items()[model.Offset].ShowSide || model.Offset != 0)
                KindSelectSecondary.SelectedItem = TaggedItem<int>.Find(KindSelectSecondary.Items, (int)FastenerEnumMappings.ToProductKindFromGrade(model.Items()[model.Offset].SideMode));
            else
                KindSelectSecondary.SelectedIndex = -1;
            // Resizes the segment list to RowPosition + 1 items. Example: with 2 items and
            // RowPosition 3, items tagged 2 and 3 are appended. With 5 items and RowPosition 2,
            // RemoveRange(3, 2) drops the last two.
            if (ModeSelectSecondary.Items.Count < model.RowPosition + 1)
            {
                for (int i = ModeSelectSecondary.Items.Count; i < model.RowPosition + 1; i++)
                {
                    // Each appended item gets the loop number as its tag, and text made of the
                    // mode item text, the delimiter and that number.
                    this.AddModeSecondaryItem(new TaggedItem<int>(i, ResourceStrings2.ModeItemText() + ResourceStrings.Delimiter() + i.ToString()));
                }
            }
            else if (ModeSelectSecondary.Items.Count > model.RowPosition + 1)
            {
                ModeSelectSecondary.Items.RemoveRange(model.RowPosition + 1, ModeSelectSecondary.Items.Count - model.RowPosition - 1);
            }
            updating = cache;
        }

        /// <summary>
        /// Обновление выбора в выпадающих списках
        /// </summary>
        private void UpdateControlItems()
        {
            // Guarded like the other refresh methods. The segment selection comes first. The unit
            // lists are reloaded for the current mode, and their selections are then written back
            // into the model when they differ.
            bool cache = updating;
            updating = true;
            SelectModeSecondary();
            // The unit lists are rebuilt here on every call, so their contents always match the
            // current layout mode before UpdateComboBoxesValues searches them.
            this.ReloadUnitItems(model.Layout().GetMode());
            UpdateComboBoxesValues();
            // Called directly here, not as an event handler. It reselects ModeSelect from the
            // geometry state and writes a fallback state into the model when no item matches.
            CreationTypeSelectedIndexChanged();
            // Type and kind selections come last, after the model may have been adjusted by the
            // fallbacks above.
            SelectType();
            SelectKind();
            SelectKindSecondary();
            updating = cache;
        }

        /// <summary>
        /// Заполнение списка видов
        /// </summary>
        /// <param name="items">Варианты выбора</param>
        private void FillKindItems(TaggedItem<int>[] items)
        {
            // Clears and refills the list. Each item's name is a resource prefix plus its tag
            // value, and its Tag holds the integer that KindSelectChanged casts back to a product
            // kind.
            KindSelect.Items.Clear();
            foreach (TaggedItem<int> i in items)
            {
                var item = new SelectControlItem(ResourceStrings.KindItemPrefix() + i.Value.ToString(), i.Text);
                item.Tag = i.Value;
                KindSelect.Items.Add(item);
            }
        }

        /// <summary>
        /// Заполнение списка дополнительных видов
        /// </summary>
        /// <param name="items">Варианты выбора</param>
        private void FillKindSecondaryItems(TaggedItem<int>[] items)
        {
            // Same fill pattern with its own name prefix. KindSecondarySelectChanged casts these
            // tags back to product kinds.
            KindSelectSecondary.Items.Clear();
            foreach (TaggedItem<int> i in items)
            {
                var item = new SelectControlItem(ResourceStrings.KindSecondaryItemPrefix() + i.Value.ToString(), i.Text);
                item.Tag = i.Value;
                KindSelectSecondary.Items.Add(item);
            }
        }

        /// <summary>
        /// Заполнение списка сегментов
        /// </summary>
        /// <param name="items">Варианты выбора</param>
        private void FillModeSecondaryItems(TaggedItem<int>[] items)
        {
            // Fills the segment list from the supplied items. RefreshValues later grows or trims
            // it to RowPosition + 1 entries.
            ModeSelectSecondary.Items.Clear();
            foreach (TaggedItem<int> i in items)
            {
                var item = new SelectControlItem(ResourceStrings.ModeSecondaryItemPrefix() + i.Value.ToString(), i.Text);
                item.Tag = i.Value;
                ModeSelectSecondary.Items.Add(item);
            }
        }

        /// <summary>
        /// Добавление сегмента в список
        /// </summary>
        /// <param name="i">Вариант выбора</param>
        private void AddModeSecondaryItem(TaggedItem<int> i)
        {
            // Appends a single item without clearing. RefreshValues uses it to grow the segment
            // list one number at a time.
            var item = new SelectControlItem(ResourceStrings.ModeSecondaryItemPrefix() + i.Value.ToString(), i.Text);
            item.Tag = i.Value;
            ModeSelectSecondary.Items.Add(item);
        }

        /// <summary>
        /// Заполнение списка способов
        /// </summary>
        /// <param name="items">Варианты выбора</param>
        private void FillModeItems(TaggedItem<int>[] items)
        {
            // Clears and refills the mode list. ModeSelectChanged and
            // CreationTypeSelectedIndexChanged cast these tags to DisplayState.
            ModeSelect.Items.Clear();
            foreach (TaggedItem<int> i in items)
            {
                var item = new SelectControlItem(ResourceStrings.ModeItemPrefix() + i.Value.ToString(), i.Text);
                item.Tag = i.Value;
                ModeSelect.Items.Add(item);
            }
        }

        /// <summary>
        /// Заполнение списка типов
        /// </summary>
        /// <param name="items">Варианты выбора</param>
        private void FillTypeItems(TaggedItem<int>[] items)
        {
            // Clears and refills the type list. The tags are the ModeOption.ModeKind values that
            // SelectType and TypeSelectChanged convert to and from int.
            TypeSelect.Items.Clear();
            foreach (TaggedItem<int> i in items)
            {
                var item = new SelectControlItem(ResourceStrings.TypeItemPrefix() + i.Value.ToString(), i.Text);
                item.Tag = i.Value;
                TypeSelect.Items.Add(item);
            }
        }

        /// <summary>
        /// Подписка на события элементов
        /// </summary>
        private void SubscribeEvents()
        {
            // Each drop-down and check box reports to its own handler, and every such handler
            // returns early while updating is set.
            this.TypeSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.TypeSelectChanged);
            this.TypeSelectSecondary.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.TypeSecondarySelectChanged);
            this.UnitSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.UnitSelectChanged);
            this.UnitSelectSecondary.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.UnitSecondarySelectChanged);
            this.ModeSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.ModeSelectChanged);
            this.KindSelect.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.KindSelectChanged);
            this.KindSelectSecondary.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.KindSecondarySelectChanged);
            this.ModeSelectSecondary.SelectedItemChanged += new EventHandler<SelectControlItemChangedEventArgs>(this.ModeSecondarySelectChanged);
            this.PrimaryToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.PrimaryToggleCheckedChanged);
            this.SecondaryToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.SecondaryToggleCheckedChanged);
            this.TertiaryToggle.CheckedChanged += new EventHandler<CheckedChangedEventArgs>(this.TertiaryToggleCheckedChanged);
            // Limit fields 1 to 3 get extra focus handlers that switch the context caption.
            // AutoApplyByTimeout is set to false on every numeric field subscribed in this method.
            LimitInput1.GotFocus += LimitInputGotFocus;
            LimitInput1.LostFocus += LimitInputLostFocus;
            LimitInput1.ChangesApplied += InputChangesApplied;
            LimitInput1.AutoApplyByTimeout = false;
            LimitInput2.GotFocus += LimitInputGotFocus;
            LimitInput2.LostFocus += LimitInputLostFocus;
            LimitInput2.ChangesApplied += InputChangesApplied;
            LimitInput2.AutoApplyByTimeout = false;
            LimitInput3.GotFocus += LimitInputGotFocus;
            LimitInput3.LostFocus += LimitInputLostFocus;
            LimitInput3.ChangesApplied += InputChangesApplied;
            LimitInput3.AutoApplyByTimeout = false;
            // ValueChanged handlers write into the model as values change. ChangesApplied handlers
            // do not touch the model and only raise the panel's own ChangesApplied event.
            LimitInput1.ValueChanged += LimitInput1ValueChanged;
            LimitInput2.ValueChanged += LimitInput2ValueChanged;
            LimitInput3.ValueChanged += LimitInput3ValueChanged;
            LimitInput4.ValueChanged += LimitInput4ValueChanged;
            LimitInput5.ValueChanged += LimitInput5ValueChanged;
            // Every limit field, 1 to 5 here and 6 and 7 further down, also uses the general focus
            // handlers that set and reset the context note from its tag key.
            LimitInput1.GotFocus += InputGotFocus;
            LimitInput2.GotFocus += InputGotFocus;
            LimitInput3.GotFocus += InputGotFocus;
            LimitInput4.GotFocus += InputGotFocus;
            LimitInput5.GotFocus += InputGotFocus;
            LimitInput2.LostFocus += InputLostFocus;
            LimitInput1.LostFocus += InputLostFocus;
            LimitInput3.LostFocus += InputLostFocus;
            LimitInput4.LostFocus += InputLostFocus;
            LimitInput5.LostFocus += InputLostFocus;
            LimitInput1.ChangesApplied += InputChangesApplied;
            LimitInput1.AutoApplyByTimeout = false;
            LimitInput2.ChangesApplied += InputChangesApplied;
            LimitInput2.AutoApplyByTimeout = false;
            LimitInput3.ChangesApplied += InputChangesApplied;
            // Only field 3 also raises ParameterChanged when its changes are applied.
            LimitInput3.ChangesApplied += ParameterChangesApplied;
            LimitInput3.AutoApplyByTimeout = false;
            LimitInput4.ChangesApplied += InputChangesApplied;
            LimitInput4.AutoApplyByTimeout = false;
            LimitInput5.ChangesApplied += InputChangesApplied;
            LimitInput5.AutoApplyByTimeout = false;
            // Level fields write into RowValues through LevelInputValueChanged and share the
            // general focus and apply handlers.
            foreach (NumericInputControl i in levelInputs)
            {
                i.ValueChanged += LevelInputValueChanged;
                i.GotFocus += InputGotFocus;
                i.LostFocus += InputLostFocus;
                i.ChangesApplied += InputChangesApplied;
                i.AutoApplyByTimeout = false;
            }
            // Scale fields write into ColumnValues through ScaleInputValueChanged and share the
            // same focus and apply handlers.
            foreach (NumericInputControl i in scaleInputs)
            {
                i.ValueChanged += ScaleInputValueChanged;
                i.GotFocus += InputGotFocus;
                i.LostFocus += InputLostFocus;
                i.ChangesApplied += InputChangesApplied;
                i.AutoApplyByTimeout = false;
            }
            // Fields 6 and 7 write the X and Y offsets and get no limit-specific focus handlers,
            // so focusing them never changes the context caption.
            LimitInput6.ValueChanged += LimitInput6ValueChanged;
            LimitInput7.ValueChanged += LimitInput7ValueChanged;
            LimitInput6.GotFocus += InputGotFocus;
            LimitInput7.GotFocus += InputGotFocus;
            LimitInput6.LostFocus += InputLostFocus;
            LimitInput7.LostFocus += InputLostFocus;
            LimitInput6.ChangesApplied += InputChangesApplied;
            LimitInput6.AutoApplyByTimeout = false;
            LimitInput7.ChangesApplied += InputChangesApplied;
            LimitInput7.AutoApplyByTimeout = false;
        }

        /// <summary>
        /// Применение изменений поля, влияющего на параметр
        /// </summary>
        private void ParameterChangesApplied(object sender, BaseEventArgs e)
        {
            // Forwards to ParameterChanged. It is attached to LimitInput3 only, so height changes
            // are the only ones announced this way.
            OnParameterChanged();
        }

        /// <summary>
        /// Применение изменений поля
        /// </summary>
        private void InputChangesApplied(object sender, BaseEventArgs e)
        {
            // The model was already written by the ValueChanged handlers, so this handler only
            // notifies listeners through ChangesApplied.
            OnChangesApplied();
        }

        /// <summary>
        /// Обработка изменения поля ограничения 7
        /// </summary>
        private void LimitInput7ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Ignored while updating or when the text is blank, so clearing the field writes
            // nothing into the model.
            if (updating || string.IsNullOrWhiteSpace(LimitInput7.Text))
                return;
            // Writes to the entry at Offset. When that is the common entry (Offset 0), the loop
            // copies the value to segments 1 to Count-1. Example: 3 segments, Offset 0, input 4
            // gives items 1, 2 and 3 an OffsetY of 4.
            model.Items()[model.Offset].OffsetY.Value = LimitInput7.Value;
            model.Items()[model.Offset].OffsetY.Variable = LimitInput7.Variable;
            if (model.Offset == 0)
            {
                for (int i = 1; i < model.Items().Count; i++)
                {
                    model.Items()[i].OffsetY.Value = model.Items()[0].OffsetY.Value;
                    model.Items()[i].OffsetY.Variable = model.Items()[0].OffsetY.Variable;
                }
            }
        }

        /// <summary>
        /// Обработка изменения поля ограничения 6
        /// </summary>
        private void LimitInput6ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Same pattern for the X offset: write to the entry at Offset, and copy it to every
            // segment when the common entry is edited.
            if (updating || string.IsNullOrWhiteSpace(LimitInput6.Text))
                return;
            model.Items()[model.Offset].OffsetX.Value = LimitInput6.Value;
            model.Items()[model.Offset].OffsetX.Variable = LimitInput6.Variable;
            if (model.Offset == 0)
            {
                for (int i = 1; i < model.Items().Count; i++)
                {
                    model.Items()[i].OffsetX.Value = model.Items()[0].OffsetX.Value;
                    model.Items()[i].OffsetX.Variable = model.Items()[0].OffsetX.Variable;
                }
            }
        }

        /// <summary>
        /// Обработка изменения поля ограничения 3
        /// </summary>
        private void LimitInput3ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Same pattern for the height. Its ChangesApplied also raises ParameterChanged through
            // ParameterChangesApplied.
            if (updating || string.IsNullOrWhiteSpace(LimitInput3.Text))
                return;
            model.Items()[model.Offset].Height.Value = LimitInput3.Value;
            model.Items()[model.Offset].Height.Variable = LimitInput3.Variable;
            if (model.Offset == 0)
            {
                for (int i = 1; i < model.Items().Count; i++)
                {
                    model.Items()[i].Height.Value = model.Items()[0].Height.Value;
                    model.Items()[i].Height.Variable = model.Items()[0].Height.Variable;
                }
            }
        }

        /// <summary>
        /// Обработка получения фокуса полем
        /// </summary>
        private void InputGotFocus(object sender, BaseEventArgs e)
        {
            // The focused field's tag key becomes the context note. Every field attached to this
            // handler was given an IndexTag in InitializeControls, so the cast yields a tag for
            // each of them.
            context.Note = ((sender as NumericInputControl).Tag as IndexTag).Key;
            OnInputFocused();
        }

        /// <summary>
        /// Обработка получения фокуса полем ограничения
        /// </summary>
        private void LimitInputGotFocus(object sender, BaseEventArgs e)
        {
            // Attached only to limit fields 1 to 3. It sets the context caption to one standard
            // designation text, and LimitInputLostFocus sets it to another.
            context.Caption = StandardDesignations.FifthStandardText;
            OnInputBlurred();
        }

        /// <summary>
        /// Обработка потери фокуса полем (as ParameterPanel.OnInputLostFocus: the note returns to its default)
        /// </summary>
        private void InputLostFocus(object sender, BaseEventArgs e)
        {
            // The note goes back to a cached resource text, and InputFocused is raised here too,
            // so listeners see both the focus change and the reset.
            context.Note = ResourceStrings.CachedText004();
            OnInputFocused();
        }

        /// <summary>
        /// Обработка потери фокуса полем ограничения (as ParameterPanel.OnShapeSizeLostFocus)
        /// </summary>
        private void LimitInputLostFocus(object sender, BaseEventArgs e)
        {
            // The caption is switched to the other standard designation text, and InputBlurred is
            // raised as on focus gain.
            context.Caption = StandardDesignations.FourthStandardText;
            OnInputBlurred();
        }

        /// <summary>
        /// Обработка изменения поля уровня
        /// </summary>
        private void LevelInputValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Nothing is written while updating or when the sender is not a numeric field.
            if (!updating)
            {
                NumericInputControl i = sender as NumericInputControl;
                // The slot is written only when the value differs from the stored one, so
                // re-applying the same number leaves the model unchanged.
                if (i != null && model.RowValues()[(i.Tag as IndexTag).Index].Value != i.Value)
                {
                    // The slot gets a new Parameter built from the numeric value alone. Then the
                    // current primary alignment is passed back to PrimaryMode, re-applying it to
                    // the changed row values.
                    model.RowValues()[(i.Tag as IndexTag).Index] = new Parameter(i.Value);
                    model.PrimaryMode(model.PrimaryMode());
                }
            }
        }

        /// <summary>
        /// Обработка изменения поля масштаба
        /// </summary>
        private void ScaleInputValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (!updating)
            {
                NumericInputControl i = sender as NumericInputControl;
                // Mirrors the level handler on ColumnValues, re-applying the current secondary
                // alignment after a change.
                if (i != null && model.ColumnValues()[(i.Tag as IndexTag).Index].Value != i.Value)
                {
                    model.ColumnValues()[(i.Tag as IndexTag).Index] = new Parameter(i.Value);
                    model.SecondaryMode(model.SecondaryMode());
                }
            }
        }

        /// <summary>
        /// Обработка изменения поля ограничения 5
        /// </summary>
        private void LimitInput5ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Base value is model-wide, so it has no segment propagation. Blank text is skipped,
            // as in the other limit handlers.
            if (!updating && !string.IsNullOrWhiteSpace(LimitInput5.Text))
            {
                model.BaseValue().Value = LimitInput5.Value;
                model.BaseValue().Variable = LimitInput5.Variable;
            }
        }

        /// <summary>
        /// Обработка изменения поля ограничения 4
        /// </summary>
        private void LimitInput4ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Scale is model-wide as well. The value and the variable are both copied from the
            // field.
            if (!updating && !string.IsNullOrWhiteSpace(LimitInput4.Text))
            {
                model.Scale().Value = LimitInput4.Value;
                model.Scale().Variable = LimitInput4.Variable;
            }
        }

        /// <summary>
        /// Обработка изменения поля ограничения 2
        /// </summary>
        private void LimitInput2ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (updating || string.IsNullOrWhiteSpace(LimitInput2.Text))
                return;
            // Writes the thickness to the entry at Offset and spreads it to every segment when the
            // common entry is edited.
            model.Items()[model.Offset].Thickness.Value = LimitInput2.Value;
            model.Items()[model.Offset].Thickness.Variable = LimitInput2.Variable;
            if (model.Offset == 0)
            {
                for (int i = 1; i < model.Items().Count; i++)
                {
                    model.Items()[i].Thickness.Value = model.Items()[0].Thickness.Value;
                    model.Items()[i].Thickness.Variable = model.Items()[0].Thickness.Variable;
                }
            }
        }

        /// <summary>
        /// Обработка изменения поля ограничения 1
        /// </summary>
        private void LimitInput1ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (updating || string.IsNullOrWhiteSpace(LimitInput1.Text))
                return;
            // Writes the depth to the entry at Offset and spreads it to every segment when the
            // common entry is edited.
            model.Items()[model.Offset].Depth.Value = LimitInput1.Value;
            model.Items()[model.Offset].Depth.Variable = LimitInput1.Variable;
            if (model.Offset == 0)
            {
                for (int i = 1; i < model.Items().Count; i++)
                {
                    model.Items()[i].Depth.Value = model.Items()[0].Depth.Value;
                    model.Items()[i].Depth.Variable = model.Items()[0].Depth.Variable;
                }
            }
        }

        /// <summary>
        /// Обработка изменения дополнительного переключателя
        /// </summary>
        private void SecondaryToggleCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!updating)
            {
                // Only unchecked and checked are written. An indeterminate state leaves the
                // secondary alignment as it was. RefreshValues then redraws the toggle from the
                // model before ChangesApplied is raised.
                if (SecondaryToggle.CheckState == CheckState.Unchecked)
                    model.SecondaryMode(Alignment.LeftAligned);
                else if (SecondaryToggle.CheckState == CheckState.Checked)
                    model.SecondaryMode(Alignment.Right);
                RefreshValues();
                OnChangesApplied();
            }
        }

        /// <summary>
        /// Обработка изменения основного переключателя
        /// </summary>
        private void PrimaryToggleCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!updating)
            {
                // The primary toggle uses the same two-way write and the same refresh-then-notify
                // order as the secondary one.
                if (PrimaryToggle.CheckState == CheckState.Unchecked)
                    model.PrimaryMode(Alignment.LeftAligned);
                else if (PrimaryToggle.CheckState == CheckState.Checked)
                    model.PrimaryMode(Alignment.Right);
                RefreshValues();
                OnChangesApplied();
            }
        }

        /// <summary>
        /// Обработка изменения переключателя блокировки
        /// </summary>
        private void TertiaryToggleCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (updating)
                return;
            // A checked box sets IsVisible to false. Reaching that state asks for confirmation
            // first.
            model.IsVisible = TertiaryToggle.CheckState == CheckState.Unchecked;
            if (!model.IsVisible)
            {
                System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show(ResourceStrings2.ConfirmUnlockMessage(), ResourceStrings2.ConfirmUnlockCaption(), System.Windows.MessageBoxButton.OKCancel);
                // Any result other than OK or Yes takes the default branch and undoes the change.
                switch (result)
                {
                    case System.Windows.MessageBoxResult.OK:
                        break;
                    case System.Windows.MessageBoxResult.Yes:
                        break;
                    default:
                        // The undo runs under updating, so setting CheckState back to unchecked
                        // does not re-enter this handler. IsVisible is restored to true alongside
                        // it.
                        bool cache = updating;
                        updating = true;
                        TertiaryToggle.CheckState = CheckState.Unchecked;
                        model.IsVisible = true;
                        updating = cache;
                        break;
                }
            }
            else
            {
                // Unchecking reloads the current Entry into the model. LoadEntry does nothing when
                // Entry is null.
                LoadEntry(Entry);
            }
            // Whatever the branch, the controls are refreshed and the lock state reapplied before
            // StateValidated is raised.
            RefreshValues();
            UpdateLockState();
            OnStateValidated();
        }

        /// <summary>
        /// Заполнение списков количества и шага
        /// </summary>
        /// <param name="kind">Тип шаблона</param>
        private void ReloadUnitItems(ModeOption.ModeKind kind)
        {
            bool cache = updating;
            updating = true;
            // The three option lists depend on the pattern kind. Connector items fill
            // TypeSelectSecondary, which UpdateComboBoxesValues treats as row counts. Filtered
            // items fill UnitSelect, the column counts. The remaining items fill
            // UnitSelectSecondary, the spacing.
            TaggedItem<int>[] items = ChoiceLists.CreateConnectorItems((PatternKind)kind);
            TaggedItem<int>[] items1 = ChoiceLists.CreateFilteredItems((PatternKind)kind);
            TaggedItem<int>[] items2 = ChoiceLists.CreateItems((PatternKind)kind);
            // Each fill clears its list, so the previous selections disappear.
            // UpdateComboBoxesValues is what selects entries again afterwards.
            FillTypeSecondaryItems(items);
            this.FillUnitItems(items1);
            this.FillUnitSecondaryItems(items2);
            updating = cache;
        }

        /// <summary>
        /// Приведение количеств и шага к выбранным в списках значениям
        /// </summary>
        private void UpdateComboBoxesValues()
        {
            // The model values are read before any selection changes. Later comparisons use these
            // snapshots, and the alignments restored after a count change are the ones read here.
            int rowCount = model.RowCount();
            int columnCount = model.ColumnCount();
            int spacing = model.Spacing();
            Alignment primaryMode = model.PrimaryMode();
            Alignment secondaryMode = model.SecondaryMode();
            // Each list is reset to no selection and then set to the item whose tag matches the
            // model's row count, column count or spacing.
            TypeSelectSecondary.SelectedIndex = -1;
            UnitSelect.SelectedIndex = -1;
            TypeSelectSecondary.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(TypeSelectSecondary.Items, model.RowCount());
            UnitSelect.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(UnitSelect.Items, model.ColumnCount());
            UnitSelectSecondary.SelectedIndex = -1;
            UnitSelectSecondary.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(UnitSelectSecondary.Items, model.Spacing());
            // When no item matched, the first item is chosen and its tag is then written into the
            // model. Example: if the row count is not offered and the first item's tag were 2,
            // RowCount becomes 2 and the snapshot primary alignment is re-applied.
            if (TypeSelectSecondary.SelectedIndex == -1)
                TypeSelectSecondary.SelectedIndex = 0;
            if (UnitSelect.SelectedIndex == -1)
                UnitSelect.SelectedIndex = 0;
            if (UnitSelectSecondary.SelectedIndex == -1)
                UnitSelectSecondary.SelectedIndex = 0;

            // Each list must have at least one item here, because SelectedItem is read and its Tag
            // cast to int.
            int selectedRowCount = (int)TypeSelectSecondary.SelectedItem.Tag;
            int selectedColumnCount = (int)UnitSelect.SelectedItem.Tag;
            int selectedSpacing = (int)UnitSelectSecondary.SelectedItem.Tag;
            // Only changed counts are written. A row count change re-applies the primary alignment
            // and a column count change the secondary one, both taken from the snapshot.
            if (rowCount != selectedRowCount)
            {
                model.RowCount(selectedRowCount);
                model.PrimaryMode(primaryMode);
            }
            if (columnCount != selectedColumnCount)
            {
                model.ColumnCount(selectedColumnCount);
                model.SecondaryMode(secondaryMode);
            }
            if (spacing != selectedSpacing)
                model.Spacing(selectedSpacing);
        }

        /// <summary>
        /// Заполнение списка шага
        /// </summary>
        /// <param name="items">Варианты выбора</param>
        private void FillUnitSecondaryItems(TaggedItem<int>[] items)
        {
            // Clears and refills the spacing list. The tags are the spacing values
            // UpdateComboBoxesValues compares with model.Spacing().
            UnitSelectSecondary.Items.Clear();
            foreach (TaggedItem<int> i in items)
            {
                var item = new SelectControlItem(ResourceStrings.UnitSecondaryItemPrefix() + i.Value.ToString(), i.Text);
                item.Tag = i.Value;
                UnitSelectSecondary.Items.Add(item);
            }
        }

        /// <summary>
        /// Заполнение списка количества столбцов
        /// </summary>
        /// <param name="items">Варианты выбора</param>
        private void FillUnitItems(TaggedItem<int>[] items)
        {
            // Clears and refills the column-count list. Its tags are compared with
            // model.ColumnCount().
            UnitSelect.Items.Clear();
            foreach (TaggedItem<int> i in items)
            {
                var item = new SelectControlItem(ResourceStrings.UnitItemPrefix() + i.Value.ToString(), i.Text);
                item.Tag = i.Value;
                UnitSelect.Items.Add(item);
            }
        }

        /// <summary>
        /// Заполнение списка количества строк
        /// </summary>
        /// <param name="items">Варианты выбора</param>
        private void FillTypeSecondaryItems(TaggedItem<int>[] items)
        {
            // Clears and refills the row-count list. The item names are built from the drop-down's
            // own resource name plus the tag value.
            TypeSelectSecondary.Items.Clear();
            foreach (TaggedItem<int> i in items)
            {
                var item = new SelectControlItem(ResourceStrings.TypeSelectSecondaryName() + i.Value.ToString(), i.Text);
                item.Tag = i.Value;
                TypeSelectSecondary.Items.Add(item);
            }
        }

        /// <summary>
        /// Заполнение списка способов по типу шаблона и режиму панели
        /// </summary>
        /// <param name="kind">Тип шаблона</param>
        private void ReloadModeItems(ModeOption.ModeKind kind)
        {
            // The options depend on the model's current layout mode and on Source, the panel mode,
            // which LoadEntry sets from the record.
            bool cache = updating;
            updating = true;
            TaggedItem<int>[] items = ChoiceLists.CreateModeItems((PatternKind)model.Layout().GetMode(), source);
            this.FillModeItems(items);
            updating = cache;
        }

        /// <summary>
        /// Изменение установок в выпадающем списке способов
        /// </summary>
        private void CreationTypeSelectedIndexChanged()
        {
            // Selects the item tagged with the geometry state. If none matches, the first item is
            // selected and its state is written into the model, so the model ends on one of the
            // offered options.
            ModeSelect.SelectedIndex = -1;
            ModeSelect.SelectedIndex = TaggedItem<int>.GetIndexFromCollection(ModeSelect.Items, (int)model.Geometry().State);
            if (ModeSelect.SelectedIndex == -1)
            {
                ModeSelect.SelectedIndex = 0;
                model.Geometry().State = (DisplayState)ModeSelect.SelectedItem.Tag;
            }
        }

        /// <summary>
        /// Обработка изменения способа
        /// </summary>
        private void ModeSelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            // A user pick writes the chosen DisplayState straight into the geometry and raises
            // ChangesApplied. It does not call RefreshValues.
            if (!updating && ModeSelect.SelectedItem != null)
            {
                model.Geometry().State = (DisplayState)ModeSelect.SelectedItem.Tag;
                OnChangesApplied();
            }
        }

        /// <summary>
        /// Обработка изменения вида
        /// </summary>
        private void KindSelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            // Ignores programmatic changes and empty selections, such as the -1 resets done in the
            // select methods.
            if (updating || KindSelect.SelectedItem == null || KindSelect.SelectedIndex == -1)
                return;
            // The product-kind tag is converted back into a fastener form for the entry at Offset.
            model.Items()[model.Offset].FaceMode = FastenerEnumMappings.ToFastenerKindFromProduct((ArrayKind)KindSelect.SelectedItem.Tag);
            // Specification entries line up with segments shifted by one, so segment i pairs with
            // entry i-1. The pairing is used only when the counts match exactly. Example: Offset 2
            // updates entry 1. An entry is hidden when the face mode is AllCopies or
            // AllCopiesForced.
            if (model.Offset != 0 && model.Items().Count == model.Header().SpecificationEntries().Count() + 1)
            {
                model.Header().SpecificationEntries()[model.Offset - 1].Hidden = model.Items()[model.Offset].FaceMode == FastenerForm.AllCopies || model.Items()[model.Offset].FaceMode == FastenerForm.AllCopiesForced;
            }
            // An edit on the common entry spreads the face mode to every segment and, with
            // matching counts, updates each paired entry's Hidden flag.
            if (model.Offset == 0)
            {
                for (int i = 1; i < model.Items().Count; i++)
                {
                    model.Items()[i].FaceMode = model.Items()[0].FaceMode;
                    if (model.Items().Count == model.Header().SpecificationEntries().Count() + 1)
                    {
                        model.Header().SpecificationEntries()[i - 1].Hidden = model.Items()[0].FaceMode == FastenerForm.AllCopies || model.Items()[0].FaceMode == FastenerForm.AllCopiesForced;
                    }
                }
            }
            // The refresh re-reads the face mode, so the kind list shows the stored value before
            // listeners are told.
            RefreshValues();
            OnChangesApplied();
        }

        /// <summary>
        /// Обработка изменения дополнительного вида
        /// </summary>
        private void KindSecondarySelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (updating || KindSelectSecondary.SelectedItem == null || KindSelectSecondary.SelectedIndex == -1)
                return;
            // The side mode is written from the product-kind tag and spread to all segments when
            // Offset is 0. Specification entries are not touched here.
            model.Items()[model.Offset].SideMode = FastenerEnumMappings.ToGradeFromProduct((ArrayKind)KindSelectSecondary.SelectedItem.Tag);
            if (model.Offset == 0)
            {
                for (int i = 1; i < model.Items().Count; i++)
                {
                    model.Items()[i].SideMode = model.Items()[0].SideMode;
                }
            }
            RefreshValues();
            OnChangesApplied();
        }

        /// <summary>
        /// Обработка выбора сегмента
        /// </summary>
        private void ModeSecondarySelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (updating)
                return;
            // A cleared selection recomputes the common entry and refreshes the controls, but it
            // keeps the offset and raises no events.
            if (ModeSelectSecondary.SelectedItem == null || ModeSelectSecondary.SelectedIndex == -1)
            {
                CopyFirstValuesToAll();
                RefreshValues();
                return;
            }
            // The tag of the picked item becomes the offset. The lock state is reapplied because
            // kind-list availability depends on which segment is current.
            model.Offset = (int)ModeSelectSecondary.SelectedItem.Tag;
            CopyFirstValuesToAll();
            RefreshValues();
            UpdateLockState();
            OnChangesApplied();
            OnSelectionChanged();
        }

        /// <summary>
        /// Перенос значений первого сегмента в общий и проверка их совпадения у всех сегментов
        /// </summary>
        public void CopyFirstValuesToAll()
        {
            // Segment 1 is copied into the common entry, with its Show flag reset to true, so
            // Items() needs at least two entries. Only when Offset is 0 and RowPosition is at
            // least 2 are segments 2 to RowPosition compared with segment 1. The first mismatch
            // clears the flag. Example: heights 10, 10, 12 for segments 1 to 3 make ShowHeight
            // false.
            model.Items()[0].ShowHeight = true;
            model.Items()[0].Height = model.Items()[1].Height;
            if (model.Offset == 0 && model.RowPosition >= 2)
            {
                for (int i = 2; i < model.RowPosition + 1; i++)
                {
                    if (model.Items()[i].Height.Value != model.Items()[1].Height.Value)
                    {
                        model.Items()[0].ShowHeight = false;
                        break;
                    }
                }
            }
            // The depth is handled the same way as the height.
            model.Items()[0].ShowDepth = true;
            model.Items()[0].Depth = model.Items()[1].Depth;
            if (model.Offset == 0 && model.RowPosition >= 2)
            {
                for (int i = 2; i < model.RowPosition + 1; i++)
                {
                    if (model.Items()[i].Depth.Value != model.Items()[1].Depth.Value)
                    {
                        model.Items()[0].ShowDepth = false;
                        break;
                    }
                }
            }
            // Thickness follows the same copy-and-compare steps.
            model.Items()[0].ShowThickness = true;
            model.Items()[0].Thickness = model.Items()[1].Thickness;
            if (model.Offset == 0 && model.RowPosition >= 2)
            {
                for (int i = 2; i < model.RowPosition + 1; i++)
                {
                    if (model.Items()[i].Thickness.Value != model.Items()[1].Thickness.Value)
                    {
                        model.Items()[0].ShowThickness = false;
                        break;
                    }
                }
            }
            // The face mode compares enum values directly, not a Value property.
            model.Items()[0].ShowFace = true;
            model.Items()[0].FaceMode = model.Items()[1].FaceMode;
            if (model.Offset == 0 && model.RowPosition >= 2)
            {
                for (int i = 2; i < model.RowPosition + 1; i++)
                {
                    if (model.Items()[i].FaceMode != model.Items()[1].FaceMode)
                    {
                        model.Items()[0].ShowFace = false;
                        break;
                    }
                }
            }
            // The side mode is compared the same way. The result drives whether RefreshValues
            // selects a side kind for the common entry.
            model.Items()[0].ShowSide = true;
            model.Items()[0].SideMode = model.Items()[1].SideMode;
            if (model.Offset == 0 && model.RowPosition >= 2)
            {
                for (int i = 2; i < model.RowPosition + 1; i++)
                {
                    if (model.Items()[i].SideMode != model.Items()[1].SideMode)
                    {
                        model.Items()[0].ShowSide = false;
                        break;
                    }
                }
            }
            // The X offset follows the value comparison pattern.
            model.Items()[0].ShowOffsetX = true;
            model.Items()[0].OffsetX = model.Items()[1].OffsetX;
            if (model.Offset == 0 && model.RowPosition >= 2)
            {
                for (int i = 2; i < model.RowPosition + 1; i++)
                {
                    if (model.Items()[i].OffsetX.Value != model.Items()[1].OffsetX.Value)
                    {
                        model.Items()[0].ShowOffsetX = false;
                        break;
                    }
                }
            }
            // The Y offset is the last property handled. Each property is handled on its own, so
            // one mismatch does not affect the other flags.
            model.Items()[0].ShowOffsetY = true;
            model.Items()[0].OffsetY = model.Items()[1].OffsetY;
            if (model.Offset == 0 && model.RowPosition >= 2)
            {
                for (int i = 2; i < model.RowPosition + 1; i++)
                {
                    if (model.Items()[i].OffsetY.Value != model.Items()[1].OffsetY.Value)
                    {
                        model.Items()[0].ShowOffsetY = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Обработка изменения количества столбцов
        /// </summary>
        private void UnitSelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (!updating && UnitSelect.SelectedItem != null)
            {
                // The chosen tag becomes the column count, the current primary alignment is passed
                // back in, and the refresh then recomputes which fields are active.
                model.ColumnCount((int)UnitSelect.SelectedItem.Tag);
                model.PrimaryMode(model.PrimaryMode());
                RefreshValues();
                OnChangesApplied();
            }
        }

        /// <summary>
        /// Обработка изменения шага
        /// </summary>
        private void UnitSecondarySelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (!updating && UnitSelectSecondary.SelectedItem != null)
            {
                // Spacing changes write only the spacing, then refresh and notify.
                model.Spacing((int)UnitSelectSecondary.SelectedItem.Tag);
                RefreshValues();
                OnChangesApplied();
            }
        }

        /// <summary>
        /// Обработка изменения количества строк
        /// </summary>
        private void TypeSecondarySelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (!updating && TypeSelectSecondary.SelectedItem != null)
            {
                // The chosen tag becomes the row count, and the current primary alignment is
                // re-applied before the refresh.
                model.RowCount((int)TypeSelectSecondary.SelectedItem.Tag);
                model.PrimaryMode(model.PrimaryMode());
                RefreshValues();
                OnChangesApplied();
            }
        }

        /// <summary>
        /// Обновление видимости групп элементов по типу шаблона
        /// </summary>
        private void UpdateComponentsActivity()
        {
            // Basic and Extended show basicControls, ExtendedAlt shows extendedControls, and Full
            // and FullAlt show fullControls. The lists to hide are handled before the list to
            // show, so a control in two lists, such as noteLabel or KindSelect, ends visible.
            // Other modes change nothing.
            if (model.Layout().GetMode() == ModeOption.ModeKind.Basic || model.Layout().GetMode() == ModeOption.ModeKind.Extended)
            {
                foreach (BaseControl control in extendedControls)
                    control.IsVisible = false;
                foreach (BaseControl control in fullControls)
                    control.IsVisible = false;
                foreach (BaseControl control in basicControls)
                    control.IsVisible = true;
                return;
            }
            if (model.Layout().GetMode() == ModeOption.ModeKind.ExtendedAlt)
            {
                foreach (BaseControl control in basicControls)
                    control.IsVisible = false;
                foreach (BaseControl control in fullControls)
                    control.IsVisible = false;
                foreach (BaseControl control in extendedControls)
                    control.IsVisible = true;
                return;
            }
            // Any mode other than the five checked here returns without touching visibility.
            // Controls in none of the lists keep their visibility in every mode.
            if (Model.Layout().GetMode() != ModeOption.ModeKind.Full && Model.Layout().GetMode() != ModeOption.ModeKind.FullAlt)
                return;
            foreach (BaseControl control in extendedControls)
                control.IsVisible = false;
            foreach (BaseControl control in basicControls)
                control.IsVisible = false;
            foreach (BaseControl control in fullControls)
                control.IsVisible = true;
        }

        /// <summary>
        /// Построение состава панели
        /// </summary>
        public void BuildLayout()
        {
            // The grid builders fill the visibility lists, so they must run before
            // UpdateComponentsActivity applies them. Each run appends to those lists again.
            initializationGridControl();
            UpdateComponentsActivity();
            UpdateAdditionalParamsVisibility();
        }

        /// <summary>
        /// Инициализация структуры элементов всей панели параметров
        /// </summary>
        private void initializationGridControl()
        {
            // Eight stacked rows in fixed order: lock toggle, type, mode, info, kinds and limits,
            // note, counts and spacing, then level and scale fields.
            this.RootGrid = new GridControl(ResourceStrings.RootGridName(), 8, 1);
            RootGrid.SetControl(0, 0, CreateTertiaryGroup());
            RootGrid.SetControl(1, 0, CreateTypeGroup());
            RootGrid.SetControl(2, 0, CreateModeGroup());
            RootGrid.SetControl(3, 0, CreateInfoGroup());
            RootGrid.SetControl(4, 0, CreateKindLimitGroup());
            RootGrid.SetControl(5, 0, CreateNoteGroup());
            RootGrid.SetControl(6, 0, CreateTypeUnitGroup());
            RootGrid.SetControl(7, 0, CreateLevelScaleGroup());
        }

        /// <summary>
        /// Группа переключателя блокировки
        /// </summary>
        private GridControl CreateTertiaryGroup()
        {
            // The lock toggle sits alone in its row. UpdateAdditionalParamsVisibility decides
            // whether it is shown.
            GridControl group = new GridControl(ResourceStrings.TertiaryGroupName(), 1, 1);
            group.SetControl(0, 0, TertiaryToggle);
            return group;
        }

        /// <summary>
        /// Группа примечания
        /// </summary>
        private GridControl CreateNoteGroup()
        {
            // The note label belongs to both the basic and full lists, so it stays visible in
            // every mode except ExtendedAlt.
            GridControl group = new GridControl(ResourceStrings.NoteGroupName(), 1, 1);
            group.SetAutoWidth(0);
            group.SetControl(0, 0, noteLabel);
            basicControls.AddRange(new List<BaseControl>() { noteLabel });
            fullControls.AddRange(new List<BaseControl>() { noteLabel });
            return group;
        }

        /// <summary>
        /// Группа полей уровней и масштабов
        /// </summary>
        private GridControl CreateLevelScaleGroup()
        {
            // Rows number the fields plus one. Row 0 holds the primary toggle, spanning both
            // columns, and label i sits at row i+1 beside field i.
            GridControl group = new GridControl(ResourceStrings.LevelGroupName(), levelInputs.Count + 1, 2);
            group.SetAutoWidth(0);
            group.SetControl(0, 0, PrimaryToggle);
            group.SetColumnSpan(0, 0, 2);
            basicControls.AddRange(new List<BaseControl>() { PrimaryToggle });
            for (int i = 0; i < levelInputs.Count; i++)
            {
                group.SetControl(i + 1, 0, levelLabels[i]);
                group.SetControl(i + 1, 1, levelInputs[i]);
                basicControls.AddRange(new List<BaseControl>() { levelLabels[i], levelInputs[i] });
            }
            // Only the first level row also joins the full list. In Full and FullAlt modes, one
            // level field remains visible, matching GetActiveLevelCount returning 1 there.
            fullControls.AddRange(new List<BaseControl>() { levelLabels[0], levelInputs[0] });
            GridControl group1 = new GridControl(ResourceStrings.ScaleGroupName(), scaleInputs.Count + 1, 2);
            group1.SetAutoWidth(0);
            group1.SetControl(0, 0, SecondaryToggle);
            group1.SetColumnSpan(0, 0, 2);
            basicControls.AddRange(new List<BaseControl>() { SecondaryToggle });
            for (int i = 0; i < scaleInputs.Count; i++)
            {
                group1.SetControl(i + 1, 0, scaleLabels[i]);
                group1.SetControl(i + 1, 1, scaleInputs[i]);
                basicControls.AddRange(new List<BaseControl>() { scaleLabels[i], scaleInputs[i] });
            }
            // The first scale row likewise stays visible in the full modes.
            fullControls.AddRange(new List<BaseControl>() { scaleLabels[0], scaleInputs[0] });
            // The three columns split 0.48, 0.04 and 0.48. The middle column gets no control, so
            // it acts as a gap between the level and scale halves.
            GridControl group2 = new GridControl(ResourceStrings.LevelScaleGroupName(), 1, 3);
            group2.SetControl(0, 0, group);
            group2.SetControl(0, 2, group1);
            group2.WidthRatios[0] = 0.48;
            group2.WidthRatios[1] = 0.04;
            group2.WidthRatios[2] = 0.48;
            return group2;
        }

        /// <summary>
        /// Группа выбора сегмента, видов и полей ограничений
        /// </summary>
        private GridControl CreateKindLimitGroup()
        {
            // The segment list fills column 0 across both rows. The two kind lists stack in column
            // 2, with the same empty middle column as a gap.
            GridControl kinds = new GridControl(ResourceStrings.KindGroupName(), 2, 3);
            kinds.SetControl(0, 0, ModeSelectSecondary);
            kinds.SetControl(0, 2, KindSelect);
            kinds.SetControl(1, 2, KindSelectSecondary);
            kinds.SetRowSpan(0, 0, 2);
            kinds.HeightRatios[0] = GridControl.AutoRatioValue;
            kinds.WidthRatios[0] = 0.48;
            kinds.WidthRatios[1] = 0.04;
            kinds.WidthRatios[2] = 0.48;
            // KindSelect is in the basic and full lists and KindSelectSecondary in the extended
            // list. The segment list is in none, so mode switches never hide it.
            basicControls.AddRange(new List<BaseControl>() { KindSelect });
            fullControls.AddRange(new List<BaseControl>() { KindSelect });
            extendedControls.AddRange(new List<BaseControl>() { KindSelectSecondary });
            // The left column holds limit fields 1, 2, 4 and 6. The right column holds 3, 5 and 7,
            // with row 2 left empty.
            GridControl leftLimits = new GridControl(ResourceStrings.LimitLeftGroupName(), 4, 2);
            leftLimits.SetControl(0, 0, limitLabel1);
            leftLimits.SetControl(0, 1, LimitInput1);
            leftLimits.SetControl(1, 0, limitLabel2);
            leftLimits.SetControl(1, 1, LimitInput2);
            leftLimits.SetControl(2, 0, limitLabel4);
            leftLimits.SetControl(2, 1, LimitInput4);
            leftLimits.SetControl(3, 0, limitLabel6);
            leftLimits.SetControl(3, 1, LimitInput6);
            leftLimits.WidthRatios[0] = GridControl.AutoRatioValue;
            GridControl rightLimits = new GridControl(ResourceStrings.LimitRightGroupName(), 4, 2);
            rightLimits.SetControl(0, 0, limitLabel3);
            rightLimits.SetControl(0, 1, LimitInput3);
            rightLimits.SetControl(1, 0, limitLabel5);
            rightLimits.SetControl(1, 1, LimitInput5);
            rightLimits.SetControl(3, 0, limitLabel7);
            rightLimits.SetControl(3, 1, LimitInput7);
            rightLimits.WidthRatios[0] = GridControl.AutoRatioValue;
            // Only the first two limit rows join visibility lists. Rows 3 to 7 stay visible in
            // every mode.
            basicControls.AddRange(new List<BaseControl>() { limitLabel1, LimitInput1 });
            fullControls.AddRange(new List<BaseControl>() { limitLabel1, LimitInput1 });
            extendedControls.AddRange(new List<BaseControl>() { limitLabel2, LimitInput2 });
            GridControl limits = new GridControl(ResourceStrings.LimitGroupName(), 1, 3);
            limits.SetControl(0, 0, leftLimits);
            limits.SetControl(0, 2, rightLimits);
            limits.WidthRatios[0] = 0.48;
            limits.WidthRatios[1] = 0.04;
            limits.WidthRatios[2] = 0.48;
            // The kind and limit grids get automatic heights, and a separator closes the group.
            GridControl group = new GridControl(ResourceStrings.KindLimitGroupName(), 3, 1);
            group.SetControl(0, 0, kinds);
            group.SetControl(1, 0, limits);
            group.SetControl(2, 0, new SeparatorControl());
            group.HeightRatios[0] = GridControl.AutoRatioValue;
            group.HeightRatios[1] = GridControl.AutoRatioValue;
            return group;
        }

        /// <summary>
        /// Информационная группа
        /// </summary>
        private GridControl CreateInfoGroup()
        {
            // Holds only the info label, which no visibility or lock logic changes.
            GridControl group = new GridControl(ResourceStrings.InfoGroupName(), 1, 1);
            group.SetControl(0, 0, infoLabel);
            return group;
        }

        /// <summary>
        /// Группа выбора способа
        /// </summary>
        private GridControl CreateModeGroup()
        {
            // The mode label and list sit above a separator. UpdateLockState disables both when
            // the model is locked.
            GridControl group = new GridControl(ResourceStrings.ModeGroupName(), 3, 1);
            group.SetControl(0, 0, modeLabel);
            group.SetControl(1, 0, ModeSelect);
            group.SetControl(2, 0, new SeparatorControl());
            return group;
        }

        /// <summary>
        /// Группа выбора количеств и шага
        /// </summary>
        private GridControl CreateTypeUnitGroup()
        {
            // Row count and spacing sit on the left, column count on the right. Spacing joins the
            // extended list, the other two the basic list.
            GridControl group = new GridControl(ResourceStrings.SecondaryGroupName(), 2, 2);
            group.SetControl(0, 0, typeSecondaryLabel);
            group.SetControl(0, 1, TypeSelectSecondary);
            group.SetControl(1, 0, unitSecondaryLabel);
            group.SetControl(1, 1, UnitSelectSecondary);
            group.SetAutoWidth(0);
            GridControl group1 = new GridControl(ResourceStrings.UnitGroupName(), 1, 2);
            group1.SetControl(0, 0, unitLabel);
            group1.SetControl(0, 1, UnitSelect);
            group1.SetAutoWidth(0);
            basicControls.AddRange(new List<BaseControl>() { typeSecondaryLabel, TypeSelectSecondary, unitLabel, UnitSelect });
            extendedControls.AddRange(new List<BaseControl>() { unitSecondaryLabel, UnitSelectSecondary });
            GridControl group2 = new GridControl(ResourceStrings.TypeUnitGroupName(), 1, 3);
            group2.SetControl(0, 0, group);
            group2.SetControl(0, 2, group1);
            group2.WidthRatios[0] = 0.48;
            group2.WidthRatios[1] = 0.04;
            group2.WidthRatios[2] = 0.48;
            return group2;
        }

        /// <summary>
        /// Группа выбора типа
        /// </summary>
        private GridControl CreateTypeGroup()
        {
            // A single full-width row holding the type drop-down, never hidden by mode switches.
            GridControl group = new GridControl(ResourceStrings.TypeGroupName(), 1, 1);
            group.SetControl(0, 0, TypeSelect);
            group.WidthRatios[0] = 1;
            return group;
        }

        /// <summary>
        /// Обработка изменения типа
        /// </summary>
        private void TypeSelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (!updating && TypeSelect.SelectedItem != null)
            {
                // The tag becomes the layout mode. ReloadParameter then rebuilds the option lists,
                // since they depend on that mode.
                model.Layout().SetMode((ModeOption.ModeKind)TypeSelect.SelectedItem.Tag);
                RefreshValues();
                ReloadParameter();
            }
        }

        /// <summary>
        /// Перезагрузка списков и состояния панели после смены типа
        /// </summary>
        public void ReloadParameter()
        {
            // The lists are rebuilt for the new mode first, and UpdateControlItems then reselects
            // them, possibly writing fallback values into the model. After that come the
            // common-entry recompute, the lock state, the ChangesApplied event and the visibility
            // update.
            this.ReloadUnitItems(model.Layout().GetMode());
            this.ReloadModeItems(model.Layout().GetMode());
            UpdateControlItems();
            UpdateAdditionalParamsVisibility();
            CopyFirstValuesToAll();
            UpdateLockState();
            OnChangesApplied();
            UpdateComponentsActivity();
        }

        /// <summary>
        /// Обновление доступности элементов в зависимости от блокировки
        /// </summary>
        private void UpdateLockState()
        {
            // The panel is read-only only when the model is both visible and locked. Checking the
            // lock toggle sets IsVisible to false, which makes even a locked model editable.
            if (model.IsVisible && model.IsLocked)
            {
                // AvailabilityChanged reports false in this branch and true in the other, before
                // any control is changed.
                AvailabilityChanged?.Invoke(this, false);
                modeLabel.IsEnabled = false;
                typeSecondaryLabel.IsEnabled = false;
                unitLabel.IsEnabled = false;
                unitSecondaryLabel.IsEnabled = false;
                noteLabel.IsEnabled = false;
                TypeSelect.IsEnabled = false;
                TypeSelect.HintText = ResourceStrings2.LockedHint();
                ModeSelect.IsEnabled = false;
                ModeSelect.HintText = ResourceStrings2.LockedHint();
                TypeSelectSecondary.IsEnabled = false;
                TypeSelectSecondary.HintText = ResourceStrings2.LockedHint();
                UnitSelect.IsEnabled = false;
                UnitSelect.HintText = ResourceStrings2.LockedHint();
                UnitSelectSecondary.IsEnabled = false;
                UnitSelectSecondary.HintText = ResourceStrings2.LockedHint();
                PrimaryToggle.IsEnabled = false;
                PrimaryToggle.HintText = ResourceStrings2.LockedHint();
                SecondaryToggle.IsEnabled = false;
                SecondaryToggle.HintText = ResourceStrings2.LockedHint();
                // On the common entry, and on the segment numbered Entry.Index + 1, the kind lists
                // stay locked. Other segments keep them editable. Example: Entry.Index 0 locks the
                // kind lists on segments 0 and 1 only.
                if (model.Offset == Entry.Index + 1 || model.Offset == 0)
                {
                    KindSelect.IsEnabled = false;
                    KindSelect.HintText = ResourceStrings2.LockedHint();
                    KindSelectSecondary.IsEnabled = false;
                    KindSelectSecondary.HintText = ResourceStrings2.LockedHint();
                }
                else
                {
                    KindSelect.IsEnabled = true;
                    KindSelect.HintText = ResourceStrings.CachedText004();
                    KindSelectSecondary.IsEnabled = true;
                    KindSelectSecondary.HintText = ResourceStrings.CachedText004();
                }
                // Active level and scale fields turn many-values on but are disabled. Fields
                // beyond the active count turn many-values off and get the locked hint.
                int levelCount = GetActiveLevelCount();
                int scaleCount = GetActiveScaleCount();
                for (int i = 0; i < levelCount; i++)
                {
                    levelLabels[i].IsEnabled = false;
                    FastenerEnumMappings.SetManyValuesState(levelInputs[i], true);
                    levelInputs[i].IsEnabled = false;
                    levelInputs[i].HintText = ResourceStrings2.LockedHint();
                }
                for (int i = 0; i < scaleCount; i++)
                {
                    scaleLabels[i].IsEnabled = false;
                    FastenerEnumMappings.SetManyValuesState(scaleInputs[i], true);
                    scaleInputs[i].IsEnabled = false;
                    scaleInputs[i].HintText = ResourceStrings2.LockedHint();
                }
                for (int i = levelCount; i < levelInputs.Count; i++)
                {
                    levelLabels[i].IsEnabled = false;
                    FastenerEnumMappings.SetManyValuesState(levelInputs[i], false);
                    levelInputs[i].HintText = ResourceStrings2.LockedHint();
                }
                for (int i = scaleCount; i < scaleInputs.Count; i++)
                {
                    scaleLabels[i].IsEnabled = false;
                    FastenerEnumMappings.SetManyValuesState(scaleInputs[i], false);
                    scaleInputs[i].HintText = ResourceStrings2.LockedHint();
                }
                // Limit labels and fields 1 to 5 are disabled with the locked hint. Fields 6 and 7
                // are not in these lists and keep their state.
                foreach (StaticTextControl label in limitLabels)
                {
                    label.IsEnabled = false;
                    label.HintText = ResourceStrings2.LockedHint();
                }
                foreach (NumericInputControl input in limitInputs)
                {
                    input.IsEnabled = false;
                    input.HintText = ResourceStrings2.LockedHint();
                }
            }
            else
            {
                AvailabilityChanged?.Invoke(this, true);
                modeLabel.IsEnabled = true;
                typeSecondaryLabel.IsEnabled = true;
                unitLabel.IsEnabled = true;
                unitSecondaryLabel.IsEnabled = true;
                noteLabel.IsEnabled = true;
                TypeSelect.IsEnabled = true;
                TypeSelect.HintText = ResourceStrings.CachedText004();
                ModeSelect.IsEnabled = true;
                ModeSelect.HintText = ResourceStrings.CachedText004();
                TypeSelectSecondary.IsEnabled = true;
                TypeSelectSecondary.HintText = ResourceStrings.CachedText004();
                UnitSelect.IsEnabled = true;
                UnitSelect.HintText = ResourceStrings.CachedText004();
                UnitSelectSecondary.IsEnabled = true;
                UnitSelectSecondary.HintText = ResourceStrings.CachedText004();
                PrimaryToggle.IsEnabled = true;
                PrimaryToggle.HintText = ResourceStrings.CachedText004();
                SecondaryToggle.IsEnabled = true;
                SecondaryToggle.HintText = ResourceStrings.CachedText004();
                KindSelect.IsEnabled = true;
                KindSelect.HintText = ResourceStrings.CachedText004();
                KindSelectSecondary.IsEnabled = true;
                KindSelectSecondary.HintText = ResourceStrings.CachedText004();
                int levelCount = GetActiveLevelCount();
                int scaleCount = GetActiveScaleCount();
                // && binds tighter than ||, so the toggle is disabled when RowCount is 2 or less,
                // or when at most one level is active while the box is checked. Example: RowCount
                // 5, Right alignment, Basic mode gives 4 active levels, so the toggle stays
                // enabled.
                if (levelCount <= 1 && PrimaryToggle.CheckState == CheckState.Checked || model.RowCount() <= 2)
                    PrimaryToggle.IsEnabled = false;
                else
                    PrimaryToggle.IsEnabled = true;
                for (int i = 0; i < levelCount; i++)
                {
                    levelLabels[i].IsEnabled = true;
                    FastenerEnumMappings.SetManyValuesState(levelInputs[i], true);
                    levelInputs[i].HintText = ResourceStrings.CachedText004();
                }
                for (int i = levelCount; i < levelInputs.Count; i++)
                {
                    levelLabels[i].IsEnabled = false;
                    FastenerEnumMappings.SetManyValuesState(levelInputs[i], false);
                    levelInputs[i].HintText = ResourceStrings.CachedText004();
                }
                // The secondary toggle follows the same rule, using the column count and the
                // active scale count.
                if (scaleCount <= 1 && SecondaryToggle.CheckState == CheckState.Checked || model.ColumnCount() <= 2)
                    SecondaryToggle.IsEnabled = false;
                else
                    SecondaryToggle.IsEnabled = true;
                for (int i = 0; i < scaleCount; i++)
                {
                    scaleLabels[i].IsEnabled = true;
                    FastenerEnumMappings.SetManyValuesState(scaleInputs[i], true);
                    scaleInputs[i].HintText = ResourceStrings.CachedText004();
                }
                for (int i = scaleCount; i < scaleInputs.Count; i++)
                {
                    scaleLabels[i].IsEnabled = false;
                    FastenerEnumMappings.SetManyValuesState(scaleInputs[i], false);
                    scaleInputs[i].HintText = ResourceStrings.CachedText004();
                }
                foreach (StaticTextControl label in limitLabels)
                {
                    label.IsEnabled = true;
                    label.HintText = ResourceStrings.CachedText004();
                }
                foreach (NumericInputControl input in limitInputs)
                {
                    input.IsEnabled = true;
                    input.HintText = ResourceStrings.CachedText004();
                }
            }
            // UpdateInputAvailability runs last and overrides per-mode details on top of this
            // general lock state.
            UpdateInputAvailability();
        }

        /// <summary>
        /// Количество активных полей масштабов
        /// </summary>
        private int GetActiveScaleCount()
        {
            // The count starts at ColumnCount - 1, becomes 1 for LeftAligned, 0 for one column or
            // fewer, and 1 in the full modes. Later checks win. Example: 4 columns with Right
            // alignment in Basic mode gives 3, while the same in Full mode gives 1.
            int count = model.ColumnCount() - 1;
            if (model.SecondaryMode() == Alignment.LeftAligned)
                count = 1;
            if (model.ColumnCount() <= 1)
                count = 0;
            if (model.Layout().GetMode() == ModeOption.ModeKind.Full || model.Layout().GetMode() == ModeOption.ModeKind.FullAlt)
                count = 1;
            return count;
        }

        /// <summary>
        /// Количество активных полей уровней
        /// </summary>
        private int GetActiveLevelCount()
        {
            // Same steps on rows: RowCount - 1, then 1 for LeftAligned, 0 for one row or fewer,
            // and 1 in Full or FullAlt, applied in that order.
            int count = model.RowCount() - 1;
            if (model.PrimaryMode() == Alignment.LeftAligned)
                count = 1;
            if (model.RowCount() <= 1)
                count = 0;
            if (model.Layout().GetMode() == ModeOption.ModeKind.Full || model.Layout().GetMode() == ModeOption.ModeKind.FullAlt)
                count = 1;
            return count;
        }

        /// <summary>
        /// Изменение видимости переключателя блокировки
        /// </summary>
        private void UpdateAdditionalParamsVisibility()
        {
            // The lock toggle is shown and enabled only for a locked model. model.IsEnabled
            // mirrors that choice in both branches.
            if (model.IsLocked)
            {
                TertiaryToggle.IsVisible = true;
                TertiaryToggle.IsEnabled = true;
                model.IsEnabled = true;
                return;
            }
            TertiaryToggle.IsVisible = false;
            TertiaryToggle.IsEnabled = false;
            model.IsEnabled = false;
        }

        /// <summary>
        /// Обновление доступности числовых полей по типу шаблона
        /// </summary>
        private void UpdateInputAvailability()
        {
            // This branch handles the editable case, when the model is not visible or not locked.
            // The later part handles the locked case and adjusts only limit fields 1 and 2.
            if (!model.IsVisible || !model.IsLocked)
            {
                int levelCount, scaleCount;
                if (model.Layout().GetMode() == ModeOption.ModeKind.Basic || model.Layout().GetMode() == ModeOption.ModeKind.Extended || model.Layout().GetMode() == ModeOption.ModeKind.Full || model.Layout().GetMode() == ModeOption.ModeKind.FullAlt)
                {
                    noteLabel.IsEnabled = true;
                    PrimaryToggle.IsEnabled = true;
                    SecondaryToggle.IsEnabled = true;
                    for (int i = 0; i < levelInputs.Count; i++)
                    {
                        levelLabels[i].IsEnabled = true;
                        levelInputs[i].IsEnabled = true;
                    }
                    for (int i = 0; i < scaleInputs.Count; i++)
                    {
                        scaleLabels[i].IsEnabled = true;
                        scaleInputs[i].IsEnabled = true;
                    }
                    // In Basic, Extended, Full and FullAlt, limit field 4 is off. Limit field 1 is
                    // off only when the current entry's face mode is CurrentVersion.
                    limitLabel4.IsEnabled = false;
                    LimitInput4.IsEnabled = false;
                    if (model.Items()[model.Offset].FaceMode == FastenerForm.CurrentVersion)
                    {
                        limitLabel1.IsEnabled = false;
                        LimitInput1.IsEnabled = false;
                    }
                    else
                    {
                        limitLabel1.IsEnabled = true;
                        LimitInput1.IsEnabled = true;
                    }
                }
                else if (model.Layout().GetMode() == ModeOption.ModeKind.ExtendedAlt)
                {
                    noteLabel.IsEnabled = false;
                    PrimaryToggle.IsEnabled = false;
                    SecondaryToggle.IsEnabled = false;
                    for (int i = 0; i < levelInputs.Count; i++)
                    {
                        levelLabels[i].IsEnabled = false;
                        levelInputs[i].IsEnabled = false;
                    }
                    for (int i = 0; i < scaleInputs.Count; i++)
                    {
                        scaleLabels[i].IsEnabled = false;
                        scaleInputs[i].IsEnabled = false;
                    }
                    // In ExtendedAlt, the level and scale grids and the note are off and field 4
                    // is on. Field 2 is off when the current entry's side mode is Center.
                    limitLabel4.IsEnabled = true;
                    LimitInput4.IsEnabled = true;
                    if (model.Items()[model.Offset].SideMode == Alignment2.Center)
                    {
                        limitLabel2.IsEnabled = false;
                        LimitInput2.IsEnabled = false;
                    }
                    else
                    {
                        limitLabel2.IsEnabled = true;
                        LimitInput2.IsEnabled = true;
                    }
                }
                // This is the same count formula as GetActiveLevelCount, written inline. The
                // toggle and many-values rules then match UpdateLockState's unlocked branch.
                levelCount = model.RowCount() - 1;
                if (model.PrimaryMode() == Alignment.LeftAligned)
                    levelCount = 1;
                if (model.RowCount() <= 1)
                    levelCount = 0;
                if (model.Layout().GetMode() == ModeOption.ModeKind.Full || model.Layout().GetMode() == ModeOption.ModeKind.FullAlt)
                    levelCount = 1;
                if (levelCount <= 1 && PrimaryToggle.CheckState == CheckState.Checked || model.RowCount() <= 2)
                    PrimaryToggle.IsEnabled = false;
                else
                    PrimaryToggle.IsEnabled = true;
                for (int i = 0; i < levelCount; i++)
                {
                    levelLabels[i].IsEnabled = true;
                    FastenerEnumMappings.SetManyValuesState(levelInputs[i], true);
                }
                for (int i = levelCount; i < levelInputs.Count; i++)
                {
                    levelLabels[i].IsEnabled = false;
                    FastenerEnumMappings.SetManyValuesState(levelInputs[i], false);
                }
                // The scale count uses the same formula as GetActiveScaleCount and the same toggle
                // rule.
                scaleCount = model.ColumnCount() - 1;
                if (model.SecondaryMode() == Alignment.LeftAligned)
                    scaleCount = 1;
                if (model.ColumnCount() <= 1)
                    scaleCount = 0;
                if (model.Layout().GetMode() == ModeOption.ModeKind.Full || model.Layout().GetMode() == ModeOption.ModeKind.FullAlt)
                    scaleCount = 1;
                if (scaleCount <= 1 && SecondaryToggle.CheckState == CheckState.Checked || model.ColumnCount() <= 2)
                    SecondaryToggle.IsEnabled = false;
                else
                    SecondaryToggle.IsEnabled = true;
                for (int i = 0; i < scaleCount; i++)
                {
                    scaleLabels[i].IsEnabled = true;
                    FastenerEnumMappings.SetManyValuesState(scaleInputs[i], true);
                }
                for (int i = scaleCount; i < scaleInputs.Count; i++)
                {
                    scaleLabels[i].IsEnabled = false;
                    FastenerEnumMappings.SetManyValuesState(scaleInputs[i], false);
                }
                return;
            }
            // Locked case: only the face-mode rule for field 1 is applied in these four modes, and
            // everything else UpdateLockState set is kept.
            if (model.Layout().GetMode() == ModeOption.ModeKind.Basic || model.Layout().GetMode() == ModeOption.ModeKind.Extended || model.Layout().GetMode() == ModeOption.ModeKind.Full || model.Layout().GetMode() == ModeOption.ModeKind.FullAlt)
            {
                if (model.Items()[model.Offset].FaceMode == FastenerForm.CurrentVersion)
                {
                    limitLabel1.IsEnabled = false;
                    LimitInput1.IsEnabled = false;
                    return;
                }
                limitLabel1.IsEnabled = true;
                LimitInput1.IsEnabled = true;
                return;
            }
            // In ExtendedAlt under a lock, only field 2 follows the side-mode rule. Other modes
            // leave the fields untouched.
            if (model.Layout().GetMode() == ModeOption.ModeKind.ExtendedAlt)
            {
                if (model.Items()[model.Offset].SideMode == Alignment2.Center)
                {
                    limitLabel2.IsEnabled = false;
                    LimitInput2.IsEnabled = false;
                    return;
                }
                limitLabel2.IsEnabled = true;
                LimitInput2.IsEnabled = true;
            }
        }

        /// <summary>
        /// Загрузка записи в панель
        /// </summary>
        /// <param name="record">Запись</param>
        public void LoadEntry(SlotRecord record)
        {
            if (record != null)
            {
                // A null record is ignored. Otherwise Source and Entry are set first, so
                // ReloadModeItems and UpdateLockState see the record's panel mode and index.
                source = record.Mode;
                this.Entry = record;
                // The model is filled from the record unit's source data at the record's index,
                // before the common entry is recomputed from the loaded segments.
                FragmentMath.ApplyOperationParameters(record.Unit.GetSourceData(), model, record.Index);
                CopyFirstValuesToAll();
                // The refresh, lock and visibility steps then run, and both ChangesApplied and
                // ParameterChanged are raised, in that order.
                ReloadParameter();
                RefreshValues();
                UpdateLockState();
                UpdateAdditionalParamsVisibility();
                OnChangesApplied();
                OnParameterChanged();
            }
        }

        /// <summary>
        /// Генерация события применения изменений
        /// </summary>
        private void OnChangesApplied()
        {
            // The null-conditional call makes raising the event a no-op when no handler is
            // attached. The dialog is the sender and the arguments are empty, as in the other On
            // methods.
            ChangesApplied?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Генерация события получения фокуса полем
        /// </summary>
        private void OnInputFocused()
        {
            InputFocused?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Генерация события получения фокуса полем ограничения
        /// </summary>
        private void OnInputBlurred()
        {
            InputBlurred?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Генерация события изменения параметра
        /// </summary>
        private void OnParameterChanged()
        {
            ParameterChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Генерация события изменения блокировки
        /// </summary>
        private void OnStateValidated()
        {
            StateValidated?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Генерация события выбора сегмента
        /// </summary>
        private void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new EventArgs());
        }
    }
}
