using TFlex.Model;

namespace a
{
    /// <summary>Objects were added to a list (written for the build from its callers in 038).</summary>
    public class ObjectsEventArgs : global::A.W
    {
        public ObjectsEventArgs(ModelObject[] objects) : base(objects)
        {
        }
    }
}
