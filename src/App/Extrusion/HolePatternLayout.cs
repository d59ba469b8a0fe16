using TFlex.Model;

namespace App.Extrusion
{
    /// <summary>
    /// How a hole pattern is laid on its face: from which corner, its grid, edge distances, offset, rotation and the
    /// sides it keeps to (049's HolePatternOperation). The values set on it.
    /// </summary>
    public class HolePatternLayout
    {
        public PatternLayoutType LayoutType { get; set; }

        public double ColumnCount { get; set; }

        public double RowCount { get; set; }

        public double ColumnSpacing { get; set; }

        public double RowSpacing { get; set; }

        public double EdgeDistanceX { get; set; }

        public double EdgeDistanceY { get; set; }

        public double OffsetX { get; set; }

        public double OffsetY { get; set; }

        public double Rotation { get; set; }

        /// <summary>The side across (-1, 1 or 3: 3 is the far side).</summary>
        public int HorizontalSide { get; set; } = 1;

        /// <summary>The side along (-1, 1 or 2: 2 is the far side).</summary>
        public int VerticalSide { get; set; } = 1;

        public PatternLayoutType GetLayoutType() => LayoutType;

        public Parameter GetColumnCount() => ColumnCount;

        public Parameter GetRowCount() => RowCount;

        public Parameter GetColumnSpacing() => ColumnSpacing;

        public Parameter GetRowSpacing() => RowSpacing;

        public Parameter GetEdgeDistanceX() => EdgeDistanceX;

        public Parameter GetEdgeDistanceY() => EdgeDistanceY;

        public Parameter GetOffsetX() => OffsetX;

        public Parameter GetOffsetY() => OffsetY;

        public Parameter GetRotation() => Rotation;

        public int GetHorizontalSide() => HorizontalSide;

        public int GetVerticalSide() => VerticalSide;
    }
}
