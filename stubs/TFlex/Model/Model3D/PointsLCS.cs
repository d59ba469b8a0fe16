// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A coordinate system given by a point and two directions.</summary>
    public class PointsLCS : LCS
    {
        public PointsLCS(Document document) : base(document)
        {
        }

        public ModelPoint3D PointToOrigin
        {
            get => Geometry.Origin;
            set => Geometry.Origin = baseOrigin = value as BasePoint3D ?? new BasePoint3D(value.X, value.Y, value.Z);
        }

        public BaseDirection DirectionToAxisX
        {
            get => Geometry.DirectionX;
            set => Geometry.DirectionX = baseDirectionX = value as ModelDirection ?? (value == null ? null : new ModelDirection(value));
        }

        private BasePoint3D baseOrigin;
        private ModelDirection baseDirectionX;
        private ModelDirection baseDirectionY;

        public BaseDirection DirectionToAxisY
        {
            get => Geometry.DirectionY;
            set => Geometry.DirectionY = baseDirectionY = value as ModelDirection ?? (value == null ? null : new ModelDirection(value));
        }

        public ModelPoint3D PointToAxisX { get; set; }

        public ModelPoint3D PointToAxisY { get; set; }

        /// <summary>Axes given by points point from the origin to them: X to its point, Y square to X towards its point.</summary>
        public override void Regenerate(bool updateOnly)
        {
            // A system with transformations is made afresh from its point and X direction (Y and Z square to X), then
            // its transformation steps are applied in order.
            if (Transformations.GroupCount > 0 && baseOrigin != null)
            {
                Geometry.Origin = baseOrigin;
                if (baseDirectionX != null)
                    Geometry.DirectionX = baseDirectionX;
                // Y is the one given, else the world's Y (made square to X before the steps)
                Geometry.DirectionY = baseDirectionY ?? new ModelDirection(0, 1, 0);
                if (PointToAxisX != null)
                    Geometry.DirectionX = new ModelDirection((new Point3D(PointToAxisX) - Geometry.Origin).NormalizedVector());
                ApplyTransformations();
                return;
            }
            if (PointToAxisX != null)
                Geometry.DirectionX = new ModelDirection((new Point3D(PointToAxisX) - Geometry.Origin).NormalizedVector());
            if (PointToAxisY != null)
                Geometry.DirectionY = new ModelDirection((new Point3D(PointToAxisY) - Geometry.Origin).NormalizedVector());
            // the axes square to X: Y in the plane of X and its point or direction, Z = X x Y (there are no steps to apply)
            ApplyTransformations();
            if (turnedAroundY)
            {
                Geometry.DirectionX = new ModelDirection(-Geometry.DirectionX);
                Geometry.DirectionZ = new ModelDirection(-Geometry.DirectionZ);
            }
            if (turnedAroundZ)
            {
                Geometry.DirectionX = new ModelDirection(-Geometry.DirectionX);
                Geometry.DirectionY = new ModelDirection(-Geometry.DirectionY);
            }
        }

        private bool turnedAroundY;

        /// <summary>Drops the half turns given before (the axes follow their points and directions again).</summary>
        public void ClearSwitch()
        {
            turnedAroundY = false;
            turnedAroundZ = false;
        }

        /// <summary>Turns the system half a turn about its Y axis (X and Z reversed); a second call turns it back.</summary>
        public void SwitchAroundY()
        {
            turnedAroundY = !turnedAroundY;
        }
    
        private bool turnedAroundZ;

        /// <summary>Turns the system a quarter turn about its Z axis: X goes to Y, Y to -X.</summary>
        public void SwitchAroundZ()
        {
            BaseDirection x = Geometry.DirectionX;
            Geometry.DirectionX = Geometry.DirectionY;
            Geometry.DirectionY = new ModelDirection(-x.X, -x.Y, -x.Z);
        }
    
        /// <summary>Turns the axes a quarter turn about X: Y takes Z's direction, Z the opposite of Y's.</summary>
        public void SwitchAroundX()
        {
            BaseDirection y = Geometry.DirectionY;
            Geometry.DirectionY = Geometry.DirectionZ;
            Geometry.DirectionZ = new ModelDirection(-y.X, -y.Y, -y.Z);
        }
}
}
