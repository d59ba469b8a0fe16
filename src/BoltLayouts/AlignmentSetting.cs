namespace BoltLayouts
{
    /// <summary>
    /// Holds the alignment (insert position) of a bolt array: A() reads it, A(value) sets it. The layout drawing reads
    /// it as two numbers: b() across (0 left, 1 centre, 2 right) and C() along (0 at the start, 1 in the middle). The
    /// bolted-connection command toggles between its first and second alignment (IsFirst, IsSecond, Alignment).
    /// </summary>
    public class AlignmentSetting
    {
        private AlignmentValue value;

        public AlignmentValue A() => this.value;

        public void A(AlignmentValue value)
        {
            this.value = value;
        }

        /// <summary>The alignment as a favourite keeps it.</summary>
        public AlignmentValue Alignment
        {
            get => this.value;
            set => this.value = value;
        }

        public bool IsFirst => this.value == AlignmentValue.First;

        public bool IsSecond => this.value == AlignmentValue.Second;

        public int b()
        {
            switch (this.value)
            {
                case AlignmentValue.Center:
                case AlignmentValue.Justify:
                    return 1;
                case AlignmentValue.Right:
                    return 2;
                default:
                    return 0;
            }
        }

        public int C() => this.value == AlignmentValue.Justify ? 1 : 0;
    }
}
