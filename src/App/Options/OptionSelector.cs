/*
 * Shows a two-item image grid for choosing the stair tactic and re-publishes the grid binding's
 * value changes through a thread-safe event. SetValue hands a value to the binding's SetSilently
 * without remapping it.
 */
namespace App.Options
{
    internal sealed class OptionSelector
    {
        #region Fields

        /// <summary>
        /// Контрол экспликации.
        /// </summary>
        private readonly App.Modeling.GridBinding<L.SizeChangedArgs> _binding;

        /// <summary>
        /// Событие, вызываемое при изменении тактики лестницы.
        /// </summary>
        private System.EventHandler<L.SizeChangedArgs> _valueChanged;

        #endregion

        #region Constructors

        public OptionSelector()
        {
            // Every instance shares the static Items list, which holds only First and Second; the
            // false flag and the two 50.0 values are passed to the binding as given.
            _binding = new App.Modeling.GridBinding<L.SizeChangedArgs>(Items, false, 50.0, 50.0);
            // Binding notifications are routed through OnValueChanged, so subscribers receive them
            // through AddValueChanged.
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
        /// Подписывает обработчик на изменение тактики лестницы.
        /// </summary>
        public void AddValueChanged(System.EventHandler<L.SizeChangedArgs> handler)
        {
            // Lock-free subscribe: combine with the current delegate and commit only if the field
            // still holds the value read, otherwise retry with the newer one, so concurrent
            // subscriptions are not lost.
            System.EventHandler<L.SizeChangedArgs> oldHandler = _valueChanged;
            System.EventHandler<L.SizeChangedArgs> newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler<L.SizeChangedArgs> newValue = (System.EventHandler<L.SizeChangedArgs>)System.Delegate.Combine(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _valueChanged, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Отписывает обработчик от изменения тактики лестницы.
        /// </summary>
        public void RemoveValueChanged(System.EventHandler<L.SizeChangedArgs> handler)
        {
            // Same loop for removal; an absent handler leaves the delegate as it was.
            System.EventHandler<L.SizeChangedArgs> oldHandler = _valueChanged;
            System.EventHandler<L.SizeChangedArgs> newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler<L.SizeChangedArgs> newValue = (System.EventHandler<L.SizeChangedArgs>)System.Delegate.Remove(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _valueChanged, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Устанавливает значение без вызова события изменения.
        /// </summary>
        public void SetValue(L.SizeChangedArgs tactic, bool rebuildControlData = false)
        {
            // No value is remapped here, so a tactic without an entry in Items reaches the binding
            // as is.
            _binding.SetSilently(tactic, rebuildControlData);
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Данные для заполнения таблицы выбора тактики лестницы.
        /// </summary>
        private static readonly System.Collections.Generic.List<m.SelectorItem> Items = new System.Collections.Generic.List<m.SelectorItem>
        {
            new m.SelectorItem(L.SizeChangedArgs.First, ImageResources.BitmapOne, global::E.Resources2.Ka()),
            new m.SelectorItem(L.SizeChangedArgs.Second, ImageResources.BitmapTwo, global::E.Resources2.Kc())
        };

        #endregion

        #region Private methods

        /// <summary>
        /// Forwards the binding's sender and value; nothing is raised when there are no
        /// subscribers.
        /// </summary>
        private void OnValueChanged(object sender, L.SizeChangedArgs value) =>
            _valueChanged?.Invoke(sender, value);

        #endregion
    }
}
