// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A 2D path made of contour segments (its contour) on a page.</summary>
    public class PathConstruction : Construction
    {
        public PathConstruction(Document document) : base(document)
        {
        }

        public Contour Contour { get; } = new Contour();
    }
}
