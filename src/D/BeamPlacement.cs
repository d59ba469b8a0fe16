using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// Where a straight beam lies, read from its coordinate system and length: its axes (GetAxes),
    /// its axis line through the section's fixed point (C, GetAxis), the interval of its length along
    /// that line in model units (GetLengthInterval) and its section's size in model units (GetSectionSize).
    /// </summary>
    public class BeamPlacement
    {
        private readonly FeatureHandle feature;

        public BeamPlacement(FeatureHandle feature)
        {
            this.feature = feature;
        }

        private double Scale => feature.GetObject()?.Document != null ? new UnitConverter(feature.GetObject().Document).Scale : 0.001;

        public BeamAxes GetAxes() => new BeamAxes(feature.GetLcs().Geometry);

        /// <summary>The axis: from the origin, moved by the section's offset (Y across, Z up), along X.</summary>
        public CoordinateFrame C()
        {
            var geometry = feature.GetLcs().Geometry;
            TFlex.Drawing.Point offset = feature.GetDescriptor().GetSectionOffset();
            Point3D origin = new Point3D(geometry.Origin) + new Direction(geometry.DirectionY) * (offset.X * Scale) + new Direction(geometry.DirectionZ) * (offset.Y * Scale);
            return new CoordinateFrame(origin, new Direction(geometry.DirectionX));
        }

        public CoordinateFrame GetAxis() => C();

        public Interval GetLengthInterval() => new Interval(0d, feature.GetLengthValue() * Scale);

        public SectionSize GetSectionSize()
        {
            var dimensions = feature.GetDescriptor().GetProfile()?.Dimensions;
            return new SectionSize((dimensions?.Width ?? 0d) * Scale, (dimensions?.Height ?? 0d) * Scale);
        }
    }
}
