namespace BoltVariables
{
    /// <summary>
    /// How a placed bolt's slotted-hole marks are laid out: their alignment to the bolt (b(); B() is the bolt
    /// properties window's name of the same value, which it pushes into the marking).
    /// </summary>
    public class MarkOptions
    {
        private BoltEnums.AlignmentKind alignment = BoltEnums.AlignmentKind.Left;

        public BoltEnums.AlignmentKind b() => this.alignment;

        public BoltEnums.AlignmentKind B() => this.alignment;

        public void A(BoltEnums.AlignmentKind value) => this.alignment = value;
    }
}
