using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace f
{
    /// <summary>
    /// A rod's axis as a curve (in 039's trimming): the line from the rod's start
    /// to its end; its status (a rod with no object is not supported, one of no length has no segment to connect); a
    /// point's distance from the line; the line's geometry and the range of its length.
    /// </summary>
    public class RodCurve
    {
        private readonly Rod rod;
        private readonly BasePoint3D start;
        private readonly BasePoint3D end;

        public RodCurve(Rod rod, BasePoint3D start, BasePoint3D end)
        {
            this.rod = rod;
            this.start = start;
            this.end = end;
        }

        public ObjectStatus GetStatus()
        {
            if (rod.C() == null)
                return ObjectStatus.Unsupported;
            return start.Distance(end) < 1e-12 ? ObjectStatus.NO_SEGMENT_CONNECTION : ObjectStatus.OK;
        }

        public ObjectStatus A() => GetStatus();

        public double Distance(BasePoint3D point)
        {
            Direction along = (end - start).NormalizedVector();
            Direction offset = new Point3D(point) - start;
            Direction across = offset - along * (offset * along);
            return across.Length;
        }

        public BaseCurve GetGeometry() => new BaseLineCurve(new Axis(start, (end - start).NormalizedVector()));

        public BaseInterval GetRange() => new Interval(0d, start.Distance(end));
    }
}
