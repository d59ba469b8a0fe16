using ParameterDialogs;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace RodConnections
{
    public partial class RodConnectionBuilder
    {
        /// <summary>
        /// A pick as the commands read it (MarkingCommand): the event, the face, edge or vertex picked (a topology
        /// reference's topology; none for a whole object) and the picked object's group type, as CommandHost resolves a
        /// key's pick.
        /// </summary>
        public static KeyContext CreateKeyContext(Document document, KeyEventArgs args, ModelObject selected)
        {
            ModelTopol topology = (selected as TopolReference)?.Topol;
            return new KeyContext(args, topology, selected, selected?.GroupType ?? ObjectType.None);
        }
    }
}
