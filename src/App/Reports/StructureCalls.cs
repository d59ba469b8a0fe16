namespace App.Reports
{
    /// <summary>The method form in which the products tree's view models read the model structure, its sections and nodes.</summary>
    public static class StructureCalls
    {
        public static SectionCollection RowGroups(this ModelStructure structure) => structure.RowGroups;

        public static System.Collections.Generic.List<StructureNode> Nodes(this StructureSection section) => section.Nodes;

        public static string Name(this StructureSection section) => section.Name;

        public static string Name(this StructureNode2 node) => node.Name;

        public static void Name(this StructureNode2 node, string name) => node.Name = name;

        public static string ParentName(this StructureNode2 node) => node.ParentName;
    }
}
