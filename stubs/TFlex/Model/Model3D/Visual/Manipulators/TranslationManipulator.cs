// Stand-in of the CAD host's API (see README).
using System;
using System.Drawing;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    /// <summary>A handle that shows an offset along an axis and lets the user drag it.</summary>
    public class TranslationManipulator : IDisposable
    {
        public bool UseDynamicEditor { get; set; }

        public bool Visible { get; set; }

        public Color Color { get; set; }

        public Axis Axis { get; private set; }

        public double Offset { get; private set; }

        public void SetAxis(Axis axis)
        {
            Axis = axis;
        }

        public void ResetOffset(double value)
        {
            Offset = value;
        }

        public void Dispose()
        {
            Visible = false;
        }
    }
}
