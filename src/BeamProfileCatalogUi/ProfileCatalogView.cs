/*
 * Presents a filterable, favourite-aware list of steel beam profiles for binding in a WPF view.
 * Filter inputs are held in dependency properties, and each change goes through UpdateFilter.
 * UpdateFilter snapshots them into a ProfileFilterContext, runs the ProfileFilterCommand built
 * from the assigned repository, and rebuilds the shared Profiles collection in place. Nothing is
 * listed until CatalogQuery is set, because until then no command exists. Favourite state comes
 * from the assigned favourite store: it marks each listed profile, narrows the list in favourite
 * mode, and is changed through SetFavorite or the toggle command.
 */
namespace BeamProfileCatalogUi;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using a;
using Commands2;
using c;
using Profiles;
using WELBETOR.RalreRio.Materials.Ui;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Favorites;
using WELBETOR.RalreRio.Favorites.Domain;
using Resources2;

public class ProfileCatalogView : DependencyObject {
    /// <summary>
    /// Вешаем события изменения фильтров в коде, чтобы по порядку срабатывали события, т. к.
    /// при постоянных вызовах апдейтов и событий меняется порядок событий при изменении свойства,
    /// как следствие, логика взаимодействия работает некорректно. Тут они по порядку.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public static readonly DependencyProperty IsFavoriteModeEnabledProperty = DependencyProperty.Register(
        ResourceKeys.ao(),
        typeof(bool),
        typeof(ProfileCatalogView),
        new(false, OnFilterChanged)
    );

    /// <summary>
    /// Unlike the favourite-mode property, this one and the four text and type properties below
    /// have no change callback. They refilter only through their CLR setters, so a binding or
    /// SetValue that writes the property directly leaves the list as it was.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public static readonly DependencyProperty StandardFilterProperty = DependencyProperty.Register(
        ResourceKeys.aP(),
        typeof(StandardFilter),
        typeof(ProfileCatalogView)
    );

    [Obfuscation(Exclude = true)]
    public static readonly DependencyProperty TypeFilterProperty = DependencyProperty.Register(
        ResourceKeys.ap(),
        typeof(TypeFilter),
        typeof(ProfileCatalogView)
    );

    [Obfuscation(Exclude = true)]
    public static readonly DependencyProperty AbbreviationTextFilterProperty = DependencyProperty.Register(
        ResourceKeys.aQ(),
        typeof(string),
        typeof(ProfileCatalogView)
    );

    [Obfuscation(Exclude = true)]
    public static readonly DependencyProperty NameTextFilterProperty = DependencyProperty.Register(
        ResourceKeys.aq(),
        typeof(string),
        typeof(ProfileCatalogView)
    );

    [Obfuscation(Exclude = true)]
    public static readonly DependencyProperty StandardTextFilterProperty = DependencyProperty.Register(
        ResourceKeys.aR(),
        typeof(string),
        typeof(ProfileCatalogView)
    );

    /// <summary>
    /// A single readonly instance, so bindings to Profiles stay attached; refiltering clears and
    /// refills it rather than replacing it.
    /// </summary>
    private readonly ObservableCollection<BeamProfileViewModel> _profiles = new();

    /// <summary>
    /// Both icons are converted once in the constructor and shared by every row.
    /// </summary>
    private readonly ImageSource _favoriteActiveImageSource;
    private readonly ImageSource _favoriteInactiveImageSource;

    private readonly ICommand _toggleFavoriteCommand;

    /// <summary>
    /// A null predicate means no material filter; the repository setter resets it to null.
    /// </summary>
    private Func<Status.SteelSection, bool> _profileFilter;
    /// <summary>
    /// Holds the last override; a null value leaves TypeFilter as it was.
    /// </summary>
    private TypeFilter? _supplementTypeFilter;
    private FavoriteContracts.IFavoriteCollection<BeamProfileCatalogFavoriteItemPayload> _favoritesService;
    private IRecordRepository _catalogSettings;
    private ProfileFilterCommand _filterCommand;

    public ProfileCatalogView() {
        this._favoriteActiveImageSource = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.GetFavoriteActiveImage());
        this._favoriteInactiveImageSource = ImageConversion.ImageSourceExtensions.ToImageSource(ImageResources.GetFavoriteInactiveImage());
        // No filter command exists yet at this point, so even a callback from this write would
        // return early from UpdateFilter.
        this.SetValue(IsFavoriteModeEnabledProperty, false);

        // CanExecute is checked by WPF before each toggle, so the command stays disabled while no
        // favourite store is assigned.
        this._toggleFavoriteCommand = new FavoriteContracts.RelayCommand(
            this.ToggleFavorite,
            this.CanToggleFavorite
        );
    }

    /// <summary>
    /// This and the other events below fire only when a caller invokes the matching Raise method;
    /// refiltering and favourite changes raise none of them.
    /// </summary>
    public event EventHandler<ProfileEventArgs> ProfileActivated;

    public event EventHandler FilterChanged;

    public event EventHandler FavoritesChanged;

    public event EventHandler SelectionRefreshed;

    /// <summary>
    /// The requests of a custom profile's context menu (its row's edit-profile, delete-profile and edit-drawing items,
    /// whose texts the profile's view model carries), which the catalogue window's view model answers
    /// through the user's profile store.
    /// </summary>
    public event EventHandler EditProfileRequested;

    public event EventHandler DeleteProfileRequested;

    public event EventHandler EditDrawingRequested;

    public void RaiseEditProfileRequested()
        => this.EditProfileRequested?.Invoke(this, EventArgs.Empty);

    public void RaiseDeleteProfileRequested()
        => this.DeleteProfileRequested?.Invoke(this, EventArgs.Empty);

    public void RaiseEditDrawingRequested()
        => this.EditDrawingRequested?.Invoke(this, EventArgs.Empty);

    [Obfuscation(Exclude = true)]
    public ObservableCollection<BeamProfileViewModel> Profiles
        => this._profiles;

    [Obfuscation(Exclude = true)]
    public ImageSource FavoriteActiveImageSource
        => this._favoriteActiveImageSource;

    [Obfuscation(Exclude = true)]
    public ImageSource FavoriteInactiveImageSource
        => this._favoriteInactiveImageSource;

    [Obfuscation(Exclude = true)]
    public ICommand ToggleFavoriteCommand
        => this._toggleFavoriteCommand;

    [Obfuscation(Exclude = true)]
    public bool IsFavoriteModeEnabled {
        // An unset or non-bool value reads as false, matching the registered default.
        get
            => this.GetValue(IsFavoriteModeEnabledProperty) is bool isEnabled
                ? isEnabled
                : false;

        set
            => this.SetValue(IsFavoriteModeEnabledProperty, value);
    }

    /// <summary>
    /// WPF calls this only when the stored value actually changes, so writing the same bool again
    /// does not refilter.
    /// </summary>
    private static void OnFilterChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e
    ) {
        if (d is not ProfileCatalogView view) {
            return;
        }
        view.UpdateFilter();
    }

    [Obfuscation(Exclude = true)]
    public StandardFilter StandardFilter {
        // Falls back to StandardFilter.Default whenever the stored value is not a StandardFilter.
        get
            => this.GetValue(StandardFilterProperty) is StandardFilter standardFilter
                ? standardFilter
                : StandardFilter.Default;

        set {
            this.SetValue(StandardFilterProperty, value);
            this.UpdateFilter();
        }
    }

    [Obfuscation(Exclude = true)]
    public TypeFilter TypeFilter {
        // Falls back to TypeFilter.Compact whenever the stored value is not a TypeFilter.
        get
            => this.GetValue(TypeFilterProperty) is TypeFilter typeFilter
                ? typeFilter
                : TypeFilter.Compact;

        set {
            this.SetValue(TypeFilterProperty, value);
            this.UpdateFilter();
        }
    }

    /// <summary>
    /// Assigning a predicate, even the same one, always refilters through UpdateFilter.
    /// </summary>
    internal Func<Status.SteelSection, bool> StandardFilterPredicate {
        get
            => this._profileFilter;

        set {
            this._profileFilter = value;
            this.UpdateFilter();
        }
    }

    public TypeFilter? TypeFilterOverride {
        get
            => this._supplementTypeFilter;

        // Only the setter is internal, so outside code can read the override but not impose it.
        internal set {
            this._supplementTypeFilter = value;

            // Assigning a value goes through the TypeFilter setter, which refilters. Assigning
            // null clears only the stored override and leaves the current TypeFilter in place.
            if (this._supplementTypeFilter.HasValue) {
                this.TypeFilter = this._supplementTypeFilter.Value;
            }
        }
    }

    [Obfuscation(Exclude = true)]
    public string AbbreviationTextFilter {
        get
            => this.GetValue(AbbreviationTextFilterProperty) as string;

        set {
            this.SetValue(AbbreviationTextFilterProperty, value);
            this.UpdateFilter();
        }
    }

    [Obfuscation(Exclude = true)]
    public string NameTextFilter {
        get
            => this.GetValue(NameTextFilterProperty) as string;

        set {
            this.SetValue(NameTextFilterProperty, value);
            this.UpdateFilter();
        }
    }

    [Obfuscation(Exclude = true)]
    public string StandardTextFilter {
        get
            => this.GetValue(StandardTextFilterProperty) as string;

        set {
            this.SetValue(StandardTextFilterProperty, value);
            this.UpdateFilter();
        }
    }

    internal IRecordRepository CatalogQuery {
        get
            => this._catalogSettings;

        // The command is created before the predicate is assigned, so the refilter it triggers
        // runs against the new catalogue.
        set {
            this._catalogSettings = value;
            this._filterCommand = new(value);
            // The repository gives no predicate of its own: the catalogue starts unfiltered until the
            // view model pushes its material filter.
            this.StandardFilterPredicate = null;
        }
    }

    /// <summary>
    /// Swapping the store does not refilter, so the favourite marks on listed rows stay stale until
    /// the next UpdateFilter.
    /// </summary>
    internal FavoriteContracts.IFavoriteCollection<BeamProfileCatalogFavoriteItemPayload> FavoriteStore {
        get
            => this._favoritesService;

        set
            => this._favoritesService = value;
    }

    public void RaiseProfileActivated(BeamProfileViewModel profile)
        => this.ProfileActivated?.Invoke(this, new ProfileEventArgs(profile));

    /// <summary>
    /// Appends without clearing the list, and marks favourites from one snapshot of the store taken
    /// before any view model is built.
    /// </summary>
    private void AddProfiles(IEnumerable<Status.SteelSection> profiles) {
        var favoriteIds = this.GetFavoriteProfileIds();

        var viewModels = profiles
            .Select(profile => new BeamProfileViewModel(profile) {
                IsInFavorite = favoriteIds.Contains(profile.Guid)
            })
            .ToArray();

        foreach (var viewModel in viewModels) {
            this._profiles.Add(viewModel);
        }
    }

    private void UpdateFilter() {
        // Until CatalogQuery is set, every filter change is a no-op.
        if (this._filterCommand == null) {
            return;
        }

        // The context captures all six inputs at once, so the command sees one consistent set even
        // if a property changes afterwards.
        var context = new ProfileFilterContext(
            this.AbbreviationTextFilter,
            this.NameTextFilter,
            this.StandardTextFilter,
            this.StandardFilter,
            this.TypeFilter,
            this.StandardFilterPredicate
        );

        // If the command refuses the context, the current list is kept unchanged.
        if (!this._filterCommand.CanExecute(context)) {
            return;
        }

        this._filterCommand.Execute(context);

        // A null result also keeps the current list, so a run that yields nothing is different
        // from a run that yields an empty set.
        if (context.GetResult() != null) {
            var favoriteIds = this.GetFavoriteProfileIds();
            IEnumerable<BeamProfileViewModel> profiles = context.GetResult().GetProfiles();

            // Favourite mode narrows the result to profiles whose Guid is in the store. For
            // example, with results A, B and C and only B stored, one row remains.
            if (this.IsFavoriteModeEnabled) {
                profiles = profiles.Where(profile => favoriteIds.Contains(profile.GetProfile().Guid)).ToArray();
            }

            this._profiles.Clear();

            foreach (var profile in profiles) {
                // Favourite marks are reapplied on every refilter, because the result's view
                // models may carry stale flags.
                profile
                    .IsInFavorite = favoriteIds.Contains(profile.GetProfile().Guid);
                this._profiles.Add(profile);
            }
        }
    }

    /// <summary>
    /// UpdateFilter never calls this, so whoever changes a filter must raise it if listeners need
    /// to know.
    /// </summary>
    public void RaiseFilterChanged()
        => this.FilterChanged?.Invoke(this, EventArgs.Empty);

    public void RaiseFavoritesChanged()
        => this.FavoritesChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Removes only the displayed row; the repository and the favourite store are untouched.
    /// </summary>
    internal void RemoveProfile(BeamProfileViewModel profile)
        => this._profiles.Remove(profile);

    /// <summary>
    /// Re-reads the description from the underlying section, which is for use after that section
    /// has been edited.
    /// </summary>
    internal void RefreshDescription(BeamProfileViewModel profile)
        => profile.UpdateFromDescription(profile.GetProfile().Description);

    internal void RaiseSelectionRefreshed()
        => this.SelectionRefreshed?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Sets the desired state rather than flipping it, and does nothing when the profile or the
    /// store is null.
    /// </summary>
    public void SetFavorite(BeamProfileViewModel profile, bool isFavorite) {
        if (profile == null
            || this.FavoriteStore == null) {
            return;
        }

        var payload = BeamProfileCatalogFavoriteItemPayload.Create(profile);

        // The match uses the profile Guid from the payload, not the item title, so renaming a
        // profile does not create a second entry.
        var favoriteItem = this.FavoriteStore
            .GetAll()
            .FirstOrDefault(item => item?.Payload != null
                && item.Payload.ProfileId == payload.ProfileId);

        if (isFavorite) {
            // If the profile is already stored, nothing is added and its IsInFavorite flag is left
            // as it was.
            if (favoriteItem == null) {
                // A blank or whitespace-only name falls back to the abbreviation; for example, a
                // Name of two spaces gives the abbreviation as the title.
                var title = string.IsNullOrWhiteSpace(profile.Name)
                    ? profile.Abbreviation
                    : profile.Name;

                this.FavoriteStore.Add(new FavoriteItem<BeamProfileCatalogFavoriteItemPayload>(title, payload));
                profile.IsInFavorite = true;
            }

            return;
        }

        // Removing a profile that is not stored is a no-op. In favourite mode the row stays
        // visible until the next refilter.
        if (favoriteItem != null) {
            this.FavoriteStore.Remove(favoriteItem);
            profile.IsInFavorite = false;
        }
    }

    private bool CanToggleFavorite(object parameter)
        => parameter is ProfileCommandParameter commandParameter
            && commandParameter.GetItem() is BeamProfileViewModel
            && this.FavoriteStore != null;

    /// <summary>
    /// The parameter supplies both the row and the target state, so this method never computes the
    /// opposite of the current flag.
    /// </summary>
    private void ToggleFavorite(object parameter) {
        var commandParameter = parameter as ProfileCommandParameter;
        var profile = commandParameter?.GetItem() as BeamProfileViewModel;

        if (profile == null || commandParameter == null) {
            return;
        }

        this.SetFavorite(profile, commandParameter.IsFavorite());
    }

    /// <summary>
    /// Returns an empty set when there is no store, so every profile reads as not favourite and
    /// favourite mode shows nothing.
    /// </summary>
    private HashSet<Guid> GetFavoriteProfileIds() {
        if (this.FavoriteStore == null) {
            return new();
        }

        // Null items, null payloads and Guid.Empty ids are skipped, and the set collapses
        // duplicate ids into one entry for constant-time lookups.
        return new(
            this.FavoriteStore
                .GetAll()
                .Where(favoriteItem => favoriteItem?.Payload != null && favoriteItem.Payload.ProfileId != Guid.Empty)
                .Select(favoriteItem => favoriteItem.Payload.ProfileId)
        );
    }
}
