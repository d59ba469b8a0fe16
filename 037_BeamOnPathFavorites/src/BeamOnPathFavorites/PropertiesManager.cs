using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>The object selected in the host's properties when the command starts (written for the build from its caller).</summary>
    internal class PropertiesManager
    {
        public ModelObject SelectedObject { get; set; }

        public ModelObject GetSelectedObject() => SelectedObject;
    }
}
