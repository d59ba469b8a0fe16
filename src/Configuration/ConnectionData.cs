using System.Collections.Generic;

namespace Configuration
{
    /// <summary>
    /// The result of sizing a bolt connection (ConnectionCalculator.Calculate): the length the pack, washers and nuts
    /// need, the catalogue length of the bolt chosen for it, the bolt's protrusion beyond that, and the layers that
    /// make up the length (their names and heights) for the summary's tooltip. A total length of -1 means "not
    /// calculated".
    /// </summary>
    public class ConnectionData
    {
        private readonly double totalLength;
        private readonly double boltLength;
        private readonly List<KeyValuePair<string, double>> details;

        public ConnectionData() : this(-1d, 0d, null)
        {
        }

        public ConnectionData(double totalLength, double boltLength, List<KeyValuePair<string, double>> details)
        {
            this.totalLength = totalLength;
            this.boltLength = boltLength;
            this.details = details;
        }

        public double GetTotalLength() => totalLength;

        public double GetBoltLength() => boltLength;

        /// <summary>How far the chosen bolt reaches beyond the length needed.</summary>
        public double GetValue() => boltLength - totalLength;

        public List<KeyValuePair<string, double>> GetDetails() => details;
    }
}
