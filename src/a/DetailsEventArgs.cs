using TFlex.Model;

namespace a
{
    /// <summary>
    /// Raised when objects leave a rod-connection selection list (024's ObjectsRemovedEventArgs): the objects removed.
    /// Other commands take it as the selection's event args and read the objects through
    /// ISelectionSource.
    /// </summary>
    public class DetailsEventArgs : SelectionChangedEventArgs
    {
        public DetailsEventArgs(ModelObject[] objects) : base(objects)
        {
        }

    }
}
