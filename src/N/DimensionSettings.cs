namespace N
{
    /// <summary>
    /// The sizes of the fill command's dimension editor: GetWidth() its width,
    /// GetHeight() its height and the view kind it is shown in, GetTextSize() its text size.
    /// </summary>
    public class DimensionSettings
    {
        private readonly ValueSlot width = new ValueSlot();
        private readonly ValueSlot height = new ValueSlot();
        private readonly ValueSlot textSize = new ValueSlot();

        public ValueSlot GetWidth() => width;

        public ValueSlot GetHeight() => height;

        public ValueSlot GetTextSize() => textSize;

        /// <summary>One setting: a number (SetNumber), its limit (SetLimit) and a kind (SetKind of an enum).</summary>
        public class ValueSlot
        {
            public double Number { get; private set; }

            public double Limit { get; private set; }

            public object Kind { get; private set; }

            public void SetNumber(double value) => Number = value;

            public void SetNumber(int value) => Number = value;

            public void SetLimit(double value) => Limit = value;

            public void SetKind(E.DocumentContext.ViewKind value) => Kind = value;

            public void SetKind(E.DocumentContext.DocumentKind value) => Kind = value;

            public void SetKind(I.DirectionKinds.DimensionArgs value) => Kind = value;
        }
    }
}
