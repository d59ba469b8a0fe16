// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>A drawing dimension.</summary>
    public class Dimension : ModelObject
    {
        public Dimension(Document document) : base(document)
        {
        }

        public Layer Layer { get; set; }
    }
}
