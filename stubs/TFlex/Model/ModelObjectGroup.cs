// Stand-in of the CAD host's API (see README).
using System.Linq;

namespace TFlex.Model
{
    /// <summary>A named group of model objects of a document; the objects in it name it as their group.</summary>
    public class ModelObjectGroup : ModelObject
    {
        /// <summary>Whether the group stands in no other group.</summary>
        public bool IsOnTopLevel => ModelObjectGroup == null;

        /// <summary>The document's objects that name this group as theirs: nested groups and plain objects.</summary>
        public ModelObjectGroupItem[] GroupItems => Document.GetObjects().Where(o => o.ModelObjectGroup == this).Select(o => new ModelObjectGroupItem(o)).ToArray();
    }
}
