// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    public class RotationManipulator
    {
        private double pendingAngle;
        private Axis axis;

        public event EventHandler<ModificationEnqueuedEventArgs> ModificationEnqueued;

        public bool UseDynamicEditor { get; set; }

        public bool Visible { get; set; } = true;

        public void ResetAngle(double angle) { pendingAngle = angle; }

        public void SetAxis(Axis axis) { this.axis = axis; }

        public double GetPendingAngle() => pendingAngle;

        public void Dispose() { }
    }
}
