using System;
using D;

namespace BendedMetalFavorites
{
    /// <summary>The fix point chosen in the bent beam's join panel.</summary>
    public class JoinChangedEventArgs : EventArgs
    {
        private readonly FixPointKind fixPoint;

        public JoinChangedEventArgs(FixPointKind fixPoint)
        {
            this.fixPoint = fixPoint;
        }

        public FixPointKind GetFixPoint() => fixPoint;
    }
}
