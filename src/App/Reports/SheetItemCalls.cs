namespace App.Reports
{
    /// <summary>The method form in which PagesFrame reads a sheet item's length and width.</summary>
    public static class SheetItemCalls
    {
        public static double Length(this SheetItem item) => item.Length;

        public static double Width(this SheetItem item) => item.Width;
    }
}
