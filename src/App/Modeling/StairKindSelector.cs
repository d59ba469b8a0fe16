/*
 * Wraps a horizontal text-choice row offering three stair joint schemes (Initial, Active,
 * Complete) and re-publishes the row's value changes through its own thread-safe event. SetKind
 * selects a value in code and can hold back that re-publication by setting _isSilent for the
 * duration of the Select call, so that only changes the user makes reach subscribers.
 */
namespace App.Modeling
{
    internal sealed class StairKindSelector
    {
        #region Fields

        /// <summary>
        /// Контрол выбора схемы сопряжения ступеней.
        /// </summary>
        private readonly q.TextChoiceRow<Stage> _selector;

        /// <summary>
        /// True, если событие изменения не должно вызываться.
        /// </summary>
        private bool _isSilent;

        /// <summary>
        /// Событие, вызываемое при изменении выбранной схемы сопряжения ступеней.
        /// </summary>
        private System.EventHandler<Stage> _kindChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Контрол.
        /// </summary>
        public TFlex.Dialogs.GridControl GetGrid() => 
            _selector.GetControl();

        #endregion

        #region Events

        /// <summary>
        /// Подписывает обработчик на изменение выбранной схемы сопряжения ступеней.
        /// </summary>
        public void AddKindChanged(System.EventHandler<Stage> handler)
        {
            // Lock-free subscribe: combine the current delegate with the handler and swap it in
            // only if no other thread changed the field meanwhile. Otherwise retry with the newer
            // value, so concurrent subscriptions are not lost; combining with a null handler
            // leaves the list unchanged.
            System.EventHandler<Stage> oldHandler = _kindChanged;
            System.EventHandler<Stage> newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler<Stage> newValue = (System.EventHandler<Stage>)System.Delegate.Combine(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _kindChanged, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        /// <summary>
        /// Отписывает обработчик от изменения выбранной схемы сопряжения ступеней.
        /// </summary>
        public void RemoveKindChanged(System.EventHandler<Stage> handler)
        {
            // Same retry loop as subscribing; removing a handler that is not subscribed yields the
            // same list, so the swap succeeds on the first pass.
            System.EventHandler<Stage> oldHandler = _kindChanged;
            System.EventHandler<Stage> newHandler;
            do
            {
                newHandler = oldHandler;
                System.EventHandler<Stage> newValue = (System.EventHandler<Stage>)System.Delegate.Remove(newHandler, handler);
                oldHandler = System.Threading.Interlocked.CompareExchange(ref _kindChanged, newValue, newHandler);
            }
            while (oldHandler != newHandler);
        }

        #endregion

        #region Constructors

        public StairKindSelector()
        {
            // Each item uses the same resource text for both text arguments, and this list order
            // is the order in which the three schemes are handed to the row.
            var data = new System.Collections.Generic.List<m.SelectorItem>
            {
                new m.SelectorItem(Stage.Initial, App.Options.StringResources.TextFive, App.Options.StringResources.TextFive),
                new m.SelectorItem(Stage.Active, App.Options.StringResources.TextSix, App.Options.StringResources.TextSix),
                new m.SelectorItem(Stage.Complete, App.Options.StringResources.TextSeven, App.Options.StringResources.TextSeven)
            };
            _selector = new q.TextChoiceRow<Stage>(data, System.Windows.Controls.Orientation.Horizontal, TFlex.Dialogs.HorizontalAlignment.Left);
            _selector.AddValueChanged(OnKindChanged);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Установка выбранного значения; при <paramref name="silent"/> событие изменения не вызывается.
        /// </summary>
        public void SetKind(Stage value, bool silent = false)
        {
            // Suppression works only if the row raises its change notification during Select;
            // afterwards the flag is reset to false rather than to its previous value, so a nested
            // call ends the silence.
            _isSilent = silent;
            _selector.Select(value);
            _isSilent = false;
        }

        #endregion

        #region Private methods

        private void OnKindChanged(object sender, Stage value)
        {
            // Forwards the row's sender and the newly selected Stage unchanged.
            if (!_isSilent)
                _kindChanged?.Invoke(sender, value);
        }

        #endregion
    }
}
