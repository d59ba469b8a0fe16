// Stand-in of the CAD host's API (see README).
using TFlex.Model;

namespace TFlex.Dialogs
{
    /// <summary>An entry of an object select control that holds one model object.</summary>
    public class ObjectSelectControlPlainObject : ObjectSelectControlObject
    {
        public ObjectSelectControlPlainObject(ModelObject modelObject) : base(modelObject)
        {
        }

        /// <summary>A row that shows a text and holds no model object.</summary>
        public ObjectSelectControlPlainObject(string text) : base(null)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
