// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.UDF
{
    /// <summary>The associated parameters of a fragment, as a tree under Root.</summary>
    public class AssocParameters
    {
        public List<UDFParameter> Root { get; } = new List<UDFParameter>();
    }
}
