namespace Gui
{
    /// <summary>
    /// The two ends of a railing's handrail (left and right corner), written from the handrail-corners
    /// preset that reads and sets them.
    /// </summary>
    public class DialogOptions
    {
        private readonly EdgeKind left = new EdgeKind();
        private readonly EdgeKind right = new EdgeKind();

        public EdgeKind GetLeft() => left;

        public EdgeKind GetRight() => right;
    }
}
