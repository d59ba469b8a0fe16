// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>A fragment (an inserted document) on a 2D page.</summary>
    public class Fragment : Object2D
    {
        public Fragment(Document document) : base(document)
        {
        }

        public override TFlex.Drawing.Rectangle BoundRect => new TFlex.Drawing.Rectangle();
    }
}
