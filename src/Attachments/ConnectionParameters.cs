using System.Collections.Generic;

namespace Attachments
{
    /// <summary>
    /// The parameters of a bolted connection built from what was picked: the mating parts' ids by section.
    /// </summary>
    public class ConnectionParameters
    {
        public ConnectionParameters(IDictionary<int, ulong[]> sections)
        {
            Sections = sections;
        }

        /// <summary>The parts' ids of each section.</summary>
        public IDictionary<int, ulong[]> Sections { get; }
    }
}
