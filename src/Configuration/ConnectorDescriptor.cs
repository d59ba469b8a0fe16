/*
 * Backs one row of a connector configuration list as a WPF binding source. It holds the row's
 * catalog item, hole parameters and entry, and turns them into display text, visibility, brushes
 * and combo-box lists that raise PropertyChanged by name. Assigning the catalog item decides
 * whether the length list or the variant list is shown. SetLengthValue then refills that list from
 * the item's document through CatalogLookup, and picking a length or variant can rewrite
 * DescriptionText by evaluating variables in that document. Every description gets a diameter
 * suffix from GetDescriptionForConnector, and a suppress flag silences all notifications while the
 * owner updates the row.
 */
using System.ComponentModel;
using System;
using System.Reflection;
using WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.ConnectorInformation;
using System.Windows.Media;
using System.Windows;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using StringTable = global::Configuration.StringTable;
using RelayCommand = FavoriteContracts.RelayCommand;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Visibility = System.Windows.Visibility;

namespace Configuration
{
    public class ConnectorDescriptor : INotifyPropertyChanged, IRecordFields
    {
        #region * * * Variable * * *

        /// <summary>
        /// These start collapsed or false and are switched by the constructors and
        /// Assign(CatalogItem). isEditable starts true, and within this class only
        /// Assign(ConnectorEntry) turns it off.
        /// </summary>
        private Visibility _lengthVisibility = Visibility.Collapsed;
        private Visibility _variantVisibility = Visibility.Collapsed;
        private bool _isComplexControl = false;
        /// <summary>
        /// While true, OnPropertyChanged drops every event; SetSuppressNotify and SetUpdating set
        /// it.
        /// </summary>
        private bool suppressNotify;
        private bool isEditable = true;
        #endregion

        #region * * * Constructor * * *

        /// <summary>
        /// Sets the defaults through the property setters, before any handler can be attached.
        /// LengthItems is created here, but VariantItems is not, so it has to be assigned before a
        /// variant list is filled.
        /// </summary>
        private ConnectorDescriptor()
        {
            IsComplexControl = false;
            TextBoxWidth = 150;
            ButtonWidth = 150;
            ButtonTooltipText = StringTable.TableString82();
            StrengthClassVisibility = Visibility.Visible;
            // Written to the field, bypassing SetIsActive, so no active-changed event fires.
            _isActive = true;
            ProcessButtonText = StringResources.StringResource46();
            VersionAbbrTooltipText = StringResources.StringResource54();
            VersionTooltipText = StringResources.StringResource55();
            LengthTooltipText = StringResources.StringResource37();
            Alignment = HorizontalAlignment.Center;
            Image = ImageLoader.GetImageSource(IconKeys.UndefinedLength());
            DescriptionOpacity = 1;
            DescriptionFontWeight = FontWeights.Normal;
            IsFocusable = true;
            ButtonBorderBrush = Brushes.Black;
            ControlBorderBrush = Brushes.LightGray;
            ControlBackgroundBrush = Brushes.White;
            // CanExecute is always true; OnButtonPressed itself drops presses on rows that are not
            // editable.
            ButtonPressCommand = new RelayCommand(OnButtonPressed, (a) => true);
            LengthItems = new ObservableCollection<ComboBoxItem>();
        }

        /// <summary>
        /// Runs the private defaults first, then overrides them. isActive goes straight to the
        /// field, so an inactive row keeps opacity 1 and stays focusable until IsActive is
        /// assigned.
        /// </summary>
        public ConnectorDescriptor(int level, double textBoxWidth, double buttonWidth, string tooltipText, Visibility strengthClassVisibility, bool isComplexControl, bool isActive = false) : this()
        {
            SetSequenceIndex(level);
            TextBoxWidth = textBoxWidth;
            ButtonWidth = buttonWidth;
            ButtonTooltipText = tooltipText;
            StrengthClassVisibility = strengthClassVisibility;
            _isActive = isActive;
            IsComplexControl = isComplexControl;
        }

        #endregion

        #region * * * Active indicator * * *

        [Obfuscation(Exclude = true)]
        public bool IsActive
        {
            get => _isActive;
            set => SetIsActive(value);
        }

