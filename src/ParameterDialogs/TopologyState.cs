/*
 * A mutable value type that holds an object kind, a ModelTopol and a visibility flag behind plain
 * properties. Because it is a struct, assigning it copies all three fields, so setting a property
 * on a copy leaves the original unchanged.
 */
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace ParameterDialogs
{
    internal struct TopologyState
    {
        private ObjectType objectKind;

        private ModelTopol topology;

        private bool isVisible;

        public ObjectType ObjectKind
        {
            get => objectKind;
            set => objectKind = value;
        }

        public ModelTopol Topology
        {
            get => topology;
            set => topology = value;
        }

        public bool IsVisible
        {
            get => isVisible;
            set => isVisible = value;
        }
    }
}
