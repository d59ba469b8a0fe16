/*
 * Selection mode with key Primary that shows a label and one object slot in row 0 of its grid. The
 * slot lets the user pick an object anywhere in the model. The slot is also added to the inherited
 * slot collection. Its changes are forwarded to handlers registered with AddSlotChanged.
 */
namespace Measurement {
    using a;
    using Adapters;
    using App.BeamSpacing;
    using Resources;
    using System;
    using TFlex.Dialogs;
    using TFlex.Model;
    using ItemKey = Selection.Modes.ItemKey;
 /// <summary>
    /// Класс представлет графическую составляющую с элементом,
    /// который служит для выбора объекта из любой точки модели.
    /// </summary>
    public class PrimaryPanel : SelectionItem<ItemKey> {
        #region Fields

        private EventHandler<DataChangedEventArgs> slotChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Элемент выбора объекта
        /// </summary>
        public new ObjectSlot AttachedObjects { get; private set; }

        #endregion

        #region Events

        public void AddSlotChanged(EventHandler<DataChangedEventArgs> handler) {
            slotChanged += handler;
        }

        public void RemoveSlotChanged(EventHandler<DataChangedEventArgs> handler) {
            slotChanged -= handler;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public PrimaryPanel() : base(ItemKey.Primary, UiResources.ResourceImage151(), UiResources.ResourceText136())
        {
            var ab = new StaticTextControl() {
                Text = UiResources.ResourceText066() + global::Resources.BeamPanels.StringTable.ResourceString005()
            };
            Grid.SetControl(0, 0, ab);

            // This slot hides the inherited AttachedObjects collection; base.AttachedObjects still
            // refers to that collection.
            this.AttachedObjects = new ObjectSlot(global::Resources.BeamPanels.StringTable.ResourceString000(), null, true, 0);
            this.AttachedObjects.Changed += OnValueChanged;
            base.AttachedObjects.Add(this.AttachedObjects);
            Grid.SetControl(0, 1, this.AttachedObjects.Control);
        }
        #endregion

        /// <summary>
        /// Attach calls DisableSelect, which removes the object from the slot, while Detach calls
        /// AssignObject, which puts it in; callers such as LcsDirectionDialog rely on this mapping.
        /// </summary>
        public override void Attach(ModelObject userObject) => this.AttachedObjects.DisableSelect(userObject);

        public override void Detach(ModelObject selectedObject) => this.AttachedObjects.AssignObject(selectedObject);

        /// <summary>
        /// The slot itself is passed on as the sender.
        /// </summary>
        private void OnValueChanged(object sender, DataChangedEventArgs args) => this.slotChanged?.Invoke(sender, args);
    }
}
