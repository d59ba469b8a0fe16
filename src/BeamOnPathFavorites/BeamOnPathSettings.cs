using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using WELBETOR.RalreRio.Plugins.Beams;

namespace BeamOnPathFavorites
{
    /// <summary>What a beam on a path is made of: document, section, path, direction, rotation and trim.</summary>
    public class BeamOnPathSettings
    {
        public BeamOnPathSettings(Document document, ItemData sectionData, Path3D path, BaseDirection direction)
        {
            Document = document;
            SectionData = sectionData;
            Path = path;
            Direction = direction;
        }

        public Document Document { get; }

        public ItemData SectionData { get; }

        public Path3D Path { get; }

        public BaseDirection Direction { get; }

        /// <summary>
        /// RotationAngle is null until it is set, because the constructor does not assign it.
        /// </summary>
        public Parameter RotationAngle { get; set; }

        /// <summary>
        /// Trim starts as WithCutting, so a new settings object cuts unless a caller changes it.
        /// </summary>
        public SelectionMode Trim { get; set; } = SelectionMode.WithCutting;

        public bool IsWithConsiderationCrossSectionOrientation { get; set; }
    }
}
