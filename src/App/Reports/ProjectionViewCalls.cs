namespace App.Reports
{
    /// <summary>The method form in which TableCommand sets a projection view's cell, page and hidden-edges option.</summary>
    public static class ProjectionViewCalls
    {
        public static void Bounds(this ProjectionView view, TFlex.Drawing.Rectangle bounds) => view.Bounds = bounds;

        public static void SheetPage(this ProjectionView view, TFlex.Model.Page page) => view.SheetPage = page;

        public static void CreateHidden(this ProjectionView view, bool hidden) => view.CreateHidden = hidden;
    }
}