        /// <summary>
        /// The notification and _activeChanged fire only on a real change. Opacity and focus are
        /// reapplied on every call, though: true gives opacity 1 and focusable, false gives 0.5 and
        /// not focusable.
        /// </summary>
        private void SetIsActive(bool value)
        {
            if (_isActive != value)
            {
                _isActive = value;
                OnPropertyChanged(StringTable.TableString179());
                _activeChanged?.Invoke(this, new RoutedEventArgs());
            }
            if (_isActive)
            {
                DescriptionOpacity = 1;
                IsFocusable = true;
            }
            else
            {
                DescriptionOpacity = 0.5;
                IsFocusable = false;
            }
        }
        #endregion

        #region * * * Mouse indicator * * *

        [Obfuscation(Exclude = true)]
        public double DescriptionOpacity
        {
            get => _descriptionOpacity;
            set
            {
                _descriptionOpacity = value;
                OnPropertyChanged(StringTable.TableString180());
            }
        }

        [Obfuscation(Exclude = true)]
        public FontWeight DescriptionFontWeight
        {
            get => _descriptionFontWeight;
            set
            {
                _descriptionFontWeight = value;
                OnPropertyChanged(StringTable.TableString181());
            }
        }
        #endregion

        #region * * * Property * * *

        [Obfuscation(Exclude = true)]
        public string ButtonTooltipText
        {
            get => _buttonTooltipText;
            set
            {
                _buttonTooltipText = value;
                OnPropertyChanged(StringTable.TableString182());
            }
        }

        [Obfuscation(Exclude = true)]
        public bool IsFocusable
        {
            get => _isFocusable;
            set
            {
                _isFocusable = value;
                OnPropertyChanged(StringTable.TableString183());
            }
        }

        [Obfuscation(Exclude = true)]
        public Brush ButtonBorderBrush
        {
            get => _buttonBorderBrush;
            set
            {
                _buttonBorderBrush = value;
                OnPropertyChanged(StringTable.TableString184());
            }
        }

        [Obfuscation(Exclude = true)]
        public Brush ControlBorderBrush
        {
            get => _controlBorderBrush;
            set
            {
                _controlBorderBrush = value;
                OnPropertyChanged(StringTable.TableString185());
            }
        }
        [Obfuscation(Exclude = true)]
        public Brush ControlBackgroundBrush
        {
            get => _controlBackgroundBrush;
            set
            {
                _controlBackgroundBrush = value;
                OnPropertyChanged(StringTable.TableString186());
            }
        }

        [Obfuscation(Exclude = true)]
        public ImageSource Image
        {
            get => _image;
            set
            {
                _image = value;
                OnPropertyChanged(StringTable.TableString149());
            }
        }

        [Obfuscation(Exclude = true)]
        public string DescriptionText
        {
            get => _descriptionText;
            set => SetDescription(value);
            
        }

        /// <summary>
        /// Stores value plus the suffix from BuildTooltipText, so the getter returns the combined
        /// string, not what was passed in. When the entry's kind is BoreHole, the passed value is
        /// ignored and the bore-hole label is used. The suffix reads _bolt, _boreHoleDiameter and
        /// _boreHole as they are at this moment, so those should be set before the text.
        /// </summary>
        private void SetDescription(string value)
        {
            if (_boreHoleDiameter != null && _boreHoleDiameter.GetKind() == ConnectorKind.BoreHole)
            {
                this._descriptionText = Labels.BoreHoleUndefined() + BuildTooltipText();
            }
            else
            {
                this._descriptionText = value + BuildTooltipText();
            }
            OnPropertyChanged(StringTable.TableString187());
        }

        [Obfuscation(Exclude = true)]
        public string StrengthClassText
        {
            get => _strengthClassText;
            set => SetStrengthClass(value);
        }

        /// <summary>
        /// Pushes the value to the owning catalog item first, when there is one, then stores it for
        /// the text box.
        /// </summary>
        private void SetStrengthClass(string value)
        {
            if (Owner() != null)
            {
                Owner().SetStrengthClass(value);
            }
            _strengthClassText = value;
            OnPropertyChanged(StringTable.TableString188());
        }

        [Obfuscation(Exclude = true)]
        public double TextBoxWidth
        {
            get => _textBoxWidth;
            set
            {
                _textBoxWidth = value;
                OnPropertyChanged(StringTable.TableString189());
            }
        }

