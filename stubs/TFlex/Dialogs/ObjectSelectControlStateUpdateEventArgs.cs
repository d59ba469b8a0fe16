// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>What the user changed in an object select control.</summary>
    public class ObjectSelectControlStateUpdateEventArgs : BaseEventArgs
    {
        public List<ObjectSelectControlChange> RemovedObjects { get; } = new List<ObjectSelectControlChange>();

        public List<ObjectSelectControlObject> NewSelection { get; } = new List<ObjectSelectControlObject>();

        public bool HasRemovedObjects => RemovedObjects.Count > 0;

        public bool HasSelectionChanged => NewSelection.Count > 0;
    }
}
