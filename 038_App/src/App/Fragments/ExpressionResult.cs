namespace App.Fragments
{
    /// <summary>An expression read from a beam's binding (written for the build from its caller, 038's placement editor): its text.</summary>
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
