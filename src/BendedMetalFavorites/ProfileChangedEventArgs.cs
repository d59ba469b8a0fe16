using System;
using D;

namespace BendedMetalFavorites
{
    /// <summary>The profile chosen in the bent beam's profile panel, with the fix point it is placed by.</summary>
    public class ProfileChangedEventArgs : EventArgs
    {
        private readonly Status.SteelSection profile;

        private readonly FixPointKind fixPoint;

        public ProfileChangedEventArgs(Status.SteelSection profile, FixPointKind fixPoint)
        {
            this.profile = profile;
            this.fixPoint = fixPoint;
        }

        public Status.SteelSection GetProfile() => profile;

        public FixPointKind GetFixPoint() => fixPoint;
    }
}
