using TFlex.Model;

namespace a
{
    /// <summary>
    /// An object picker's objects taken out by the user (009's pick commands clear
    /// the side whose object the user removed from the panel).
    /// </summary>
    public class SelectionEventArgs : A.ObjectSelection
    {
        public SelectionEventArgs(ModelObject[] objects) : base(objects)
        {
        }
    }
}
