using App.Geometry;
using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>
    /// What the converter builds a profile operation of:
    /// the profile (its descriptor), the coordinate system it is placed at, its direction,
    /// what becomes of its connector part, its boundary offset, and the options set on it.
    /// </summary>
    internal abstract class ProfileOperationBuilder : IOperationOptions
    {
        protected ProfileOperationBuilder(Document document, IObjectDescriptorSource descriptor, LCS lcs, BaseDirection direction, ConnectorMode mode, Parameter boundaryOffset)
        {
            Document = document;
            Descriptor = descriptor;
            Lcs = lcs;
            Direction = direction;
            Mode = mode;
            BoundaryOffset = boundaryOffset;
        }

        public Document Document { get; }

        public IObjectDescriptorSource Descriptor { get; }

        public LCS Lcs { get; }

        public BaseDirection Direction { get; }

        public ConnectorMode Mode { get; }

        public Parameter BoundaryOffset { get; }

        public BasePoint3D OffsetPoint { get; private set; }

        public bool Flipped { get; private set; }

        public Parameter FirstOffset { get; private set; }

        public Parameter SecondOffset { get; private set; }

        public bool PlaceInBodyTransaction { get; private set; }

        /// <summary>The length the profile runs between the operation's boundary points; null when it has none.</summary>
        public virtual double? Length => null;

        void IOperationOptions.SetOffsetPoint(BasePoint3D point) => OffsetPoint = point;

        void IOperationOptions.SetFlipped(bool flipped) => Flipped = flipped;

        void IOperationOptions.SetFirstOffset(Parameter offset) => FirstOffset = offset;

        void IOperationOptions.SetSecondOffset(Parameter offset) => SecondOffset = offset;

        void IOperationOptions.SetPlaceInBodyTransaction(bool value) => PlaceInBodyTransaction = value;
    }
}
