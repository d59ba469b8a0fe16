// Stand-in of the CAD host's API (see README).
using TFlex.Model;

namespace TFlex.Dialogs
{
    /// <summary>An object listed in an object select control.</summary>
    public class ObjectSelectControlObject
    {
        public ObjectSelectControlObject(ModelObject modelObject)
        {
            ModelObject = modelObject;
        }

        public ModelObject ModelObject { get; }

        /// <summary>True when the row holds no model object.</summary>
        public bool IsEmpty => ModelObject == null;
    }
}
