/*
 * Contract for building a TFlex model document from a file path and two filter strings.
 */
namespace Documents
{
    public interface IDocumentFactory
    {
        TFlex.Model.Document CreateDocument(string filePath, string modelKeyFilter, string modelVarsSetFilter);
    }
}
