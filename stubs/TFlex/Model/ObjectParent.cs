// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>One parent of a model object.</summary>
    public class ObjectParent
    {
        public ObjectParent(ModelObject obj)
        {
            Object = obj;
        }

        public ModelObject Object { get; }
    }
}