        [Obfuscation(Exclude = true)]
        public double ButtonWidth
        {
            get => _buttonWidth;
            set
            {
                _buttonWidth = value;
                OnPropertyChanged(StringTable.TableString190());
            }
        }

        [Obfuscation(Exclude = true)]
        public Visibility CheckboxVisibility
        {
            get => _checkboxVisibility;
            set
            {
                _checkboxVisibility = value;
                OnPropertyChanged(StringTable.TableString191());
            }
        }

        [Obfuscation(Exclude = true)]
        public Visibility StrengthClassVisibility
        {
            get => _strengthClassVisibility;
            set
            {
                _strengthClassVisibility = value;
                OnPropertyChanged(StringTable.TableString192());
            }
        }

        [Obfuscation(Exclude = true)]
        public HorizontalAlignment Alignment
        {
            get => _alignment;
            set
            {
                _alignment = value;
                OnPropertyChanged(StringTable.TableString193());
            }
        }

        [Obfuscation(Exclude = true)]
        public Visibility TooltipLabelVisibility
        {
            get
            {
                // Hidden rather than collapsed until a catalog item is assigned, so the label
                // keeps its space in the layout.
                return _boltItem == null ? Visibility.Hidden : Visibility.Visible;
            }
        }

        [Obfuscation(Exclude = true)]
        public Visibility ToolTipButtonVisibility
        {
            get
            {
                return isEditable ? Visibility.Visible : Visibility.Hidden;
            }
        }
        [Obfuscation(Exclude = true)]
        public string ProcessButtonText
        {
            get => _processButtonText;
            set
            {
                if (_processButtonText != value)
                {
                    _processButtonText = value;
                    OnPropertyChanged(StringTable.TableString63());
                }
            }
        }
        [Obfuscation(Exclude = true)]
        public string VersionTooltipText
        {
            get => _versionTooltipText;
            set
            {
                if (_versionTooltipText != value)
                {
                    _versionTooltipText = value;
                    OnPropertyChanged(StringTable.TableString72());
                }
            }
        }
        [Obfuscation(Exclude = true)]
        public string VersionAbbrTooltipText
        {
            get => _versionAbbrTooltipText;
            set
            {
                if (_versionAbbrTooltipText != value)
                {
                    _versionAbbrTooltipText = value;
                    OnPropertyChanged(StringTable.TableString71());
                }
            }
        }

        /// <summary>
        /// Picks the item whose tag is within 0.00001 of value; when none matches, SelectedLength
        /// becomes null and the selection is cleared.
        /// </summary>
        public void SelectLengthByValue(double value)
        {
            var selectedLength = FindLengthItem(value);
            SelectedLength = selectedLength;
        }

        /// <summary>
        /// Tags are compared as exact strings, and no match sets SelectedVariant to null.
        /// </summary>
        public void SelectVariantByTag(string value)
        {
            var selectedVariant = FindVariantItem(value);
            SelectedVariant = selectedVariant;
        }

        public ComboBoxItem FindLengthItem(double length)
        {
            // Tags hold the length as a boxed double, and the tolerance lets computed values
            // match: 120.000004 finds the item tagged 120. The first match wins, and no match
            // returns null.
            return LengthItems.FirstOrDefault(a => Math.Abs((double)a.Tag - length) < 0.00001);
        }

        public ComboBoxItem FindVariantItem(string variant)
        {
            return VariantItems.FirstOrDefault(a => ((string)a.Tag) == variant);
        }


        [Obfuscation(Exclude = true)]
        public ComboBoxItem SelectedLength
        {
            get => _selectedLength;
            set => SetSelectedLength(value);
        }

        /// <summary>
        /// For bore-hole pins, single-sided connections and short group bolts, the description is
        /// rebuilt from the item's document using the current variant; other families keep their
        /// text. A catalog item must already be assigned, since its family type is read here.
        /// </summary>
        private void SetSelectedLength(ComboBoxItem value)
        {
            _selectedLength = value;
            if (_boltItem.GetFamilyType() == ConnectorFamilyType.BoreHolePin ||
                _boltItem.GetFamilyType() == ConnectorFamilyType.SingleSidedConnection ||
                _boltItem.GetFamilyType() == ConnectorFamilyType.GroupBoltShort)
            {
                DescriptionText = GetSelectedVersionVariant(_boltItem);
            }
            OnPropertyChanged(StringTable.TableString126());
            OnPropertyChanged(StringTable.TableString194());
        }

