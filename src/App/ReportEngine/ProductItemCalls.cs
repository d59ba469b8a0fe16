namespace App.ReportEngine
{
    /// <summary>
    /// The method form in which some of 044's files read an IProductItem's properties (item.Identifier(),
    /// item.Label() ...), and an ItemNode's position and a
    /// SourceStack's count.
    /// </summary>
    public static class ProductItemCalls
    {
        public static System.Guid Identifier(this IProductItem item) => item.Identifier;

        public static string Label(this IProductItem item) => item.Label;

        public static string Title(this IProductItem item) => item.Title;

        public static int Count(this IProductItem item) => item.Count;

        public static IProductItem[] Children(this IProductItem item) => item.Children;

        public static double Weight(this IProductItem item) => item.Weight;

        public static void Index(this IProductItem item, int index) => item.Index = index;

        public static void Prefix(this ReportBuilder2 builder, string prefix) => builder.Prefix = prefix;

        public static TFlex.Model.Model3D.MaterialCalculation Transform(this IProductItem item) => item.Transform;

        public static void Code(this IProductItem item, string code) => item.Code = code;

        public static void Position(this App.Reports.ItemNode item, int position) => item.Position = position;

        public static int Count(this SourceStack stack) => stack.Count;
    }
}
