/*
 * Event data listing the model objects taken out of a selector.
 */
using App.Commands;
using TFlex.Model;

namespace App.Controls
{
    public class ObjectsRemovedEventArgs : ModelObjectsEventArgs
    {
        public ObjectsRemovedEventArgs(ModelObject[] objects) : base(objects)
        {
        }
    }
}
