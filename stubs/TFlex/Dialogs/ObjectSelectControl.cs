// Stand-in of the CAD host's API (see README).
using System;
using System.Linq;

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

        public ObjectSelectControl()
        {
        }

        public ObjectSelectControl(string name) : base(name)
        {
        }

        /// <summary>The first listed object, or null; setting it leaves that one object in the list (null empties it).</summary>
        public ObjectSelectControlPlainObject SingleObject
        {
            get => Objects.FirstOrDefault() as ObjectSelectControlPlainObject;
            set => SetSingleObject(value?.ModelObject);
        }

        public void SetSingleObject(TFlex.Model.ModelObject modelObject)
        {
            Objects.Clear();
            if (modelObject != null)
                Objects.Add(modelObject);
        }

        public ObjectSelectControl(string name, ObjectSelectControlMode mode) : base(name)
        {
            Mode = mode;
        }

        public LabelPosition LabelPosition { get; set; }

        public event System.EventHandler<ObjectSelectControlHighlightEventArgs> ItemHighlighted;

        public bool AutoEnableButtons { get; set; }

        public bool AutoAddLabelColon { get; set; }
    }
}
