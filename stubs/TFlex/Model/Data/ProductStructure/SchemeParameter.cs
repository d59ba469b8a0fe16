// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Data.ProductStructure
{
    /// <summary>A column of a product structure's scheme: its name, its id and the kind of value it holds.</summary>
    public class SchemeParameter
    {
        public string Name { get; set; }

        public Guid UID { get; set; }

        public BomValueType ValueType { get; set; }

        /// <summary>The parameter's other name.</summary>
        public string SynonymName { get; set; }
    }
}
