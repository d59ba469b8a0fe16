using TFlex.Model;

namespace a
{
    /// <summary>Objects were added to a list.</summary>
    public class ObjectsEventArgs : global::A.ModelObjectsEventArgs
    {
        public ObjectsEventArgs(ModelObject[] objects) : base(objects)
        {
        }
    }
}
