// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A mirror copy of the operations put into it.</summary>
    public class SymmetryOperation2 : Operation
    {
        public SymmetryOperation2(Document document) : base(document)
        {
        }

        public List<ModelObject> Operations { get; } = new List<ModelObject>();
    }
}
