/*
 * Builds a selection group with two optional rows in a two-column grid: a profile selector slot
 * and a profile description slot, each with a label. The two constructor flags decide which rows
 * are filled and which ribbon icon the group shows. A change in either slot is passed outward
 * through its own event, and attached or detached model objects go only through the selector slot.
 */
using System;
using a;
using Adapters;
using App.BeamSpacing;
using Resources;
using Selection.Modes;
using TFlex.Dialogs;

namespace Measurement
{
    /// <summary>
    /// Группа контролов профиля/стеновой сэндвич-панели, описание профиля/стеновой сэндвич-панели
    /// </summary>
    public class StartPanel : SelectionItem<ItemKey>
    {
        /// <summary>
        /// Backs the new AttachedObjects property; it is only assigned when the selector flag is
        /// true.
        /// </summary>
        private ObjectSlot _sectionProfileSelector;
        /// <summary>
        /// Backs the new Source property; it is only assigned when the description flag is true.
        /// </summary>
        private ObjectSlot _sectionProfileDescrInput;

        /// <summary>
        /// Событие выбора профиля изменено
        /// </summary>
        public event EventHandler<DataChangedEventArgs> PrimaryChanged;

        /// <summary>
        /// Событие описания профиля изменено
        /// </summary>
        public event EventHandler<DataChangedEventArgs> SecondaryChanged;

        /// <summary>
        /// Выбранный профиль/стеновая сэндвич-панель
        /// </summary>
        public new ObjectSlot AttachedObjects
        {
            get => _sectionProfileSelector;
            private set => _sectionProfileSelector = value;
        }

        /// <summary>
        /// Описание профиля/стеновой сэндвич-панели
        /// </summary>
        public new ObjectSlot Source
        {
            get => _sectionProfileDescrInput;
            private set => _sectionProfileDescrInput = value;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="isSectionProfileSelectorEnabled">Управляющий элемент выбора профиля доступен?</param>
        /// <param name="isSectionProfileDescriptionEnabled">Управляющий элемент ввода имени описания профиля доступен?</param>
        public StartPanel(bool isSectionProfileSelectorEnabled, bool isSectionProfileDescriptionEnabled)
            : base(ItemKey.Profile, global::Resources.BeamPanels.StringTable.ResourceString009(), UiResources.ResourceText139())
        {
            // Row 0 holds the selector and row 1 the description.
            Grid = new GridControl();
            Grid.SetDimensions(2, 2);
            // The label column takes 20% of the width and the slot column 80%.
            Grid.WidthRatios[0] = 0.2;
            Grid.WidthRatios[1] = 0.8;

            // With only the description enabled, the group gets image 152 and keeps the tooltip
            // set by the base constructor.
            if (!isSectionProfileSelectorEnabled && isSectionProfileDescriptionEnabled)
            {
                base.Source = new RibbonItemInfo(ItemKey.Profile, UiResources.ResourceImage152(), base.Source.ToolTip);
            }

            // With both enabled, the group gets image 154; with the selector alone, the base icon
            // stays.
            if (isSectionProfileSelectorEnabled && isSectionProfileDescriptionEnabled)
            {
                base.Source = new RibbonItemInfo(ItemKey.Profile, UiResources.ResourceImage154(), base.Source.ToolTip);
            }
            
            if (isSectionProfileSelectorEnabled)
            {
                StaticTextControl showedProfileTypesLabel = new StaticTextControl
                    { Text = UiResources.ResourceText144() + global::Resources.BeamPanels.StringTable.ResourceString005() };

                // The selector and description slots are built with the same arguments and differ
                // only by row and event.
                AttachedObjects = new ObjectSlot(global::Resources.BeamPanels.StringTable.ResourceString000(), null, true, 0);
                // Changes in this slot are raised outward as PrimaryChanged.
                AttachedObjects.Changed += BeamTypeChanged;
                
                Grid.SetControl(0, 0, showedProfileTypesLabel);
                Grid.SetControl(0, 1, AttachedObjects.Control);
            }

            if (isSectionProfileDescriptionEnabled)
            {
                StaticTextControl sectionDescriptionLabel = new StaticTextControl
                { Text = UiResources.ResourceText067() + global::Resources.BeamPanels.StringTable.ResourceString005() };

                Source = new ObjectSlot(global::Resources.BeamPanels.StringTable.ResourceString000(), null, true, 0);
                // Changes in this slot are raised outward as SecondaryChanged.
                Source.Changed += SectionDescriptionDocumentChanged;

                Grid.SetControl(1, 0, sectionDescriptionLabel);
                Grid.SetControl(1, 1, Source.Control);
            }

            // Runs after both optional blocks, so each slot is added after it has been created.
            base.AttachedObjects.Add(AttachedObjects);
            base.AttachedObjects.Add(Source);
        }

        /// <summary>
        /// As in the other groups, the profile slot takes and gives back the objects.
        /// </summary>
        public override void Attach(TFlex.Model.ModelObject userObject) => this.AttachedObjects?.DisableSelect(userObject);

        /// <summary>
        /// Returns the object to the selector slot; nothing happens when the selector row was not
        /// created.
        /// </summary>
        public override void Detach(TFlex.Model.ModelObject selectedObject) => this.AttachedObjects?.AssignObject(selectedObject);

        /// <summary>
        /// Passes the slot's own sender and event data to the outer handlers unchanged.
        /// </summary>
        private void BeamTypeChanged(object sender, DataChangedEventArgs e)
        {
            PrimaryChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Passes the slot's own sender and event data on unchanged, as BeamTypeChanged does.
        /// </summary>
        private void SectionDescriptionDocumentChanged(object sender, DataChangedEventArgs e)
        {
            SecondaryChanged?.Invoke(sender, e);
        }
        
    }
}
