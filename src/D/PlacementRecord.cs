using TFlex.Model;
using TFlex.Model.Model3D;

namespace D
{
    /// <summary>
    /// A placed object of the converter: the object placed (GetObject)
    /// and the operation it stands for (GetTarget: the placed fragment itself, or the operation a
    /// converted object is found by).
    /// </summary>
    public class PlacementRecord
    {
        private readonly ModelObject placed;
        private readonly Operation target;

        public PlacementRecord(ModelObject placed, Operation target)
        {
            this.placed = placed;
            this.target = target;
        }

        public object GetObject() => placed;

        public Operation GetTarget() => target;
    }
}