        [Obfuscation(Exclude = true)]
        public ObservableCollection<ComboBoxItem> LengthItems
        {
            get => _lengthItems;
            private set
            {
                _lengthItems = value;
                OnPropertyChanged(StringTable.TableString195());
            }
        }

        [Obfuscation(Exclude = true)]
        public ComboBoxItem SelectedVariant
        {
            get => _selectedVariant;
            set => SetSelectedVariant(value);
        }
        /// <summary>
        /// The variant is stored first because GetSelectedVersionVariant reads SelectedVariant to
        /// decide whether to evaluate the document.
        /// </summary>
        private void SetSelectedVariant(ComboBoxItem value)
        {
            _selectedVariant = value;
            DescriptionText = GetSelectedVersionVariant(_boltItem);
            OnPropertyChanged(StringTable.TableString127());
            OnPropertyChanged(StringTable.TableString196());
        }


        [Obfuscation(Exclude = true)]
        public ObservableCollection<ComboBoxItem> VariantItems
        {
            get => _variantItems;
            set
            {
                _variantItems = value;
                OnPropertyChanged(StringTable.TableString197());
            }
        }

        [Obfuscation(Exclude = true)]
        public bool IsComplexControl
        {
            get => _isComplexControl;

            private set
            {
                _isComplexControl = value;
                OnPropertyChanged(StringTable.TableString198());
            }
        }

        [Obfuscation(Exclude = true)]
        public string LengthTooltipText
        {
            get => _lengthTooltipText;
            set
            {
                _lengthTooltipText = value;
                OnPropertyChanged(StringTable.TableString54());
            }
        }

        public double GetLengthValue() => _subjectOfType;

        public void SetLengthValue(double value) => SetSubjectOfType(value);

        /// <summary>
        /// Stores the value, then refills the list that fits the owner's family. Bore-hole pins,
        /// single-sided connections, short group bolts and clip anchors get a variant list; every
        /// other family gets a length list. The owner must be assigned first.
        /// </summary>
        private void SetSubjectOfType(double value)
        {
            _subjectOfType = value;
            if (Owner().GetFamilyType() == ConnectorFamilyType.BoreHolePin ||
                Owner().GetFamilyType() == ConnectorFamilyType.SingleSidedConnection ||
                Owner().GetFamilyType() == ConnectorFamilyType.GroupBoltShort ||
                Owner().GetFamilyType() == ConnectorFamilyType.ClipAnchor)
            {
                VariantSelectedFillVariantList();
                return;
            }
            LengthSelectedFillLengthList();
        }

        public bool GetSuppressNotify() => suppressNotify;

        public void SetSuppressNotify(bool value) => suppressNotify = value;

        [Obfuscation(Exclude = true)]
        public Visibility LengthVisibility
        {
            get => _lengthVisibility;
            set
            {
                _lengthVisibility = value;
                OnPropertyChanged(StringTable.TableString199());
            }
        }

        [Obfuscation(Exclude = true)]
        public Visibility VariantVisibility
        {
            get => _variantVisibility;
            set
            {
                _variantVisibility = value;
                OnPropertyChanged(StringTable.TableString200());
            }
        }

        /// <summary>
        /// Opens the item's document only to read the variants for the current length value, and
        /// closes it before the list is filled. If no variants come back, the list stays empty and
        /// SelectedVariant keeps its old value. Otherwise each variant becomes both Content and
        /// Tag, and selecting the first one runs SetSelectedVariant, which opens the document again
        /// to rebuild the description.
        /// </summary>
        private void VariantSelectedFillVariantList()
        {
            var document = TFlex.Application.OpenDocument(_boltItem.GetDocumentPath(), false, true);
            VariantItems.Clear();
            var variantList = CatalogLookup.GetVariants(document, GetLengthValue());
            document?.Close();
            if (variantList == null || variantList.Count <= 0) return;
            foreach (var item in variantList)
            {
                VariantItems.Add(new ComboBoxItem() { Content = item, Tag = item });
            }
            SelectedVariant = VariantItems.FirstOrDefault();
        }

