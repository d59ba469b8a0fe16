using TFlex.Model;

namespace a
{
    /// <summary>
    /// The length units of a document (written from its callers in 045 and 056).
    /// </summary>
    public static class UnitScale
    {
        /// <summary>The size of one length unit of the document in metres (0.001 for millimetres).</summary>
        public static double GetUnitToMeter(Document document) => new UnitConverter(document).Scale;
    }
}
