// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    public class LengthDiameterManipulator : IDisposable
    {
        public bool EnableDiameter { get; set; }
        public bool EnableLength { get; set; }
        public bool VisibleLength { get; set; }
        public bool VisibleDiameter { get; set; }
        public bool UseDynamicEditor { get; set; }
        public bool Visible { get; set; }
        private Object3D parentObject;
        private BaseAxis axis;
        public event EventHandler<ValueEnqueuedEventArgs> ValueEnqueued;
        public event EventHandler<ValueCommitedEventArgs> ValueCommited;

        /// <summary>Raised when the user lets go of the handle.</summary>
        public event EventHandler<ManipulatorEventArgs> EndDrag;

        /// <summary>The range the length may be dragged in.</summary>
        public double MinLength { get; private set; }

        public double MaxLength { get; private set; } = double.MaxValue;

        public void SetRangeLength(double min, double max) { MinLength = min; MaxLength = max; }

        public void SetParentObject(Object3D parent) { parentObject = parent; }
        public void Initalize(BaseAxis axis, BaseDirection direction, double length, double diameter) { this.axis = axis; }
        public void Dispose() { Visible = false; }

        public class ValueEnqueuedEventArgs : EventArgs
        {
            public double Value { get; set; }
        }

        public class ValueCommitedEventArgs : EventArgs
        {
            public Parameter Parameter { get; set; }
            public ModelPoint3D ObjectModelPoint { get; set; }
        }
    }
}
