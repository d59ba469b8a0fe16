/*
 * Drives the bore-hole type picker: four image buttons for unset, slot, cylinder and cone holes,
 * plus a combo box offering cone or barrel that refines the cone button. A button press runs
 * SelectButtonCommand, which marks only that button selected and calls SelectButtonByType. That
 * sets SelectedButton and then CurrentType, and CurrentType keeps the combo box in step for cone
 * and barrel. Each of these setters, and the combo box setter, raises TypeChanged with a string
 * from a static map, so one selection can raise the event several times. UpdateImagesForState
 * swaps the button images for the mirror and direction flags, and the converter shows the combo
 * box only for the cone or barrel type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using StringTable = global::Configuration.StringTable;
using Configuration;
using FavoriteContracts;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleTypeSelector {
    public class SelectBoreHoleTypeViewModel : INotifyPropertyChanged {
        public delegate void CurrentTypeChangedHandler(object sender, String value);
        /// <summary>
        /// Backing delegate of TypeChanged, invoked directly from the SelectedConeMode,
        /// SelectedButton and CurrentType setters.
        /// </summary>
        private CurrentTypeChangedHandler _valueChanged;
        private ObservableCollection<ImageWithTooltipViewModel> _imageWithTooltips;
        private ObservableCollection<ComboBoxConeItemViewModel> _comboBoxOptions;
        private RelayCommand _selectButtonCommand;
        private ImageWithTooltipViewModel _selectedButton;
        private string _currentType;
        private ComboBoxConeItemViewModel _selectedConeMode;

        /// <summary>
        /// Задает список возможных типов отверстий под болт.
        /// </summary>
        public SelectBoreHoleTypeViewModel() {
            ImageWithTooltips = new ObservableCollection<ImageWithTooltipViewModel>();
            ComboBoxOptions = new ObservableCollection<ComboBoxConeItemViewModel>();
            InitializeImageTooltips();
            InitializeComboBox();
            // Set on the field, not the property, so construction raises no TypeChanged; index 0
            // is the cone option added first.
            _selectedConeMode = ComboBoxOptions[0];
            // The command can run only when its parameter is a button view model, which the cast
            // in NewButtonSelectedCommand relies on.
            SelectButtonCommand = new RelayCommand(NewButtonSelectedCommand, _ => _ is ImageWithTooltipViewModel);
        }

        private void InitializeComboBox() {
            ComboBoxOptions.Add(new ComboBoxConeItemViewModel(StringResources.StringResource10(), BoreHoleType.Cone));
            ComboBoxOptions.Add(new ComboBoxConeItemViewModel(StringResources.StringResource11(), BoreHoleType.Barrel));
        }
        /// <summary>
        /// Maps each of the five types to the string carried by TypeChanged and stored in
        /// CurrentType; looking up a type not in the map throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<BoreHoleType, string> _horizontalTypeToCurrentType = new Dictionary<BoreHoleType, string>() {
            {BoreHoleType.UnsetType, StringTable.TableString156()},
            {BoreHoleType.Barrel, StringTable.TableString157()},
            {BoreHoleType.Cone, StringTable.TableString158()},
            {BoreHoleType.Slot, StringTable.TableString159()},
            {BoreHoleType.Cylinder, StringTable.TableString160()}
        };

        public event CurrentTypeChangedHandler TypeChanged {
            // Add and remove lock the instance, so concurrent subscriptions don't lose handlers;
            // raising the event takes no lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _valueChanged = (CurrentTypeChangedHandler)Delegate.Combine(_valueChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _valueChanged = (CurrentTypeChangedHandler)Delegate.Remove(_valueChanged, value); }
        }

        [Obfuscation(Exclude = true)]
        public ObservableCollection<ImageWithTooltipViewModel> ImageWithTooltips {
            get => _imageWithTooltips;
            private set => _imageWithTooltips = value;
        }

        [Obfuscation(Exclude = true)]
        public ObservableCollection<ComboBoxConeItemViewModel> ComboBoxOptions {
            get => _comboBoxOptions;
            private set => _comboBoxOptions = value;
        }

        /// <summary>
        /// Событие, срабатывающее, когда юзер выбирает кнопку из списка.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public RelayCommand SelectButtonCommand {
            get => _selectButtonCommand;
            private set => _selectButtonCommand = value;
        }
        [Obfuscation(Exclude = true)]
        public ComboBoxConeItemViewModel SelectedConeMode {
            get => _selectedConeMode;
            // TypeChanged fires even when the value is unchanged, because the invoke does not
            // depend on SetProperty's result. A null value throws when its Type is read.
            set {
                SetProperty(ref _selectedConeMode, value);
                _valueChanged?.Invoke(this, _horizontalTypeToCurrentType[value.Type]);
            }
        }

        /// <summary>
        /// Текущая выбранная кнопка.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public ImageWithTooltipViewModel SelectedButton {
            get => _selectedButton;
            // Passes _currentType as it was before SelectButtonByType updates it, so handlers
            // first see the previous type. Switching from cone to slot raises the cone string
            // here, then the slot string from CurrentType.
            private set {
                SetProperty(ref _selectedButton, value);
                _valueChanged?.Invoke(this, _currentType);
            }
        }

        /// <summary>
        /// Вид отверстия под болт.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public string CurrentType {
            get => _currentType;
            // For the barrel or cone string, the combo box moves to the matching option, and its
            // setter also raises TypeChanged. Selecting barrel therefore raises the barrel string
            // twice, after the earlier SelectedButton event.
            private set {
                SetProperty(ref _currentType, value);
                if (CurrentType == _horizontalTypeToCurrentType[BoreHoleType.Barrel]) {
                    SelectedConeMode = ComboBoxOptions.FirstOrDefault(x => x.Type == BoreHoleType.Barrel);
                }
                else if (CurrentType == _horizontalTypeToCurrentType[BoreHoleType.Cone]) {
                    SelectedConeMode = ComboBoxOptions.FirstOrDefault(x => x.Type == BoreHoleType.Cone);
                }

                _valueChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Устанавливает значение выбранной кнопки, когда пользователь выбирает её в диалоговом окне.
        /// </summary>
        public void SelectButtonByType(BoreHoleType type) {
            // Barrel has no button of its own, so it selects the cone button and is told apart
            // only through CurrentType and the combo box. Values outside the five known types
            // throw.
            switch (type) {
                case BoreHoleType.UnsetType:
                    SelectedButton = ImageWithTooltips.FirstOrDefault(x => x.Type == BoreHoleType.UnsetType);
                    break;
                case BoreHoleType.Cone:
                    SelectedButton = ImageWithTooltips.FirstOrDefault(x => x.Type == BoreHoleType.Cone);
                    break;
                case BoreHoleType.Barrel:
                    SelectedButton = ImageWithTooltips.FirstOrDefault(x => x.Type == BoreHoleType.Cone);
                    break;
                case BoreHoleType.Cylinder:
                    SelectedButton = ImageWithTooltips.FirstOrDefault(x => x.Type == BoreHoleType.Cylinder);
                    break;
                case BoreHoleType.Slot:
                    SelectedButton = ImageWithTooltips.FirstOrDefault(x => x.Type == BoreHoleType.Slot);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(string.Format(StringTable.TableString155(), type));
            }

            CurrentType = _horizontalTypeToCurrentType[type];
        }

        /// <summary>
        /// Инициализизирует коллекцию кнопок.
        /// </summary>
        private void InitializeImageTooltips() {
            // The order fixes the indexes UpdateImagesForState writes: 0 unset, 1 slot, 2
            // cylinder, 3 cone. The images are the same as in its first case.
            ImageWithTooltips.Add(new ImageWithTooltipViewModel(StringResources.StringResource07(),
                    ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap02()), BoreHoleType.UnsetType));
            ImageWithTooltips.Add(new ImageWithTooltipViewModel(StringResources.StringResource09(),
                ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap08()), BoreHoleType.Slot));
            ImageWithTooltips.Add(new ImageWithTooltipViewModel(StringResources.StringResource08(),
                    ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap06()), BoreHoleType.Cylinder));
            ImageWithTooltips.Add(new ImageWithTooltipViewModel(StringResources.StringResource10(),
                ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap04()), BoreHoleType.Cone));
        }

        /// <summary>
        /// The four flag combinations cover every input, so each call replaces all four images.
        /// Button types and selection stay as they were.
        /// </summary>
        public void UpdateImagesForState(bool isMirrored, bool isDirectionD180) {
            if (isMirrored == true && isDirectionD180 == false) {
                ImageWithTooltips[0].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap02());
                ImageWithTooltips[1].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap08());
                ImageWithTooltips[2].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap06());
                ImageWithTooltips[3].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap04());
            }
            else if (isMirrored == true && isDirectionD180 == true) {
                ImageWithTooltips[0].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap01());
                ImageWithTooltips[1].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap07());
                ImageWithTooltips[2].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap05());
                ImageWithTooltips[3].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap03());
            }
            else if (isMirrored == false && isDirectionD180 == false) {
                ImageWithTooltips[0].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap10());
                ImageWithTooltips[1].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap16());
                ImageWithTooltips[2].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap14());
                ImageWithTooltips[3].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap12());
            }
            else if (isMirrored == false && isDirectionD180 == true) {
                ImageWithTooltips[0].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap09());
                ImageWithTooltips[1].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap15());
                ImageWithTooltips[2].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap13());
                ImageWithTooltips[3].Image = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.Bitmap11());
            }
        }

        #region INotyfyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Присваивает значение переменной, порождающей событие PropertyChanged
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) {
            // Returns false without notifying when the values are equal by the default comparer.
            // For classes that don't override Equals, that means the same reference.
            if (EqualityComparer<T>.Default.Equals(field, value)) {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion

        /// <summary>
        /// Clears every button's IsSelected before marking the pressed one, so only that one shows
        /// as selected. SelectButtonByType called from outside does not touch these flags.
        /// </summary>
        private void NewButtonSelectedCommand(Object parameter) {
            foreach (var imageWithTooltip in ImageWithTooltips) {
                imageWithTooltip.IsSelected = false;
            }
            ((ImageWithTooltipViewModel)parameter).IsSelected = true;
            SelectButtonByType(((ImageWithTooltipViewModel)parameter).Type);
        }

    }


    /// <summary>
    /// Конвертер, который переводит текущий выбранный тип в видимость комбобокса.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class SelectedBoreTypeToComboBoxVisibilityConverter : IValueConverter {
        /// <summary>
        /// Visible only for a cone or barrel button view model; null or any other value gives
        /// Collapsed. ConvertBack does nothing, so the binding acts one-way.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (value is ImageWithTooltipViewModel viewModel) {
                if (viewModel.Type == BoreHoleType.Cone || viewModel.Type == BoreHoleType.Barrel) {
                    return System.Windows.Visibility.Visible;
                }
            }

            return System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
            Binding.DoNothing;
    }
}
