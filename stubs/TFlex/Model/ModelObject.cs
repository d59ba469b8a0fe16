// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>
    /// An object of a document. It is kept by the document it is created in and found again by its id.
    /// </summary>
    public class ModelObject
    {
        public Document Document { get; internal set; }

        public ObjectId ObjectId { get; internal set; }
    }
}
