using System;

namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.InsertionMode
{
    /// <summary>
    /// The beam-creation mode just chosen.
    /// </summary>
    public class SelectionChangedArgs : EventArgs
    {
        private readonly FilterCriteria mode;

        public SelectionChangedArgs(FilterCriteria mode)
        {
            this.mode = mode;
        }

        public FilterCriteria A() => this.mode;

        public FilterCriteria Criteria => this.mode;
    }
}
