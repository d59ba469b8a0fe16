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
            set => Geometry.Origin = value as BasePoint3D ?? new BasePoint3D(value.X, value.Y, value.Z);
        }

        public BaseDirection DirectionToAxisX
        {
            get => Geometry.DirectionX;
            set => Geometry.DirectionX = value;
        }

        public BaseDirection DirectionToAxisY
        {
            get => Geometry.DirectionY;
            set => Geometry.DirectionY = value;
        }

        public BasePoint3D PointToAxisX { get; set; }

        public BasePoint3D PointToAxisY { get; set; }

        /// <summary>Axes given by points point from the origin to them.</summary>
        public override void Regenerate(bool full)
        {
            if (PointToAxisX != null)
                Geometry.DirectionX = (PointToAxisX - Geometry.Origin).NormalizedVector();
            if (PointToAxisY != null)
                Geometry.DirectionY = (PointToAxisY - Geometry.Origin).NormalizedVector();
        }
    
        /// <summary>Turns the axes a quarter turn about X: Y takes Z's direction, Z the opposite of Y's.</summary>
        public void SwitchAroundX()
        {
            BaseDirection y = Geometry.DirectionY;
            Geometry.DirectionY = Geometry.DirectionZ;
            Geometry.DirectionZ = new BaseDirection(-y.X, -y.Y, -y.Z);
        }
}
}
