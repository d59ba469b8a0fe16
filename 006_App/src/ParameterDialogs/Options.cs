using App.Text.Part006;
using Gui;

namespace ParameterDialogs
{
    public class Options
    {
        public double distance;
        public double width;
        public double height;
        public double depth;
        public double thickness;
        public double radius;
        public double indent;
        public double gap;
        public BendConstants.QuadrantKind quadrant;
        public BendConstants.DimensionOptions dimensions;
        public double angle;
        public int rowCount;
        public int columnCount;
        public double stepX;
        public double stepY;
        public int firstIndex;
        public int lastIndex;
        public CurveKind curveKind;

        /// <summary>
        /// Start-side defaults; only the start side has a row count.
        /// </summary>
        public double startWidth = 180;
        public double startHeight = 180;
        public double startLength = 1000;
        /// <summary>
        /// Start and end default to the same sizes, length, profile and count, so both ends match
        /// until edited.
        /// </summary>
        public string startProfile = StringTable.GetString0();
        public int startCount = 1;
        public int startRows = 1;

        public double endWidth = 180;
        public double endHeight = 180;
        public double endLength = 1000;
        public string endProfile = StringTable.GetString0();
        public int endCount = 1;

        /// <summary>
        /// Copies only placement and dimension fields; sizes, profiles, end settings, steps, counts
        /// and curve kind keep their own values.
        /// </summary>
        internal void CopyFrom(Options other)
        {
            distance = other.distance;
            radius = other.radius;
            startCount = other.startCount;
            gap = other.gap;
            startRows = other.startRows;
            quadrant = other.quadrant;
            dimensions = other.dimensions;
            angle = other.angle;
            firstIndex = other.firstIndex;
            lastIndex = other.lastIndex;
        }
    }
}
