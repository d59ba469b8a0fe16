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
        public static JDProviderDelegate GetJDProvider()
        {
            return jdProvider;
        }

        public static void SetJDProvider(JDProviderDelegate value)
        {
            jdProvider = value;
        }

        public delegate IResource<global::A.ExportContext> EProviderDelegate();
        public static EProviderDelegate GetEProvider()
        {
            return eProvider;
        }

        public static void SetEProvider(EProviderDelegate value)
        {
            eProvider = value;
        }

        public delegate IResource<global::a.ElementKind> AvProviderDelegate();
        public static AvProviderDelegate GetAvProvider()
        {
            return avProvider;
        }

        public static void SetAvProvider(AvProviderDelegate value)
        {
            avProvider = value;
        }

        /// <summary>
        /// Has the same result type as EProviderDelegate but is a separate slot, so setting one
        /// does not set the other.
        /// </summary>
        public delegate IResource<global::A.ExportContext> AltEProviderDelegate();
        public static AltEProviderDelegate GetAltEProvider()
        {
            return altEProvider;
        }

        public static void SetAltEProvider(AltEProviderDelegate value)
        {
            altEProvider = value;
        }

        public delegate IResource<ProjectContext> FKProviderDelegate();
        public static FKProviderDelegate GetFKProvider()
        {
            return fkProvider;
        }

        public static void SetFKProvider(FKProviderDelegate value)
        {
            fkProvider = value;
        }

        public delegate IResource<SettingsData> JnProviderDelegate();
        public static JnProviderDelegate GetJnProvider()
        {
            return jnProvider;
        }

        public static void SetJnProvider(JnProviderDelegate value)
        {
            jnProvider = value;
        }

        private static JDProviderDelegate jdProvider;

        private static EProviderDelegate eProvider;

        private static AvProviderDelegate avProvider;

        private static AltEProviderDelegate altEProvider;

        private static FKProviderDelegate fkProvider;

        private static JnProviderDelegate jnProvider;
    }
}
