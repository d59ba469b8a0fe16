using TFlex.Model;
using TFlex.Model.Model2D;

namespace App.ReportEngine
{
    /// <summary>
    /// Data shared by every element during one run: the option bag, the item stack, the target rich
    /// text, the current item number and a value given by the caller.
    /// </summary>
    public class ExecutionContext
    {
        #region [ CheckPoints ]
        /// <summary>
        /// Данные обрабатываемой таблице
        /// </summary>
        public ParameterStore Bag()
        {
            return bag;
        }

        /// <summary>
        /// Данные обрабатываемой таблице
        /// </summary>
        public void Bag(ParameterStore value)
        {
            bag = value;
        }

        private ParameterStore bag;

        public object Value()
        {
            return value;
        }

        public void Value(object value)
        {
            this.value = value;
        }

        private object value;

        /// <summary>
        /// Ссылка на модель
        /// </summary>
        public SourceStack Parts()
        {
            return parts;
        }
        /// <summary>
        /// Ссылка на модель
        /// </summary>
        public void Parts(SourceStack d)
        {
            parts = d;
        }

        private SourceStack parts;

        public int Ordinal()
        {
            return ordinal;
        }

        public void Ordinal(int value)
        {
            ordinal = value;
        }

        private int ordinal;

        /// <summary>
        /// Таблица из которой был запущен INTEGRATION. что бы была видна вся история обхода таблицы
        /// </summary>
        public RichText Target()
        {
            return target;
        }
        /// <summary>
        /// Таблица из которой был запущен INTEGRATION. что бы была видна вся история обхода таблицы
        /// </summary>
        public void Target(RichText value)
        {
            target = value;
        }

        private RichText target;


        #endregion
    

        // PagesFrame's names: the block it fills is the target text, its source the stack of items.
        public RichText Block() => Target();

        public SourceStack Source() => Parts();

        // ProjectionView's names: the value it looks for is the marker, the target text its document (on its page),
        // the items its sources, the store its parameters.
        public object Marker => Value();

        public RichText Document => Target();

        public Page Page => Target()?.Page;

        public SourceStack Sources => Parts();

        public ParameterStore Parameters => Bag();
    }
}
