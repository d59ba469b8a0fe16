using ModelObjectInfo = Status.SteelSection;

namespace App.FragmentModel
{
    /// <summary>
    /// Makes the drawing of a profile from a source drawing (bound to ProfileDocumentConverter):
    /// gives the full path of the drawing saved.
    /// </summary>
    internal interface ConverterBase
    {
        string ConvertDocument(string sourceName, ModelObjectInfo info);
    }
}
