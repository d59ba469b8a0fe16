// Stand-in of the CAD host's API (see README).
using System;
using System.Drawing;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    /// <summary>A handle dragged along an axis; it reports the offset the user drags it to.</summary>
    public class TranslationManipulator : IDisposable
    {
        private double offset;
        private Axis axis;

        public class OffsetEnqueuedEventArgs : EventArgs
        {
            public double Offset { get; }
        }

        public event EventHandler<OffsetEnqueuedEventArgs> OffsetEnqueued;

        public Color Color { get; set; }

        public bool UseDynamicEditor { get; set; }

        public bool Visible { get; set; } = true;

        public void SetAxis(Axis axis) { this.axis = axis; }

        public void ResetOffset(double offset) { this.offset = offset; }

        public void Dispose() { }
    }
}
