using System;
using Status;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Favorites;
using WELBETOR.RalreRio.Beams.Profiles.UI.Windows;

namespace BeamProfileCatalogUi
{
    /// <summary>
    /// The catalogue window's calls under their one-letter names: its view model's calls on
    /// the catalogue view (ProfileCatalogView, the view model its catalogue control shows), on the material command
    /// and the events it receives, and the selector's call on the window.
    /// </summary>
    internal static class CatalogViewExtensions
    {
        /// <summary>The profiles listed: the settings' catalogue.</summary>
        public static void A(this ProfileCatalogView view, Domain2.ProfileCatalogSettings settings) => view.CatalogQuery = settings.Catalogue;

        public static void A(this ProfileCatalogView view, FavoriteContracts.IFavoriteCollection<BeamProfileCatalogFavoriteItemPayload> favorites) => view.FavoriteStore = favorites;

        /// <summary>The profiles that may be chosen (null: all).</summary>
        public static void A(this ProfileCatalogView view, Func<SteelSection, bool> filter) => view.StandardFilterPredicate = filter;

        public static void A(this ProfileCatalogView view, EventHandler<ProfileEventArgs> activated) => view.ProfileActivated += activated;

        public static void A(this ProfileCatalogView view, EventHandler editProfile) => view.EditProfileRequested += editProfile;

        public static void B(this ProfileCatalogView view, EventHandler deleteProfile) => view.DeleteProfileRequested += deleteProfile;

        public static void C(this ProfileCatalogView view, EventHandler editDrawing) => view.EditDrawingRequested += editDrawing;

        /// <summary>A deleted profile's row taken out.</summary>
        public static void a(this ProfileCatalogView view, BeamProfileViewModel profile) => view.RemoveProfile(profile);

        /// <summary>An edited profile's row showing its new description.</summary>
        public static void B(this ProfileCatalogView view, BeamProfileViewModel profile) => view.RefreshDescription(profile);

        /// <summary>The kind of profiles the catalogue is limited to (null: as the user filters).</summary>
        public static TypeFilter? C(this ProfileCatalogView view) => view.TypeFilterOverride;

        public static void A(this ProfileCatalogView view, TypeFilter? value) => view.TypeFilterOverride = value;

        public static BeamProfileViewModel A(this ProfileEventArgs e) => e.GetViewModel();

        public static void A(this Commands2.RelayCommand command, EventHandler<Measurement.MaterialSelectedEventArgs> handler) => command.AddMaterialSelected(handler);

        public static string A(this Measurement.MaterialSelectedEventArgs e) => e.MaterialName;

        /// <summary>The check of which profiles may be chosen limits the window's catalogue to them.</summary>
        public static void SetCheckProfileIsAcceptable(this SelectBeamProfileWindow window, Func<SteelSection, bool> check) => window.SetProfileFilter(check);
    }
}