        /// <summary>
        /// Rebuilds LengthItems from the library document for the current length value and family,
        /// then restores a selection. It keeps the previously selected length if that is still
        /// offered. When nothing was selected before, it uses the catalog's maximum length. In both
        /// cases the first item is the fallback. Example: with 120 selected and a new list of 100,
        /// 120 and 140, 120 is reselected; with only 100 and 140, 100 is.
        /// </summary>
        private void LengthSelectedFillLengthList()
        {
            // Notifications are held back only while the list is cleared and the lengths are read.
            // The previous flag is restored on both the early and the normal path, so the new
            // items and the selection notify as usual.
            bool saveFlag = GetSuppressNotify();
            SetSuppressNotify(true);
            using (var libLengthDocumentName = new DocumentReference(_boltItem.GetDocumentPath()))
            {
                var documentLength = TFlex.Application.OpenDocument(libLengthDocumentName.GetLibraryPath(), false, true);
                try
                {
                    // Captured before Clear so the old value can be matched by value against the
                    // new list, whose items are new objects.
                    var tempSelectedLength = SelectedLength;

                    LengthItems.Clear();
                    var lengthList = CatalogLookup.GetLengths(
                        documentLength, GetLengthValue(), Owner().GetFamilyType());

                    // A null list leaves LengthItems empty and the old selection in place.
                    if (lengthList == null)
                    {
                        SetSuppressNotify(saveFlag);
                        return;
                    }

                    SetSuppressNotify(saveFlag);

                    foreach (double item in lengthList)
                    {
                        LengthItems.Add(new ComboBoxItem() { Content = item, Tag = item });
                    }

                    if (tempSelectedLength != null)
                    {
                        double item = ((double)tempSelectedLength.Tag);
                        var matchingItem = FindLengthItem(item);
                        SelectedLength = matchingItem != null ?
                            matchingItem : LengthItems.FirstOrDefault();
                        return;
                    }

                    // Reopened if the instance has been disposed by the time the default length is
                    // read.
                    if (documentLength.IsDisposed)
                    {
                        documentLength = TFlex.Application.OpenDocument(libLengthDocumentName.GetLibraryPath(), false, true);
                    }
                    var defaultLength = CatalogLookup.GetMaxLength(documentLength);
                    var defaultItem = FindLengthItem(defaultLength);
                    SelectedLength = defaultItem != null ? defaultItem : LengthItems.FirstOrDefault();
                }
                finally
                {
                    // Closes whatever instance documentLength refers to at this point, including a
                    // reopened one.
                    documentLength.Close();
                }
            }
        }

        /// <summary>
        /// Returns the connector's name when no variant is selected or the length value is still 0.
        /// Otherwise it writes the variant tag into one document variable and applies the change so
        /// dependent variables recompute. It then reads the resulting text from another variable
        /// and cancels the changes, so the document is closed unmodified. A missing document or
        /// result variable leaves the default string.
        /// </summary>
        private string GetSelectedVersionVariant(CatalogItem versionConnector)
        {
            string versionString = StringTable.TableString82();
            if (SelectedVariant != null && _subjectOfType != 0)
            {
                var document = TFlex.Application.OpenDocument(versionConnector.GetDocumentPath(), false, true);
                if (document != null)
                {
                    document.BeginChanges(StringTable.TableString201());
                    var variableVersionName = document.FindVariable(StringTable.TableString129());
                    if (variableVersionName != null)
                    {
                        variableVersionName.TextValue = SelectedVariant.Tag as string;
                    }
                    document.ApplyChanges();
                    var variableName = document.FindVariable(StringTable.TableString202());
                    if (variableName != null)
                    {
                        versionString = variableName.TextValue;
                    }
                    document.CancelChanges();
                    document.Close();
                }
            }
            else
            {
                versionString = versionConnector.GetName();
            }
            return versionString;
        }

        [Obfuscation(Exclude = true)]
        public RelayCommand ButtonPressCommand { get; private set; }

        public int Level() => _sequenceIndex;

        public void SetSequenceIndex(int value) => _sequenceIndex = value;

        public Action<ConnectorInformationControl, ConnectorDescriptor> GetConfigureAction() => _configureAction;

        public void SetConfigureAction(Action<ConnectorInformationControl, ConnectorDescriptor> value) => _configureAction = value;

        #endregion

        public EventHandler ValueChanged;

        public void AddClickHandler(EventHandler handler) => _clicked += handler;

        public void RemoveClickHandler(EventHandler handler) => _clicked -= handler;

        public void AddActiveChangedHandler(EventHandler handler) => _activeChanged += handler;

