namespace App.Fragments
{
    /// <summary>
    /// The kind of a mark drawn at a post's connectors (LabelBuilder): the one kind each builder uses, under its name in
    /// each (Connector in the path fragment builder, Leader, as av, in the connector builder, which names it by alias).
    /// </summary>
    public enum LabelKind
    {
        Connector,
        Leader = Connector,
    }
}
