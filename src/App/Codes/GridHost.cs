using System;
using System.Collections.Generic;

using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Dialogs;

using m;

namespace App.Codes
{
    /// <summary>
    /// Предоставляет экземпляр представления типа <see cref="GridHost"/>.
    /// </summary>
    internal class GridHost
    {
        /// <summary>
        /// Предоставляет поле обработчика события 
        /// при изменении режима работы группы полей.
        /// </summary>
        private System.EventHandler<ContextHolder> changed;


        /// <summary>
        /// Предоставляет поле отображения для группы полей.
        /// </summary>
        private App.BeamSpacing.ToggleGroup<Option> grid;

        /// <summary>
        /// Предоставляет список доступных для выбора значений.
        /// </summary>
        private List<Measurement.RibbonItemInfo> items = new List<Measurement.RibbonItemInfo>
        {
           { new Measurement.RibbonItemInfo(Option.Option1, N.CommandIcons.Z(), N.CommandIcons.bF()) },
           { new Measurement.RibbonItemInfo(Option.Option0, N.CommandIcons.y(), N.CommandIcons.be()) },
        };

        /// <summary>
        /// Связывает обработчик для группы полей с событием.
        /// </summary>
        /// <param name="handler">
        /// Предоставляет экземпляр обработчика для группы полей.
        /// </param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddChanged(System.EventHandler<ContextHolder> handler)
        {
            System.EventHandler<ContextHolder> d1;
            System.EventHandler<ContextHolder> currentValue;

            currentValue = this.changed;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<ContextHolder>)System.Delegate.Combine(d1, handler);

                // This uses the same lock-free retry as the panel. The list is replaced only if no
                // other thread changed it since it was read.
                currentValue = System.Threading.Interlocked.CompareExchange(ref this.changed, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика для группы полей к событию.
        /// </summary>
        /// <param name="handler">
        /// Предоставляет экземпляр обработчика для группы полей.
        /// </param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveChanged(System.EventHandler<ContextHolder> handler)
        {
            System.EventHandler<ContextHolder> d1;
            System.EventHandler<ContextHolder> currentValue;

            currentValue = this.changed;
            do
            {
                d1 = currentValue;

                // Removal drops the last matching entry only; an absent handler leaves the list as
                // it was.
                var d2 = (System.EventHandler<ContextHolder>)System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.changed, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Возвращает контрол для отображения в интерфейсе.
        /// </summary>
        /// <returns> Контрол для отображения в интерфейсе.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public TFlex.Dialogs.GridControl GetGrid()
        {
            // The grid model supplies the control on each call; this host keeps no reference to
            // it.
            return this.grid.Grid;
        }

        /// <summary>
        /// Инициализирует новый экземпляр типа <see cref="GridHost"/>.
        /// </summary>
        public GridHost()
        {
            // The grid model is created before FillItems, because FillItems adds into the grid's
            // collection.
            this.grid = new App.BeamSpacing.ToggleGroup<Option>(false);

            // The items are added before the change handler is attached, so filling the grid can
            // never reach OnValueChanged or the grid host's subscribers.
            this.FillItems();

            // From here on, every value change in the grid is passed to OnValueChanged.
            this.grid.AddSelectionHandler(new System.EventHandler<object>(this.OnValueChanged));
        }

        /// <summary>
        /// Перечисляет настройки для отображения.
        /// </summary>
        private void FillItems()
        {
            foreach (Measurement.RibbonItemInfo item in items)
            {
                // Items go in list order, so Option1 is shown before Option0.
                this.grid.Items.Add(item);
            }
        }

        /// <summary>
        /// Вызывает оповещение об изменении в группе отображения.
        /// </summary>
        /// <param name="sender">
        /// Предоставляет ссылку на источник, 
        /// вызвавший событие оповещения.
        /// </param>
        /// <param name="args">
        /// Предоставляет описание аргументов, 
        /// связанных с событием.
        /// </param>
        private void OnValueChanged(object sender, object args)
        {
            // Arguments that are not an Option, including null, are dropped silently, and
            // subscribers are only ever given a valid Option.
            if (args is Option value)
            {
                // Each notification wraps the value in a new ContextHolder, so no holder is shared
                // between calls.
                this.changed?.Invoke(sender, new ContextHolder(value));
            }
        }

        /// <summary>
        /// Предоставляет установку значения привязки.
        /// </summary>
        /// <param name="value"> Предоставляет значение привязки.</param>
        public void AddItem(Option value)
        {
            // The value should be one of the two options added in FillItems; which other values
            // the grid accepts depends on the toggle group.
            this.grid.SelectItem(value);
        }
    }
}
