/*
 * Pairs an intersection point with the HitKind it was given.
 */
namespace Geometry
{
    public struct Intersection2
    {
        public HitKind Kind;

        public Vector Point;

        public Intersection2(HitKind d, Vector e)
        {
            Kind = d;
            Point = e;
        }
    }
}
