using System;

namespace BeamDistribution
{
    /// <summary>
    /// Carries where the row's coordinate system is to be taken from.
    /// </summary>
    internal class CommitArgs : EventArgs
    {
        private readonly TargetEvents.PlaneOrientation orientation;

        public CommitArgs(TargetEvents.PlaneOrientation orientation)
        {
            this.orientation = orientation;
        }

        public TargetEvents.PlaneOrientation A() => orientation;
    }
}
