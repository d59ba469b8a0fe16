using TFlex.Model;

namespace BendedMetalFavorites
{
    /// <summary>
    /// The builder of the bent beam's properties: it holds the object the beam is
    /// trimmed by, which the editor hands the placement as the radius's reference object.
    /// </summary>
    public class BendPropertiesBuilder
    {
        public ModelObject TrimObject { get; set; }

        public ModelObject GetTrimObject() => TrimObject;
    }
}
