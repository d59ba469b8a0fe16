// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>One parent of a model object.</summary>
    public class ParentObject
    {
        public ParentObject(ModelObject obj)
        {
            Object = obj;
        }

        public ModelObject Object { get; }
    }
}
