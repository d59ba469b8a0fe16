// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model
{
    /// <summary>A list of objects handed to the document in one call.</summary>
    public class ObjectArray : List<ModelObject>
    {
        public ObjectArray()
        {
        }

        public ObjectArray(IEnumerable<ModelObject> objects) : base(objects)
        {
        }

        public ObjectArray(ModelObject obj)
        {
            Add(obj);
        }
    }
}
