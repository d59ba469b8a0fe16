/*
 * Wraps one SteelSection for WPF binding, copying its abbreviation, name, standard and file path
 * into dependency properties when constructed. Two flags are derived once from the section's
 * description type and path: the context menu is enabled, and the item expanded, only for sections
 * loaded from file. UpdateFromDescription later refreshes the three text properties from a new
 * description, while the wrapped section and the derived flags stay as they were.
 */
using System.Reflection;
using System.Windows;
namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain
{
    public class BeamProfileViewModel : DependencyObject
    {
        /// <summary>
        /// The wrapped section is fixed for the object's lifetime; GetProfile, Profile and a all
        /// return this same instance.
        /// </summary>
        readonly global::Status.SteelSection profile;
        [Obfuscation(Exclude = true)]
        public string Abbreviation => this.GetValue(AbbreviationProperty) as string;
        [Obfuscation(Exclude = true)]
        public string Name => this.GetValue(NameProperty) as string;
        [Obfuscation(Exclude = true)]
        public string Standard => this.GetValue(StandardProperty) as string;
        [Obfuscation(Exclude = true)]
        public string FilePath => this.GetValue(FilePathProperty) as string;
        [Obfuscation(Exclude = true)]
        public bool IsInFavorite
        {
            get
            {
                // The pattern match yields false both when the stored value is false and when it
                // is not a bool, so an unset value reads as false.
                return this.GetValue(IsInFavoriteProperty) is bool result && result;
            }
            set => this.SetValue(IsInFavoriteProperty, value);
        }
        [Obfuscation(Exclude = true)]
        public bool ContextMenuIsEnabled
        {
            get
            {
                return this.GetValue(ContextMenuIsEnabledProperty) is bool result && result;
            }
            // Private setter: only the constructor assigns it, so it is not recomputed when the
            // description changes.
            private set => this.SetValue(ContextMenuIsEnabledProperty, value);
        }
        [Obfuscation(Exclude = true)]
        public string EditProfileMenuItemText => this.GetValue(EditProfileMenuItemTextProperty) as string;
        [Obfuscation(Exclude = true)]
        public string DeleteProfileMenuItemText => this.GetValue(DeleteProfileMenuItemTextProperty) as string;
        [Obfuscation(Exclude = true)]
        public string EditDrawingMenuItemText => this.GetValue(EditDrawingMenuItemTextProperty) as string;
        public bool IsExpanded
        {
            get
            {
                return this.GetValue(IsExpandedProperty) is bool result && result;
            }
            private set => this.SetValue(IsExpandedProperty, value);
        }
        /// <summary>
        /// Property names passed to Register come from ResourceKeys methods; these string
        /// properties have no explicit default, so their getters return null until the constructor
        /// sets them.
        /// </summary>
        public static readonly DependencyProperty AbbreviationProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString94(), typeof(string), typeof(BeamProfileViewModel));
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString95(), typeof(string), typeof(BeamProfileViewModel));
        public static readonly DependencyProperty StandardProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString96(), typeof(string), typeof(BeamProfileViewModel));
        public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString97(), typeof(string), typeof(BeamProfileViewModel));
        [Obfuscation(Exclude = true)]
        public static readonly DependencyProperty IsInFavoriteProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString98(), typeof(bool), typeof(BeamProfileViewModel), new PropertyMetadata(false));
        public static readonly DependencyProperty ContextMenuIsEnabledProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString99(), typeof(bool), typeof(BeamProfileViewModel));
        /// <summary>
        /// These three menu-text properties are registered with ProfileCatalogView as the owner
        /// type, not this class, and their defaults come from ProfileResources, so the getters
        /// return that text with no SetValue call here.
        /// </summary>
        public static readonly DependencyProperty EditProfileMenuItemTextProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString100(), typeof(string), typeof(global::BeamProfileCatalogUi.ProfileCatalogView), new PropertyMetadata(global::BeamProfileCatalogUi.ProfileResources.ResourceText09()));
        public static readonly DependencyProperty DeleteProfileMenuItemTextProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString101(), typeof(string), typeof(global::BeamProfileCatalogUi.ProfileCatalogView), new PropertyMetadata(global::BeamProfileCatalogUi.ProfileResources.ResourceText07()));
        public static readonly DependencyProperty EditDrawingMenuItemTextProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString102(), typeof(string), typeof(global::BeamProfileCatalogUi.ProfileCatalogView), new PropertyMetadata(global::BeamProfileCatalogUi.ProfileResources.ResourceText08()));
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(global::Resources2.ResourceKeys.CachedString103(), typeof(bool), typeof(BeamProfileViewModel));
        /// <summary>
        /// The description and FilePath of beamProfile are read at once, so it must be non-null
        /// with a non-null Description.
        /// </summary>
        public BeamProfileViewModel(global::Status.SteelSection beamProfile)
        {
            this.profile = beamProfile;
            this.SetValue(AbbreviationProperty, this.profile.Description.Abbreviation);
            this.SetValue(NameProperty, this.profile.Description.Name);
            this.SetValue(StandardProperty, this.profile.Description.Standard);
            this.SetValue(FilePathProperty, this.profile.FilePath);
            // A FromFile section gets ContextMenuIsEnabled true; any other type gets false.
            this.ContextMenuIsEnabled = beamProfile.Description.Type == global::Status.StatusCode.FromFile;
            // Because && short-circuits, FilePath.Contains is only called for FromFile sections;
            // such a section expands only when its path also contains the string returned by
            // ResourceKeys.b().
            this.IsExpanded = beamProfile.Description.Type == global::Status.StatusCode.FromFile && beamProfile.FilePath.Contains(global::Resources2.ResourceKeys.b());
        }
        public global::Status.SteelSection GetProfile()
        {
            return this.profile;
        }

        /// <summary>The wrapped profile (the name the catalogue window's callers read it by).</summary>
        public global::Status.SteelSection Profile => this.profile;

        public global::Status.SteelSection a() => this.profile;
        /// <summary>
        /// Only the three text properties change; FilePath, ContextMenuIsEnabled, IsExpanded and
        /// the wrapped section keep their constructor values, so GetProfile still returns the
        /// original section.
        /// </summary>
        public void UpdateFromDescription(global::Status.SectionDescription description)
        {
            this.SetValue(AbbreviationProperty, description.Abbreviation);
            this.SetValue(NameProperty, description.Name);
            this.SetValue(StandardProperty, description.Standard);
        }
    }
}
