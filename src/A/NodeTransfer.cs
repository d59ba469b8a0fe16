using System;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace A
{
    /// <summary>
    /// A node of a fragment whose properties the bend builder carries over to the node of the same name in a new
    /// fragment (BendLineBuilder.ApplyNodeTransfers): its name, its state (shown in the scene), its options (its
    /// layer) and its value (its colour), each read by a getter and written by its own Set overload, in that order.
    /// </summary>
    public class NodeTransfer
    {
        private readonly Object3D node;

        public NodeTransfer(Object3D node)
        {
            this.node = node;
        }

        public string GetName() => node.Name;

        public bool GetState() => node.VisibleInScene;

        public Layer GetOptions() => node.Layer;

        public Parameter GetValue() => node.Color;

        public void Set(bool state) => node.VisibleInScene = state;

        public void Set(Layer options) => node.Layer = options;

        public void Set(Parameter value) => node.Color = value;
    }
}
