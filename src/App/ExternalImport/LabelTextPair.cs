namespace App.ExternalImport
{
    /// <summary>A label's header or footer: its primary and secondary text.</summary>
    internal class LabelTextPair
    {
        public LabelText Primary { get; } = new LabelText();

        public LabelText Secondary { get; } = new LabelText();
    }
}
