/*
 * Holds the settings of a row-and-column pattern: a header, a list of item settings, per-row and
 * per-column parameter values with their counts, a geometry state, a layout mode, two alignment
 * modes, a scale and a current row/column cursor. Every instance starts in Initialize, which sets
 * defaults and then calls EnsureDefaults to fill empty lists. AppendNodeContent runs Initialize
 * again and then overwrites fields from the child nodes of an XML element, in one of two formats
 * chosen by its version attribute. AppendElement writes the same data back as one element. The row
 * and column value lists are shared state: the alignment-mode setters rewrite them in place, and
 * the XML reader fills them by index.
 */
using App.Dialogs;
using App.Model.Processing;
using App.Ranges;
using Dimensioning.Display;
using Localization2;
using Paths;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using TModel = TFlex.Model;
namespace Dimensioning
{
    /// <summary>
    /// Настройки шаблона.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public class PatternSettings : IXmlWriter
    {
        /// <summary>
        /// Set to true only inside AppendNodeContent: when the stored version differs from
        /// VersionNumber, or when a read item reports IsChanged. Nothing in this class sets it back
        /// to false, and Initialize leaves it alone, so once set it stays set for the life of the
        /// instance.
        /// </summary>
        bool _hasChanges;
        private ModeOption _layout;
        private ViewController _geometry;
        private Guid _itemId;
        /// <summary>
        /// Besides being written to XML, this count bounds the LeftAligned copy in PrimaryMode,
        /// which touches only indices 1 through _rowCount - 2 of _rowValues.
        /// </summary>
        private int _rowCount;
        private int _columnCount;
        private global::App.Dialogs.Alignment _primaryMode;
        private global::App.Dialogs.Alignment _secondaryMode;
        /// <summary>
        /// EnsureDefaults fills this list with seven entries when it is empty. The XML reader
        /// assigns into it by index rather than appending, so its length caps how many row values a
        /// stored element can supply.
        /// </summary>
        private List<TModel.Parameter> _rowValues;
        private List<TModel.Parameter> _columnValues;
        private FragmentSettings _header;
        /// <summary>
        /// EnsureDefaults fills this list with four default entries. The reader replaces entries by
        /// position, so this length is the most items a stored element can hold.
        /// </summary>
        private List<DimensionSettings> _items;
        private TModel.Parameter _baseValue;
        private int _rowIndex;
        private int _rowLimit;
        private int _columnIndex;
        private int _spacing;
        private int _offset;
        /// <summary>
        /// Initialize does not assign _style or _markers, so both stay null until set through Style
        /// and Markers. The XML methods neither read nor write them.
        /// </summary>
        private RangeSettings _style;
        private List<DisplayOptions> _markers;
        private TModel.Parameter _scale;
        private bool _isVisible;
        private bool _isLocked;
        private bool _isEnabled;
        /// <summary>
        /// [Получить] Признак наличия изменений.
        /// </summary>
        public bool HasChanges()
        {
            return _hasChanges;
        }
        /// <summary>
        /// [Получить] Заголовок.
        /// </summary>
        public FragmentSettings Header()
        {
            return _header;
        }
        /// <summary>
        /// [Установить] Заголовок.
        /// </summary>
        /// <param name="value">Заголовок.</param>
        public void Header(FragmentSettings value)
        {
            // NextRow, PreviousRow and AppendElement dereference the header without a null check,
            // so passing null here makes those calls throw NullReferenceException.
            _header = value;
        }
        /// <summary>
        /// [Получить] Перечень элементов.
        /// </summary>
        public List<DimensionSettings> Items()
        {
            return _items;
        }
        /// <summary>
        /// [Установить] Перечень элементов.
        /// </summary>
        /// <param name="value">Перечень элементов.</param>
        public void Items(List<DimensionSettings> value)
        {
            // The list set here must have at least as many entries as the stored items that will
            // be read into it by position. EnsureDefaults refills it only when it is null or
            // empty.
            _items = value;
        }
        /// <summary>
        /// [Получить] Базовое значение.
        /// </summary>
        public TModel.Parameter BaseValue()
        {
            return _baseValue;
        }
        /// <summary>
        /// [Установить] Базовое значение.
        /// </summary>
        /// <param name="value">Параметр с базовым значением.</param>
        public void BaseValue(TModel.Parameter value)
        {
            _baseValue = value;
        }
        /// <summary>
        /// Индекс строки.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int RowIndex
        {
            // RowIndex, RowLimit and ColumnIndex are only stored here. Initialize resets them to
            // zero, while CopyFrom and both XML methods leave them out.
            get => _rowIndex;
            set => _rowIndex = value;
        }
        /// <summary>
        /// Предел строк.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int RowLimit
        {
            get => _rowLimit;
            set => _rowLimit = value;
        }
        /// <summary>
        /// Индекс столбца.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ColumnIndex
        {
            get => _columnIndex;
            set => _columnIndex = value;
        }
        /// <summary>
        /// [Получить] Геометрия.
        /// </summary>
        public ViewController Geometry()
        {
            // The reader sets State on the object returned here, so reading depends on _geometry
            // being non-null, which Initialize ensures just before any node is read.
            return _geometry;
        }
        /// <summary>
        /// [Установить] Геометрия.
        /// </summary>
        /// <param name="value">Геометрия.</param>
        public void Geometry(ViewController value)
        {
            _geometry = value;
        }
        /// <summary>
        /// [Получить] Идентификатор.
        /// </summary>
        public Guid ItemId()
        {
            return _itemId;
        }
        /// <summary>
        /// [Установить] Идентификатор.
        /// </summary>
        /// <param name="value">Идентификатор.</param>
        public void ItemId(Guid value)
        {
            _itemId = value;
        }
        /// <summary>
        /// [Получить] Число строк.
        /// </summary>
        public int RowCount()
        {
            return _rowCount;
        }
        /// <summary>
        /// [Установить] Число строк.
        /// </summary>
        /// <param name="value">Число строк.</param>
        public void RowCount(int value)
        {
            // Stores the count without resizing _rowValues. With the seven default values, a
            // RowCount of up to 8 keeps the LeftAligned copy inside the list (indices 1 to 6). A
            // RowCount of 9 makes it reach index 7, where the List indexer throws
            // ArgumentOutOfRangeException.
            _rowCount = value;
        }
        /// <summary>
        /// [Получить] Число столбцов.
        /// </summary>
        public int ColumnCount()
        {
            return _columnCount;
        }
        /// <summary>
        /// [Установить] Число столбцов.
        /// </summary>
        /// <param name="value">Число столбцов.</param>
        public void ColumnCount(int value)
        {
            // Same rule as RowCount, against _columnValues and the LeftAligned copy in
            // SecondaryMode.
            _columnCount = value;
        }
        /// <summary>
        /// [Получить] Шаг.
        /// </summary>
        public int Spacing()
        {
            return _spacing;
        }
        /// <summary>
        /// [Установить] Шаг.
        /// </summary>
        /// <param name="value">Шаг.</param>
        public void Spacing(int value)
        {
            // Initialize sets this to 3. It is written and read as a plain integer.
            _spacing = value;
        }
        /// <summary>
        /// [Получить] Перечень значений строк.
        /// </summary>
        public List<TModel.Parameter> RowValues()
        {
            return _rowValues;
        }
        /// <summary>
        /// [Установить] Перечень значений строк.
        /// </summary>
        /// <param name="value">Перечень значений строк.</param>
        public void RowValues(List<TModel.Parameter> value)
        {
            _rowValues = value;
        }
        /// <summary>
        /// [Получить] Перечень значений столбцов.
        /// </summary>
        public List<TModel.Parameter> ColumnValues()
        {
            return _columnValues;
        }
        /// <summary>
        /// [Установить] Перечень значений столбцов.
        /// </summary>
        /// <param name="value">Перечень значений столбцов.</param>
        public void ColumnValues(List<TModel.Parameter> value)
        {
            _columnValues = value;
        }
        /// <summary>
        /// [Получить] Компоновка.
        /// </summary>
        public ModeOption Layout()
        {
            // Both readers call SetMode on the object returned here. Text that matches no listed
            // mode leaves its current mode unchanged.
            return _layout;
        }
        /// <summary>
        /// [Установить] Компоновка.
        /// </summary>
        /// <param name="value">Компоновка.</param>
        public void Layout(ModeOption value)
        {
            _layout = value;
        }
        /// <summary>
        /// Смещение.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Offset
        {
            // Initialize resets Offset and CopyFrom copies it, but AppendElement never writes it.
            // XmlIgnore affects only XmlSerializer, not the hand-written XML methods of this
            // class, which skip every XmlIgnore member.
            get => _offset;
            set => _offset = value;
        }
        /// <summary>
        /// Стиль.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RangeSettings Style
        {
            get => _style;
            set => _style = value;
        }
        /// <summary>
        /// Перечень маркеров.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<DisplayOptions> Markers
        {
            get => _markers;
            set => _markers = value;
        }
        /// <summary>
        /// [Получить] Основной режим выравнивания.
        /// </summary>
        public global::App.Dialogs.Alignment PrimaryMode()
        {
            return _primaryMode;
        }
        /// <summary>
        /// [Установить] Основной режим выравнивания.
        /// </summary>
        /// <param name="value">Режим выравнивания.</param>
        public void PrimaryMode(global::App.Dialogs.Alignment value)
        {
            // The mode is stored before any copying, so PrimaryMode() already reports the new
            // value. Only LeftAligned changes the row values; any other value is just stored.
            _primaryMode = value;
            if (_primaryMode == global::App.Dialogs.Alignment.LeftAligned)
            {
                // Copies element 0 over indices 1 through RowCount - 2, leaving the last row
                // untouched: with RowCount 4 and values a,b,c,d the list becomes a,a,a,d. With
                // RowCount 2 or less the loop body never runs, which is why Initialize can call
                // this while the list is still empty.
                for (int i = 1; i < this.RowCount() - 1; i++)
                {
                    this.RowValues()[i] = this.RowValues()[0];
                }
            }
        }
        /// <summary>
        /// [Получить] Дополнительный режим выравнивания.
        /// </summary>
        public global::App.Dialogs.Alignment SecondaryMode()
        {
            return _secondaryMode;
        }
        /// <summary>
        /// [Установить] Дополнительный режим выравнивания.
        /// </summary>
        /// <param name="value">Режим выравнивания.</param>
        public void SecondaryMode(global::App.Dialogs.Alignment value)
        {
            // Mirrors PrimaryMode for columns: LeftAligned copies ColumnValues()[0] over indices 1
            // through ColumnCount - 2, so ColumnCount 3 rewrites only index 1.
            _secondaryMode = value;
            if (_secondaryMode == global::App.Dialogs.Alignment.LeftAligned)
            {
                for (int i = 1; i < this.ColumnCount() - 1; i++)
                {
                    this.ColumnValues()[i] = this.ColumnValues()[0];
                }
            }
        }
        /// <summary>
        /// [Получить] Масштаб.
        /// </summary>
        public TModel.Parameter Scale()
        {
            return _scale;
        }
        /// <summary>
        /// [Установить] Масштаб.
        /// </summary>
        /// <param name="value">Параметр с масштабом.</param>
        public void Scale(TModel.Parameter value)
        {
            // Initialize sets the scale to 100. AppendElement writes its Value in invariant
            // culture.
            _scale = value;
        }
        /// <summary>
        /// Текущая строка.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int RowPosition
        {
            // This cursor is moved only by NextRow, PreviousRow and ResetPosition. Nothing checks
            // it against RowCount, so it can go below zero or past the count.
            get;
            private set;
        }
        /// <summary>
        /// Текущий столбец.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ColumnPosition
        {
            get;
            private set;
        }
        /// <summary>
        /// Ширина.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Width
        {
            // Within this class, Width and Height are assigned only by Initialize (0.0) and
            // CopyFrom. Neither is written to XML.
            get;
            internal set;
        }
        /// <summary>
        /// Высота.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Height
        {
            get;
            internal set;
        }
        /// <summary>
        /// Размещение.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public PlacementKind Alignment
        {
            // Inside this class the simple name Alignment refers to this PlacementKind property.
            // That is why the alignment-mode members spell out the fully qualified
            // App.Dialogs.Alignment type.
            get;
            internal set;
        }
        /// <summary>
        /// Образец.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public PatternKind Pattern
        {
            get;
            internal set;
        }
        /// <summary>
        /// Направление вида.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ViewKind Direction
        {
            get;
            internal set;
        }
        /// <summary>
        /// Режим закрашивания.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ShadeMode Mode
        {
            get;
            internal set;
        }
        /// <summary>
        /// Признак видимости.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsVisible
        {
            // Initialize makes the instance visible, unlocked and not enabled. CopyFrom and the
            // XML methods carry none of these three flags.
            get => _isVisible;
            set => _isVisible = value;
        }
        /// <summary>
        /// Признак блокировки.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsLocked
        {
            get => _isLocked;
            set => _isLocked = value;
        }
        /// <summary>
        /// Признак доступности.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsEnabled
        {
            get => _isEnabled;
            set => _isEnabled = value;
        }
        /// <summary>
        /// Backs AddChanged and RemoveChanged. No setter or reader in this class raises it; it
        /// fires only when a caller invokes OnChanged or RaiseChanged.
        /// </summary>
        private EventHandler _changed;
        /// <summary>
        /// Добавляет обработчик события.
        /// </summary>
        /// <param name="ev">Обработчик события.</param>
        public void AddChanged(EventHandler ev)
            => _changed += ev;
        /// <summary>
        /// Удаляет обработчик события.
        /// </summary>
        /// <param name="ev">Обработчик события.</param>
        public void RemoveChanged(EventHandler ev)
            => _changed -= ev;
        /// <summary>
        /// Оповещает об изменении.
        /// </summary>
        public void OnChanged()
            => _changed?.Invoke(this, new EventArgs());
        /// <summary>
        /// Оповещает об изменении.
        /// </summary>
        public void RaiseChanged()
            => _changed?.Invoke(this, new EventArgs());
        /// <summary>
        /// Переходит к следующей строке.
        /// </summary>
        public void NextRow()
        {
            // The header is told the position after the increment: two NextRow calls from zero
            // pass 1 and then 2. This requires a non-null header.
            RowPosition++;
            this.Header().SetSpecificationEntryCount(RowPosition);
        }
        /// <summary>
        /// Переходит к следующему столбцу.
        /// </summary>
        public void NextColumn()
        {
            // Unlike the row moves, column moves do not notify the header.
            ColumnPosition++;
        }
        /// <summary>
        /// Переходит к предыдущей строке.
        /// </summary>
        public void PreviousRow()
        {
            // There is no lower bound: from position 0 this passes -1 to the header.
            RowPosition--;
            this.Header().SetSpecificationEntryCount(RowPosition);
        }
        /// <summary>
        /// Переходит к предыдущему столбцу.
        /// </summary>
        public void PreviousColumn()
        {
            ColumnPosition--;
        }
        /// <summary>
        /// Сброс текущей позиции.
        /// </summary>
        public void ResetPosition()
        {
            // Both cursors are zeroed through their private setters without notifying the header,
            // which keeps whatever count the last NextRow or PreviousRow passed.
            ColumnPosition = 0;
            RowPosition = 0;
        }
        /// <summary>
        /// AppendElement writes this as the version attribute, and AppendNodeContent compares the
        /// attribute against it; a mismatch marks the instance as changed.
        /// </summary>
        int VersionNumber = 1;
        /// <summary>
        /// Конструктор.
        /// </summary>
        public PatternSettings()
        {
            // Because every instance goes through Initialize, the lists and sub-objects are
            // non-null right after construction.
            this.Initialize();
        }
        /// <summary>
        /// Формирует исходные данные.
        /// </summary>
        private void Initialize()
        {
            // Resets the fields to defaults. AppendNodeContent calls this again, so a reload
            // starts from the same state instead of mixing with earlier values.
            Header(new FragmentSettings());
            Items(new List<DimensionSettings>());
            _geometry = new ViewController();
            _itemId = new Guid(StandardDesignations.ThirdStandardText);
            BaseValue(new TModel.Parameter(0));
            Offset = 0;
            _layout = new ModeOption();
            // The counts must be set before PrimaryMode and SecondaryMode below. With 2, their
            // copy loops run from 1 while i < 1, which is never, so the still-empty lists are not
            // indexed.
            _rowCount = 2;
            _columnCount = 2;
            Spacing(3);
            // Both lists start empty here and receive their default entries only from
            // EnsureDefaults at the end of this method.
            _rowValues = new List<TModel.Parameter>();
            _columnValues = new List<TModel.Parameter>();
            Scale(new TModel.Parameter(100));
            PrimaryMode(global::App.Dialogs.Alignment.LeftAligned);
            SecondaryMode(global::App.Dialogs.Alignment.LeftAligned);
            RowPosition = 0;
            ColumnPosition = 0;
            Width = 0.0;
            Height = 0.0;
            RowIndex = 0;
            RowLimit = 0;
            ColumnIndex = 0;
            Alignment = PlacementKind.Standard;
            Pattern = PatternKind.Standard;
            Direction = ViewKind.Top;
            Mode = ShadeMode.Full;
            IsVisible = true;
            IsLocked = false;
            IsEnabled = false;
            // Runs last so it sees the fresh empty lists and fills them: four items, seven row
            // values and seven column values.
            EnsureDefaults();
        }
        /// <summary>
        /// Заполняет пустые перечни значениями по умолчанию.
        /// </summary>
        public void EnsureDefaults()
        {
            // Only null or empty lists are touched. A list with even one entry is left as it is
            // and is not padded to the default length.
            if (Items() == null)
            {
                Items(new List<DimensionSettings>());
            }
            if (Items().Count == 0)
            {
                Items().Add(new DimensionSettings());
                Items().Add(new DimensionSettings());
                Items().Add(new DimensionSettings());
                Items().Add(new DimensionSettings());
            }
            if (_rowValues == null)
            {
                _rowValues = new List<TModel.Parameter>();
            }
            if (_rowValues.Count == 0)
            {
                // Seven row values of 50 each. Because the readers assign by index, this count is
                // the most row values a stored element can supply.
                _rowValues.Add(new TModel.Parameter(50));
                _rowValues.Add(new TModel.Parameter(50));
                _rowValues.Add(new TModel.Parameter(50));
                _rowValues.Add(new TModel.Parameter(50));
                _rowValues.Add(new TModel.Parameter(50));
                _rowValues.Add(new TModel.Parameter(50));
                _rowValues.Add(new TModel.Parameter(50));
            }
            if (_columnValues == null)
            {
                _columnValues = new List<TModel.Parameter>();
            }
            if (_columnValues.Count == 0)
            {
                // Seven column values of 50 each, with the same by-index limit for stored column
                // values.
                _columnValues.Add(new TModel.Parameter(50));
                _columnValues.Add(new TModel.Parameter(50));
                _columnValues.Add(new TModel.Parameter(50));
                _columnValues.Add(new TModel.Parameter(50));
                _columnValues.Add(new TModel.Parameter(50));
                _columnValues.Add(new TModel.Parameter(50));
                _columnValues.Add(new TModel.Parameter(50));
            }
        }
        /// <summary>
        /// Копирует настройки из другого экземпляра.
        /// </summary>
        /// <param name="source">Источник настроек.</param>
        public void CopyFrom(PatternSettings source)
        {
            // A null source is ignored and leaves this instance unchanged.
            if (source != null)
            {
                Header(source.Header());
                // Assigning the lists shares the source's List instances rather than copying them,
                // so later edits to items, row values or column values through either object are
                // seen by both.
                Items(source.Items());
                _geometry = source.Geometry();
                _itemId = source.ItemId();
                BaseValue(source.BaseValue());
                Offset = source.Offset;
                _layout = source.Layout();
                _rowCount = source.RowCount();
                _columnCount = source.ColumnCount();
                Spacing(source.Spacing());
                _rowValues = source.RowValues();
                _columnValues = source.ColumnValues();
                Scale(source.Scale());
                // The mode setters run after the lists and counts are taken over. A LeftAligned
                // mode therefore rewrites the shared lists, changing the source's values as well.
                PrimaryMode(source.PrimaryMode());
                SecondaryMode(source.SecondaryMode());
                // RowIndex, RowLimit, ColumnIndex, the cursors, Style, Markers, Alignment,
                // Pattern, Direction, Mode, the three flags, _hasChanges and the subscribers are
                // not copied. They keep this instance's values.
                Width = source.Width;
                Height = source.Height;
            }
        }
        /// <summary>
        /// Выполняет чтение параметров из XML-узла.
        /// </summary>
        /// <param name="XmlRoot">Корневой узел XML-дерева.</param>
        public void AppendNodeContent(XmlNode XmlRoot)
        {
            // Starting from Initialize means anything absent from the XML keeps its default, and
            // the by-index writes below find lists already sized by EnsureDefaults.
            Initialize();
            // This value survives when the version attribute is missing. GetNamedItem then returns
            // null, reading Value throws, and the empty catch swallows the exception.
            string sVer = ResourceStrings.CachedText004();
            try
            {
                sVer = XmlRoot.Attributes.GetNamedItem(ResourceStrings.VersionAttributeName()).Value;
            }
            catch { }
            // Any version other than "1", including the missing-attribute default, marks the
            // instance as changed, even when a branch below can still read it.
            if (sVer != VersionNumber.ToString())
            {
                _hasChanges = true;
            }
            IEnumerator ie = XmlRoot.ChildNodes.GetEnumerator();
            // Empty or VersionText selects the main format and AlternateVersionText selects the
            // alternate one. Any other version reads no child node at all, leaving the Initialize
            // defaults with _hasChanges already true.
            if (sVer == string.Empty || sVer == ResourceStrings.VersionText())
            {
                #region Основной формат
                while (ie.MoveNext())
                {
                    // i is declared inside the loop, so each list-valued element starts filling
                    // from index 0.
                    int i = 0;
                    XmlNode Nd = (XmlNode)ie.Current;
                    string name = Nd.Name;
                    if (name == ResourceStrings.LookupString4200())
                    {
                        FragmentSettings header = new FragmentSettings();
                        header.AppendNodeContent(Nd);
                        Header(header);
                    }
                    else if (name == ResourceStrings.LookupString4190())
                    {
                        // The n-th child overwrites Items()[n]. A fifth child against the four
                        // default entries throws ArgumentOutOfRangeException, while fewer children
                        // leave the remaining defaults in place.
                        foreach (XmlNode Nd1 in Nd)
                        {
                            DimensionSettings OpenClass = new DimensionSettings();
                            OpenClass.AppendNodeContent(Nd1);
                            this.Items()[i] = OpenClass;
                            i++;
                            if (OpenClass.IsChanged)
                            {
                                _hasChanges = true;
                            }
                        }
                    }
                    else if (name == ResourceStrings.LookupString4191())
                    {
                        // The state is matched against enum names. In this format any unknown text
                        // falls back to Ребра, whereas the alternate format leaves the current
                        // state.
                        if (Nd.InnerText == DisplayState.Кольца.ToString())
                        {
                            Geometry().State = DisplayState.Кольца;
                        }
                        else if (Nd.InnerText == DisplayState.Ребра.ToString())
                        {
                            Geometry().State = DisplayState.Ребра;
                        }
                        else if (Nd.InnerText == DisplayState.Стержни.ToString())
                        {
                            Geometry().State = DisplayState.Стержни;
                        }
                        else
                        {
                            Geometry().State = DisplayState.Ребра;
                        }
                    }
                    else if (name == ResourceStrings.LookupString4192())
                    {
                        // Guid.Parse and the number parsers below sit outside the try, so
                        // malformed text throws out of the method and leaves the instance partly
                        // loaded.
                        ItemId(Guid.Parse(Nd.InnerText));
                    }
                    else if (name == ResourceStrings.BaseValueNodeName())
                    {
                        // NumberStyles.Any with the invariant culture reads "1,250.5" as 1250.5; a
                        // comma is only ever taken as a group separator.
                        BaseValue(new TModel.Parameter(double.Parse(Nd.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
                    }
                    else if (name == ResourceStrings.LookupString4193())
                    {
                        // This format reads the layout from the node's first child and recognizes
                        // only ExtendedAlt, Basic, Extended and None. Full and FullAlt, like any
                        // other text, leave the layout unchanged.
                        if (Nd.FirstChild.InnerText == ModeOption.ModeKind.ExtendedAlt.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.ExtendedAlt);
                        }
                        else if (Nd.FirstChild.InnerText == ModeOption.ModeKind.Basic.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.Basic);
                        }
                        else if (Nd.FirstChild.InnerText == ModeOption.ModeKind.Extended.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.Extended);
                        }
                        else if (Nd.FirstChild.InnerText == ModeOption.ModeKind.None.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.None);
                        }
                    }
                    else if (name == ResourceStrings.LookupString4194())
                    {
                        // The counts are stored without resizing the value lists; see RowCount for
                        // the limit this puts on LeftAligned.
                        RowCount(int.Parse(Nd.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (name == ResourceStrings.LookupString4195())
                    {
                        ColumnCount(int.Parse(Nd.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (name == ResourceStrings.LookupString4196())
                    {
                        Spacing(int.Parse(Nd.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (name == ResourceStrings.RowValuesNodeName())
                    {
                        i = 0;
                        foreach (XmlNode Nd1 in Nd)
                        {
                            // Each value is taken from the first child of a value element. For an
                            // element written by AppendElement that child is its text node, so the
                            // text equals the element's InnerText. An eighth value element exceeds
                            // the seven default entries and throws.
                            RowValues()[i] = new TModel.Parameter(double.Parse(Nd1.FirstChild.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                            i++;
                        }
                    }
                    else if (name == ResourceStrings.ColumnValuesNodeName())
                    {
                        i = 0;
                        foreach (XmlNode Nd1 in Nd)
                        {
                            ColumnValues()[i] = new TModel.Parameter(double.Parse(Nd1.FirstChild.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                            i++;
                        }
                    }
                    else if (name == ResourceStrings.LookupString4197())
                    {
                        // Like the layout, the scale is read from the first child node rather than
                        // from the element's own InnerText.
                        Scale(new TModel.Parameter(double.Parse(Nd.FirstChild.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
                    }
                    else if (name == ResourceStrings.LookupString4198())
                    {
                        // Only Left, LeftAligned and Right are recognized; other text keeps the
                        // current mode. A LeftAligned element found after the row values rewrites
                        // them, while row values read after it overwrite the copy.
                        if (Nd.InnerText == global::App.Dialogs.Alignment.Left.ToString())
                        {
                            PrimaryMode(global::App.Dialogs.Alignment.Left);
                        }
                        else if (Nd.InnerText == global::App.Dialogs.Alignment.LeftAligned.ToString())
                        {
                            PrimaryMode(global::App.Dialogs.Alignment.LeftAligned);
                        }
                        else if (Nd.InnerText == global::App.Dialogs.Alignment.Right.ToString())
                        {
                            PrimaryMode(global::App.Dialogs.Alignment.Right);
                        }
                    }
                    else if (name == ResourceStrings.LookupString4199())
                    {
                        // Same recognition and ordering rule as the primary mode, applied to
                        // column values.
                        if (Nd.InnerText == global::App.Dialogs.Alignment.Left.ToString())
                        {
                            SecondaryMode(global::App.Dialogs.Alignment.Left);
                        }
                        else if (Nd.InnerText == global::App.Dialogs.Alignment.LeftAligned.ToString())
                        {
                            SecondaryMode(global::App.Dialogs.Alignment.LeftAligned);
                        }
                        else if (Nd.InnerText == global::App.Dialogs.Alignment.Right.ToString())
                        {
                            SecondaryMode(global::App.Dialogs.Alignment.Right);
                        }
                    }
                }
                #endregion
            }
            else if (sVer == ResourceStrings.AlternateVersionText())
            {
                #region Альтернативный формат
                // Differs from the main format in several ways: the header node name, a
                // FragmentMath call after items, no geometry fallback, two more layout modes, and
                // values and scale read from InnerText directly.
                while (ie.MoveNext())
                {
                    int i = 0;
                    XmlNode Nd = (XmlNode)ie.Current;
                    string name = Nd.Name;
                    if (name == ResourceStrings.HeaderNodeName())
                    {
                        FragmentSettings header = new FragmentSettings();
                        header.AppendNodeContent(Nd);
                        Header(header);
                    }
                    else if (name == ResourceStrings.LookupString4190())
                    {
                        foreach (XmlNode Nd1 in Nd)
                        {
                            DimensionSettings OpenClass = new DimensionSettings();
                            OpenClass.AppendNodeContent(Nd1);
                            this.Items()[i] = OpenClass;
                            i++;
                            if (OpenClass.IsChanged)
                            {
                                _hasChanges = true;
                            }
                        }
                        // Called with this instance once every item in the node is loaded. It
                        // therefore sees the new items, but not any counts, values or modes that
                        // follow later in the node.
                        FragmentMath.CopyValuesToSegments(this);
                    }
                    else if (name == ResourceStrings.LookupString4191())
                    {
                        // Unlike the main format, unknown state text here leaves the state set by
                        // Initialize.
                        if (Nd.InnerText == DisplayState.Кольца.ToString())
                        {
                            Geometry().State = DisplayState.Кольца;
                        }
                        else if (Nd.InnerText == DisplayState.Ребра.ToString())
                        {
                            Geometry().State = DisplayState.Ребра;
                        }
                        else if (Nd.InnerText == DisplayState.Стержни.ToString())
                        {
                            Geometry().State = DisplayState.Стержни;
                        }
                    }
                    else if (name == ResourceStrings.LookupString4192())
                    {
                        ItemId(Guid.Parse(Nd.InnerText));
                    }
                    else if (name == ResourceStrings.BaseValueNodeName())
                    {
                        BaseValue(new TModel.Parameter(double.Parse(Nd.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
                    }
                    else if (name == ResourceStrings.LookupString4193())
                    {
                        // This format reads the element's own InnerText and also accepts Full and
                        // FullAlt, six modes in all.
                        if (Nd.InnerText == ModeOption.ModeKind.ExtendedAlt.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.ExtendedAlt);
                        }
                        else if (Nd.InnerText == ModeOption.ModeKind.Basic.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.Basic);
                        }
                        else if (Nd.InnerText == ModeOption.ModeKind.Extended.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.Extended);
                        }
                        else if (Nd.InnerText == ModeOption.ModeKind.Full.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.Full);
                        }
                        else if (Nd.InnerText == ModeOption.ModeKind.FullAlt.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.FullAlt);
                        }
                        else if (Nd.InnerText == ModeOption.ModeKind.None.ToString())
                        {
                            Layout().SetMode(ModeOption.ModeKind.None);
                        }
                    }
                    else if (name == ResourceStrings.LookupString4194())
                    {
                        RowCount(int.Parse(Nd.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (name == ResourceStrings.LookupString4195())
                    {
                        ColumnCount(int.Parse(Nd.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (name == ResourceStrings.LookupString4196())
                    {
                        Spacing(int.Parse(Nd.InnerText, CultureInfo.InvariantCulture));
                    }
                    else if (name == ResourceStrings.RowValuesNodeName())
                    {
                        i = 0;
                        foreach (XmlNode Nd1 in Nd)
                        {
                            // Reads the value element's own InnerText, which for a text-only
                            // element matches what the main format gets from its first child.
                            RowValues()[i] = new TModel.Parameter(double.Parse(Nd1.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                            i++;
                        }
                    }
                    else if (name == ResourceStrings.ColumnValuesNodeName())
                    {
                        i = 0;
                        foreach (XmlNode Nd1 in Nd)
                        {
                            ColumnValues()[i] = new TModel.Parameter(double.Parse(Nd1.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                            i++;
                        }
                    }
                    else if (name == ResourceStrings.LookupString4197())
                    {
                        // The scale text comes straight from the element rather than from its
                        // first child.
                        Scale(new TModel.Parameter(double.Parse(Nd.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
                    }
                    else if (name == ResourceStrings.LookupString4198())
                    {
                        // Same three recognized names and the same ordering effect on row values
                        // as in the main format.
                        if (Nd.InnerText == global::App.Dialogs.Alignment.Left.ToString())
                        {
                            PrimaryMode(global::App.Dialogs.Alignment.Left);
                        }
                        else if (Nd.InnerText == global::App.Dialogs.Alignment.LeftAligned.ToString())
                        {
                            PrimaryMode(global::App.Dialogs.Alignment.LeftAligned);
                        }
                        else if (Nd.InnerText == global::App.Dialogs.Alignment.Right.ToString())
                        {
                            PrimaryMode(global::App.Dialogs.Alignment.Right);
                        }
                    }
                    else if (name == ResourceStrings.LookupString4199())
                    {
                        if (Nd.InnerText == global::App.Dialogs.Alignment.Left.ToString())
                        {
                            SecondaryMode(global::App.Dialogs.Alignment.Left);
                        }
                        else if (Nd.InnerText == global::App.Dialogs.Alignment.LeftAligned.ToString())
                        {
                            SecondaryMode(global::App.Dialogs.Alignment.LeftAligned);
                        }
                        else if (Nd.InnerText == global::App.Dialogs.Alignment.Right.ToString())
                        {
                            SecondaryMode(global::App.Dialogs.Alignment.Right);
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Выполняет запись в XML-узел.
        /// </summary>
        /// <param name="XmlRoot">Корневой узел XML-дерева.</param>
        /// <param name="attributeName">Суффикс имени элемента.</param>
        public void AppendElement(XmlNode XmlRoot, string attributeName = "")
        {
            // Every node is created from XmlRoot.OwnerDocument, so XmlRoot must be a node inside a
            // document; an XmlDocument itself has a null OwnerDocument. attributeName is appended
            // to the element name, and the default "" gives the plain name.
            XmlNode XmlNode = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4201() + attributeName);
            XmlAttribute attrVerNumber = XmlRoot.OwnerDocument.CreateAttribute(ResourceStrings.VersionAttributeName());
            XmlNode XmlNode2 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4190());
            XmlNode XmlNode3 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4191());
            XmlNode XmlNode4 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4192());
            XmlNode XmlNode5 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.BaseValueNodeName());
            XmlNode XmlNode6 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4193());
            XmlNode XmlNode7 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4194());
            XmlNode XmlNode8 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4195());
            XmlNode XmlNode9 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4196());
            XmlNode XmlNode10 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.RowValuesNodeName());
            XmlNode XmlNode11 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.ColumnValuesNodeName());
            XmlNode XmlNode12 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4197());
            XmlNode XmlNode13 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4198());
            XmlNode XmlNode14 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.LookupString4199());
            // Writes "1", the same text the reader compares with to decide whether the instance
            // has changed.
            attrVerNumber.InnerText = VersionNumber.ToString(CultureInfo.InvariantCulture);
            XmlNode.Attributes.Append(attrVerNumber);
            // The header writes itself into the new element first, making it the first child.
            Header().AppendElement(XmlNode, ResourceStrings.CachedText004());
            // Each item appends its own element under the items container, which is attached only
            // after all items are written.
            foreach (DimensionSettings OpeningObject in this.Items())
            {
                OpeningObject.AppendElement(XmlNode2, ResourceStrings.CachedText004());
            }
            XmlNode.AppendChild(XmlNode2);
            // The enum name is written as text, matching the name comparisons in the readers.
            XmlNode3.InnerText = _geometry.State.ToString();
            XmlNode.AppendChild(XmlNode3);
            XmlNode4.InnerText = ItemId().ToString();
            XmlNode.AppendChild(XmlNode4);
            // Invariant culture keeps the decimal point a period, so the reader's invariant parse
            // gets back the same number.
            XmlNode5.InnerText = this.BaseValue().Value.ToString(CultureInfo.InvariantCulture);
            XmlNode.AppendChild(XmlNode5);
            XmlNode6.InnerText = Layout().GetMode().ToString();
            XmlNode.AppendChild(XmlNode6);
            // The counts are written as plain integers and read back with int.Parse.
            XmlNode7.InnerText = this.RowCount().ToString();
            XmlNode.AppendChild(XmlNode7);
            XmlNode8.InnerText = this.ColumnCount().ToString();
            XmlNode.AppendChild(XmlNode8);
            XmlNode9.InnerText = this.Spacing().ToString();
            XmlNode.AppendChild(XmlNode9);
            // One value element per list entry. All seven default values are written even when
            // RowCount is 2.
            foreach (TModel.Parameter param in this.RowValues())
            {
                XmlNode node0 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.ValueNodeName());
                node0.InnerText = param.Value.ToString(CultureInfo.InvariantCulture);
                XmlNode10.AppendChild(node0);
            }
            XmlNode.AppendChild(XmlNode10);
            foreach (TModel.Parameter param in this.ColumnValues())
            {
                XmlNode node0 = XmlRoot.OwnerDocument.CreateElement(ResourceStrings.ValueNodeName());
                node0.InnerText = param.Value.ToString(CultureInfo.InvariantCulture);
                XmlNode11.AppendChild(node0);
            }
            XmlNode.AppendChild(XmlNode11);
            XmlNode12.InnerText = this.Scale().Value.ToString(CultureInfo.InvariantCulture);
            XmlNode.AppendChild(XmlNode12);
            // The alignment modes are written last, after the counts and values. Reading the
            // elements back in this order applies any LeftAligned copy to the values already
            // loaded.
            XmlNode13.InnerText = this.PrimaryMode().ToString();
            XmlNode.AppendChild(XmlNode13);
            XmlNode14.InnerText = this.SecondaryMode().ToString();
            XmlNode.AppendChild(XmlNode14);
            // The finished element is attached to XmlRoot only after all its children are built.
            XmlRoot.AppendChild(XmlNode);
        }
    }
}
