using System.Linq;
using D;
using g;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace l
{
    /// <summary>
    /// A placement of a part found in the catalogue: it is
    /// placed where the record's target is (at the coordinate system a target fragment is fixed to;
    /// at the document's first coordinate system for another operation), with the part type and
    /// whether the target has a binding.
    /// </summary>
    internal class TypedPlacementCommand : PlacementCommand
    {
        public TypedPlacementCommand(Document document, AttributeBag attributes, PlacementRecord record)
            : base(document, attributes, null)
        {
            Record = record;
        }

        public PlacementRecord Record { get; }

        public string PartType { get; private set; }

        public bool HasBinding { get; private set; }

        public override LCS Lcs => (Record.GetTarget() as Fragment3D)?.TargetLCS ?? Document.GetObjects().OfType<LCS>().FirstOrDefault() ?? new PointsLCS(Document);

        public void SetPartType(string partType) => PartType = partType;

        public void SetHasBinding(bool value) => HasBinding = value;
    }
}
