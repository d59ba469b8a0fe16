/*
 * Binds one FavoriteSettings record to three panels of grid controls and keeps it in sync with the
 * host's current favorite item. The constructor reads the current favorite's payload into
 * favoriteData, builds the panels, subscribes to their PropertyChanged events and fills the
 * controls through LoadFavoriteData. Each control is reached through a typed property whose getter
 * and setter convert between a Parameter or NullableCheckState and the control. Before
 * BeginEditing, control changes rebuild the whole record with BuildFavoriteData and write it back
 * through UpdateFavoriteItem. After BeginEditing, they update only the matching field on
 * FavoriteItem. The IsEditable flag is raised while controls are filled, so change handlers and
 * notifications ignore the presenter's own writes.
 */
namespace App.Settings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using TFlex.Command;
    using TFlex.Dialogs;
    using TFlex.Model;
    using TFlex.Model.Model2D;

    using WELBETOR.RalreRio.Favorites.Domain;
    using WELBETOR.RalreRio.Plugins.Grids.Controls.Favorite;

    using D;
    using E;
    using F;
    using a;
    using b;
    using c;
    using g;
    using h;
    using k;
    using App.Settings.Localization;
    using CommandSettings = Bootstrap.IResolver;

    /// <summary>
    /// Presents a grid favorite as three panels and reports changes through PropertyChanged and the
    /// four custom events. OptionsPanel, SecondaryPanel and TertiaryPanel must exist before any
    /// control property is read or written, which is why the constructor calls InitializeControls
    /// before LoadFavoriteData.
    /// </summary>
    public class GridVarsFavoritePresenter : FavoritePresenterBase<GridVarsFavoriteItemPayload>, INotifyPropertyChanged
    {
        /// <summary>
        /// Resolver passed to the base class and to the OutlineSelectionDialog constructor in
        /// InitializeControls.
        /// </summary>
        private readonly CommandSettings commandSettings;
        /// <summary>
        /// Set only by BeginEditing and never cleared here. While false, the three change handlers
        /// rebuild and store the whole record; once true, they write single fields into
        /// FavoriteItem instead.
        /// </summary>
        private bool editingStarted;
        private bool isChecked;
        /// <summary>
        /// Working copy of the settings. The constructor fills it from the favorite payload,
        /// OnFavoriteItemChanged refreshes it, and the change handlers replace it with
        /// BuildFavoriteData results.
        /// </summary>
        private FavoriteSettings favoriteData;
        /// <summary>
        /// Target of per-field writes once editing has started; it is set by LoadFavoriteItem and
        /// is cast to FavoriteSettings on every write.
        /// </summary>
        private FavoriteSettingsBase favoriteItem;
        private OutlineSelectionDialog optionsPanel;
        private ParameterEditor secondaryPanel;
        private SettingsPanel tertiaryPanel;
        /// <summary>
        /// Guard flag held true while LoadFavoriteData or LoadFavoriteItem writes to controls, so
        /// the resulting control notifications are not treated as user edits.
        /// </summary>
        private bool isEditable;
        private bool isReadOnly;
        /// <summary>
        /// Raised with an item's text when SelectedFormat is given text that the list lacks while
        /// the list has items, and on the matching OptionsPanel notification.
        /// </summary>
        public event TextSelectedHandler TextSelected;
        /// <summary>
        /// Raised when SelectedFormat is given unknown text while the secondary list is empty, and
        /// on the matching OptionsPanel notification, where it is raised with null sender and args.
        /// </summary>
        public event EventHandler ItemsEmptied;
        public event EventHandler ValidationFailed;
        /// <summary>
        /// Raised with null sender and args when OptionsPanel reports the property named by
        /// StringTable.GetString55.
        /// </summary>
        public event EventHandler SelectionCleared;
        /// <summary>
        /// PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public OutlineSelectionDialog OptionsPanel
        {
            get => optionsPanel;
            set => optionsPanel = value;
        }
        public ParameterEditor SecondaryPanel
        {
            get => secondaryPanel;
            set => secondaryPanel = value;
        }
        public SettingsPanel TertiaryPanel
        {
            get => tertiaryPanel;
            set => tertiaryPanel = value;
        }
        public bool IsEditable
        {
            get => isEditable;
            set => isEditable = value;
        }
        public bool IsReadOnly
        {
            get => isReadOnly;
            set => isReadOnly = value;
        }
        /// <summary>
        /// The setter also forwards the value to OptionsPanel.IsOutlinesOnly, so it needs
        /// OptionsPanel to exist; the getter returns only the stored copy, not the panel's state.
        /// </summary>
        public bool IsChecked
        {
            get => isChecked;
            set
            {
                isChecked = value;
                OptionsPanel.IsOutlinesOnly = value;
            }
        }
        /// <summary>
        /// Assigning raises PropertyChanged under the name from StringTable.GetString82; while
        /// IsEditable is true, OnPropertyChanged drops that notification.
        /// </summary>
        public FavoriteSettings FavoriteData
        {
            get => favoriteData;
            set
            {
                favoriteData = value;

                OnPropertyChanged(StringTable.GetString82());
            }
        }
        public FavoriteSettingsBase FavoriteItem
        {
            get => favoriteItem;
            set => favoriteItem = value;
        }
        /// <summary>
        /// Maps the mode list's zero-based index to GridKind by adding one. For example,
        /// SelectedIndex 2 reads as the kind whose value is 3, and writing that kind sets the index
        /// back to 2.
        /// </summary>
        internal FavoriteSettings.GridKind SelectedMode
        {
            get => (FavoriteSettings.GridKind)(OptionsPanel.ModeSelector.SelectedIndex + 1);
            set
            {
                // Undefined has no slot in the index-plus-one mapping, so it selects index 4, the
                // fifth entry, instead.
                if (value != FavoriteSettings.GridKind.Undefined)
                {
                    OptionsPanel.ModeSelector.SelectedIndex = (Int32)value - 1;
                }
                else
                {
                    OptionsPanel.ModeSelector.SelectedIndex = 4;
                }
            }
        }
        /// <summary>
        /// Reads the text of the selected entry in SecondarySelector. With no selection, the getter
        /// returns the StringTable.GetString38 text cast to FormatOption instead.
        /// </summary>
        internal FormatOption SelectedFormat
        {
            get
            {
                if (OptionsPanel.SecondarySelector.SelectedItem == null)
                {
                    return (FormatOption)StringTable.GetString38();
                }
                else
                { return (FormatOption)OptionsPanel.SecondarySelector.SelectedItem.Text; }
            }
            set
            {
                // The two sentinel texts, DefaultText.D() and CommandLabels.ca(), skip the lookup.
                // Any other text is selected when the list holds it; otherwise, an event is raised
                // and the selection is left unchanged.
                if (value.GetText() != DefaultText.D() && value.GetText() != CommandLabels.ca())
                {
                    if (ListBoxHelper.Contains(OptionsPanel.SecondarySelector, value.GetText()))
                    {
                        ListBoxHelper.Select(OptionsPanel.SecondarySelector, value.GetText());
                        return;
                    }

                    if (ListBoxHelper.Contains(OptionsPanel.SecondarySelector, value.GetText()))
                    {
                        return;
                    }

                    // Text that is not in the list is handed out: TextSelected when the list has
                    // items, ItemsEmptied when it has none. These events are raised directly, so
                    // they fire even while IsEditable is true during loading.
                    if (OptionsPanel.SecondarySelector.Items.Count > 0)
                    {
                        TextSelected?.Invoke(value.GetText());
                    }
                    else
                    {
                        ItemsEmptied?.Invoke(this, new EventArgs());
                    }
                    return;
                }

                // CommandLabels.ca() is selected by text. DefaultText.D() matches neither branch,
                // so assigning it leaves the selection as it was.
                if (value.GetText() == CommandLabels.ca())
                {
                    ListBoxHelper.Select(OptionsPanel.SecondarySelector, value.GetText());
                }
            }
        }
        /// <summary>
        /// On read, when j() on WidthItem returns null, a new Parameter is built from K();
        /// otherwise, the j() result is cast to Parameter. On write, a Parameter with a Variable is
        /// bound through A. Without a Variable, a Value of -1 puts the field into many-values mode,
        /// and any other Value is shown as a number. For example, new Parameter(-1) with no
        /// Variable calls ApplyParameterToInputField(WidthItem, value, true).
        /// </summary>
        internal Parameter DistanceParameter
        {
            get
            {
                if (OptionsPanel.WidthItem.j() == null)
                {
                    return new Parameter(OptionsPanel.WidthItem.K());
                }
                else
                { return (Parameter)OptionsPanel.WidthItem.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    OptionsPanel.WidthItem.A(value.Variable);
                }
                else
                {
                    // A Value of exactly -1 selects the many-values display; any other number,
                    // including 0, is written into the field.
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(OptionsPanel.WidthItem, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(OptionsPanel.WidthItem, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Same read and write rules as DistanceParameter, applied to HeightItem; BuildFavoriteData
        /// stores it as the grid length.
        /// </summary>
        internal Parameter SecondDistanceParameter
        {
            get
            {
                if (OptionsPanel.HeightItem.j() == null)
                {
                    return new Parameter(OptionsPanel.HeightItem.K());
                }
                else
                { return (Parameter)OptionsPanel.HeightItem.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    OptionsPanel.HeightItem.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(OptionsPanel.HeightItem, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(OptionsPanel.HeightItem, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as DistanceParameter on VolumeItem; it is stored as the custom grid width,
        /// not as a third distance.
        /// </summary>
        internal Parameter ThirdDistanceParameter
        {
            get
            {
                if (OptionsPanel.VolumeItem.j() == null)
                {
                    return new Parameter(OptionsPanel.VolumeItem.K());
                }
                else
                { return (Parameter)OptionsPanel.VolumeItem.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    OptionsPanel.VolumeItem.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(OptionsPanel.VolumeItem, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(OptionsPanel.VolumeItem, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as DistanceParameter on PerimeterItem; it is stored as the total grid width
        /// despite the property's name.
        /// </summary>
        internal Parameter AngleParameter
        {
            get
            {
                if (OptionsPanel.PerimeterItem.j() == null)
                {
                    return new Parameter(OptionsPanel.PerimeterItem.K());
                }
                else
                { return (Parameter)OptionsPanel.PerimeterItem.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    OptionsPanel.PerimeterItem.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(OptionsPanel.PerimeterItem, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(OptionsPanel.PerimeterItem, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as DistanceParameter on DepthItem; it is stored as the custom grid length.
        /// </summary>
        internal Parameter SecondAngleParameter
        {
            get
            {
                if (OptionsPanel.DepthItem.j() == null)
                {
                    return new Parameter(OptionsPanel.DepthItem.K());
                }
                else
                { return (Parameter)OptionsPanel.DepthItem.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    OptionsPanel.DepthItem.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(OptionsPanel.DepthItem, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(OptionsPanel.DepthItem, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as DistanceParameter on AreaItem; it is stored as the total grid length.
        /// </summary>
        internal Parameter RadiusParameter
        {
            get
            {
                if (OptionsPanel.AreaItem.j() == null)
                {
                    return new Parameter(OptionsPanel.AreaItem.K());
                }
                else
                { return (Parameter)OptionsPanel.AreaItem.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    OptionsPanel.AreaItem.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(OptionsPanel.AreaItem, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(OptionsPanel.AreaItem, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Reads and writes the material choice in OptionsPanel.ContextPanel through A(),
        /// converting between the control's text and FormatOption.
        /// </summary>
        internal FormatOption SelectedFormatItem
        {
            get => (FormatOption)OptionsPanel.ContextPanel.A();
            set => OptionsPanel.ContextPanel.A(value.GetText());
        }
        /// <summary>
        /// The seven component properties apply the DistanceParameter rules to the seven rows of
        /// SecondaryPanel. In order, they are stored as main rod thickness, filler rod thickness,
        /// frame thickness, main mesh width, filler mesh width, grid height and gap size.
        /// </summary>
        internal Parameter FirstComponentParameter
        {
            get
            {
                if (SecondaryPanel.FirstRow.j() == null)
                {
                    return new Parameter(SecondaryPanel.FirstRow.K());
                }
                else
                { return (Parameter)SecondaryPanel.FirstRow.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    SecondaryPanel.FirstRow.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(SecondaryPanel.FirstRow, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(SecondaryPanel.FirstRow, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// SecondaryPanel.SecondRow; stored as the filler rod thickness.
        /// </summary>
        internal Parameter SecondComponentParameter
        {
            get
            {
                if (SecondaryPanel.SecondRow.j() == null)
                {
                    return new Parameter(SecondaryPanel.SecondRow.K());
                }
                else
                { return (Parameter)SecondaryPanel.SecondRow.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    SecondaryPanel.SecondRow.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(SecondaryPanel.SecondRow, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(SecondaryPanel.SecondRow, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// SecondaryPanel.ThirdRow; stored as the frame thickness.
        /// </summary>
        internal Parameter ThirdComponentParameter
        {
            get
            {
                if (SecondaryPanel.ThirdRow.j() == null)
                {
                    return new Parameter(SecondaryPanel.ThirdRow.K());
                }
                else
                { return (Parameter)SecondaryPanel.ThirdRow.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    SecondaryPanel.ThirdRow.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(SecondaryPanel.ThirdRow, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(SecondaryPanel.ThirdRow, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// SecondaryPanel.FourthRow; stored as the main mesh width.
        /// </summary>
        internal Parameter FourthComponentParameter
        {
            get
            {
                if (SecondaryPanel.FourthRow.j() == null)
                {
                    return new Parameter(SecondaryPanel.FourthRow.K());
                }
                else
                { return (Parameter)SecondaryPanel.FourthRow.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    SecondaryPanel.FourthRow.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(SecondaryPanel.FourthRow, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(SecondaryPanel.FourthRow, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// SecondaryPanel.FifthRow; stored as the filler mesh width.
        /// </summary>
        internal Parameter FifthComponentParameter
        {
            get
            {
                if (SecondaryPanel.FifthRow.j() == null)
                {
                    return new Parameter(SecondaryPanel.FifthRow.K());
                }
                else
                { return (Parameter)SecondaryPanel.FifthRow.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    SecondaryPanel.FifthRow.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(SecondaryPanel.FifthRow, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(SecondaryPanel.FifthRow, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// SecondaryPanel.SixthRow; stored as the grid height.
        /// </summary>
        internal Parameter SixthComponentParameter
        {
            get
            {
                if (SecondaryPanel.SixthRow.j() == null)
                {
                    return new Parameter(SecondaryPanel.SixthRow.K());
                }
                else
                { return (Parameter)SecondaryPanel.SixthRow.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    SecondaryPanel.SixthRow.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(SecondaryPanel.SixthRow, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(SecondaryPanel.SixthRow, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// SecondaryPanel.SeventhRow; stored as the gap size.
        /// </summary>
        internal Parameter SeventhComponentParameter
        {
            get
            {
                if (SecondaryPanel.SeventhRow.j() == null)
                {
                    return new Parameter(SecondaryPanel.SeventhRow.K());
                }
                else
                { return (Parameter)SecondaryPanel.SeventhRow.j(); }
            }
            set
            {
                if (value.Variable != null)
                {
                    SecondaryPanel.SeventhRow.A(value.Variable);
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToInputField(SecondaryPanel.SeventhRow, value, true);
                    }
                    else
                    {
                        ApplyParameterToInputField(SecondaryPanel.SeventhRow, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Converts the filter toggle's bool? into NullableCheckState, with a null IsChecked
        /// becoming null. Its value also decides whether LoadFavoriteData shows the extra inputs.
        /// </summary>
        internal NullableCheckState PrimaryCheck
        {
            get
            {
                bool? value = OptionsPanel.FilterToggle.IsChecked;
                return value.HasValue ? (NullableCheckState)value.Value : null;
            }
            set => OptionsPanel.FilterToggle.IsChecked = (bool)value;
        }
        /// <summary>
        /// Works like DistanceParameter but on a NumericInputControl, which exposes Variable and
        /// Value as properties. Writes go through ApplyParameterToNumericInput instead of
        /// ApplyParameterToInputField.
        /// </summary>
        internal Parameter ValueParameter
        {
            get
            {
                if (OptionsPanel.FirstInput.Variable == null)
                {
                    return new Parameter(OptionsPanel.FirstInput.Value);
                }
                else
                { return (Parameter)OptionsPanel.FirstInput.Variable; }
            }
            set
            {
                if (value.Variable != null)
                {
                    OptionsPanel.FirstInput.Variable = value.Variable;
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToNumericInput(OptionsPanel.FirstInput, value, true);
                    }
                    else
                    {
                        ApplyParameterToNumericInput(OptionsPanel.FirstInput, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Same as ValueParameter on OptionsPanel.SecondInput; stored as the leading edge size.
        /// </summary>
        internal Parameter AltValueParameter
        {
            get
            {
                if (OptionsPanel.SecondInput.Variable == null)
                {
                    return new Parameter(OptionsPanel.SecondInput.Value);
                }
                else
                { return (Parameter)OptionsPanel.SecondInput.Variable; }
            }
            set
            {
                if (value.Variable != null)
                {
                    OptionsPanel.SecondInput.Variable = value.Variable;
                }
                else
                {
                    if (value.Value == -1)
                    {
                        ApplyParameterToNumericInput(OptionsPanel.SecondInput, value, true);
                    }
                    else
                    {
                        ApplyParameterToNumericInput(OptionsPanel.SecondInput, value, false);
                    }
                }
            }
        }
        /// <summary>
        /// Passes the list of selected names straight between the settings and
        /// OptionsPanel.SelectedNames.
        /// </summary>
        internal List<String> SelectedItems
        {
            get => OptionsPanel.SelectedNames;
            set => OptionsPanel.SelectedNames = value;
        }
        /// <summary>
        /// The five tertiary-panel checks map TertiaryPanel's toggles, in order, to
        /// grid-as-texture, main rod symmetry, filler rod symmetry, mesh symbol and rod
        /// replacement.
        /// </summary>
        internal NullableCheckState SecondaryCheck
        {
            get
            {
                bool? value = TertiaryPanel.FirstToggle.IsChecked;
                return value.HasValue ? (NullableCheckState)value.Value : null;
            }
            set => TertiaryPanel.FirstToggle.IsChecked = (bool)value;
        }
        internal NullableCheckState TertiaryCheck
        {
            get
            {
                bool? value = TertiaryPanel.SecondToggle.IsChecked;
                return value.HasValue ? (NullableCheckState)value.Value : null;
            }
            set => TertiaryPanel.SecondToggle.IsChecked = (bool)value;
        }
        internal NullableCheckState QuaternaryCheck
        {
            get
            {
                bool? value = TertiaryPanel.ThirdToggle.IsChecked;
                return value.HasValue ? (NullableCheckState)value.Value : null;
            }
            set => TertiaryPanel.ThirdToggle.IsChecked = (bool)value;
        }
        internal NullableCheckState QuinaryCheck
        {
            get
            {
                bool? value = TertiaryPanel.FourthToggle.IsChecked;
                return value.HasValue ? (NullableCheckState)value.Value : null;
            }
            set => TertiaryPanel.FourthToggle.IsChecked = (bool)value;
        }
        internal NullableCheckState SenaryCheck
        {
            get
            {
                bool? value = TertiaryPanel.FifthToggle.IsChecked;
                return value.HasValue ? (NullableCheckState)value.Value : null;
            }
            set => TertiaryPanel.FifthToggle.IsChecked = (bool)value;
        }
        /// <summary>
        /// Switches all later control changes to per-field updates of FavoriteItem. Call it after
        /// LoadFavoriteItem has set FavoriteItem, because the handlers cast that field on every
        /// write.
        /// </summary>
        public void BeginEditing()
        {
            editingStarted = true;
            OptionsPanel.ShowExtendedOptions();
            SecondaryPanel.Confirm();
        }
        /// <summary>
        /// Order matters. favoriteData is created and filled from the current favorite's payload,
        /// then the panels are built, and only then is the data loaded, because every control
        /// setter dereferences a panel.
        /// </summary>
        public GridVarsFavoritePresenter(CommandSettings settings) : base(settings, StringTable.GetString83())
        {
            commandSettings = settings;
            IsReadOnly = false;
            favoriteData = new FavoriteSettings();
            // The `as` cast yields null when the current favorite is not of this payload type, and
            // the ?. then passes a null payload to ApplyFavorite.
            var favorite = A().b()?.b() as FavoriteItem<GridVarsFavoriteItemPayload>;
            GridFavoriteExtensions.ApplyFavorite(favoriteData, favorite?.Payload);
            InitializeControls();
            LoadFavoriteData(favoriteData);
        }
        /// <summary>
        /// Применение данных.
        /// </summary>
        /// <param name="item">FavoriteItem.</param>
        protected override void OnFavoriteItemChanged(FavoriteItem<GridVarsFavoriteItemPayload> item)
        {
            // Applies the new payload into the existing favoriteData and reloads the controls. The
            // final notification is not suppressed, because LoadFavoriteData ends with IsEditable
            // set back to false.
            if (favoriteData != null)
            {
                GridFavoriteExtensions.ApplyFavorite(favoriteData, item.Payload);
                LoadFavoriteData(favoriteData);

                OnPropertyChanged(StringTable.GetString82());
            }
        }
        /// <summary>
        /// Сохранение данных.
        /// </summary>
        /// <param name="settings">FavoriteSettings.</param>
        protected void UpdateFavoriteItem(FavoriteSettings settings)
        {
            // Looks up the host's current favorite again on each call. Only when it has this
            // payload type is the payload updated from settings and handed back through the host's
            // A(favoriteItem); otherwise, nothing is stored.
            var host = A();
            var favoriteItem = host.b()?.b() as FavoriteItem<GridVarsFavoriteItemPayload>;
            if (favoriteItem != null)
            {
                favoriteItem.Payload.Update(settings);

                host?.A(favoriteItem);
            }
        }
        /// <summary>
        /// Creates the three panels, hooks each one's PropertyChanged to its own handler, and
        /// appends lY and then the three panel windows to the base form in that order.
        /// </summary>
        void InitializeControls()
        {
            OptionsPanel = new OutlineSelectionDialog(commandSettings);
            OptionsPanel.PropertyChanged += OnOptionsPanelPropertyChanged;
            SecondaryPanel = new ParameterEditor();
            SecondaryPanel.PropertyChanged += OnParameterEditorPropertyChanged;
            TertiaryPanel = new SettingsPanel();
            TertiaryPanel.PropertyChanged += OnSettingsPanelPropertyChanged;
            AppendBaseForm(lY);
            AppendBaseForm(OptionsPanel.WindowForm);
            AppendBaseForm(SecondaryPanel.Window);
            AppendBaseForm(TertiaryPanel.ControlsWindow);
        }
        /// <summary>
        /// Rebuilds the record from the current controls and assigns it through FavoriteData, which
        /// raises the property notification unless IsEditable is set.
        /// </summary>
        public void ApplyBuiltFavoriteData()
        {
            FavoriteData = BuildFavoriteData();
        }
        /// <summary>
        /// Заполнение полей.
        /// </summary>
        /// <param name="input">NumericInputControl.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="manyValues">Признак нескольких значений.</param>
        public void ApplyParameterToNumericInput(NumericInputControl input, Parameter parameter, Boolean manyValues)
        {
            // In many-values mode, the value is cleared, the CommandLabels.by() text is shown and
            // the flag is set. Otherwise, the CommandLabels.bZ() text is set, the flag is cleared
            // and parameter.Value is written.
            if (manyValues)
            {
                input.ClearValue();
                input.ManyValuesText = CommandLabels.by();
                input.IsManyValues = true;
            }
            else
            {
                input.ManyValuesText = CommandLabels.bZ();
                input.IsManyValues = false;
                input.Value = parameter.Value;
            }
        }
        /// <summary>
        /// Заполнение полей.
        /// </summary>
        /// <param name="item">BoundItem.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="manyValues">Признак нескольких значений.</param>
        public void ApplyParameterToInputField(BoundItem item, Parameter parameter, Boolean manyValues)
        {
            // Same two branches as ApplyParameterToNumericInput, but through BoundItem's k(), A
            // and a calls; the parameter's Value is used only when manyValues is false.
            if (manyValues)
            {
                item.k();
                item.A(CommandLabels.by());
                item.A(true);
            }
            else
            {
                item.A(CommandLabels.bZ());
                item.A(false);
                item.a(parameter.Value);
            }
        }
        /// <summary>
        /// Puts a Parameter of 500 into the width field. When manyValues is true, the 500 is not
        /// written, because that branch never reads the parameter's Value.
        /// </summary>
        public void ApplyDefaultParameter(Boolean manyValues)
        {
            this.ApplyParameterToInputField(OptionsPanel.WidthItem, new Parameter(500), manyValues);
        }
        public FavoriteSettings BuildFavoriteData()
        {
            // Reads every control into a new FavoriteSettings. The property-to-setting pairs here
            // must match the pairs in LoadFavoriteData, or a saved value will come back in another
            // field.
            FavoriteSettings settings = new FavoriteSettings();

            settings.SetKind(SelectedMode);

            // The format is kept only for the Template kind with a non-null selection; every other
            // case stores DefaultText.D(). For example, a Template with selection "X" stores "X",
            // while any other kind stores the default even if "X" is selected.
            settings.SetFormat(settings.GetKind() != FavoriteSettings.GridKind.Template || !(SelectedFormat != (FormatOption)null) ? (FormatOption)DefaultText.D() : SelectedFormat);
            settings.SetGridWidth(DistanceParameter);
            settings.SetGridLength(SecondDistanceParameter);
            settings.SetCustomGridLength(SecondAngleParameter);
            settings.SetTotalGridLength(RadiusParameter);
            settings.SetCustomGridWidth(ThirdDistanceParameter);
            settings.SetTotalGridWidth(AngleParameter);
            settings.SetMaterial(SelectedFormatItem);
            settings.SetEnableLeadingEdge(PrimaryCheck);
            settings.SetEdgeThickness(ValueParameter);
            settings.SetLeadingEdgeSize(AltValueParameter);
            settings.SetSelectedEdges(SelectedItems);
            settings.SetMainRodThickness(FirstComponentParameter);
            settings.SetFillerRodThickness(SecondComponentParameter);
            settings.SetFrameThickness(ThirdComponentParameter);
            settings.SetMeshWidthMain(FourthComponentParameter);
            settings.SetMeshWidthFiller(FifthComponentParameter);
            settings.SetGridHeight(SixthComponentParameter);
            settings.SetGapSize(SeventhComponentParameter);
            settings.SetEnableGridAsTexture(SecondaryCheck);
            settings.SetSymmetryRodMain(TertiaryCheck);
            settings.SetSymmetryRodFiller(QuaternaryCheck);
            settings.SetEnableMeshSymbol(QuinaryCheck);
            settings.SetReplaceFillerAndSupportRods(SenaryCheck);

            return settings;
        }
        /// <summary>
        /// Обновляет формы.
        /// </summary>
        /// <param name="settings">FavoriteSettings.</param>
        internal void LoadFavoriteData(FavoriteSettings settings)
        {
            // Raising IsEditable first blocks the panel handlers and OnPropertyChanged while each
            // setter below writes to its control. This includes the FavoriteData assignment, whose
            // notification is dropped.
            IsEditable = true;
            FavoriteData = settings;
            DistanceParameter = settings.GetGridWidth();
            ThirdDistanceParameter = settings.GetCustomGridWidth();
            AngleParameter = settings.GetTotalGridWidth();
            SecondDistanceParameter = settings.GetGridLength();
            SecondAngleParameter = settings.GetCustomGridLength();
            RadiusParameter = settings.GetTotalGridLength();
            SelectedFormatItem = settings.GetMaterial();
            PrimaryCheck = settings.GetEnableLeadingEdge();
            ValueParameter = settings.GetEdgeThickness();
            AltValueParameter = settings.GetLeadingEdgeSize();
            SelectedItems = settings.GetSelectedEdges();
            FirstComponentParameter = settings.GetMainRodThickness();
            SecondComponentParameter = settings.GetFillerRodThickness();
            ThirdComponentParameter = settings.GetFrameThickness();
            FourthComponentParameter = settings.GetMeshWidthMain();
            FifthComponentParameter = settings.GetMeshWidthFiller();
            SixthComponentParameter = settings.GetGridHeight();
            SeventhComponentParameter = settings.GetGapSize();
            SenaryCheck = settings.GetReplaceFillerAndSupportRods();
            SecondaryCheck = settings.GetEnableGridAsTexture();
            QuinaryCheck = settings.GetEnableMeshSymbol();
            QuaternaryCheck = settings.GetSymmetryRodFiller();
            TertiaryCheck = settings.GetSymmetryRodMain();
            // Mode and format are applied after the other fields. The SelectedFormat setter may
            // still raise TextSelected or ItemsEmptied here, because those events ignore
            // IsEditable.
            SelectedMode = settings.GetKind();
            SelectedFormat = settings.GetFormat();
            // Template mode disables the filter toggle and hides the extra inputs. Other modes
            // enable the toggle and show the inputs only when PrimaryCheck is exactly true, so
            // false and null both hide them.
            if (settings.GetKind() == FavoriteSettings.GridKind.Template)
            {
                OptionsPanel.FilterToggle.IsEnabled = false;
                OptionsPanel.SetInputsVisible(false);
            }
            else
            {
                OptionsPanel.FilterToggle.IsEnabled = true;
                if (PrimaryCheck == (NullableCheckState)true)
                    OptionsPanel.SetInputsVisible(true);
                else
                    OptionsPanel.SetInputsVisible(false);
            }

            // Restored last; any control notification raised after this point is handled as a user
            // change again.
            IsEditable = false;
        }
        /// <summary>
        /// Обновляет формы.
        /// </summary>
        /// <param name="item">FavoriteSettingsBase.</param>
        public void LoadFavoriteItem(FavoriteSettingsBase item)
        {
            // Mirrors LoadFavoriteData but records the item as FavoriteItem instead of
            // FavoriteData, and raises no FavoriteData notification. The cast to FavoriteSettings
            // throws InvalidCastException for any other FavoriteSettingsBase subtype.
            IsEditable = true;
            FavoriteItem = item;
            var settings = (FavoriteSettings)item;
            DistanceParameter = settings.GetGridWidth();
            ThirdDistanceParameter = settings.GetCustomGridWidth();
            AngleParameter = settings.GetTotalGridWidth();
            SecondDistanceParameter = settings.GetGridLength();
            SecondAngleParameter = settings.GetCustomGridLength();
            RadiusParameter = settings.GetTotalGridLength();
            SelectedFormatItem = settings.GetMaterial();
            PrimaryCheck = settings.GetEnableLeadingEdge();
            ValueParameter = settings.GetEdgeThickness();
            AltValueParameter = settings.GetLeadingEdgeSize();
            SelectedItems = settings.GetSelectedEdges();
            FirstComponentParameter = settings.GetMainRodThickness();
            SecondComponentParameter = settings.GetFillerRodThickness();
            ThirdComponentParameter = settings.GetFrameThickness();
            FourthComponentParameter = settings.GetMeshWidthMain();
            FifthComponentParameter = settings.GetMeshWidthFiller();
            SixthComponentParameter = settings.GetGridHeight();
            SeventhComponentParameter = settings.GetGapSize();
            SenaryCheck = settings.GetReplaceFillerAndSupportRods();
            SecondaryCheck = settings.GetEnableGridAsTexture();
            QuinaryCheck = settings.GetEnableMeshSymbol();
            QuaternaryCheck = settings.GetSymmetryRodFiller();
            TertiaryCheck = settings.GetSymmetryRodMain();
            SelectedMode = settings.GetKind();
            SelectedFormat = settings.GetFormat();
            if (settings.GetKind() == FavoriteSettings.GridKind.Template)
            {
                OptionsPanel.FilterToggle.IsEnabled = false;
                OptionsPanel.SetInputsVisible(false);
            }
            else
            {
                OptionsPanel.FilterToggle.IsEnabled = true;
                if (PrimaryCheck == (NullableCheckState)true)
                    OptionsPanel.SetInputsVisible(true);
                else
                    OptionsPanel.SetInputsVisible(false);
            }

            IsEditable = false;
        }
        /// <summary>
        /// Очистка выбор типа сетки.
        /// </summary>
        /// <param name="text">Текст.</param>
        public void ResetSelectedFormat(String text)
        {
            // Selects the entry with text CommandLabels.ez() in ModeSelector, which may in turn
            // trigger the mode-change handling in OnOptionsPanelPropertyChanged.
            ListBoxHelper.Select(OptionsPanel.ModeSelector, CommandLabels.ez());
        }
        void OnPropertyChanged(String propertyName = "")
        {
            // Notifications are swallowed while controls are being filled, so listeners see one
            // change per load instead of one per field.
            if (IsEditable)
                return;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Disposes OptionsPanel.OutlineView and SecondaryPanel.Grid. It needs InitializeControls
        /// to have run, since both panels are dereferenced.
        /// </summary>
        public void DisposeControls()
        {
            OptionsPanel.OutlineView.Dispose();
            SecondaryPanel.Grid.Dispose();
        }
        void OnParameterEditorPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (IsEditable)
                return;
            // Before editing starts, any change in this panel rebuilds the whole record from every
            // control and stores it in the host favorite, ignoring which property changed.
            if (!editingStarted)
            {
                FavoriteData = BuildFavoriteData();

                UpdateFavoriteItem(favoriteData);
                return;
            }

            string name = e.PropertyName;
            // After editing starts, the property name picks the one row setter to copy into
            // FavoriteItem. Names that match no branch copy nothing but still fall through to the
            // store and notification below.
            if (name == StringTable.GetString16())
            {
                ((FavoriteSettings)FavoriteItem).SetMeshWidthFiller(FifthComponentParameter);
            }
            else if (name == StringTable.GetString14())
            {
                ((FavoriteSettings)FavoriteItem).SetMeshWidthMain(FourthComponentParameter);
            }
            else if (name == StringTable.GetString10())
            {
                ((FavoriteSettings)FavoriteItem).SetFillerRodThickness(SecondComponentParameter);
            }
            else if (name == StringTable.GetString12())
            {
                ((FavoriteSettings)FavoriteItem).SetFrameThickness(ThirdComponentParameter);
            }
            else if (name == StringTable.GetString8())
            {
                ((FavoriteSettings)FavoriteItem).SetMainRodThickness(FirstComponentParameter);
            }
            else if (name == StringTable.GetString18())
            {
                ((FavoriteSettings)FavoriteItem).SetGridHeight(SixthComponentParameter);
            }
            else if (name == StringTable.GetString20())
            {
                ((FavoriteSettings)FavoriteItem).SetGapSize(SeventhComponentParameter);
            }

            // Stores favoriteData, not FavoriteItem, into the host favorite; the per-field writes
            // above go only into FavoriteItem.
            UpdateFavoriteItem(favoriteData);

            OnPropertyChanged(StringTable.GetString85());
        }
        void OnSettingsPanelPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (IsEditable)
                return;
            // Before editing starts, any change in this panel rebuilds and stores the whole
            // record, just as for the parameter editor.
            if (!editingStarted)
            {
                FavoriteData = BuildFavoriteData();

                UpdateFavoriteItem(favoriteData);
                return;
            }

            string name = e.PropertyName;
            // After editing starts, the changed toggle's value is copied into FavoriteItem. Unlike
            // the parameter editor handler, this path only raises the notification and does not
            // call UpdateFavoriteItem.
            if (name == StringTable.GetString77())
            {
                ((FavoriteSettings)FavoriteItem).SetReplaceFillerAndSupportRods(SenaryCheck);
            }
            else if (name == StringTable.GetString78())
            {
                ((FavoriteSettings)FavoriteItem).SetEnableMeshSymbol(QuinaryCheck);
            }
            else if (name == StringTable.GetString79())
            {
                ((FavoriteSettings)FavoriteItem).SetSymmetryRodFiller(QuaternaryCheck);
            }
            else if (name == StringTable.GetString80())
            {
                ((FavoriteSettings)FavoriteItem).SetSymmetryRodMain(TertiaryCheck);
            }
            else if (name == StringTable.GetString81())
            {
                ((FavoriteSettings)FavoriteItem).SetEnableGridAsTexture(SecondaryCheck);
            }

            OnPropertyChanged(StringTable.GetString85());
        }
        void OnOptionsPanelPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (IsEditable)
                return;
            string name = e.PropertyName;
            // This view logic runs whether or not editing has started. Choosing the mode whose Id
            // equals StringTable.GetString88 disables, hides and unchecks the filter toggle. Any
            // other mode enables it and shows the inputs only if it is checked; this branch never
            // hides them.
            if (name == StringTable.GetString56())
            {
                if (OptionsPanel.ModeSelector.SelectedItem.Id == StringTable.GetString88())
                {
                    OptionsPanel.FilterToggle.IsEnabled = false;
                    OptionsPanel.SetInputsVisible(false);
                    OptionsPanel.FilterToggle.IsChecked = false;
                }
                else
                {
                    OptionsPanel.FilterToggle.IsEnabled = true;
                    // IsChecked.Value throws InvalidOperationException when the toggle's state is
                    // null.
                    if (OptionsPanel.FilterToggle.IsChecked.Value == true)
                        OptionsPanel.SetInputsVisible(true);
                }
            }
            else if (name == StringTable.GetString86())
            {
                // Relays the secondary list's selection text; SelectedItem is dereferenced, so the
                // notification is expected only while an item is selected.
                TextSelected?.Invoke(OptionsPanel.SecondarySelector.SelectedItem.Text);
            }
            else if (name == StringTable.GetString87())
            {
                ItemsEmptied?.Invoke(null, null);
            }
            else if (name == StringTable.GetString55())
            {
                SelectionCleared?.Invoke(null, null);
            }

            // Before editing starts, only the properties named by StringTable.GetString24 and
            // GetString56 rebuild and store the record. Every other notification from this panel
            // returns here without saving.
            if (!editingStarted)
            {
                if (name == StringTable.GetString24() || name == StringTable.GetString56())
                {
                    FavoriteData = BuildFavoriteData();

                    UpdateFavoriteItem(favoriteData);
                }

                return;
            }


            // After editing starts, the property name selects the single FavoriteItem field to
            // refresh from its control. The mode branch is handled last in the chain.
            if (name == StringTable.GetString54())
            {
                ((FavoriteSettings)FavoriteItem).SetEnableLeadingEdge(PrimaryCheck);
            }
            else if (name == StringTable.GetString41())
            {
                ((FavoriteSettings)FavoriteItem).SetLeadingEdgeSize(AltValueParameter);
            }
            else if (name == StringTable.GetString39())
            {
                ((FavoriteSettings)FavoriteItem).SetEdgeThickness(ValueParameter);
            }
            else if (name == StringTable.GetString33())
            {
                ((FavoriteSettings)FavoriteItem).SetCustomGridWidth(ThirdDistanceParameter);
            }
            else if (name == StringTable.GetString34())
            {
                ((FavoriteSettings)FavoriteItem).SetTotalGridWidth(AngleParameter);
            }
            else if (name == StringTable.GetString29())
            {
                ((FavoriteSettings)FavoriteItem).SetGridWidth(DistanceParameter);
            }
            else if (name == StringTable.GetString88())
            {
                ((FavoriteSettings)FavoriteItem).SetFormat(SelectedFormat);
            }
            else if (name == StringTable.GetString31())
            {
                ((FavoriteSettings)FavoriteItem).SetCustomGridLength(SecondAngleParameter);
            }
            else if (name == StringTable.GetString32())
            {
                ((FavoriteSettings)FavoriteItem).SetTotalGridLength(RadiusParameter);
            }
            else if (name == StringTable.GetString30())
            {
                ((FavoriteSettings)FavoriteItem).SetGridLength(SecondDistanceParameter);
            }
            else if (name == StringTable.GetString48())
            {
                ((FavoriteSettings)FavoriteItem).SetMaterial(SelectedFormatItem);
            }
            else if (name == StringTable.GetString56())
            {
                ((FavoriteSettings)FavoriteItem).SetKind(SelectedMode);
                // Switching to Template also stores the current format and forces the leading-edge
                // flag to false, which keeps the stored item consistent with the disabled toggle
                // set above.
                if (SelectedMode == FavoriteSettings.GridKind.Template)
                {
                    ((FavoriteSettings)FavoriteItem).SetFormat(SelectedFormat);
                    ((FavoriteSettings)FavoriteItem).SetEnableLeadingEdge((NullableCheckState)false);
                }
            }

            // Raises the notification under the StringTable.GetString85 name, as the other two
            // handlers do, after any per-field write. Here it runs without a call to
            // UpdateFavoriteItem.
            OnPropertyChanged(StringTable.GetString85());
        }
        /// <summary>
        /// Вызывается при выборе шаблона сетки.
        /// </summary>
        /// <param name="text">Текст выбранного элемента.</param>
        public delegate void TextSelectedHandler(string text);
    }
}
