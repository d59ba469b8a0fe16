using TFlex.Model;

namespace a
{
    /// <summary>A tile's button was used on its objects (written for the build from its callers in 038): the objects it holds.</summary>
    public class ControlEventArgs : global::A.W
    {
        public ControlEventArgs(ModelObject[] objects) : base(objects)
        {
        }
    }
}
