namespace App.Fragments
{
    /// <summary>An expression 038's placement editor reads from a beam's binding: its text.</summary>
    public class ExpressionResult
    {
        private readonly string text;

        public ExpressionResult(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;
    }
}
