using c;

namespace Q
{
    /// <summary>
    /// The rod-connection plug-in's services, kept from its start (FragmentPlugin hands them in) for
    /// the static helpers that look up the catalogue.
    /// </summary>
    public static class ProjectSource
    {
        private static ServiceContainer services;

        public static void SetServices(ServiceContainer value) => services = value;

        public static ServiceContainer GetServices() => services;
    }
}
