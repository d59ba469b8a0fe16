// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>A linear dimension between two nodes of a page, with the value it shows and how it is drawn.</summary>
    public class LinearDimension : Dimension
    {
        public LinearDimension(Document document) : base(document)
        {
        }

        public int MinDigits { get; set; }

        public double Accuracy { get; set; }

        public DimensionFontStyle FontStyle { get; } = new DimensionFontStyle();

        public double StartArrowSize { get; set; }

        public double EndArrowSize { get; set; }

        public DimensionLines LinesType { get; set; }

        public DimensionValueType ValueType { get; set; }

        public double Value { get; set; }

        public Page Page { get; set; }

        public Node FirstNode { get; private set; }

        public Node SecondNode { get; private set; }

        public DimensionAlignType AlignType { get; private set; }

        public Node LeaderNode { get; private set; }

        public void SetTwoNodes(Node first, Node second, DimensionAlignType align)
        {
            FirstNode = first;
            SecondNode = second;
            AlignType = align;
        }

        public void SetLeaderNote(Node start, double startOffset, Node end, double endOffset, double angle)
        {
            LeaderNode = start;
        }
    }
}
