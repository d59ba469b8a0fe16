/*
 * Wraps a single profile selection model as event data; the constructor stores it unchanged and
 * GetProfile returns that same reference.
 */
namespace BeamProfileCatalogUi
{
    using Domain2;
    using System;

    public class MetalRodProfileEventArgs : EventArgs
    {
        private readonly ProfileSelectionModel profile;

        public MetalRodProfileEventArgs(ProfileSelectionModel profile)
        {
            this.profile = profile;
        }

        public ProfileSelectionModel GetProfile()
        {
            return this.profile;
        }
    }
}