        public void RemoveActiveChangedHandler(EventHandler handler) => _activeChanged -= handler;

        public CatalogItem Owner() => _boltItem;

        public void SetBoltItem(CatalogItem connector) => Assign(connector);

        /// <summary>
        /// _boltItem is stored before DescriptionText so the suffix and Owner() see the new item.
        /// The variant list replaces the length list for clip anchors, single-sided connections and
        /// short group bolts, and for bore-hole pins only in a complex control.
        /// </summary>
        private void Assign(CatalogItem connector)
        {
            _boltItem = connector;
            if (connector != null)
            {
                DescriptionText = connector.GetName();
                if ((_isComplexControl && connector.GetFamilyType() == ConnectorFamilyType.BoreHolePin)
                    || (connector.GetFamilyType() == ConnectorFamilyType.ClipAnchor
                    || connector.GetFamilyType() == ConnectorFamilyType.SingleSidedConnection
                    || connector.GetFamilyType() == ConnectorFamilyType.GroupBoltShort))
                {
                    LengthVisibility = Visibility.Collapsed;
                    VariantVisibility = Visibility.Visible;
                }
                else
                {
                    LengthVisibility = Visibility.Visible;
                    VariantVisibility = Visibility.Collapsed;
                }
                // One particular strength-class string is shown as the default string instead; any
                // other is shown as is. Going through StrengthClassText also writes the value back
                // to this same connector.
                StrengthClassText = connector.GetStrengthClass() == StringTable.TableString205() ? StringTable.TableString82() : connector.GetStrengthClass();
            }
            else
            {
                DescriptionText = StringTable.TableString82();
            }
            OnPropertyChanged(StringTable.TableString133());
        }

        public BoreHoleParameters Target() => _bolt;

        public void SetConnectorData(BoreHoleParameters bolt) => Assign(bolt);

        /// <summary>
        /// _bolt is set first because the description suffix reads it. With no bolt, the text and
        /// the suffix are both just the default string.
        /// </summary>
        private void Assign(BoreHoleParameters bolt)
        {
            _bolt = bolt;
            DescriptionText = bolt == null ? StringTable.TableString82() : bolt.GetLengthText();
            OnPropertyChanged(StringTable.TableString206());
        }

        public CatalogItem GetSecondaryBoltItem() => _boreHole;

        public void SetSecondaryBoltItem(CatalogItem value) => _boreHole = value;

        public void SetConnectorInfo(ConnectorEntry boreHoleDiameter) => Assign(boreHoleDiameter);

        /// <summary>
        /// The entry must not be null, since IsEditable() is called on it. A non-editable entry
        /// turns editing off, and nothing here turns it back on. The diameter check only acts if
        /// the hole parameters were set earlier through SetConnectorData. DescriptionText is not
        /// rebuilt here, so the new entry reaches the suffix on the next text assignment.
        /// </summary>
        private void Assign(ConnectorEntry boreHoleDiameter)
        {
            _boreHoleDiameter = boreHoleDiameter;
            if (!boreHoleDiameter.IsEditable())
            {
                IsEditable = false;
            }
            ValidateBoreHoleDiameterValues();
            OnPropertyChanged(StringTable.TableString187());
        }

        [Obfuscation(Exclude = true)]
        public bool IsEditable
        {
            get => isEditable;
            set
            {
                isEditable = value;
                OnPropertyChanged(StringTable.TableString76());
            }
        }

        /// <summary>
        /// Every setter goes through here, so while suppressNotify is set no row property reaches
        /// the bindings. The collections' own change events are not affected.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged == null || suppressNotify)
            {
                return;
            }
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Acts only when bolt and entry are both set and the bolt's diameter exceeds the entry's.
        /// The hole minimum becomes the entry diameter minus 10 and the maximum the entry diameter
        /// minus 5, each clamped at 0 and rounded to two places. An entry diameter of 12 gives 2
        /// and 7; one of 8 gives 0 and 3.
        /// </summary>
        private void ValidateBoreHoleDiameterValues()
        {
            if ((_bolt == null) || (_boreHoleDiameter == null) || (_bolt.GetDiameter() <= _boreHoleDiameter.GetDiameter()))
                return;

            var minDiameter = _boreHoleDiameter.GetDiameter() - 10;
            if (minDiameter < 0)
                minDiameter = 0;

            var maxDiameter = _boreHoleDiameter.GetDiameter() - 5;
            if (maxDiameter < 0)
                maxDiameter = 0;

            _bolt.SetBoreHoleMinDiameter(Math.Round(minDiameter, 2));
            _bolt.SetBoreHoleMaxDiameter(Math.Round(maxDiameter, 2));
        }

