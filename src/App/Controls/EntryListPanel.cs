/*
 * A user control that shows a vertical list of header panels, each tied to element data, below a
 * group of radio buttons and check boxes that set a mode and flags for the whole list. AddEntry
 * creates each panel, stacks it under the previous one, chains it as that panel's NextPanel and
 * gives it a sequential id. Only the first entry is enabled; its data changes are copied to every
 * later entry by the synchronisation handlers. The radio buttons drive Mode, the check boxes push
 * their state into every entry's data, and these changes are reported through Changed, Detached or
 * EntryActivated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App.Fragments;
using Localization;
using Localization2;

namespace App.Controls
{
    /// <summary>
    /// Панель списка элементов
    /// </summary>
    public partial class EntryListPanel : UserControl
    {
        #region РЕДАКТИРУЕМОЕ ПОЛЕ

        /// <summary>
        /// Режим панели
        /// </summary>
        public enum PanelMode
        {
            /// <summary>
            /// Primary is paired with the cutting radio button and Secondary with the solid one;
            /// Mode keeps the buttons and the value in step.
            /// </summary>
            Primary,
            Secondary
        }

        /// <summary>
        /// Вид панели
        /// </summary>
        public enum ViewKind2
        {
            Standard,
            Extended
        }

        /// <summary>
        /// Режим
        /// </summary>
        private PanelMode type;

        /// <summary>
        /// Вид
        /// </summary>
        private ViewKind2 viewKind;

        /// <summary>
        /// Индекс выделения
        /// </summary>
        private int selectionIndex;

        /// <summary>
        /// Индекс выделения
        /// </summary>
        public int SelectionIndex
        {
            get
            {
                return selectionIndex;
            }
            set
            {
                selectionIndex = value;
            }
        }

        /// <summary>
        /// Режим
        /// </summary>
        public PanelMode Mode
        {
            get 
            {
                return type;
            }
            set
            {
                // The old value is kept so Changed fires only on a real change. Checking a radio
                // button raises its CheckedChanged, whose handler sets Mode again; in that nested
                // call previous already equals type, so a switch from Primary to Secondary raises
                // Changed once, from this outer call.
                PanelMode previous = type;
                type = value;
                if (type == PanelMode.Primary)
                {
                    RadioCuttingType.Checked = true;
                }
                else if (type == PanelMode.Secondary)
                {
                    RadioSolidType.Checked = true;
                }

                if (previous != type && Changed != null)
                {
                    Changed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Вид
        /// </summary>
        public ViewKind2 ViewKind
        {
            get
            {
                return viewKind;
            }
        }

        /// <summary>
        /// Состояние верхнего флажка
        /// </summary>
        public bool HeaderChecked
        {
            set
            {
                // Changing the value raises the check box's CheckedChanged, which copies it into
                // every entry's IsSelected and then raises Changed.
                featureCheckBox.Checked = value;
            }
            get
            {
                return featureCheckBox.Checked;
            }
        }

        /// <summary>
        /// Состояние нижнего флажка
        /// </summary>
        public bool DetailChecked
        {
            set
            {
                // Changing the value raises the check box's CheckedChanged, which copies it into
                // every entry's IsChanged and then raises Detached.
                functionCheckBox.Checked = value;
            }
            get
            {
                return functionCheckBox.Checked;
            }
        }

        /// <summary>
        /// Доступность верхнего флажка
        /// </summary>
        public bool HeaderEnabled
        {
            set
            {
                featureCheckBox.Enabled = value;
            }
            get
            {
                return featureCheckBox.Enabled;
            }
        }

        /// <summary>
        /// Видимость
        /// </summary>
        public bool HeaderVisible
        {
            get { return featureCheckBox.Visible; }
            set
            {
                // Both branches size the top box to end just below its last visible row, move the
                // lower box under it, give that box the remaining height and size the list to fill
                // it above the link label.
                if (value)
                {
                    featureCheckBox.Visible = true;
                    // With the designer layout and the default 3-pixel margin the top box becomes
                    // 45 + 17 + 3 = 65 high, ending just below the feature check box.
                    functionGroupBox.Size = new Size(
                        this.Width - functionGroupBox.Margin.Left - functionGroupBox.Margin.Right, 
                        featureCheckBox.Location.Y + 
                        featureCheckBox.Size.Height + 
                        featureCheckBox.Margin.Bottom);
                    controlsGroupBox.Location = new Point(
                        Margin.Left,
                        functionGroupBox.Height + 
                        functionGroupBox.Margin.Bottom);

                    // Margins of both boxes are taken off the control's height: a 340-high control
                    // with a 65-high top box leaves 340 − 65 − 12 = 263 for the lower box.
                    controlsGroupBox.Size = new Size(
                        Width - Margin.Left - Margin.Right,
                        Height - functionGroupBox.Height - functionGroupBox.Margin.Top - functionGroupBox.Margin.Bottom -
                        controlsGroupBox.Margin.Top - controlsGroupBox.Margin.Bottom);

                    // The list fills the lower box from its own top offset down to the link label,
                    // minus its margins: 263 − 19 − 13 − 6 = 225.
                    panelControls.Height = controlsGroupBox.Height -
                        panelControls.Location.Y -
                        linkLabelErrors.Height - panelControls.Margin.Top - panelControls.Margin.Bottom;

                    // Because the lower box was sized from the current Height, this sum gives back
                    // the same total (65 + 6 + 263 + 6 = 340), so toggling only moves space
                    // between the two boxes.
                    Height = functionGroupBox.Height + functionGroupBox.Margin.Top + functionGroupBox.Margin.Bottom +
                            controlsGroupBox.Height + controlsGroupBox.Margin.Top + controlsGroupBox.Margin.Bottom;

                }
                else
                {
                    featureCheckBox.Visible = false;
                    // Without the check box the top box ends below the row of radio buttons: 19 +
                    // 17 + 3 = 39, which is 26 less than when shown.
                    functionGroupBox.Size = new Size(
                        this.Width - functionGroupBox.Margin.Left - functionGroupBox.Margin.Right,
                        RadioCuttingType.Location.Y + RadioCuttingType.Size.Height + RadioCuttingType.Margin.Bottom);
                    controlsGroupBox.Location = new Point(
                        Margin.Left,
                        functionGroupBox.Height + functionGroupBox.Margin.Bottom);

                    // The lower box takes the height left below the top box, so the freed space
                    // goes to the list.
                    controlsGroupBox.Size = new Size(
                        Width - Margin.Left - Margin.Right,
                        Height - functionGroupBox.Height - functionGroupBox.Margin.Top - functionGroupBox.Margin.Bottom -
                        controlsGroupBox.Margin.Top - controlsGroupBox.Margin.Bottom);

                    // Same sizing as in the visible case; in a 340-high control the lower box gets
                    // 289 and the list 289 − 19 − 13 − 6 = 251.
                    panelControls.Height = controlsGroupBox.Height -
                        panelControls.Location.Y -
                        linkLabelErrors.Height - panelControls.Margin.Top - panelControls.Margin.Bottom;
                   
                    Height = functionGroupBox.Height + functionGroupBox.Margin.Top + functionGroupBox.Margin.Bottom +
                            controlsGroupBox.Height + controlsGroupBox.Margin.Top + controlsGroupBox.Margin.Bottom;
                }
            }
        }

        #endregion РЕДАКТИРУЕМОЕ ПОЛЕ

        #region СОБЫТИЯ
        /// <summary>
        /// Raised when Mode changes to a new value and whenever the feature check box is toggled.
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// Raised after the function check box's state has been copied into every entry.
        /// </summary>
        public event EventHandler Detached;
        public event EventHandler Cleared;
        /// <summary>
        /// Raised when an entry's panel receives focus, passing that entry's id and data.
        /// </summary>
        public event EntryActionHandler EntryActivated;
        public delegate void EntryActionHandler(object sender, int id, ElementData view);
        #endregion СОБЫТИЯ

        /// <summary>
        /// Сообщение в ссылке
        /// </summary>
        /// <param name="message">Текст</param>
        /// <param name="state">Состояние</param>
        public void SetLinkMessage(string message, int state = 0)
        {
            linkLabelErrors.Text = message;
            // State -1 shows red, 0 orange-red and 1 green; any other value keeps the current
            // colour.
            switch (state)
            {
                case -1:
                    linkLabelErrors.LinkColor = Color.Red;
                    break;
                case 0:
                    linkLabelErrors.LinkColor = Color.OrangeRed;
                    break;
                case 1:
                    linkLabelErrors.LinkColor = Color.Green;
                    break;
            }
            // A null or empty message hides the link instead of showing a blank one.
            linkLabelErrors.Visible = !string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Следующий идентификатор
        /// </summary>
        private int nextIdentifier = 1;

        /// <summary>
        /// Все элементы
        /// </summary>
        private List<PanelEntry> identifierEquipments = new List<PanelEntry>();

        #region КОНТРОЛЛЕР
        public EntryListPanel()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so these texts replace the ones the designer
            // assigned.
            TranslateForm();

            linkLabelErrors.LinkColor = Color.OrangeRed;
        }

        /// <summary>
        /// Смена локализации
        /// </summary>
        private void TranslateForm()
        {
            featureCheckBox.Text = ResourceStrings2.Message058();
            RadioSolidType.Text = ResourceStrings2.Message052();
            RadioCuttingType.Text = ResourceStrings2.Message054();
            linkLabelErrors.Text = ResourceStrings2.ErrorsLinkCaption();
        }

        /// <summary>
        /// Создание элемента
        /// </summary>
        public int AddEntry()
        {
            HeaderPanel panel = new HeaderPanel();
            panel.Caption = ResourceStrings2.Message063();
            panel.HeaderColor = Color.LightGray;
            panel.ActiveHeaderColor = Color.LightBlue;

            // Coordinates are relative to panelControls; x stays 0 and the first entry starts at
            // the top.
            int y = 0;
            int x = 0;

            // A new entry is placed directly below the last one and becomes that panel's NextPanel,
            // chaining panels in list order.
            if (identifierEquipments.Count > 0)
            {
                y = identifierEquipments[identifierEquipments.Count - 1].Panel.Bottom; 
                identifierEquipments[identifierEquipments.Count - 1].Panel.NextPanel = panel;
            }

            // The vertical scroll bar's width is left free so the panel still fits once the list
            // grows tall enough to scroll.
            panel.Width = panelControls.Width - SystemInformation.VerticalScrollBarWidth;
            panel.Location = new Point(x, y);
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel.Dock = DockStyle.None;
            panel.BorderStyle = BorderStyle.FixedSingle;
            // Focus entering the panel is how the list learns that an entry was activated.
            panel.Enter += InformationEquipmentClick;

            // Ids start at 1 and rise by one per call; GetEntryView and EntryActivated use them to
            // identify the entry.
            PanelEntry entry = new PanelEntry(nextIdentifier, panel.Viewer, panel);
            nextIdentifier++;

            identifierEquipments.Add(entry);

            // Only the first entry's data is watched: its changes drive the synchronisation
            // handlers, which copy them to all later entries. Later entries get no handlers, so
            // edits made to them are not copied anywhere.
            if (identifierEquipments.Count == 1)
            {
                identifierEquipments[0].View.Count.PropertyChanged += CountPropertyChanged;
                identifierEquipments[0].View.Placement.PropertyChanged += PlacementPropertyChanged;
                identifierEquipments[0].View.Range.PropertyChanged += RangePropertyChanged;
                identifierEquipments[0].View.KindChanged += KindChanged;
            }

            panelControls.Controls.Add(panel);

            // Re-applied after every add so that the first panel alone is enabled and in Safe
            // mode, whatever the list's length.
            OrderingPanelFunctions();

            return entry.Id;
        }

        public void Refresh()
        {

        }

        /// <summary>
        /// Получить данные элемента
        /// </summary>
        /// <param name="identifier">Идентификатор</param>
        /// <returns></returns>
        public ElementData GetEntryView(int identifier)
        {
            // Linear search by id; an unknown id gives null rather than an exception.
            PanelEntry entry = identifierEquipments.Find(x => x.Id == identifier);
            return entry != null ? entry.View : null;
        }

        /// <summary>
        /// Вход в панель элемента
        /// </summary>
        private void InformationEquipmentClick(object sender, EventArgs e)
        {
            // The sender is matched by reference against the stored panels; a sender that is not a
            // HeaderPanel or not in the list is ignored.
            HeaderPanel panelControl = sender as HeaderPanel;
            if (panelControl != null)
            {
                PanelEntry entry = identifierEquipments.Find(x => x.Panel == panelControl);
                if (entry != null && EntryActivated != null)
                {
                    EntryActivated(this, entry.Id, entry.View);
                }
            }
        }
        #endregion КОНТРОЛЛЕР

        #region СИНХРОНИЗАЦИЯ
        private void KindChanged(object sender, EventArgs e)
        {
            // Index 0 is the source, so the loop starts at 1 and copies its Kind to each later
            // entry.
            for (int i = 1; i < identifierEquipments.Count; i++)
            {
                identifierEquipments[i].View.Kind = identifierEquipments[0].View.Kind;
            }
        }

        private void RangePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are compared with the resource accessors' results; only Minimum and MaxStep
            // are copied, and any other property name changes nothing.
            if (e.PropertyName == Localization2.ResourceStrings.MinimumPropertyName())
            {
                for (int i = 1; i < identifierEquipments.Count; i++)
                {
                    identifierEquipments[i].View.Range.Minimum = identifierEquipments[0].View.Range.Minimum;
                }
                return;
            }
            if (e.PropertyName == Localization2.ResourceStrings.MaxStepPropertyName())
            {
                for (int i = 1; i < identifierEquipments.Count; i++)
                {
                    identifierEquipments[i].View.Range.MaxStep = identifierEquipments[0].View.Range.MaxStep;
                }
            }
        }

        private void PlacementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each matching name copies just that one Placement value from the first entry;
            // unmatched names are ignored.
            if (e.PropertyName == Localization2.ResourceStrings.StepPropertyName())
            {
                for (int i = 1; i < identifierEquipments.Count; i++)
                {
                    identifierEquipments[i].View.Placement.Step = identifierEquipments[0].View.Placement.Step;
                }
                return;
            }
            if (e.PropertyName == Localization2.ResourceStrings.StartOffsetPropertyName())
            {
                for (int i = 1; i < identifierEquipments.Count; i++)
                {
                    identifierEquipments[i].View.Placement.StartOffset = identifierEquipments[0].View.Placement.StartOffset;
                }
                return;
            }
            if (e.PropertyName == Localization2.ResourceStrings.EndOffsetPropertyName())
            {
                for (int i = 1; i < identifierEquipments.Count; i++)
                {
                    identifierEquipments[i].View.Placement.EndOffset = identifierEquipments[0].View.Placement.EndOffset;
                }
                return;
            }
            if (e.PropertyName == Localization2.ResourceStrings.SidePropertyName())
            {
                for (int i = 1; i < identifierEquipments.Count; i++)
                {
                    identifierEquipments[i].View.Placement.Side = identifierEquipments[0].View.Placement.Side;
                }
            }
        }

        private void CountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Number is copied for every change event from the first entry's Count, whatever
            // property name the event carries.
            for (int i = 1; i < identifierEquipments.Count; i++)
            {
                identifierEquipments[i].View.Count.Number = identifierEquipments[0].View.Count.Number;
            }
        }
        #endregion СИНХРОНИЗАЦИЯ

        #region ВНУТРЕННИЕ ФУНКЦИИ 
        /// <summary>
        /// Очередность элементов
        /// </summary>
        private void OrderingPanelFunctions()
        {
            // With three entries this yields enabled true, false, false and modes Safe, Fast,
            // Fast.
            for (int i = 0; i < identifierEquipments.Count; i++)
            {
                identifierEquipments[i].Panel.Enabled = (i==0);

                if (i == 0)
                {
                    identifierEquipments[i].Panel.Mode = LoadMode.Safe;
                }
                else
                {
                    identifierEquipments[i].Panel.Mode = LoadMode.Fast;
                }
            }
        }
        #endregion ВНУТРЕННИЕ ФУНКЦИИ 

        #region ВНУТРЕННИЕ СОБЫТИЯ
        private void EnabledFunctionControls(object sender, EventArgs e)
        {
            OrderingPanelFunctions();
        }

        private void RadioСuttingTypeClicked(object sender, EventArgs e)
        {
            // CheckedChanged also fires when this button is unchecked because the other one was
            // picked; the test keeps that case from touching Mode.
            if (RadioCuttingType.Checked)
            {
                this.Mode = PanelMode.Primary;
            }
        }

        private void RadioSolidTypeClicked(object sender, EventArgs e)
        {
            // Only the newly checked button sets Mode, so each switch changes it once.
            if (RadioSolidType.Checked)
            {
                this.Mode = PanelMode.Secondary;
            }
        }
        private void FeatureCheckedChanged(object sender, EventArgs e)
        {
            // Every entry is updated before listeners are told, so Changed handlers already see
            // the new IsSelected values.
            identifierEquipments.ForEach(SetFeatureFunctionEquipment);

            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        private void FunctionCheckedChanged(object sender, EventArgs e)
        {
            // Every entry is updated before Detached is raised, so its handlers see the new
            // IsChanged values.
            identifierEquipments.ForEach(SetFunctionsEquipment);

            if (Detached != null)
            {
                Detached(this, new EventArgs());
            }
        }


        private void LinkClickErrors(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion ВНУТРЕННИЕ СОБЫТИЯ

        private void SetFunctionsEquipment(PanelEntry entry)
        {
            entry.View.IsChanged = functionCheckBox.Checked;
        }

        private void SetFeatureFunctionEquipment(PanelEntry entry)
        {
            entry.View.IsSelected = featureCheckBox.Checked;
        }
    }
}
