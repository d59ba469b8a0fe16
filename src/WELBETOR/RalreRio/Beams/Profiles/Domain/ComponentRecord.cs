using System.Collections.Generic;
using System.Linq;

namespace WELBETOR.RalreRio.Beams.Profiles.Domain
{
    /// <summary>
    /// A record of a standard-parts table (a bolt, nut or washer row): its numeric columns (aH), its
    /// named text properties (ag) and its named values (ah).
    /// </summary>
    public class ComponentRecord
    {
        public List<DimensionRecord> aH { get; set; } = new List<DimensionRecord>();

        public List<PropertyRecord> ag { get; set; } = new List<PropertyRecord>();

        public List<ValueRecord> ah { get; set; } = new List<ValueRecord>();

        /// <summary>The named value of that name; null when the record has none.</summary>
        public ValueRecord a(string name) => ah?.FirstOrDefault(value => value.Name == name);
    }
}
