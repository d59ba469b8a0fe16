/*
 * Material node whose type is always Item; CreateChild ignores the requested type, so its children
 * are Items too.
 */
using WELBETOR.RalreRio.Core;

namespace WELBETOR.RalreRio.Materials
{
    public class MaterialFolderItemGraphNode : MaterialGraphNode
    {
        public MaterialFolderItemGraphNode(string name) : base(name, NodeType.Item)
        {
        }

        protected override MaterialGraphNode CreateChild(string name, NodeType type) => new MaterialFolderItemGraphNode(name);
    }
}
