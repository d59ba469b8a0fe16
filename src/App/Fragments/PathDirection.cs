/*
 * Pairs a 3D path with a base direction; the constructor sets both, and both stay settable
 * afterwards.
 */
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    public class PathDirection
    {
        public Path3D Path { get; set; }
        public BaseDirection Direction { get; set; }

        public PathDirection(Path3D p, BaseDirection gd)
        {
            Path = p;
            Direction = gd;
        }
    }
}
