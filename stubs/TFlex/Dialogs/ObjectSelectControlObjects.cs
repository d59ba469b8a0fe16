// Stand-in of the CAD host's API (see README).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace TFlex.Dialogs
{
    /// <summary>The objects listed in an object select control.</summary>
    public class ObjectSelectControlObjects : IEnumerable<ObjectSelectControlObject>
    {
        private readonly List<ObjectSelectControlObject> items = new List<ObjectSelectControlObject>();

        public int Count => items.Count;

        public void Add(ModelObject modelObject)
        {
            items.Add(new ObjectSelectControlPlainObject(modelObject));
        }

        public bool Contains(ModelObject modelObject) => items.Any(i => i.ModelObject == modelObject);

        public void Remove(ModelObject modelObject)
        {
            items.RemoveAll(i => i.ModelObject == modelObject);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<ObjectSelectControlObject> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        public ObjectSelectControlObject this[int index] => items[index];
    }
}
