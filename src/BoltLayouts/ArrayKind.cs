namespace BoltLayouts
{
    /// <summary>
    /// The kind of a bolt array (its layout): A() reads it, A(code) sets it, a() is its number as the layout drawing
    /// reads it. The codes carry several names; names of one kind share its value, as the
    /// callers group them (the linear family: linear, rectangular or grid, staggered, one and two rows; circular or arc;
    /// custom), in the order of BoltEnums.BoltArrayMode, onto which the editor maps them one to one.
    /// </summary>
    public class ArrayKind
    {
        public enum ArrayKindCode
        {
            Linear = 0,
            Rectangular = 0,
            Grid = 0,
            Staggered = 1,
            Circular = 2,
            Arc = 2,
            SingleRow = 3,
            Row = 3,
            SingleColumn = 4,
            Column = 4,
            Custom = 5
        }

        private ArrayKindCode code = ArrayKindCode.Linear;

        public ArrayKindCode A() => this.code;

        public void A(ArrayKindCode value)
        {
            this.code = value;
        }

        public int a() => (int)this.code;

        /// <summary>The code as a favourite keeps it.</summary>
        public ArrayKindCode Code
        {
            get => this.code;
            set => this.code = value;
        }
    }
}
