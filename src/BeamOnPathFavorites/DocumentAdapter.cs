namespace BeamOnPathFavorites
{
    /// <summary>A document's id, by which a command finds its document again: 042's DocumentHelper.a.</summary>
    internal static class DocumentAdapter
    {
        public static System.Guid Wrap(TFlex.Model.Document document) => a.DocumentHelper.a(document);
    }
}
