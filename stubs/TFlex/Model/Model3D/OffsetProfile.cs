// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A profile offset from a source contour by a distance.</summary>
    public class OffsetProfile : Profile
    {
        public OffsetProfile(Document document) : base(document)
        {
        }

        public enum BreakFill
        {
            Round
        }

        public enum InnerContour
        {
            ToRemove
        }

        public BreakFill BreakFillType { get; set; }

        public Parameter Offset { get; set; }

        public ModelContour SourceContour { get; set; }

        public InnerContour InnerContourType { get; set; }
    }
}
