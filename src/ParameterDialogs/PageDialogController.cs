using System;
using Localization;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    using Resources2 = global::Localization.Resources2;
    /// <summary>
    /// Форма, содержащая таблицу "Секции перил"
    /// </summary>
    public class PageDialogController
    {
        /// <summary>Its values as the railing page reads and sets them (their Get/Set methods).</summary>
        public PathFragmentBuilder Settings { get => GetSettings(); set => SetSettings(value); }
        public ControlsWindowForm Window { get => GetWindow(); set => SetWindow(value); }

        /// <summary>The events under the names the railing page subscribes by (their Add/Remove accessors).</summary>
        public event EventHandler CountChanged { add => AddCountChanged(value); remove => RemoveCountChanged(value); }
        public event EventHandler PagesChanged { add => AddPagesChanged(value); remove => RemovePagesChanged(value); }
        public event EventHandler ApplyRequested { add => AddApplyRequested(value); remove => RemoveApplyRequested(value); }
        public event EventHandler CancelRequested { add => AddCancelRequested(value); remove => RemoveCancelRequested(value); }

        /// <summary>
        /// Содержит панель с контролами, к которой будут привязаны внутренние контролы
        /// </summary>
        private ControlsWindowForm window;
        /// <summary>
        /// Таблица "Секции перил"
        /// </summary>
        private SelectionListPanel selectionPanel;
        /// <summary>
        /// Данные расчета, изменчивые параметры
        /// </summary>
        private PathFragmentBuilder settings;

        /// <summary>
        /// Свойство
        /// </summary>
        public ControlsWindowForm GetWindow()
        {
            // Returns the window created in the constructor; callers host it to show the table.
            return this.window;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetWindow(ControlsWindowForm e)
        {
            // Replacing the window does not move the table into it; the table stays in the window
            // built by CreateWindow.
            this.window = e;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public PathFragmentBuilder GetSettings()
        {
            // Same object that the table panel reads from and writes its selection into.
            return this.settings;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetSettings(PathFragmentBuilder e)
        {
            // The panel gets the same reference on the next line, so the controller and the table
            // always share one settings object.
            this.settings = e;

            // Передаём ссылку на класс с данными секции перил.
            this.selectionPanel.SetSettings(settings);
        }

        /// <summary>
        /// Поле события
        /// </summary>
        private System.EventHandler pagesChanged;

        /// <summary>
        /// Добавление обработчика события
        /// </summary>
        public void AddPagesChanged(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.pagesChanged;
            // Lock-free add: the combined delegate is stored only if the field is unchanged since
            // it was read, otherwise the loop retries; this class never raises pagesChanged.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Combine(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.pagesChanged, h, g);
            } while (f != g);
        }// AddPagesChanged()

        /// <summary>
        /// Удаление обработчика события
        /// </summary>
        public void RemovePagesChanged(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.pagesChanged;
            // Same retry loop for removal; a handler that is not subscribed leaves the field as it
            // is.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Remove(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.pagesChanged, h, g);
            } while (f != g);
        }// RemovePagesChanged()

        /// <summary>
        /// Поле события
        /// </summary>
        private System.EventHandler countChanged;

        /// <summary>
        /// Добавление обработчика события
        /// </summary>
        public void AddCountChanged(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.countChanged;
            // Same compare-and-swap pattern for countChanged, which this class also never raises.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Combine(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.countChanged, h, g);
            } while (f != g);
        }// AddCountChanged()

        /// <summary>
        /// Удаление обработчика события
        /// </summary>
        public void RemoveCountChanged(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.countChanged;
            // Same retry loop for removal of a countChanged handler.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Remove(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.countChanged, h, g);
            } while (f != g);
        }// RemoveCountChanged()

        /// <summary>
        /// Поле события
        /// </summary>
        private System.EventHandler applyRequested;

        /// <summary>
        /// Добавление обработчика события
        /// </summary>
        public void AddApplyRequested(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.applyRequested;
            // applyRequested is raised whenever the table reports a selection change, including
            // forced reselects.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Combine(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.applyRequested, h, g);
            } while (f != g);
        }// AddApplyRequested()

        /// <summary>
        /// Удаление обработчика события
        /// </summary>
        public void RemoveApplyRequested(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.applyRequested;
            // Same retry loop for removal of an applyRequested handler.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Remove(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.applyRequested, h, g);
            } while (f != g);
        }// RemoveApplyRequested()

        /// <summary>
        /// Поле события
        /// </summary>
        private System.EventHandler cancelRequested;

        /// <summary>
        /// Добавление обработчика события
        /// </summary>
        public void AddCancelRequested(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.cancelRequested;
            // cancelRequested is raised when the table raises settingsChanged.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Combine(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.cancelRequested, h, g);
            } while (f != g);
        }// AddCancelRequested()

        /// <summary>
        /// Удаление обработчика события
        /// </summary>
        public void RemoveCancelRequested(System.EventHandler e)
        {
            // Получаем текущее значение.
            System.EventHandler f = this.cancelRequested;
            // Same retry loop for removal of a cancelRequested handler.
            System.EventHandler g;

            // Цикл
            do
            {
                // Записываем.
                g = f;

                // Обновляем.
                System.EventHandler h = (System.EventHandler)Delegate.Remove(g, e);

                // Обновляем.
                f = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.cancelRequested, h, g);
            } while (f != g);
        }// RemoveCancelRequested()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="data">Данные секции перил</param>
        public PageDialogController(PathFragmentBuilder data)
        {
            // Данные секции перил.
            this.settings = data;

            // Создание формы управления с контролами
            this.CreateWindow();
        }// PageDialogController()

        /// <summary>
        /// Создание формы управления с контролами
        /// </summary>
        private void CreateWindow()
        {
            // Создание ControlsWindowForm 
            window = new ControlsWindowForm();

            // Заголовок "Секции перил"
            window.Caption = Resources2.eN();

            // Таблица "Секции перил"
            selectionPanel = new SelectionListPanel(settings);

            // Изменение выбора в таблице.
            selectionPanel.AddSelectionChanged(new EventHandler(this.OnSelectionChanged));

            // Изменение данных таблицы.
            selectionPanel.AddSettingsChanged(new EventHandler(this.OnSettingsChanged));

            // Добавляет к форме управления контроллер таблицы "Секции перил"
            window.Controls.Add(selectionPanel.GetRootGrid());
        }// CreateWindow()

        /// <summary>
        /// Обработчик события изменения данных таблицы.
        /// </summary>
        private void OnSettingsChanged(object sender, System.EventArgs e)
        {
            // Вызов обработчика
            var handler = this.cancelRequested;

            // Проверка
            if (handler == null)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Вызываем обработчик.
            handler(sender, e);
        }// OnSettingsChanged()

        /// <summary>
        /// Обработчик события; вызывается при выборе секций пользователем.
        /// </summary>
        private void OnSelectionChanged(object sender, System.EventArgs e)
        {
            // Вызов обработчика
            var handler = this.applyRequested;

            // Проверка
            if (handler == null)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Вызываем обработчик.
            handler(sender, e);
        }// OnSelectionChanged()

        /// <summary>
        /// Обновление данных секций в списке таблицы
        /// </summary>
        public void Refresh()
        {
            // Обновление данных секций в списке таблицы
            selectionPanel.LoadFromSettings();
        }// Refresh()

        /// <summary>
        /// Освобождение
        /// </summary>
        public void Release()
        {

        }// Release()

        /// <summary>
        /// Выбор строки со всеми секциями.
        /// </summary>
        internal void ClearSelection()
        {
            // Выбор секций в таблице
            selectionPanel.SelectDefault(false);
        }// ClearSelection()

        /// <summary>
        /// Восстановление выбора секций из данных.
        /// </summary>
        internal void RestoreSelection()
        {
            // Выбор секций в таблице по данным
            selectionPanel.SelectFromSettings(false);
        }// RestoreSelection()

        /// <summary>
        /// Запросить таблице очистку
        /// </summary>
        internal void ResetList()
        {
            // Очистка таблицы "Секции перил"
            selectionPanel.ClearRows();
        }// ResetList()
    };// public class PageDialogController
}// namespace ParameterDialogs
