/*
 * Backs the custom profile creation dialog. It exposes WPF dependency properties for the parameter
 * and dimension sub-view-models, the preview switch and the two action buttons, and it reacts to
 * changes reported by ProfileSelectionViewModel. A profile type change first reconfigures the
 * buttons and dimension editing, then is forwarded to outside subscribers. A subscriber that
 * assigns GrbFilePath makes this class load that drawing into the shared preview, whose variables
 * are copied back into the domain profile and the Dimensions view model. Description changes only
 * toggle whether the create-profile button is enabled, and Dispose detaches the handlers the
 * constructor added to Parameters.
 */
using CustomProfile = Status.SteelSection;
using DocumentQuery = Profiles.IRecordRepository;
using ProfileTypeChangedHandler = ProfileViewModels.ProfileSelectionViewModel.ProfileTypeChangedHandler;
using System;
using System.Windows;

using TFlex.Model;

using WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview;
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using WELBETOR.RalreRio.Beams.Profiles.Storage;
using NLog;
using ProfileViewModels;

namespace DocumentAccess
{
    /// <summary>
    /// The base class receives the profile and the repository, and base.GetProfile() returns the
    /// domain object that drawing dimensions are written into.
    /// </summary>
    public class CustomProfileViewModel : ProfileDuplicateChecker, IDisposable
    {
        public static readonly DependencyProperty ParametersProperty =
            DependencyProperty.Register(nameof(Parameters), typeof(ProfileSelectionViewModel), typeof(CustomProfileViewModel));

        /// <summary>
        /// The drawing load runs only when GrbFilePath is assigned through its CLR setter: no
        /// change callback is registered, and WPF bindings set dependency properties directly.
        /// </summary>
        public static readonly DependencyProperty GrbFilePathProperty =
            DependencyProperty.Register(nameof(GrbFilePath), typeof(string), typeof(CustomProfileViewModel));

        public static readonly DependencyProperty DimensionsProperty =
            DependencyProperty.Register(nameof(Dimensions), typeof(DimensionsViewModel), typeof(CustomProfileViewModel));

        public static readonly DependencyProperty PreviewIsEnabledProperty =
            DependencyProperty.Register(nameof(PreviewIsEnabled), typeof(bool), typeof(CustomProfileViewModel));

        public static readonly DependencyProperty CreateProfileButtonVisibilityProperty =
            DependencyProperty.Register(nameof(CreateProfileButtonVisibility), typeof(Visibility), typeof(CustomProfileViewModel));

        public static readonly DependencyProperty CreateDrawingButtonVisibilityProperty =
            DependencyProperty.Register(nameof(CreateDrawingButtonVisibility), typeof(Visibility), typeof(CustomProfileViewModel));

        public static readonly DependencyProperty CreateProfileButtonEnabledProperty =
            DependencyProperty.Register(nameof(CreateProfileButtonEnabled), typeof(bool), typeof(CustomProfileViewModel));

