namespace App.Fragments
{
    /// <summary>The kinds of a label the connector builder draws at a connector (LabelBuilder.A(kind)): a leader.</summary>
    public enum av
    {
        Leader,
    }
}
