// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A projection of the operations and faces added to it.</summary>
    public abstract class SimpleDrawingProjection : NonStandardProjection
    {
        private readonly List<Operation> operations = new List<Operation>();

        private readonly List<ModelFace> faces = new List<ModelFace>();

        protected SimpleDrawingProjection(Document document) : base(document)
        {
        }

        public void AddOperation(Operation operation)
        {
            operations.Add(operation);
        }

        public void AddGeometry(ModelFace face)
        {
            faces.Add(face);
        }

    }
}
