// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model
{
    /// <summary>
    /// A document: it keeps the objects created in it, each under its own id.
    /// </summary>
    public class Document
    {
        private readonly List<ModelObject> objects = new List<ModelObject>();

        private uint lastId;

        public IEnumerable<ModelObject> Objects => this.objects;

        internal void Add(ModelObject modelObject)
        {
            modelObject.Document = this;
            modelObject.ObjectId = ObjectId.Create(++this.lastId);
            this.objects.Add(modelObject);
        }

        public ModelObject GetObjectById(ObjectId id) => this.objects.FirstOrDefault(o => (uint)o.ObjectId == (uint)id);
    }
}
