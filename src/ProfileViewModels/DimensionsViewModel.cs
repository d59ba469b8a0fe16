/*
 * Wraps one set of section dimensions as eight bindable settings. Each setting is created from the
 * matching dimension and wired so that every later change of its value is written back into that
 * same dimensions object. ApplyProfileType switches each setting's applicability to match a
 * profile kind, while the IsLocked flag separately switches width and height on or off. UpdateFrom
 * pushes another set of dimensions into the settings, which through the same handlers also copies
 * them into the held object. Dispose detaches the eight handlers, after which edits no longer
 * reach the dimensions.
 */
using ProfileDimensions = Status.SectionDimensions;
using WELBETOR.RalreRio.Beams.Profiles.Domain;
using a;
using DocumentAccess.Resources;
using DocumentAccess;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ProfileViewModels
{
    public class DimensionsViewModel : DependencyObject, IDisposable
    {

        /// <summary>
        /// Registered without an explicit default, so it starts false; OnIsLockedChanged runs only
        /// when the value really changes.
        /// </summary>
        public static readonly DependencyProperty IsLockedProperty =
            DependencyProperty.Register(ResourceStrings.GetString46(), typeof(bool), typeof(DimensionsViewModel),
                new FrameworkPropertyMetadata(OnIsLockedChanged));
        
        /// <summary>
        /// Locking makes width and height inapplicable and unlocking makes them applicable,
        /// whatever kind ApplyProfileType last applied; the other six settings are untouched. The
        /// null checks cover a change arriving before the settings exist.
        /// </summary>
        private static void OnIsLockedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            if (!(sender is DimensionsViewModel viewModel))
                return;
            if (!(args.NewValue is bool isLocked))
                return;

            if (viewModel.WidthSetting != null)
                viewModel.WidthSetting.IsApplicable = !isLocked;
            if (viewModel.HeightSetting != null)
                viewModel.HeightSetting.IsApplicable = !isLocked;
        }

        /// <summary>
        /// Setting it true disables width and height through OnIsLockedChanged; ApplyProfileType
        /// reads it only for the Custom kind.
        /// </summary>
        public bool IsLocked
        {
            get => GetValue(IsLockedProperty) as bool? ?? true;
            set => SetValue(IsLockedProperty, value);
        }
        
        public static readonly DependencyProperty ControlVisibilityProperty =
            DependencyProperty.Register(ResourceStrings.GetString47(), typeof(Visibility), typeof(DimensionsViewModel));


        /// <summary>
        /// An unset value reads as Collapsed, and the constructor also sets Collapsed; only code in
        /// this assembly can change it.
        /// </summary>
        public Visibility ControlVisibility
        {
            get
            {
                if (GetValue(ControlVisibilityProperty) is Visibility visibility)
                {
                    return visibility;
                }

                return Visibility.Collapsed;
            }
            internal set => SetValue(ControlVisibilityProperty, value);
        }

        /// <summary>
        /// The eight setting properties are assigned only in the constructor, since their setters
        /// are private. UpdateFrom, ApplyProfileType and Dispose rely on that and do not check them
        /// for null.
        /// </summary>
        public static readonly DependencyProperty WidthSettingProperty =
            DependencyProperty.Register(ResourceStrings.GetString48(), typeof(DimensionSetting), typeof(DimensionsViewModel));

        [System.Reflection.Obfuscation(Exclude = false)]
        public DimensionSetting WidthSetting
        {
            get => GetValue(WidthSettingProperty) as DimensionSetting;
            private set => SetValue(WidthSettingProperty, value);
        }

        public static readonly DependencyProperty HeightSettingProperty =
            DependencyProperty.Register(ResourceStrings.GetString49(), typeof(DimensionSetting), typeof(DimensionsViewModel));

        /// <summary>
        /// The dimensions object given to the constructor. Every value handler writes into it, and
        /// UpdateFrom reaches it only through those handlers.
        /// </summary>
        private readonly ProfileDimensions dimensions;

        [System.Reflection.Obfuscation(Exclude = false)]
        public DimensionSetting HeightSetting
        {
            get => GetValue(HeightSettingProperty) as DimensionSetting;
            private set => SetValue(HeightSettingProperty, value);
        }

        public static readonly DependencyProperty RadiusSettingProperty =
            DependencyProperty.Register(ResourceStrings.GetString50(), typeof(DimensionSetting), typeof(DimensionsViewModel));

        [System.Reflection.Obfuscation(Exclude = false)]
        public DimensionSetting RadiusSetting
        {
            get => GetValue(RadiusSettingProperty) as DimensionSetting;
            private set => SetValue(RadiusSettingProperty, value);
        }

        public static readonly DependencyProperty FlangeTransitionRadiusSettingProperty =
            DependencyProperty.Register(ResourceStrings.GetString51(), typeof(DimensionSetting), typeof(DimensionsViewModel));

        [System.Reflection.Obfuscation(Exclude = false)]
        public DimensionSetting FlangeTransitionRadiusSetting
        {
            get => GetValue(FlangeTransitionRadiusSettingProperty) as DimensionSetting;
            private set => SetValue(FlangeTransitionRadiusSettingProperty, value);
        }

        public static readonly DependencyProperty FlangeRadiusSettingProperty =
            DependencyProperty.Register(ResourceStrings.GetString52(), typeof(DimensionSetting), typeof(DimensionsViewModel));

        [System.Reflection.Obfuscation(Exclude = false)]
        public DimensionSetting FlangeRadiusSetting
        {
            get => GetValue(FlangeRadiusSettingProperty) as DimensionSetting;
            private set => SetValue(FlangeRadiusSettingProperty, value);
        }

        public static readonly DependencyProperty BarWidthSettingProperty =
            DependencyProperty.Register(ResourceStrings.GetString53(), typeof(DimensionSetting), typeof(DimensionsViewModel));

        [System.Reflection.Obfuscation(Exclude = false)]
        public DimensionSetting BarWidthSetting
        {
            get => GetValue(BarWidthSettingProperty) as DimensionSetting;
            private set => SetValue(BarWidthSettingProperty, value);
        }

        public static readonly DependencyProperty FlangeThicknessSettingProperty =
            DependencyProperty.Register(ResourceStrings.GetString54(), typeof(DimensionSetting), typeof(DimensionsViewModel));

        [System.Reflection.Obfuscation(Exclude = false)]
        public DimensionSetting FlangeThicknessSetting
        {
            get => GetValue(FlangeThicknessSettingProperty) as DimensionSetting;
            private set => SetValue(FlangeThicknessSettingProperty, value);
        }

        public static readonly DependencyProperty FlangeGradientSettingProperty =
            DependencyProperty.Register(ResourceStrings.GetString55(), typeof(DimensionSetting), typeof(DimensionsViewModel));

        [System.Reflection.Obfuscation(Exclude = false)]
        public DimensionSetting FlangeGradientSetting
        {
            get => GetValue(FlangeGradientSettingProperty) as DimensionSetting;
            private set => SetValue(FlangeGradientSettingProperty, value);
        }
        
        public DimensionsViewModel(ProfileDimensions e)
        {
            dimensions = e;
            // Runs while every setting is still null and the value equals the default, so
            // OnIsLockedChanged does not fire here.
            IsLocked = false;
            ControlVisibility = Visibility.Collapsed;
            // Each setting is built with its starting value before its handler is attached, so
            // construction writes nothing back into the dimensions. From here on, every change of
            // a setting's value is stored in the matching member. Radius, flange transition radius
            // and flange radius share one units text.
            this.WidthSetting = new DimensionSetting(ResourceStrings.GetString38(), DialogResources.ResourceText17, e.Width);
            this.WidthSetting.AddValueChanged(OnWidthChanged);
            this.HeightSetting = new DimensionSetting(ResourceStrings.GetString39(), DialogResources.ResourceText11, e.Height);
            this.HeightSetting.AddValueChanged(OnHeightChanged);
            this.RadiusSetting = new DimensionSetting(ResourceStrings.GetString40(), DialogResources.ResourceText15, e.Radius);
            this.RadiusSetting.AddValueChanged(OnRadiusChanged);
            this.FlangeTransitionRadiusSetting = new DimensionSetting(ResourceStrings.GetString41(), DialogResources.ResourceText15, e.FlangeTransitionRadius);
            this.FlangeTransitionRadiusSetting.AddValueChanged(OnFlangeTransitionRadiusChanged);
            this.FlangeRadiusSetting = new DimensionSetting(ResourceStrings.GetString42(), DialogResources.ResourceText15, e.FlangeRadius);
            this.FlangeRadiusSetting.AddValueChanged(OnFlangeRadiusChanged);
            this.BarWidthSetting = new DimensionSetting(ResourceStrings.GetString43(), DialogResources.ResourceText03, e.BarWidth);
            this.BarWidthSetting.AddValueChanged(OnBarWidthChanged);
            this.FlangeThicknessSetting = new DimensionSetting(ResourceStrings.GetString44(), DialogResources.ResourceText10, e.FlangeThickness);
            this.FlangeThicknessSetting.AddValueChanged(OnFlangeThicknessChanged);
            this.FlangeGradientSetting = new DimensionSetting(ResourceStrings.GetString45(), DialogResources.ResourceText09, e.FlangeGradient);
            this.FlangeGradientSetting.AddValueChanged(OnFlangeGradientChanged);
        }

        /// <summary>
        /// Assigns the eight given values to the settings. Each assignment that changes a value
        /// fires that setting's handler, so the held dimensions end up with the given values too.
        /// For example, if the held width is 100 and the given width is 120, WidthSetting becomes
        /// 120 and OnWidthChanged stores 120; a width already at 120 fires nothing. Applicability
        /// is not touched.
        /// </summary>
        public void UpdateFrom(ProfileDimensions e)
        {
            this.WidthSetting.Value = e.Width;
            this.HeightSetting.Value = e.Height;
            this.RadiusSetting.Value = e.Radius;
            this.FlangeTransitionRadiusSetting.Value = e.FlangeTransitionRadius;
            this.FlangeRadiusSetting.Value = e.FlangeRadius;
            this.BarWidthSetting.Value = e.BarWidth;
            this.FlangeThicknessSetting.Value = e.FlangeThickness;
            this.FlangeGradientSetting.Value = e.FlangeGradient;
        }


        /// <summary>
        /// Turns every setting off first, so each case only names the settings to turn on, and
        /// nothing from a previous kind remains.
        /// </summary>
        public void ApplyProfileType(ProfileKind T)
        {
            this.WidthSetting.IsApplicable = false;
            this.HeightSetting.IsApplicable = false;
            this.RadiusSetting.IsApplicable = false;
            this.FlangeRadiusSetting.IsApplicable = false;
            this.BarWidthSetting.IsApplicable = false;
            this.FlangeTransitionRadiusSetting.IsApplicable = false;
            this.FlangeGradientSetting.IsApplicable = false;
            this.FlangeThicknessSetting.IsApplicable = false;
            // Every case returns, so no kind falls into the next one. For example, RoundBar,
            // SquareBar and HexagonBar end with only width applicable.
            switch (T)
            {
                case ProfileKind.RoundBar:
                case ProfileKind.SquareBar:
                case ProfileKind.HexagonBar:
                    this.WidthSetting.IsApplicable = true;
                    return;
                // RoundPipe and WeldedRoundPipe get width and flange thickness but not height.
                case ProfileKind.RoundPipe:
                case ProfileKind.WeldedRoundPipe:
                    this.WidthSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                case ProfileKind.Strip:
                    this.WidthSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    return;
                // Unlike the round pipes, these use height rather than width alongside flange
                // thickness.
                case ProfileKind.SquarePipe:
                case ProfileKind.WeldedSquarePipe:
                    this.FlangeThicknessSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    return;
                // The plain radius is applicable only here, for BentChannel and for Custom.
                case ProfileKind.BentEqualAngle:
                    this.FlangeThicknessSetting.IsApplicable = true;
                    this.RadiusSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    return;
                case ProfileKind.EqualAngle:
                    this.HeightSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                // The same set as BentEqualAngle plus width.
                case ProfileKind.BentChannel:
                    this.WidthSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    this.RadiusSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                case ProfileKind.RectangularPipe:
                case ProfileKind.WeldedRectangularPipe:
                    this.HeightSetting.IsApplicable = true;
                    this.WidthSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                // IBeam and TaperedFlangeChannel switch on all seven settings other than the plain
                // radius.
                case ProfileKind.IBeam:
                    this.FlangeGradientSetting.IsApplicable = true;
                    this.WidthSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    this.FlangeTransitionRadiusSetting.IsApplicable = true;
                    this.FlangeRadiusSetting.IsApplicable = true;
                    this.BarWidthSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                // The explicit false assignments repeat the reset above; the result is width,
                // height, bar width and flange thickness.
                case ProfileKind.WeldedIBeam:
                    this.FlangeGradientSetting.IsApplicable = false;
                    this.WidthSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    this.FlangeTransitionRadiusSetting.IsApplicable = false;
                    this.FlangeRadiusSetting.IsApplicable = false;
                    this.BarWidthSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                // Tee adds the flange gradient to the four settings WeldedIBeam uses.
                case ProfileKind.Tee:
                    this.FlangeGradientSetting.IsApplicable = true;
                    this.WidthSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    this.BarWidthSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                // The two channel kinds differ only in the flange gradient, which
                // TaperedFlangeChannel adds.
                case ProfileKind.ParallelFlangeChannel:
                    this.WidthSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    this.FlangeTransitionRadiusSetting.IsApplicable = true;
                    this.FlangeRadiusSetting.IsApplicable = true;
                    this.BarWidthSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                case ProfileKind.TaperedFlangeChannel:
                    this.WidthSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    this.FlangeTransitionRadiusSetting.IsApplicable = true;
                    this.FlangeRadiusSetting.IsApplicable = true;
                    this.BarWidthSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    this.FlangeGradientSetting.IsApplicable = true;
                    return;
                // Unlike EqualAngle, which uses height only, this kind adds width.
                case ProfileKind.UnequalAngle:
                    this.HeightSetting.IsApplicable = true;
                    this.WidthSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    return;
                // Width and height follow the current lock instead of being switched on, matching
                // what OnIsLockedChanged would set. If IsLocked is true, they stay off, and the
                // six other settings are on either way.
                case ProfileKind.Custom:
                    this.WidthSetting.IsApplicable = !this.IsLocked;
                    this.HeightSetting.IsApplicable = !this.IsLocked;
                    this.BarWidthSetting.IsApplicable = true;
                    this.FlangeRadiusSetting.IsApplicable = true;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    this.RadiusSetting.IsApplicable = true;
                    this.FlangeGradientSetting.IsApplicable = true;
                    this.FlangeTransitionRadiusSetting.IsApplicable = true;
                    return;
                // As with WeldedIBeam, the false assignments repeat the reset; width, height, bar
                // width and flange thickness end up applicable.
                case ProfileKind.WeldedChannel:
                    this.WidthSetting.IsApplicable = true;
                    this.HeightSetting.IsApplicable = true;
                    this.BarWidthSetting.IsApplicable = true;
                    this.FlangeRadiusSetting.IsApplicable = false;
                    this.FlangeThicknessSetting.IsApplicable = true;
                    this.RadiusSetting.IsApplicable = false;
                    this.FlangeGradientSetting.IsApplicable = false;
                    this.FlangeTransitionRadiusSetting.IsApplicable = false;
                    return;
                // Kinds without a case, such as None, leave every setting off; these assignments
                // repeat the reset.
                default:
                    this.WidthSetting.IsApplicable = false;
                    this.HeightSetting.IsApplicable = false;
                    this.BarWidthSetting.IsApplicable = false;
                    this.FlangeRadiusSetting.IsApplicable = false;
                    this.FlangeThicknessSetting.IsApplicable = false;
                    this.RadiusSetting.IsApplicable = false;
                    this.FlangeGradientSetting.IsApplicable = false;
                    this.FlangeTransitionRadiusSetting.IsApplicable = false;
                    return;
            }
        }

        /// <summary>
        /// Each of the eight handlers copies the reported value into the matching member of the
        /// held dimensions. They are attached in the constructor and detached in Dispose.
        /// </summary>
        private void OnWidthChanged(object sender, ValueChangedEventArgs args)
        {
            dimensions.Width = args.Value;
        }
        private void OnHeightChanged(object sender, ValueChangedEventArgs args)
        {
            dimensions.Height = args.Value;
        }
        private void OnRadiusChanged(object sender, ValueChangedEventArgs args)
        {
            dimensions.Radius = args.Value;
        }
        private void OnFlangeRadiusChanged(object sender, ValueChangedEventArgs args)
        {
            dimensions.FlangeRadius = args.Value;
        }
        private void OnBarWidthChanged(object sender, ValueChangedEventArgs args)
        {
            dimensions.BarWidth = args.Value;
        }
        private void OnFlangeTransitionRadiusChanged(object sender, ValueChangedEventArgs args)
        {
            dimensions.FlangeTransitionRadius = args.Value;
        }
        private void OnFlangeThicknessChanged(object sender, ValueChangedEventArgs args)
        {
            dimensions.FlangeThickness = args.Value;
        }
        private void OnFlangeGradientChanged(object sender, ValueChangedEventArgs args)
        {
            dimensions.FlangeGradient = args.Value;
        }
        
        /// <summary>
        /// Removal matches delegates by target and method, so the new delegates built here detach
        /// the ones added in the constructor. The settings keep their current values; only
        /// write-back to the dimensions stops.
        /// </summary>
        public void Dispose()
        {
            this.WidthSetting.RemoveValueChanged(OnWidthChanged);
            this.HeightSetting.RemoveValueChanged(OnHeightChanged);
            this.RadiusSetting.RemoveValueChanged(OnRadiusChanged);
            this.FlangeTransitionRadiusSetting.RemoveValueChanged(OnFlangeTransitionRadiusChanged);
            this.FlangeRadiusSetting.RemoveValueChanged(OnFlangeRadiusChanged);
            this.BarWidthSetting.RemoveValueChanged(OnBarWidthChanged);
            this.FlangeThicknessSetting.RemoveValueChanged(OnFlangeThicknessChanged);
            this.FlangeGradientSetting.RemoveValueChanged(OnFlangeGradientChanged);
        }


    }
}
