namespace BoltLayouts
{
    /// <summary>
    /// Holds the alignment (insert position) of a bolt array: A() reads it, A(value) sets it.
    /// </summary>
    public class AlignmentSetting
    {
        private AlignmentValue value;

        public AlignmentValue A() => this.value;

        public void A(AlignmentValue value)
        {
            this.value = value;
        }
    }
}