        /// <summary>
        /// Reports the highlight state to IRecordFields, not _isActive.
        /// </summary>
        bool IRecordFields.IsActive() => _isSelected;

        public void SetHighlighted(bool value) => SelectConnector(value);

        /// <summary>
        /// Highlighting changes the button border and the background. Clearing it copies
        /// ControlBorderBrush to the button border, so an error set earlier turns the button border
        /// red too, and it resets the font weight.
        /// </summary>
        private void SelectConnector(bool value)
        {
            _isSelected = value;
            if (value)
            {
                ButtonBorderBrush = Brushes.CornflowerBlue;
                ControlBackgroundBrush = Brushes.LightSteelBlue;
            }
            else
            {
                ControlBackgroundBrush = Brushes.White;
                ButtonBorderBrush = ControlBorderBrush;
                DescriptionFontWeight = FontWeights.Normal;
            }
        }

        public bool IsInvalid() => _isErrorIndicated;

        public void SetInvalid(bool value) => SelectForError(value);

        /// <summary>
        /// Only the control border changes; the button border picks this up when the highlight is
        /// next cleared.
        /// </summary>
        private void SelectForError(bool value)
        {
            _isErrorIndicated = value;
            if (value)
            {
                ControlBorderBrush = Brushes.Red;
                return;
            }
            ControlBorderBrush = Brushes.LightGray;
        }

        private void OnButtonPressed(object obj)
        {
            if (!IsEditable || _clicked == null)
            {
                return;
            }
            _clicked?.Invoke(this, EventArgs.Empty);
        }

        public string BuildTooltipText() => GetDescriptionForConnector();

        /// <summary>
        /// Starts from the default string and appends label and value pairs, each joined by the
        /// same two separators and rounded to two places in the current culture. It adds the hole
        /// diameter when the target is in bore-hole state and an entry is set. In bolt state it
        /// adds the bolt or collar diameter, depending on HasCollar. In bolt state with a secondary
        /// item, it also adds the nut diameter for short group bolts or the head diameter for
        /// single-sided connections. Example: a bolt without collar and diameter 10.456 adds the
        /// diameter label and 10.46.
        /// </summary>
        string GetDescriptionForConnector()
        {
            string description = StringTable.TableString82();
            if (Target() != null)
            {
                if (_boreHoleDiameter != null && Target().GetState() == ConnectorState.BoreHole)
                {
                    description = description + StringTable.TableString203() + Labels.HoleDiameter()
                                  + StringTable.TableString204() + Math.Round(_boreHoleDiameter.GetDiameter(), 2).ToString();
                }
                if (Target().GetState() == ConnectorState.Bolt)
                {
                    description = !Target().HasCollar()
                        ? description + StringTable.TableString203() + Labels.Diameter()
                          + StringTable.TableString204() + Math.Round(_bolt.GetDiameter(), 2).ToString()
                          : description + StringTable.TableString203() + Labels.DiameterCollar()
                                        + StringTable.TableString204() + Math.Round(_bolt.GetCollarDiameter(), 2).ToString();
                }

                if (_boreHole != null && Target().GetState() == ConnectorState.Bolt)
                {
                    if (_boreHole.GetFamilyType() == ConnectorFamilyType.GroupBoltShort)
                    {
                        description = description + StringTable.TableString203() + Labels.DiameterNut()
                                      + StringTable.TableString204() + Math.Round(_bolt.GetNutDiameter(), 2).ToString();
                    }
                    else if (_boreHole.GetFamilyType() == ConnectorFamilyType.SingleSidedConnection)
                    {
                        description = description + StringTable.TableString203() + Labels.DiameterBolt()
                                      + StringTable.TableString204() + Math.Round(_bolt.GetHeadDiameter(), 2).ToString();
                    }
                }
            }
            return description;
        }

        #region * * * The window's and the row control's names * * *

        /// <summary>The row is highlighted (IRecordFields.IsActive, the window's IsSelected).</summary>
        public bool IsSelected() => _isSelected;

