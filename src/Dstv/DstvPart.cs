namespace Dstv
{
    /// <summary>One part of a DSTV document: a profile, a plate or a solid, with the material calculation it was placed by.</summary>
    public class DstvPart
    {
        public J.BaseGeometry Profile { get; set; }

        public FaceGeometry Plate { get; set; }

        public BodyGeometry Body { get; set; }

        public ProfileKind BodyKind { get; set; }

        public TFlex.Model.Model3D.MaterialCalculation Placement { get; set; }
    }
}
