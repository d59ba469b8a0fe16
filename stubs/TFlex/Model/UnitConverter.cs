// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>Converts the document's length units to metres.</summary>
    public class UnitConverter
    {
        public UnitConverter(Document document)
        {
            Scale = 0.001;
        }

        public double Scale { get; }

        /// <summary>A length in metres in the document's units.</summary>
        public double FromMeter(double meters) => meters / Scale;
    }
}
