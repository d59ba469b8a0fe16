using System;
using App.Events;
using Bootstrap;
using DocumentAccess;
using Status;
using WELBETOR.RalreRio.Beams.Profiles.UI.Windows;

namespace ProfilePlugin
{
    /// <summary>
    /// The custom-profile plug-in's calls under their one-letter names: its profile service is
    /// 033's document handler (A creates a profile and its drawing, b saves a profile, adding it when new), its profile
    /// data are 033's edit and save contexts (A the profile, a the overwrite flag, B the drawing), its selection
    /// source is 034's change notifier (A adds a handler, a removes it; the change's payload is A), and its container
    /// calls with constructor values are 030's; the catalogue window is 001's.
    /// </summary>
    internal static class ProfileNames
    {
        public static ProfileEditContext A(this IDocumentHandler service) => service.GetCurrent();

        public static void b(this IDocumentHandler service, SteelSection profile) => service.Remove(profile);

        public static SteelSection A(this ProfileEditContext data) => data.GetProfile();

        public static TFlex.Model.Document B(this ProfileEditContext data) => data.GetDocument();

        public static SteelSection A(this ProfileSaveContext args) => args.GetProfile();

        public static bool a(this ProfileSaveContext args) => args.ShouldOverwrite();

        public static TFlex.Model.Document B(this ProfileSaveContext args) => args.GetDocument();

        public static void A(this IChangeNotifier source, EventHandler<ChangeEventArgs> handler) => source.AddChangedHandler(handler);

        public static void a(this IChangeNotifier source, EventHandler<ChangeEventArgs> handler) => source.RemoveChangedHandler(handler);

        public static ChangeData A(this ChangeEventArgs args) => args.GetPayload();

        /// <summary>The catalogue window's catalogue shown or hidden (its SetCatalogVisible).</summary>
        public static void A(this SelectBeamProfileWindow window, bool visible) => window.SetCatalogVisible(visible);

        /// <summary>The catalogue window's preview shown or hidden (its SetPreviewVisible).</summary>
        public static void a(this SelectBeamProfileWindow window, bool visible) => window.SetPreviewVisible(visible);

        /// <summary>The kind of profiles the catalogue window is limited to (its SetSelectedProfile).</summary>
        public static void A(this SelectBeamProfileWindow window, BeamProfileCatalogUi.TypeFilter? kind) => window.SetSelectedProfile(kind);

        public static T A<T>(this IResolver resolver, params IArgument[] arguments) where T : class => resolver.ResolveWithParameters<T>(arguments);
    }
}
