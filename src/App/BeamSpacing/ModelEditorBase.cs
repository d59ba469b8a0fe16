/*
 * Base editor that joins a start panel and a primary panel into one keyed group of selection modes
 * and forwards their change events to subscribers. The constructor registers each panel in three
 * inherited collections: the grid map by key, the items of the mode selector and the entry list.
 * The start panel goes first and the primary panel second. The setters fill slots with
 * suppressNotify raised, so programmatic filling is kept apart from user selection. Subscribers
 * attach through the Add/Remove method pairs and not through public events.
 */
namespace App.BeamSpacing {
    using a;
    using Measurement;
    using System;
    using TFlex.Model;

    /// <summary>
    /// Базовый класс редактора выбора объектов модели
    /// </summary>
    public class ModelEditorBase : GridControlGroup {

        #region Fields

        /// <summary>
        /// Raised when the start panel reports PrimaryChanged, that is, a change of its first slot.
        /// </summary>
        private EventHandler<DataChangedEventArgs> selectionChanged;
        /// <summary>
        /// Raised when the start panel reports SecondaryChanged.
        /// </summary>
        private EventHandler<DataChangedEventArgs> startRefreshed;
        /// <summary>
        /// Raised when the slot of the primary panel changes.
        /// </summary>
        private EventHandler<DataChangedEventArgs> primaryChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Элемент выбора начальных объектов
        /// </summary>
        public new StartPanel SelectedKey { get; private set; }

        /// <summary>
        /// Элемент выбора основного объекта
        /// </summary>
        public new PrimaryPanel CurrentGrid { get; private set; }

        #endregion

        #region Пространство имен для нотификации об изменениях

        public void AddSelectionChanged(EventHandler<DataChangedEventArgs> handler) {
            selectionChanged += handler;
        }

        public void RemoveSelectionChanged(EventHandler<DataChangedEventArgs> handler) {
            selectionChanged -= handler;
        }

        public void AddStartRefreshed(EventHandler<DataChangedEventArgs> handler) {
            startRefreshed += handler;
        }

        public void RemoveStartRefreshed(EventHandler<DataChangedEventArgs> handler) {
            startRefreshed -= handler;
        }

        public void AddPrimaryChanged(EventHandler<DataChangedEventArgs> handler) {
            primaryChanged += handler;
        }

        public void RemovePrimaryChanged(EventHandler<DataChangedEventArgs> handler) {
            primaryChanged -= handler;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Each panel must be added to all three collections in turn; the keyed selector shows it
        /// as a mode, and gridsByKey supplies the grid for that mode.
        /// </summary>
        public ModelEditorBase() {
            this.SelectedKey = new StartPanel(true, true);
            this.SelectedKey.PrimaryChanged += OnStartSelectionChanged;
            this.SelectedKey.SecondaryChanged += OnStartRefreshed;
            gridsByKey.Add(this.SelectedKey.Key, this.SelectedKey.Grid);
            keyedSelector.Items.Add(((SelectionItem<global::Selection.Modes.ItemKey>)this.SelectedKey).Source);
            entries.Add(this.SelectedKey);

            this.CurrentGrid = new PrimaryPanel();
            this.CurrentGrid.AddSlotChanged(OnPrimaryChanged);
            gridsByKey.Add(this.CurrentGrid.Key, this.CurrentGrid.Grid);
            keyedSelector.Items.Add(this.CurrentGrid.Source);
            entries.Add(this.CurrentGrid);
        }
        #endregion

        #region Public

        /// <summary>
        /// Устанавливает начальный объект для выбора
        /// </summary>
        /// <param name="userObject">Объект модели</param>
        public void SetStartObject(ModelObject userObject) {
            // The flag is cleared right after the replacement.
            suppressNotify = true;
            ReplaceItems(this.SelectedKey.AttachedObjects, userObject);
            suppressNotify = false;
        }

        /// <summary>
        /// Заменяет второй начальный объект, очищая остальные элементы
        /// </summary>
        /// <param name="selectedObject">Объект модели</param>
        public void ReplaceStartObject(ModelObject selectedObject) {
            suppressNotify = true;
            // Clears every item except the first start slot, then replaces the second start slot.
            ClearAllExcept(new object[] { this.SelectedKey.AttachedObjects });
            ReplaceItems(this.SelectedKey.Source, selectedObject);
            suppressNotify = false;
        }

        /// <summary>
        /// Устанавливает основной объект, очищая остальные элементы
        /// </summary>
        /// <param name="selectedObject">Объект модели</param>
        public void SetPrimaryObject(ModelObject selectedObject) {
            suppressNotify = true;
            // An empty exception list clears every item before the primary slot is filled, so a
            // primary object never coexists with start objects.
            ClearAllExcept(Array.Empty<object>());
            ReplaceItems(this.CurrentGrid.AttachedObjects, selectedObject);
            suppressNotify = false;
        }
        #endregion

        #region Private

        /// <summary>
        /// These handlers pass the original sender and arguments through unchanged.
        /// </summary>
        private void OnStartSelectionChanged(object sender, DataChangedEventArgs args) => selectionChanged?.Invoke(sender, args);

        private void OnStartRefreshed(object sender, DataChangedEventArgs args) => startRefreshed?.Invoke(sender, args);

        private void OnPrimaryChanged(object sender, DataChangedEventArgs args) => primaryChanged?.Invoke(sender, args);
        #endregion
    }
}
