using TFlex.Model;

namespace a
{
    /// <summary>A tile's button was used on its objects: the objects it holds.</summary>
    public class ControlEventArgs : global::A.ModelObjectsEventArgs
    {
        public ControlEventArgs(ModelObject[] objects) : base(objects)
        {
        }
    }
}
