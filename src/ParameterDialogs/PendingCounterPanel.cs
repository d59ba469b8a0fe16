using System;
using System.Drawing;
using App.Text.Railings;
using Localization;
using TFlex.Dialogs;
using StringTable = App.Text.Railings.StringTable;

namespace ParameterDialogs
{
    /// <summary>
    /// Панель с текстом и кнопкой сброса
    /// </summary>
    public class PendingCounterPanel
    {
        /// <summary>
        /// Общий контейнер
        /// </summary>
        private GridControl rootGrid;
        /// <summary>
        /// Кнопка
        /// </summary>
        private ButtonControl resetButton;
        /// <summary>
        /// Поле комментария
        /// </summary>
        private StaticTextControl statusText;
        /// <summary>
        /// Фрейм
        /// </summary>
        private FrameControl frame;
        /// <summary>
        /// Индекс 
        /// </summary>
        private uint pendingCount;
        /// <summary>
        /// Поле события
        /// </summary>
        private PendingCounterPanel.PendingHandler countChanged;
        /// <summary>
        /// Поле события
        /// </summary>
        private PendingCounterPanel.PendingHandler cleared;

        /// <summary>
        /// Добавление обработчика события
        /// </summary>
        public void AddCountChanged(PendingCounterPanel.PendingHandler d)
        {
            // Получаем текущее значение.
            PendingCounterPanel.PendingHandler e = this.countChanged;
            // Lock-free add: the combined delegate is stored only if countChanged still holds the
            // value it was built from, otherwise the loop retries with the newer value.
            PendingCounterPanel.PendingHandler f;

            // Цикл
            do
            {
                // Записываем.
                f = e;

                // Обновляем.
                PendingCounterPanel.PendingHandler g = (PendingCounterPanel.PendingHandler)Delegate.Combine(f, d);

                // Обновляем.
                e = System.Threading.Interlocked.CompareExchange<PendingCounterPanel.PendingHandler>(ref this.countChanged, g, f);
            } while (e != f);
        }// AddCountChanged()

        /// <summary>
        /// Удаление обработчика события
        /// </summary>
        public void RemoveCountChanged(PendingCounterPanel.PendingHandler d)
        {
            // Получаем текущее значение.
            PendingCounterPanel.PendingHandler e = this.countChanged;
            // Same retry loop for removal; when the last handler goes the field becomes null and
            // SetPending skips the call.
            PendingCounterPanel.PendingHandler f;

            // Цикл
            do
            {
                // Записываем.
                f = e;

                // Обновляем.
                PendingCounterPanel.PendingHandler g = (PendingCounterPanel.PendingHandler)Delegate.Remove(f, d);

                // Обновляем.
                e = System.Threading.Interlocked.CompareExchange<PendingCounterPanel.PendingHandler>(ref this.countChanged, g, f);
            } while (e != f);
        }// RemoveCountChanged()

        /// <summary>
        /// Добавление обработчика события
        /// </summary>
        public void AddCleared(PendingCounterPanel.PendingHandler d)
        {
            // Получаем текущее значение.
            PendingCounterPanel.PendingHandler e = this.cleared;
            // Same compare-and-swap pattern for cleared.
            PendingCounterPanel.PendingHandler f;

            // Цикл
            do
            {
                // Записываем.
                f = e;

                // Обновляем.
                PendingCounterPanel.PendingHandler g = (PendingCounterPanel.PendingHandler)Delegate.Combine(f, d);

                // Обновляем.
                e = System.Threading.Interlocked.CompareExchange<PendingCounterPanel.PendingHandler>(ref this.cleared, g, f);
            } while (e != f);
        }// AddCleared()

        /// <summary>
        /// Удаление обработчика события
        /// </summary>
        public void RemoveCleared(PendingCounterPanel.PendingHandler d)
        {
            // Получаем текущее значение.
            PendingCounterPanel.PendingHandler e = this.cleared;
            // Same retry loop for removal of a cleared handler.
            PendingCounterPanel.PendingHandler f;

            // Цикл
            do
            {
                // Записываем.
                f = e;

                // Обновляем.
                PendingCounterPanel.PendingHandler g = (PendingCounterPanel.PendingHandler)Delegate.Remove(f, d);

                // Обновляем.
                e = System.Threading.Interlocked.CompareExchange<PendingCounterPanel.PendingHandler>(ref this.cleared, g, f);
            } while (e != f);
        }// RemoveCleared()