        [System.Reflection.Obfuscation(Exclude = true)]
        public ProfileSelectionViewModel Parameters
        {
            get => GetValue(ParametersProperty) as ProfileSelectionViewModel;
            private set => SetValue(ParametersProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public string GrbFilePath
        {
            // Falls back to an empty string while no drawing path has been stored.
            get => GetValue(GrbFilePathProperty) as string ?? string.Empty;
            // Assignment does not store the value directly. LoadDrawingIntoPreview stores it only
            // when it is not blank, so assigning null, empty or whitespace logs a warning and
            // keeps the previous path.
            set => LoadDrawingIntoPreview(value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public DimensionsViewModel Dimensions
        {
            get => GetValue(DimensionsProperty) as DimensionsViewModel;
            private set => SetValue(DimensionsProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public bool PreviewIsEnabled
        {
            get => GetValue(PreviewIsEnabledProperty) is bool value && value;
            set => SetValue(PreviewIsEnabledProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public Visibility CreateProfileButtonVisibility
        {
            get => GetValue(CreateProfileButtonVisibilityProperty) is Visibility value ? value : Visibility.Collapsed;
            private set => SetValue(CreateProfileButtonVisibilityProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public Visibility CreateDrawingButtonVisibility
        {
            get => GetValue(CreateDrawingButtonVisibilityProperty) is Visibility value ? value : Visibility.Collapsed;
            private set => SetValue(CreateDrawingButtonVisibilityProperty, value);
        }

        [System.Reflection.Obfuscation(Exclude = true)]
        public bool CreateProfileButtonEnabled
        {
            get => GetValue(CreateProfileButtonEnabledProperty) is bool value && value;
            set => SetValue(CreateProfileButtonEnabledProperty, value);
        }
        
        private readonly DocumentPreviewViewModel _previewViewModel;

        private readonly ILogger _logger;

        /// <summary>
        /// Multicast delegate of outside listeners for profile type changes; OnCustomTypeChanged
        /// raises it after this view model has reconfigured itself.
        /// </summary>
        private ProfileTypeChangedHandler _profileTypeChangedHandler;

        public void SubscribeParametersChanged(ProfileTypeChangedHandler e)
        {
            _profileTypeChangedHandler += e;
        }

        public void UnsubscribeParametersChanged(ProfileTypeChangedHandler e)
        {
            _profileTypeChangedHandler -= e;
        }

        public CustomProfileViewModel(
            CustomProfile customProfile,
            DocumentPreviewViewModel previewViewModel,
            ILogger logger,
            DocumentQuery dbCustomProfile)
            : base(customProfile, dbCustomProfile)
        {
            // Both sub-view-models are built from the passed profile, and the two handlers added
            // here are removed again in Dispose.
            Parameters = new ProfileSelectionViewModel(customProfile);
            Parameters.AddProfileTypeChanged(this.OnCustomTypeChanged);
            Parameters.AddDescriptionChanged(this.OnDataChanged);
            Dimensions = new DimensionsViewModel(customProfile.Dimensions);

            _previewViewModel = previewViewModel;
            _logger = logger;

            // Preview starts off and both buttons start hidden and disabled, until the first
            // profile type change picks one of the three layouts in OnCustomTypeChanged.
            PreviewIsEnabled = false;
            CreateProfileButtonVisibility = Visibility.Collapsed;
            CreateDrawingButtonVisibility = Visibility.Collapsed;
            CreateProfileButtonEnabled = false;
        }

        /// <summary>
        /// Chooses one of three layouts by profile kind. Ngrb shows the create-drawing button and
        /// locks the dimensions while showing their controls. None hides everything. Any other kind
        /// enables preview and the create-profile button, with dimensions unlocked and their
        /// controls hidden. IsLocked therefore ends up true only for Ngrb, and ProfileService
        /// passes it on as the kind flag written into the drawing.
        /// </summary>
        private void OnCustomTypeChanged(object sender, ProfileTypeChangedEventArgs e)
        {
            if (e.ProfileType != ProfileKind.Ngrb && e.ProfileType != ProfileKind.None)
            {
                PreviewIsEnabled = true;
                CreateProfileButtonVisibility = Visibility.Visible;
                CreateDrawingButtonVisibility = Visibility.Collapsed;
                Dimensions.IsLocked = false;
                Dimensions.ControlVisibility = Visibility.Collapsed;
            }
            else if (e.ProfileType == ProfileKind.Ngrb)
            {
                PreviewIsEnabled = false;
                CreateProfileButtonVisibility = Visibility.Collapsed;
                CreateDrawingButtonVisibility = Visibility.Visible;
                Dimensions.IsLocked = true;
                Dimensions.ControlVisibility = Visibility.Visible;
            }
            else
            {
                PreviewIsEnabled = false;
                CreateProfileButtonVisibility = Visibility.Collapsed;
                CreateDrawingButtonVisibility = Visibility.Collapsed;
                Dimensions.IsLocked = false;
                Dimensions.ControlVisibility = Visibility.Collapsed;
            }

            // ApplyProfileType runs before subscribers are notified. So when a subscriber assigns
            // GrbFilePath and the preview load calls Dimensions.UpdateFrom, the drawing's values
            // land after the type change.
            Dimensions.ApplyProfileType(e.ProfileType);
            _profileTypeChangedHandler?.Invoke(this, e);
        }

        public void Dispose()
        {
            // Only the two handlers added in the constructor are detached; subscribers added
            // through SubscribeParametersChanged stay registered.
            Parameters.RemoveProfileTypeChanged(this.OnCustomTypeChanged);
            Parameters.RemoveDescriptionChanged(this.OnDataChanged);
        }

        private void LoadDrawingIntoPreview(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                _logger.Warn("Чертеж не задан");
                return;
            }

            // The path is stored and copied into the domain profile before the preview loads it.
            // UpdateDimensionsFromDrawing must follow ShowDrawing because it reads variables from
            // the preview's document.
            SetValue(GrbFilePathProperty, path);
            base.GetProfile().SetFilePath(path);
            _previewViewModel.ShowDrawing(path, "Прямоугольная планка", false, null);
            UpdateDimensionsFromDrawing();
        }

        private void UpdateDimensionsFromDrawing()
        {
            var edsDocument = _previewViewModel.Document;

            // Returns without touching dimensions when the preview document has been disposed, so
            // the previous values stay in place.
            if (edsDocument.IsDisposed)
            {
                return;
            }

            // Reads the same variable names that DocumentFactory writes into drawings and stores
            // each in the domain profile first; Dimensions.UpdateFrom then copies them into the
            // editable view model.
            base.GetProfile().Dimensions.Height = VariableHelper.GetVariableRealValue(edsDocument, "Высота");
            base.GetProfile().Dimensions.Width = VariableHelper.GetVariableRealValue(edsDocument, "Ширина");
            base.GetProfile().Dimensions.BarWidth = VariableHelper.GetVariableRealValue(edsDocument, "ШиринаПланки");
            base.GetProfile().Dimensions.FlangeThickness = VariableHelper.GetVariableRealValue(edsDocument, "ТолщинаКромки");
            base.GetProfile().Dimensions.Radius = VariableHelper.GetVariableRealValue(edsDocument, "РадиусЗагиба");
            base.GetProfile().Dimensions.FlangeTransitionRadius = VariableHelper.GetVariableRealValue(edsDocument, "РадиусПерехода");
            base.GetProfile().Dimensions.FlangeRadius = VariableHelper.GetVariableRealValue(edsDocument, "РадиусКромки");
            base.GetProfile().Dimensions.FlangeGradient = VariableHelper.GetVariableRealValue(edsDocument, "УголКромки");

            Dimensions.UpdateFrom(base.GetProfile().Dimensions);
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            // Runs on every description change, so the button is disabled again as soon as the
            // abbreviation becomes invalid.
            if (Parameters.Description.IsAbbreviationValid)
            {
                CreateProfileButtonEnabled = true;
            }
            else
            {
                CreateProfileButtonEnabled = false;
            }
        }
    }
}
