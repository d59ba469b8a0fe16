/*
 * Selection mode with key Secondary that shows a label and one object slot, used by
 * LcsDirectionDialog to hold a local coordinate system. Its layout and event forwarding match
 * PrimaryPanel. Unlike PrimaryPanel, the slot is only placed in the grid and not added to the
 * inherited slot collection.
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
    /// Класс представляет графическую составляющую с элементом выбора ЛСК
    /// </summary>
    public class SecondaryPanel : SelectionItem<ItemKey> {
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
        public SecondaryPanel() : base(ItemKey.Secondary, UiResources.ResourceImage153(), UiResources.ResourceText137()) {
            var text = new StaticTextControl() {
                Text = UiResources.ResourceText084() + global::Resources.BeamPanels.StringTable.ResourceString005()
            };

            // This slot hides the inherited AttachedObjects collection.
            this.AttachedObjects = new ObjectSlot(global::Resources.BeamPanels.StringTable.ResourceString000(), null, true, 0);
            this.AttachedObjects.Changed += OnValueChanged;
            Grid.SetControl(0, 0, text);
            Grid.SetControl(0, 1, this.AttachedObjects.Control);
        }
        #endregion

        /// <summary>
        /// As in PrimaryPanel, Attach removes the object from the slot and Detach assigns it.
        /// </summary>
        public override void Attach(ModelObject userObject) => this.AttachedObjects.DisableSelect(userObject);

        public override void Detach(ModelObject selectedObject) => this.AttachedObjects.AssignObject(selectedObject);

        /// <summary>
        /// Slot changes reach LcsDirectionDialog through this handler, which clears its stored
        /// direction.
        /// </summary>
        private void OnValueChanged(object sender, DataChangedEventArgs args) => this.slotChanged?.Invoke(sender, args);
    }
}