        /// <summary>Whether the row is shown (the row control forwards its IsVisible here).</summary>
        public bool IsVisible { get; set; } = true;

        /// <summary>The setup the row control runs once when it is given this row (SetConfigureAction).</summary>
        public Action<ConnectorInformationControl, ConnectorDescriptor> Initializer
        {
            get => GetConfigureAction();
            set => SetConfigureAction(value);
        }

        /// <summary>The row's button was pressed (the click handlers).</summary>
        public event EventHandler Updated
        {
            add => AddClickHandler(value);
            remove => RemoveClickHandler(value);
        }

        /// <summary>The row was switched on or off (the active-changed handlers).</summary>
        public event EventHandler Dismissed
        {
            add => AddActiveChangedHandler(value);
            remove => RemoveActiveChangedHandler(value);
        }

        public void SetOwner(CatalogItem connector) => SetBoltItem(connector);

        public BoreHoleParameters GetHoleParameters() => Target();

        public void SetHoleParameters(BoreHoleParameters bolt) => SetConnectorData(bolt);

        public void SetBolt(CatalogItem value) => SetSecondaryBoltItem(value);

        public void SetEntry(ConnectorEntry entry) => SetConnectorInfo(entry);

        /// <summary>
        /// Refills the length or variant list exactly as SetLengthValue does, so the owner must be
        /// assigned first.
        /// </summary>
        public void SetThickness(double value) => SetLengthValue(value);

        public void SelectLength(double value) => SelectLengthByValue(value);

        public void SelectVariant(string value) => SelectVariantByTag(value);

        public ComboBoxItem FindVariant(string variant) => FindVariantItem(variant);

        /// <summary>While the window sets the length itself, the row's change notifications are held back.</summary>
        public void SetUpdating(bool value) => SetSuppressNotify(value);

        #endregion

        /// <summary>
        /// Raised only through OnPropertyChanged, so the suppress flag applies to it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region * * * Fields of Control * * * 

        /// <summary>
        /// The row's catalog item; Owner() returns it and the family checks read it.
        /// </summary>
        private CatalogItem _boltItem;
        private bool _isSelected;
        private bool _isErrorIndicated;
        /// <summary>
        /// Hole parameters returned by Target(); the description suffix reads their state and
        /// diameters.
        /// </summary>
        private BoreHoleParameters _bolt;
        /// <summary>
        /// Entry whose diameter bounds ValidateBoreHoleDiameterValues and whose kind can replace
        /// the description.
        /// </summary>
        private ConnectorEntry _boreHoleDiameter;
        /// <summary>
        /// Secondary item; only its family type is read, to choose between the nut and head
        /// diameter in the suffix.
        /// </summary>
        private CatalogItem _boreHole;
        private Action<ConnectorInformationControl, ConnectorDescriptor> _configureAction;
        private EventHandler _clicked;
        private EventHandler _activeChanged;
        private bool _isActive;
        /// <summary>
        /// Value from SetLengthValue; 0 makes GetSelectedVersionVariant fall back to the connector
        /// name.
        /// </summary>
        private double _subjectOfType;
        private string _strengthClassText;
        private double _textBoxWidth;
        private double _buttonWidth;
        private string _buttonTooltipText;
        private Visibility _checkboxVisibility;
        /// <summary>
        /// These initial values match what the private constructor assigns.
        /// </summary>
        private Visibility _strengthClassVisibility = Visibility.Visible;
        private bool _isFocusable = true;
        private HorizontalAlignment _alignment = HorizontalAlignment.Center;
        private ImageSource _image;
        private Brush _buttonBorderBrush = Brushes.Black;
        private Brush _controlBorderBrush = Brushes.LightGray;
        private Brush _controlBackgroundBrush = Brushes.White;
        private string _descriptionText;
        private double _descriptionOpacity = 1;
        private FontWeight _descriptionFontWeight = FontWeights.Normal;
        private int _sequenceIndex;
        private string _processButtonText;
        private string _versionTooltipText;
        private string _versionAbbrTooltipText;
        private string _lengthTooltipText;
        private ComboBoxItem _selectedLength;
        private ObservableCollection<ComboBoxItem> _lengthItems;
        private ComboBoxItem _selectedVariant;
        private ObservableCollection<ComboBoxItem> _variantItems;
        #endregion

    }
}
