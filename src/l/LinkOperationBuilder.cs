using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>
    /// A profile made along a path: the profile,
    /// the path, the direction, the boundary offset at its ends, how the direction is taken.
    /// </summary>
    internal class LinkOperationBuilder
    {
        public LinkOperationBuilder(Document document, IObjectDescriptorSource descriptor, Path3D path, BaseDirection direction)
        {
            Document = document;
            Descriptor = descriptor;
            Path = path;
            Direction = direction;
        }

        public Document Document { get; }

        public IObjectDescriptorSource Descriptor { get; }

        public Path3D Path { get; }

        public BaseDirection Direction { get; }

        public Parameter BoundaryOffset { get; private set; }

        public PathDirectionKind DirectionKind { get; private set; }

        public bool PlaceInBodyTransaction { get; private set; }

        public void SetBoundaryOffset(Parameter offset) => BoundaryOffset = offset;

        public void SetDirectionKind(PathDirectionKind kind) => DirectionKind = kind;

        public void SetPlaceInBodyTransaction(bool value) => PlaceInBodyTransaction = value;
    }
}
