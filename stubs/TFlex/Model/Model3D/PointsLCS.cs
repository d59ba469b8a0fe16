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

        public BasePoint3D PointToOrigin
        {
            get => Geometry.Origin;
            set => Geometry.Origin = value;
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
    }
}
