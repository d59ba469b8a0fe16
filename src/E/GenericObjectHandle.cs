using H;
using TFlex.Model;

namespace E
{
    /// <summary>
    /// The handle of any picked object.
    /// </summary>
    public class GenericObjectHandle : ObjectHandle
    {
        public GenericObjectHandle(ModelObject modelObject) : base(modelObject)
        {
        }
    }
}
