namespace Gui
{
    /// <summary>
    /// The two ends of a railing's handrail (left and right corner), as the handrail-corners preset
    /// reads and sets them.
    /// </summary>
    public class DialogOptions
    {
        private EdgeKind left = new EdgeKind();
        private EdgeKind right = new EdgeKind();

        public EdgeKind GetLeft() => left;

        public EdgeKind GetRight() => right;
    
        /// <summary>The left (start) and right (end) corner under the names the railing code calls them.</summary>
        public EdgeKind A() => left;

        public EdgeKind a() => right;

        /// <summary>The corners set (the railing builder swaps them on a reversed path and shares one between neighbours).</summary>
        public void SetLeft(EdgeKind value) => left = value;

        public void SetRight(EdgeKind value) => right = value;

        public EdgeKind GetStartEdge() => left;

        public EdgeKind GetEndEdge() => right;

        /// <summary>
        /// The two whole numbers the railing hands to its fragments' variables for its start (startFlag) and end (endFlag); they
        /// change places when the railing is reversed.
        /// </summary>
        public int startFlag;

        public int endFlag;

        /// <summary>Both corners back to their defaults.</summary>
        public void Reset()
        {
            left.SetHandlaufeckenTyp(EdgeKind.EdgeKindValue.Bend);
            right.SetHandlaufeckenTyp(EdgeKind.EdgeKindValue.Bend);
            left.A(BendConstants.ParameterChoice.None);
            right.A(BendConstants.ParameterChoice.None);
        }
}
}
