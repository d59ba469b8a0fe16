/*
 * Pairs a model direction with an origin point as one anchor, exposed through plain get and set
 * methods that store whatever they are given without checks.
 */
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    public class DirectionAnchor
    {
        private BaseDirection direction;
        private BasePoint3D origin;

        public BaseDirection GetDirection()
        {
            return direction;
        }
        public void SetDirection(BaseDirection value)
        {
            direction = value;
        }

        public BasePoint3D GetOrigin()
        {
            return origin;
        }
        public void SetOrigin(BasePoint3D value)
        {
            origin = value;
        }

        /// <summary>
        /// Leaves both parts null, so a reader must test or set them before use.
        /// </summary>
        public DirectionAnchor()
        {
            direction = null;
            origin = null;
        }

        public DirectionAnchor(BaseDirection direction, BasePoint3D origin)
        {
            this.direction = direction;
            this.origin = origin;
        }
    }
}
