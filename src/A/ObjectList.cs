using System.Linq;
using TFlex.Model;

namespace A
{
    /// <summary>
    /// The objects a railing dialog's object list reports (held after a change, or removed): GetObjects()/GetItems();
    /// GetValue() the first of them.
    /// </summary>
    public class ObjectList : EditArgs
    {
        private readonly ModelObject[] objects;

        public ObjectList(ModelObject[] objects) : base(objects?.FirstOrDefault())
        {
            this.objects = objects ?? new ModelObject[0];
        }

        public ModelObject[] GetObjects() => objects;

        public ModelObject[] GetItems() => objects;
    }
}
