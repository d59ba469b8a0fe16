using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace ParameterDialogs
{
    /// <summary>
    /// CommandHost's key events and the topology a
    /// pick resolves to.
    /// </summary>
    public sealed partial class CommandHost
    {
        /// <summary>
        /// A key goes to the key-pressed handlers with its code, then, unless one of them marked the
        /// key handled, to the key-hit handlers with the object under the cursor and its topology.
        /// </summary>
        private void OnKeyPressed(object sender, TFlex.Command.KeyEventArgs args)
        {
            keyHandled = false;
            keyPressed?.Invoke(this, args.Code);
            if (keyHandled || keyHit == null)
                return;
            TopologyState state = GetTopologyState(ObjectType.None, args.SelectedObject);
            keyHit.Invoke(new KeyContext(args, state.Topology, args.SelectedObject, state.ObjectKind));
        }

        /// <summary>
        /// What a pick found: a face, edge or vertex picked is a topology of its owner (visible when
        /// the host accepts that topology); any other object is picked whole, visible when its type
        /// (or the group's) is one of the allowed types.
        /// </summary>
        private TopologyState GetTopologyState(ObjectType groupType, ModelObject pickedObject)
        {
            var state = new TopologyState { ObjectKind = groupType };
            if (pickedObject is TFlex.Model.Model3D.TopolReference reference && reference.Topol != null)
            {
                ModelTopol topology = reference.Topol;
                state.Topology = topology;
                state.IsVisible = AcceptsTopology(topology) || (allowedTypes != null && allowedTypes.Contains(groupType));
                return state;
            }
            state.IsVisible = pickedObject != null && allowedTypes != null && (allowedTypes.Contains(groupType) || allowedTypes.Contains(pickedObject.GroupType));
            if (pickedObject != null && groupType == ObjectType.None)
                state.ObjectKind = pickedObject.GroupType;
            return state;
        }
    }
}
