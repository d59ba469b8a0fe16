// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Visual.Manipulators
{
    /// <summary>A handle that shows an angle about an axis and lets the user drag it.</summary>
    public class AngularSizeManipulator : IDisposable
    {
        /// <summary>The angle the user committed, as a parameter.</summary>
        public class AngleCommitedEventArgs : EventArgs
        {
            public Parameter Parameter { get; }
        }

        private double angle;

        public bool UseDynamicEditor { get; set; }

        public bool Visible { get; set; }

        public ViewUnits ViewUnit { get; set; }

        public double Radius { get; set; }

        public Axis Axis { get; private set; }

        public Direction StartDirection { get; private set; }

        public event EventHandler<AngleCommitedEventArgs> AngleCommited;

        public void SetAxis(Axis axis, Direction startDirection)
        {
            Axis = axis;
            StartDirection = startDirection;
        }

        public void ResetAngle(double value)
        {
            angle = value;
        }

        public void Dispose()
        {
            Visible = false;
        }
    }
}
