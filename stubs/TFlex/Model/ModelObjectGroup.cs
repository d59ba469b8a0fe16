// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>A named group of model objects of a document; the objects in it name it as their group.</summary>
    public class ModelObjectGroup : ModelObject
    {
        public ModelObjectGroup(Document document) : base(document)
        {
        }
    }
}
