using Model;

namespace D
{
    /// <summary>
    /// A catalogue connection's hole pattern (053's HolePatternLayout) under the names the windows read it by, in its
    /// order: Ax0/Ax1 the two rows' offsets along X, Az0/Az1 along Z, Eu the edge distance.
    /// </summary>
    public class HoleLayout
    {
        private readonly HolePatternLayout layout;

        public HoleLayout(HolePatternLayout layout)
        {
            this.layout = layout;
        }

        public double FirstRowOffsetX => layout.FirstRowOffsetX;

        public double SecondRowOffsetX => layout.SecondRowOffsetX;

        public double FirstRowOffsetZ => layout.FirstRowOffsetZ;

        public double SecondRowOffsetZ => layout.SecondRowOffsetZ;

        public double EdgeDistance => layout.EdgeDistance;

        public double Ax0 => FirstRowOffsetX;

        public double Ax1 => SecondRowOffsetX;

        public double Az0 => FirstRowOffsetZ;

        public double Az1 => SecondRowOffsetZ;

        public double Eu => EdgeDistance;
    }
}
