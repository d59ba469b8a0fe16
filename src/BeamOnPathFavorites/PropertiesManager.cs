using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>The object selected in the host's properties when the command starts.</summary>
    internal class PropertiesManager
    {
        public ModelObject SelectedObject { get; set; }

        public ModelObject GetSelectedObject() => SelectedObject;
    }
}
