// Stand-in of the CAD host's API (see README).

using System.Collections.Generic;

namespace TFlex.Model
{
    /// <summary>The parents of a model object.</summary>
    public class ParentObjects : List<ParentObject>
    {
    }
}
