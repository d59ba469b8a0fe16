using System;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace A
{
    /// <summary>
    /// Finds a node of a fragment by name (BendLineBuilder.ApplyNodeTransfers looks up the target of each carried
    /// node so): the 3D objects of the fragment's document that have the fragment among their parents.
    /// </summary>
    public static class NodeLookup
    {
        /// <param name="fragment">The fragment searched</param>
        /// <param name="name">The node's name</param>
        /// <param name="ignoreCase">Names compared without regard to case</param>
        /// <param name="anyParent">Any object of the document counts, not only the fragment's own</param>
        /// <param name="trim">Names compared with surrounding blanks dropped</param>
        public static NodeTransfer FindNode(Fragment3D fragment, string name, bool ignoreCase, bool anyParent, bool trim)
        {
            if (fragment == null || fragment.Document == null || name == null)
                return null;
            string wanted = trim ? name.Trim() : name;
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            Object3D found = fragment.Document.Objects.OfType<Object3D>()
                .Where(o => o != fragment && (anyParent || o.Parents.Any(p => p.Object == fragment)))
                .FirstOrDefault(o => o.Name != null && string.Equals(trim ? o.Name.Trim() : o.Name, wanted, comparison));
            return found == null ? null : new NodeTransfer(found);
        }
    }
}
