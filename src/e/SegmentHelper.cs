using j;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace e
{
    /// <summary>
    /// One end of a stringer segment to be joined to the next segment (for FragmentBuilder's
    /// ConnectSegments): AtPoint(fragment, point) takes the segment's end at the point; GetConnector() is that end as a connector; the
    /// static Connect(first, second, connection, ...) joins the two ends through GeometryConnector.
    /// </summary>
    public class SegmentHelper
    {
        private readonly FragmentConnector end;

        private SegmentHelper(Fragment3D fragment, BasePoint3D point)
        {
            end = new FragmentConnector(fragment, null, point);
            end.Build();
        }

        public static SegmentHelper AtPoint(Fragment3D fragment, BasePoint3D point) => new SegmentHelper(fragment, point);

        public FragmentConnector GetConnector() => end;

        public static bool Connect(SegmentHelper first, SegmentHelper second, F.ConnectionObject connection, bool apply, object firstOptions,
            bool reversed, object secondOptions, bool regenerate, double gap)
        {
            if (first == null || second == null || connection == null || !apply)
                return false;
            return GeometryConnector.Connect(connection.First, connection.Second, gap, reversed);
        }
    }
}
