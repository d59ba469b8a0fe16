/*
 * Shows a three-item image grid for choosing the calculation scheme and re-publishes the grid
 * binding's value changes through a thread-safe event. SetValue is the path for setting a value in
 * code: it folds the Fourth value into Second, which has an entry, and passes the result to the
 * binding's SetSilently together with the rebuild flag.
 */
namespace App.Options
{
    internal sealed class ModeSelector
    {
        #region Fields

        /// <summary>
        /// Контрол типа ограждения.
        /// </summary>
        private readonly App.Modeling.GridBinding<L.ParameterChangedArgs> _binding;

        /// <summary>
        /// Событие, вызываемое при изменении расчётной схемы лестницы.
        /// </summary>
        private System.EventHandler<L.ParameterChangedArgs> _valueChanged;

        #endregion

        #region Constructors

        public ModeSelector()
        {
            // Every instance shares the static Items list; the false flag and the two 50.0 values
            // are passed to the binding as given.
            _binding = new App.Modeling.GridBinding<L.ParameterChangedArgs>(Items, false, 50.0, 50.0);
            // The binding's notifications arrive at OnValueChanged, which forwards them to
            // subscribers of this class.
            _binding.ValueChanged += OnValueChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Контрол.
        /// </summary>
        public TFlex.Dialogs.GridControl GetGrid() => 
            _binding.Grid;

        #endregion

        #region Events

        /// <summary>
        /// Подписывает обработчик на изменение расчётной схемы лестницы.
        /// </summary>
        public void AddValueChanged(System.EventHandler<L.ParameterChangedArgs> handler)
        {
            // Lock-free subscribe: combine with the current delegate and commit only if no other
            // thread changed the field meanwhile, otherwise retry, so concurrent subscriptions are
            // not lost.
            System.EventHandler<L.ParameterChangedArgs> oldHandler = _valueChanged;
            System.EventHandler<L.ParameterChangedArgs> newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler<L.ParameterChangedArgs> newValue = (System.EventHandler<L.ParameterChangedArgs>)System.Delegate.Combine(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _valueChanged, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Отписывает обработчик от изменения расчётной схемы лестницы.
        /// </summary>
        public void RemoveValueChanged(System.EventHandler<L.ParameterChangedArgs> handler)
        {
            // Same retry loop; removing an absent handler leaves the delegate unchanged.
            System.EventHandler<L.ParameterChangedArgs> oldHandler = _valueChanged;
            System.EventHandler<L.ParameterChangedArgs> newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler<L.ParameterChangedArgs> newValue = (System.EventHandler<L.ParameterChangedArgs>)System.Delegate.Remove(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _valueChanged, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Устанавливает значение без вызова события изменения.
        /// </summary>
        public void SetValue(L.ParameterChangedArgs scheme, bool rebuildControlData = false)
        {
            // Items has entries only for First, Second and Third, so Fourth is shown as Second;
            // any other value is passed through unchanged.
            if (scheme == L.ParameterChangedArgs.Fourth)
                scheme = L.ParameterChangedArgs.Second;
            // rebuildControlData defaults to false and is forwarded as given.
            _binding.SetSilently(scheme, rebuildControlData);
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Данные для заполнения таблицы выбора схемы расчёта.
        /// </summary>
        private static readonly System.Collections.Generic.List<m.SelectorItem> Items = new System.Collections.Generic.List<m.SelectorItem>
        {
            new m.SelectorItem(L.ParameterChangedArgs.First, ImageResources.BitmapFive, global::E.Resources2.GO()),
            new m.SelectorItem(L.ParameterChangedArgs.Second, ImageResources.BitmapFour, global::E.Resources2.GN()),
            new m.SelectorItem(L.ParameterChangedArgs.Third, ImageResources.BitmapSix, global::E.Resources2.Go())
        };

        #endregion

        #region Private methods

        /// <summary>
        /// Forwards the binding's sender and value unchanged; with no subscribers the
        /// null-conditional call does nothing.
        /// </summary>
        private void OnValueChanged(object sender, L.ParameterChangedArgs value) =>
            _valueChanged?.Invoke(sender, value);

        #endregion
    }
}
