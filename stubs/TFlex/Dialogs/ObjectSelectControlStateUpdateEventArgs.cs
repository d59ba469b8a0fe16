// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>What the user changed in an object select control.</summary>
    public class ObjectSelectControlStateUpdateEventArgs : BaseEventArgs
    {
        public List<ObjectSelectControlChange> RemovedObjects { get; } = new List<ObjectSelectControlChange>();

        /// <summary>The rows (indices into the control's objects) the user newly selected.</summary>
        public List<int> NewSelection { get; } = new List<int>();

        public bool HasRemovedObjects => RemovedObjects.Count > 0;

        public bool HasSelectionChanged => NewSelection.Count > 0;
    }
}
