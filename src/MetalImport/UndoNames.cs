namespace MetalImport
{
    /// <summary>
    /// Accessors of the hidden names of the import's undoable changes; each returns its own name.
    /// </summary>
    internal static class UndoNames
    {
        public static string ImportModel() => nameof(ImportModel);
    }
}
