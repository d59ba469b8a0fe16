/*
 * Node for a folder or a file: isFile selects NodeType.None, otherwise Folder; CreateChild maps a
 * requested None back to a file node.
 */
using WELBETOR.RalreRio.Core;

namespace WELBETOR.RalreRio.Materials
{
    public class MaterialFolderGraphNode : MaterialGraphNode
    {
        public MaterialFolderGraphNode(string name, bool isFile = false) : base(name, isFile ? NodeType.None : NodeType.Folder)
        {
        }

        protected override MaterialGraphNode CreateChild(string name, NodeType type) => new MaterialFolderGraphNode(name, type == NodeType.None);
    }
}
