/*
 * Stores six provider delegates in static fields, one per resource type, each reached through a
 * get and set method pair. The getters hand back the delegate itself rather than invoking it, so a
 * caller must call the result to obtain the IResource and must first handle an empty slot. The
 * fields are plain statics, so every value is shared by all code in the application domain.
 */
using App.Model.Processing;
using App.Fragments;
using App.Ranges;
using Fragments;

namespace App.Controls
{
    /// <summary>
    /// Global hooks that other code sets once and reads later. Each getter returns null until its
    /// setter has been called, and a later set replaces the earlier delegate for everyone.
    /// </summary>
    public static class ModelProviders
    {
        public delegate IResource<FragmentBase> JDProviderDelegate();
        public static JDProviderDelegate GetFragmentProvider()
        {
            return fragmentProvider;
        }

        public static void SetFragmentProvider(JDProviderDelegate value)
        {
            // Passing null clears the slot, after which GetFragmentProvider returns null again.
            fragmentProvider = value;
        }

        public delegate IResource<global::A.ExportContext> EProviderDelegate();
        /// <summary>
        /// Returns the delegate stored by SetExportContextProvider, never the one stored by
        /// SetAltExportContextProvider.
        /// </summary>
        public static EProviderDelegate GetExportContextProvider()
        {
            return exportContextProvider;
        }

        public static void SetExportContextProvider(EProviderDelegate value)
        {
            exportContextProvider = value;
        }

        public delegate IResource<global::a.ElementKind> AvProviderDelegate();
        public static AvProviderDelegate GetElementKindProvider()
        {
            return elementKindProvider;
        }

        public static void SetElementKindProvider(AvProviderDelegate value)
        {
            elementKindProvider = value;
        }

        /// <summary>
        /// Has the same result type as EProviderDelegate but is a separate slot, so setting one
        /// does not set the other.
        /// </summary>
        public delegate IResource<global::A.ExportContext> AltEProviderDelegate();
        public static AltEProviderDelegate GetAltExportContextProvider()
        {
            return altExportContextProvider;
        }

        public static void SetAltExportContextProvider(AltEProviderDelegate value)
        {
            altExportContextProvider = value;
        }

        public delegate IResource<ProjectContext> FKProviderDelegate();
        public static FKProviderDelegate GetProjectContextProvider()
        {
            return projectContextProvider;
        }

        public static void SetProjectContextProvider(FKProviderDelegate value)
        {
            projectContextProvider = value;
        }

        public delegate IResource<SettingsData> JnProviderDelegate();
        public static JnProviderDelegate GetSettingsDataProvider()
        {
            return settingsDataProvider;
        }

        public static void SetSettingsDataProvider(JnProviderDelegate value)
        {
            settingsDataProvider = value;
        }

        /// <summary>
        /// Each static field starts as null and is written only by its own setter, so setting one
        /// slot leaves the other five unchanged.
        /// </summary>
        private static JDProviderDelegate fragmentProvider;

        private static EProviderDelegate exportContextProvider;

        private static AvProviderDelegate elementKindProvider;

        private static AltEProviderDelegate altExportContextProvider;

        private static FKProviderDelegate projectContextProvider;

        private static JnProviderDelegate settingsDataProvider;
    }
}
