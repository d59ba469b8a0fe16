namespace WELBETOR.RalreRio.Plugins.Core
{
    /// <summary>
    /// A document's id, by which a command finds its document again: 042's
    /// DocumentHelper.a, the id 047 hands its command.
    /// </summary>
    internal static class DocumentExtensions
    {
        public static System.Guid ExtendData(this TFlex.Model.Document document) => a.DocumentHelper.a(document);
    }
}
