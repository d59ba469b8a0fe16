using J;
using TFlex.Model;

namespace K
{
    /// <summary>
    /// The parameters of a corrugated tube given by its size, with its label and whether it is
    /// placed the opposite way.
    /// </summary>
    public class NamedCorrotubeParameters : CorrotubeParametersBase
    {
        public NamedCorrotubeParameters(Document document, ModelHost host, JE size)
        {
            Document = document;
            Host = host;
            Size = size;
        }

        public Document Document { get; }

        public ModelHost Host { get; }

        public JE Size { get; }

        public string Label { get; private set; }

        public bool Opposite { get; private set; }

        public void A(string label) => Label = label;

        public new void A(bool opposite) => Opposite = opposite;
    }
}
