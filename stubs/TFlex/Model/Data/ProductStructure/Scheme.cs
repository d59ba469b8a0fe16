// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Data.ProductStructure
{
    /// <summary>The scheme (column layout) a product structure was made after.</summary>
    public class Scheme
    {
        public Guid UID { get; set; }
    }
}
