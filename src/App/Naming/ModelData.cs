using System.Collections.Generic;
using System.Linq;

namespace App.Naming
{
    /// <summary>
    /// The connectors of a profile's own document (its coordinate systems, where parts are put at it), read once from the
    /// document with the profile applied (AngleParameter) and kept with the profile value: their names.
    /// </summary>
    public class ModelData
    {
        public ModelData(IEnumerable<string> connectors)
        {
            Connectors = connectors?.ToList() ?? new List<string>();
        }

        public List<string> Connectors { get; }
    }
}
