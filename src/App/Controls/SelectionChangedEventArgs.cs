/*
 * Event data listing every model object currently in a selector.
 */
using App.Commands;
using TFlex.Model;

namespace App.Controls
{
    public class SelectionChangedEventArgs : ModelObjectsEventArgs
    {
        public SelectionChangedEventArgs(ModelObject[] objects) : base(objects)
        {
        }
    }
}
