// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>An array (pattern) of operations; IncludeBase says whether the copied operations stay in the result.</summary>
    public class ArrayOperation : Operation
    {
        public ArrayOperation(Document document) : base(document)
        {
        }

        public bool IncludeBase { get; set; }

        /// <summary>The operations the array copies.</summary>
        public List<Operation> Operations { get; } = new List<Operation>();
    }
}