        /// <summary>
        /// Свойство
        /// </summary>
        public uint GetPendingCount()
        {
            // Value last passed to SetPending, or 0 after a reset.
            return this.pendingCount;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetStatusText()
        {
            // Reads the label text directly, so it reflects SetPending's text or the reset text,
            // whichever was set last.
            return this.statusText.Text;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public string GetHeaderText()
        {
            // frame is created in the constructor, so this is non-null unless a caller set it
            // otherwise.
            return frame.HeaderText;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetHeaderText(string d)
        {
            // Changes only the frame header; the counter and label text are unaffected.
            frame.HeaderText = d;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public GridControl GetRootGrid()
        {
            // Host windows add this grid to show the counter and the reset button.
            return this.rootGrid;
        }

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetRootGrid(GridControl d)
        {
            // Replacing the grid does not move the frame into it.
            this.rootGrid = d;
        }

        /// <summary>
        /// Сброс счётчика
        /// </summary>
        public void Flush()
        {
            // The old count is kept so cleared handlers learn how many items were pending; for
            // example with 5 pending they receive 5 while the field already reads 0.
            uint count = this.pendingCount;
            // Unlike the button handler, this resets and raises cleared even when the count is
            // already 0, so handlers may receive 0.
            this.pendingCount = 0U;
            // The label is restored to the same text the constructor sets.
            this.statusText.Text = StringTable.GetString338();
            // The field is read twice, so a handler removed on another thread between the check
            // and the call can leave it null.
            if (this.cleared == null)
                return;
            // cleared is raised after the field and label are reset, so handlers already see the
            // zero state.
            this.cleared(this, count);
        }// Flush()

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public PendingCounterPanel()
        {
            // Создание форм управления.
            this.CreateControls();
        }// PendingCounterPanel()

        /// <summary>
        /// Создание форм управления.
        /// </summary>
        private void CreateControls()
        {
            // Метка комментария
            this.statusText = new StaticTextControl(StringTable.GetString339(), StringTable.GetString338());

            // Кнопка сброса
            this.resetButton = new ButtonControl(StringTable.GetString340());

            // Устанавливаем иконку кнопки
            this.resetButton.Icon = new TFlex.Dialogs.Icon(new System.Drawing.Icon(EK.aU(), new Size(16, 16)));

            // Обработчик события.
            this.resetButton.Clicked += new EventHandler<BaseEventArgs>(this.OnResetClicked);

            // Контейнер
            GridControl gridControl = new GridControl(StringTable.GetString0(), 1, 2);

            // Устанавливаем область для метки в контейнер.
            gridControl.SetControl(0, 0, this.statusText);

            // Устанавливаем кнопку в контейнер.
            gridControl.SetControl(0, 1, this.resetButton);

            // Фиксация ширины колонки с кнопкой.
            gridControl.SetAutoWidth(1);

            // Фрейм
            this.frame = new FrameControl(StringTable.GetString341());

            // Автоматическое добавление “:” после названий параметров в фрейме.
            this.frame.AutoAddLabelColon = true;

            // Размещаем контейнер во фрейме.
            this.frame.Children.Add(gridControl);

            // Заголовок фрейма
            this.frame.HeaderText = StringTable.GetString342();

            // Общий контейнер
            this.rootGrid = new GridControl(StringTable.GetString343(), 1, 1);

            // Устанавливаем фрейм в контейнер.
            this.rootGrid.SetControl(0, 0, this.frame);
        }// CreateControls()

        /// <summary>
        /// Обработчик события
        /// </summary>
        private void OnResetClicked(object c, BaseEventArgs d)
        {
            // Если индекс равен нулю
            if (this.pendingCount == 0)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Запоминаем локально.
            uint count = this.pendingCount;

            // Обнуляем индекс.
            this.pendingCount = 0U;

            // Сбрасываем текст.
            this.statusText.Text = StringTable.GetString338();

            // Проверка
            if (this.cleared == null)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Вызов обработчика
            this.cleared(this, count);
        }// OnResetClicked()

        /// <summary>
        /// Свойство
        /// </summary>
        public void SetPending(uint b, string a)
        {
            // Присвоение значения
            this.pendingCount = b;
            
            // Присвоение значения
            this.statusText.Text = a;

            // Проверка
            if (this.countChanged == null)
            {
                // Дальнейшее выполнение не требуется.
                return;
            }

            // Вызов обработчика
            this.countChanged(this, b);
        }// SetPending()

        /// <summary>
        /// Поле события
        /// </summary>
        public delegate void PendingHandler(object sender, uint count);
    };// public class PendingCounterPanel
}// namespace ParameterDialogs
