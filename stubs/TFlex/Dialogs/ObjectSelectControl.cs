// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Dialogs
{
    /// <summary>A list of model objects picked in the model.</summary>
    public class ObjectSelectControl : BaseControl
    {
        public ObjectSelectControlMode Mode { get; set; }

        public ToolVisibility AllowUserAdd { get; set; }

        public ToolVisibility AllowUserRemove { get; set; }

        public ToolVisibility AllowUserClear { get; set; }

        public ImageInfo HintIcon { get; set; }

        public string Label { get; set; }

        /// <summary>The row under the cursor, or -1.</summary>
        public int HighlightedRow { get; set; } = -1;

        public ObjectSelectControlObjects Objects { get; } = new ObjectSelectControlObjects();

        public event EventHandler<ObjectSelectControlStateUpdateEventArgs> StateUpdated;
    }
}
