// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Command
{
    /// <summary>
    /// The host's panel of an object's transformations: it shows the rotations of a source object's first group,
    /// copies them onto other objects, and raises Changed when they are edited.
    /// </summary>
    public class Object3dTransformationForm : TFlex.Dialogs.ControlsWindowForm
    {
        /// <summary>The edit of the panel's transformations.</summary>
        public class ChangedEventArgs : EventArgs
        {
            /// <summary>The object whose transformations the panel shows.</summary>
            public Object3D Object3d { get; set; }
        }

        private Object3D source;

        private readonly List<KeyValuePair<TransformationCoordinate, Parameter>> rotations = new List<KeyValuePair<TransformationCoordinate, Parameter>>();

        public Object3dTransformationForm(Object3D source)
        {
            Update(source);
        }

        public event EventHandler<ChangedEventArgs> Changed;

        /// <summary>Adds a rotation as the user does in the panel, and raises Changed.</summary>
        public void AddRotation(TransformationCoordinate axis, Parameter angle)
        {
            rotations.Add(new KeyValuePair<TransformationCoordinate, Parameter>(axis, angle));
            Changed?.Invoke(this, new ChangedEventArgs { Object3d = source });
        }

        /// <summary>Reads the rotations again from the source object.</summary>
        public void Update()
        {
            rotations.Clear();
            TransformationGroupBase group = source?.Transformations.GroupCount > 0 ? source.Transformations.GetBaseTransfGroupAt(0) : null;
            if (group != null)
                rotations.AddRange(group.Rotations);
        }

        /// <summary>Takes another source object and reads its rotations.</summary>
        public void Update(Object3D source)
        {
            this.source = source;
            Update();
        }

        /// <summary>Closes the panel.</summary>
        public void Dispose() => source = null;

        /// <summary>Adds the panel's rotations to the object's last group (a new group when it has none).</summary>
        public void ApplyTransformation(Object3D target)
        {
            if (target == null)
                return;
            TransformationList list = target.Transformations;
            TransformationGroupBase group = list.GroupCount > 0 ? list.GetBaseTransfGroupAt(list.GroupCount - 1) : list.AddBaseTransfGroup();
            foreach (KeyValuePair<TransformationCoordinate, Parameter> rotation in rotations)
                group.AddRotateTransf(rotation.Key, rotation.Value);
        }
    }
}
