// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    public class FreeNode : Node
    {
        public FreeNode(Document document, Parameter x, Parameter y) : base(document)
        {
            X = x;
            Y = y;
        }

        public Parameter X { get; set; }

        public Parameter Y { get; set; }

        public override TFlex.Drawing.Point Position => new TFlex.Drawing.Point(X.Value, Y.Value);

        public FreeNode(Document document) : this(document, 0.0, 0.0)
        {
        }

        public Layer Layer { get; set; }
    }
}
