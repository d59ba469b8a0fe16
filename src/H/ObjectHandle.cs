using TFlex.Model;

namespace H
{
    /// <summary>
    /// The parameters of a picked object, as a filter hands them to its command.
    /// </summary>
    public abstract class ObjectHandle
    {
        protected ObjectHandle(ModelObject modelObject)
        {
            ModelObject = modelObject;
        }

        public ModelObject ModelObject { get; }
    }
}
