namespace App.Reports
{
    /// <summary>The method form in which the dialogs' view models read a group's representative.</summary>
    public static class ElementGroupCalls
    {
        public static StructureNode2 Representative(this ElementGroup group) => group.Representative;
    }
}
