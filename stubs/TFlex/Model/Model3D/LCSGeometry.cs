// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class LCSGeometry
    {
        public LCSGeometry(ModelPoint3D origin, Direction directionX, Direction directionY)
        {
            Origin = origin;
            DirectionX = directionX;
            DirectionY = directionY;
        }

        public ModelPoint3D Origin { get; }

        public Direction DirectionX { get; }

        public Direction DirectionY { get; }
    }
}
