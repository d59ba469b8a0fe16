using System;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Trimming
{
    /// <summary>
    /// The trim mode just chosen.
    /// </summary>
    public class TrimModeEventArgs : EventArgs
    {
        private readonly SelectionMode mode;

        public TrimModeEventArgs(SelectionMode mode)
        {
            this.mode = mode;
        }

        public SelectionMode GetMode() => this.mode;

        public SelectionMode Mode => this.mode;
    }
}
