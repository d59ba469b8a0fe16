/*
 * Contract that returns a model document for a path, name and variant.
 */
namespace App.Naming
{
    public interface IDocumentSource
    {
        TFlex.Model.Document OpenDocument(string path, string name, string variant);
    }
}
