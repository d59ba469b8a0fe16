// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    public class ModelObject
    {
        public ModelObject(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
