using System;
using System.Collections.Generic;
using App.Text.Railings;
using Localization;
using TFlex.Dialogs;
using SimpleListControl = TFlex.Dialogs.ListControl;
using StringTable = App.Text.Railings.StringTable;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
    /// <summary>
    /// Таблица "Секции перил"
    /// </summary>
    public class SelectionListPanel
    {
        /// <summary>
        /// Общий контейнер
        /// </summary>
        private GridControl rootGrid;
        /// <summary>
        /// Список
        /// </summary>
        private SimpleListControl list;
        /// <summary>
        /// Флаг, при установке которого событие выбора в списке не обрабатывается.
        /// </summary>
        private bool suppressEvents;
        /// <summary>
        /// Суммированная длина секций
        /// </summary>
        private double totalLength;
        /// <summary>
        /// Суммированная высота
        /// </summary>
        private double totalHeight;
        /// <summary>
        /// Список индексов выбранных секций
        /// </summary>
        private List<int> selectedIndices;
        /// <summary>
        /// Public and never read or written by any code in this class, so changing it has no effect
        /// on the list, the selection or the totals here.
        /// </summary>
        public int selectionCursor;
        /// <summary>
        /// Изменчивые параметры
        /// </summary>
        private PathFragmentBuilder settings;

        /// <summary>
        /// Свойство
        /// </summary>
        public PathFragmentBuilder GetSettings()
        {
            // Returns the same settings object the panel reads from and writes the selection into,
            // not a copy.
            return this.settings;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetSettings(PathFragmentBuilder e)
        {
            // Replacing the settings does not reload the rows; LoadFromSettings must be called
            // afterwards for the list to reflect them.
            this.settings = e;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public bool GetVisible()
        {
            // rootGrid is built in the constructor, so this is non-null unless SetRootGrid was
            // later given null.
            return this.rootGrid.IsVisible;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetVisible(bool e)
        {
            // Hides or shows the whole frame with the list; the selection and totals are kept
            // while hidden.
            this.rootGrid.IsVisible = e;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public GridControl GetRootGrid()
        {
            // This grid is the only control a host window needs to add to show the panel.
            return this.rootGrid;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetRootGrid(GridControl e)
        {
            // Swapping the grid does not move the list into it; the list stays inside the grid
            // built in CreateControls.
            this.rootGrid = e;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public List<int> GetSelectedIndices()
        {
            // The returned list is the live instance, and OnSelectionChanged clears and refills it
            // in place, so a caller holding it sees later selections.
            return this.selectedIndices;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetSelectedIndices(List<int> e)
        {
            // The list set here is cleared by the next SelectFromSettings before being replaced,
            // so the caller's list loses its contents too.
            this.selectedIndices = e;
        }

        /// <summary>
        /// Handlers are called with the list control as sender; the event args are the list's own
        /// args on a user selection and a plain EventArgs on a forced reselect.
        /// </summary>
        private System.EventHandler selectionChanged;

        /// <summary>
        /// Добавление обработчика события
        /// </summary>
        /// <summary>The panel's two notifications as events, over their accessors (as the presenters subscribe to them).</summary>
        public event System.EventHandler SelectionChanged { add => AddSelectionChanged(value); remove => RemoveSelectionChanged(value); }

        public event System.EventHandler SettingsChanged { add => AddSettingsChanged(value); remove => RemoveSettingsChanged(value); }

        public void AddSelectionChanged(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.selectionChanged;
            // Lock-free add: the combined delegate is stored only if the field still holds the
            // value it was built from; otherwise the loop retries with the newer value, so a
            // concurrent add or remove is never lost.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Combine(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.selectionChanged, h, g);
            } while (f != g);
        }// AddSelectionChanged()

        /// <summary>
        /// Удаление обработчика события
        /// </summary>
        public void RemoveSelectionChanged(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.selectionChanged;
            // Same retry loop as the add; removing a handler that is not subscribed leaves the
            // field unchanged and the loop ends on the first pass.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Remove(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.selectionChanged, h, g);
            } while (f != g);
        }// RemoveSelectionChanged()

        /// <summary>
        /// Поле события
        /// </summary>
        private System.EventHandler settingsChanged;

        /// <summary>
        /// Добавление обработчика события
        /// </summary>
        public void AddSettingsChanged(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.settingsChanged;
            // Same compare-and-swap pattern as AddSelectionChanged, applied to settingsChanged;
            // nothing in this class raises that event.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Combine(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.settingsChanged, h, g);
            } while (f != g);
        }// AddSettingsChanged()

        /// <summary>
        /// Удаление обработчика события
        /// </summary>
        public void RemoveSettingsChanged(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.settingsChanged;
            // Same retry loop for removal; Delegate.Remove yields null when the last handler goes.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Remove(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.settingsChanged, h, g);
            } while (f != g);
        }// RemoveSettingsChanged()

        /// <summary>
        /// Все секции
        /// </summary>
        public readonly string rowLabel = Resources2.dM();

        /// <summary>
        /// Тип расчёта: Все секции
        /// </summary>
        public readonly string defaultLabel = Resources2.dM();

        /// <summary>
        /// Литера "Секция"
        /// </summary>
        private readonly string headerSection = Resources2.eN();

        /// <summary>
        /// Длина секции
        /// </summary>
        private readonly string headerLength = Resources2.ec();

        /// <summary>
        /// Высота секции
        /// </summary>
        private readonly string headerHeight = Resources2.Ew();

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="model">Класс данных по секциям перил</param>
        public SelectionListPanel(PathFragmentBuilder model)
        {
            // Запоминаем.
            this.settings = model;

            // Инициализация
            selectedIndices = new List<int>() { 0 };

            // Инициализация
            totalLength = 0;

            // Инициализация
            totalHeight = 0;

            // Создание форм управления.
            CreateControls();

            // Подписываемся на события элементов управления.
            this.SubscribeEvents();
        }// SelectionListPanel()

        /// <summary>
        /// Создание форм управления.
        /// </summary>
        private void CreateControls()
        {
            // Перечень форм управления.
            list = new SimpleListControl(StringTable.GetString344(), 1, 3);

            // Установка заголовка.
            list.SetHeader(0, headerSection);

            // Установка заголовка.
            list.SetHeader(1, headerLength);

            // Установка заголовка.
            list.SetHeader(2, headerHeight);

            // Установка строки для всех секций.
            list.SetRowContent(0, new List<object>() { rowLabel, 0.0, 0.0 });

            // Задаём ширину колонок.
            list.SetWidthCoefficients(new List<double>() { 0.40, 0.30, 0.30 });

            // Устанавливаем фиксированную высоту.
            list.LockBehavior = ControlLockBehavior.FixedHeight;

            // Минимальная высота.
            list.MinHeight = 50;

            // Общий контейнер.
            GridControl gridControl = new GridControl(StringTable.GetString345(), 1, 1);

            // Устанавливаем список в общий контейнер.
            gridControl.SetControl(0, 0, list);

            // Отключаем растягивание по вертикали.
            gridControl.SetAutoHeight(0);

            // Фрейм
            FrameControl frameControl = new FrameControl(StringTable.GetString346());

            // Автоматическое добавление “:” после названий параметров в фрейме.
            frameControl.AutoAddLabelColon = true;

            // Размещаем контейнер во фрейме.
            frameControl.Children.Add(gridControl);

            // Заголовок фрейма.
            frameControl.HeaderText = Resources2.eN();

            // Общий контейнер.
            rootGrid = new GridControl(StringTable.GetString347(), 1, 1);

            // Устанавливаем фрейм в общий контейнер.
            rootGrid.SetControl(0, 0, frameControl);
        }// CreateControls()

        /// <summary>
        /// Подписываемся на события элементов управления.
        /// </summary>
        private void SubscribeEvents()
        {
            // Подписываемся на событие
            list.SelectionChanged += new System.EventHandler<ListControlSelectionChangedEventArgs>(this.OnSelectionChanged);
        }// SubscribeEvents()

        /// <summary>
        /// Обработчик события выбора.
        /// </summary>
        private void OnSelectionChanged(object sender, ListControlSelectionChangedEventArgs e)
        {
            // Если задан флаг не взаимодействуем.
            if (suppressEvents)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // По умолчанию.
            bool allSectionsSelection = false;

            // Если выбрано Более одной строки.
            if (this.list.SelectedRows.Count > 1)
            {
                // Пробег по всем выбранным строкам.
                foreach (int i in this.list.SelectedRows)
                {
                    // Если выбрана строка "ВЕСЬ".
                    if (i == 0)
                    {
                        // Флаг того, что выбраны все секции.
                        allSectionsSelection = true;

                        // Выделяем только первую строку.
                        this.SelectDefault(false);

                        // Дальнейший пробег не требуется.
                        break;
                    }
                }// foreach(int i in this.list.SelectedRows)
            }// if(this.list.SelectedRows.Count > 1)

            // Сбрасываем спецификацию индексов.
            this.selectedIndices.Clear();

            // Если  флаг того, что выбраны все секции поставлен.
            if (allSectionsSelection)
            {
                // Добавляем в спецификацию выбор "ВЕСЬ"
                this.selectedIndices.Add(-1);
            }
            else
            {
                // Пробег по всем выбранным строкам.
                foreach (int i in this.list.SelectedRows)
                {
                    // Добавляем выбор секции; корректируем индекс на "ВЕСЬ".
                    this.selectedIndices.Add(i - 1);
                }
            }

            // Запоминаем в классе данных, что бы при обновлении окна он сам установил текущий выбор.
            this.settings.SelectedIndices = this.selectedIndices;

            // Поиск обработчиков.
            var handlerA = selectionChanged;

            // Если обработчик не задан.
            if(handlerA == null)
            {
                // Дальнейшее выполнение бессмысленно.
                return;
            }

            // Вызов обработчика.
            handlerA(sender, e);
        }// OnSelectionChanged()

        /// <summary>
        /// Выделяет в списке строку со всеми секциями
        /// </summary>
        internal void SelectDefault(bool forceRecalculations)
        {
            // Установка флага. Исключает обработку события выбора.
            var nonInteract = suppressEvents;
            // The previous value is saved and restored instead of reset to false, so a call nested
            // inside another suppressed block does not re-enable event handling too early.
            suppressEvents = true;

            // Сбрасывает выделение.
            list.SelectedRows.Clear();

            // Выделяется строка со всеми секциями.
            list.SelectedRows.Add(0);

            // Восстановление флага.
            suppressEvents = nonInteract;

            // Если не запрошен пересчёт.
            if(!forceRecalculations)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Поиск обработчика.
            var handlerChanged = selectionChanged;

            // Обработчик не задан.
            if(handlerChanged == null)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Вызов обработчика изменения выбора.
            handlerChanged(list, new EventArgs());
        }// SelectDefault()

        /// <summary>
        /// Устанавливает выбор в списке в соответствии с данными класса
        /// </summary>
        internal void SelectFromSettings(bool forceRecalculations)
        {
            // Установка флага. Исключает обработку события выбора.
            var nonInteract = suppressEvents;
            // Clearing first empties the previous list object; settings.SelectedIndices gives a new
            // list on every read, so the selection read back on the next line is not affected.
            suppressEvents = true;

            // Сбрасываем выбор в списке для его последующего обновления.
            selectedIndices.Clear();

            // Запрашиваем в классе индексы последнего выбора.
            selectedIndices = settings.SelectedIndices;

            // Если есть выбранные секции.
            if (selectedIndices.Count > 0)
            {
                // Сбрасываем выделения строк.
                list.SelectedRows.Clear();

                // Пробег по выбранным секциям
                for (int k = 0; k < selectedIndices.Count; k++)
                {
                    // В списке нумерация секций с 1.
                    list.SelectedRows.Add(selectedIndices[k] + 1);
                }
            }

            // Восстановление флага.
            suppressEvents = nonInteract;

            // Если не запрошен пересчёт.
            if(!forceRecalculations)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Поиск обработчика.
            var handlerChanged = selectionChanged;

            // Обработчик не задан.
            if(handlerChanged == null)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Вызов обработчика изменения выбора.
            handlerChanged(list, new EventArgs());
        }// SelectFromSettings()

        /// <summary>
        /// Обновление
        /// </summary>
        public void LoadFromSettings()
        {
            // Если данных нет
            if (settings == null || !settings.HasPath())
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Обновление.
            this.FillRows(settings.GetSegments());
        }// LoadFromSettings()

        /// <summary>
        /// Обновление
        /// </summary>
        private void FillRows(List<PostModel> posts)
        {
            // Проверка
            if (posts == null)
            {
                // Дальнейшее выполнение бессмысленно.
                return;
            }

            // Секции
            if (posts.Count + 1 == list.RowCount)
            {
                // Инициализация
                totalLength = 0;
                // Totals are restarted here because each AddToTotals call below adds to them and
                // rewrites row 0; without the reset a second refresh would double the sums.
                totalHeight = 0;

                // Пробег по всем наборам расчётных данных.
                for (int i = 0; i < posts.Count; ++i)
                {
                    // Присваиваем значение.
                    var sectionLength = posts[i].Frame.cme;

                    // Присваиваем значение.
                    var sectionHeight = posts[i].Frame.cmF;

                    // Обновляем.
                    this.UpdateRow(sectionLength, sectionHeight, i + 1);

                    // Called once per section so row 0 always shows the running sum; with sections
                    // 1.24 and 2.36 it shows 1.2 and then 3.6, since each term is rounded before
                    // adding.
                    this.AddToTotals(sectionLength, sectionHeight);
                }
            }
            else
            {
                // Обновление.
                this.ClearRows();

                // Пробег по всем наборам расчётных данных.
                foreach (var q in posts)
                {
                    // Проверка
                    if (q == null)
                    {
                        // A null section gets no row, so row numbers after it shift and no longer
                        // match indices in posts.
                        continue;
                    }

                    // Присваиваем значение.
                    var sectionLength = q.Frame.cme;

                    // Присваиваем значение.
                    var sectionHeight = q.Frame.cmF;

                    // Обновляем.
                    this.AddRow(q.Label(), sectionLength, sectionHeight);

                    // Обновляем.
                    this.AddToTotals(sectionLength, sectionHeight);
                }
            }
        }// FillRows()

        /// <summary>
        /// Обновление
        /// </summary>
        public void AddRow(string c, double a, double b)
        {
            // Обновление
            list.AddRow(new List<object>() { c, System.Math.Round(a, 1), System.Math.Round(b, 1) });
        }// AddRow()

        /// <summary>
        /// Метод для добавления итога (суммы) длины и высоты секций в строку списка со всеми секциями.
        /// </summary>
        private void AddToTotals(double e, double b)
        {
            // Подсчитываем суммарную длину секций.
            totalLength += System.Math.Round(e, 1);

            // Подсчитываем суммарную высоту секций.
            totalHeight += System.Math.Round(b, 1);

            // Обновление элемента с конкретным индексом.
            UpdateRow(totalLength, totalHeight, 0);
        }// AddToTotals()

        /// <summary>
        /// Обновление элемента с конкретным индексом.
        /// </summary>
        private void UpdateRow(double e, double b, int index)
        {
            // Установка длины.
            list.Model.TryChangeData(index, 1, ListItemRole.Data, System.Math.Round(e, 1));

            // Установка высоты.
            list.Model.TryChangeData(index, 2, ListItemRole.Data, System.Math.Round(b, 1));
        }// UpdateRow()

        /// <summary>
        /// Свойство
        /// </summary>
        internal void SetEnabled(bool flag)
        {
            // Свойство
            list.IsEnabled = flag;
        }// SetEnabled()

        /// <summary>
        /// Обновление
        /// </summary>
        public void ClearRows()
        {
            // Проверка
            if (this.list == null)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Проверка
            if (this.list.RowCount > 1)
            {
                // Обновление
                this.list.RemoveRows(1, this.list.RowCount - 1);
            }

            // Проверка
            if (list.RowCount == 1)
            {
                // Инициализация
                totalLength = 0;

                // Инициализация
                totalHeight = 0;
            }// if (list.RowCount == 1)

            // Обновление
            this.AddToTotals(totalLength, totalHeight);

            // Выбор строки со всеми секциями.
            SelectDefault(false);
        }// ClearRows()
    };// public class SelectionListPanel
}// namespace ParameterDialogs
