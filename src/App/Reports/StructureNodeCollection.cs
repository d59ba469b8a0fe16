/*
 * Holds StructureNode2 elements. Clone adds each node's own Clone() result to a new collection in
 * the same order.
 */
namespace App.Reports {
    public class StructureNodeCollection : ElementCollection {
        public new StructureNode2[] Items => base.Items;

        public new StructureNodeCollection Clone() {
            var retval = new StructureNodeCollection();
            foreach (StructureNode2 node in this.Items) {
                retval.AddElement(node.Clone());
            }

            return retval;
        }
    }
}
