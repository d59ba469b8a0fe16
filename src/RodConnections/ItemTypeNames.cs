namespace RodConnections
{
    /// <summary>The name of a catalogue part's kind (its enum name), as the profile panel's part picker filters by it.</summary>
    public static class ItemTypeNames
    {
        public static string GetName(a.ElementKind kind) => kind.ToString();
    }
}
