using System;
using D;

namespace K
{
    /// <summary>A beam's section was changed.</summary>
    public class FavoriteEventArgs : EventArgs
    {
        private readonly EditContext profile;

        /// <summary>
        /// Stores the context as given, null included; it never changes afterwards.
        /// </summary>
        public FavoriteEventArgs(EditContext profile)
        {
            this.profile = profile;
        }

        public EditContext GetProfile() => profile;
    }
}
