namespace a
{
    /// <summary>The code of a catalogue part's kind as the profile command checks a part picked (the kind's name, as RodConnections.ItemTypeNames gives it).</summary>
    public static class ItemTypes
    {
        public static string GetCode(ElementKind kind) => RodConnections.ItemTypeNames.GetName(kind);
    }
}
