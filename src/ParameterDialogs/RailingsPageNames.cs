using System;

namespace ParameterDialogs
{
    /// <summary>
    /// How the railing command subscribes to its properties page and hands it its model: AddX(handler) adds to the
    /// page's event X (the page's events, under the command's accessor names), SetModel(builder) sets its Model
    /// (rebinding every panel); a() restores the page's parameter selection (ValidateParameters: the partner of
    /// RefreshParameters, which clears it, and the one of the page's parameterless calls the command names nowhere
    /// else), as the command calls it once a railing is finished.
    /// </summary>
    internal static class RailingsPageNames
    {
        public static void SetModel(this RailingsFavoritePage page, PathFragmentBuilder model) => page.Model = model;

        public static void a(this RailingsFavoritePage page) => page.ValidateParameters();

        public static void AddChanged(this RailingsFavoritePage page, EventHandler handler) => page.Changed += handler;
        public static void AddValuesChanged(this RailingsFavoritePage page, EventHandler handler) => page.ValuesChanged += handler;
        public static void AddLoaded(this RailingsFavoritePage page, EventHandler handler) => page.Loaded += handler;
        public static void AddSelectionChanged(this RailingsFavoritePage page, EventHandler handler) => page.SelectionChanged += handler;
        public static void AddMaterialChanged(this RailingsFavoritePage page, EventHandler handler) => page.MaterialChanged += handler;
        public static void AddHandrailChanged(this RailingsFavoritePage page, EventHandler handler) => page.HandrailChanged += handler;
        public static void AddBalusterChanged(this RailingsFavoritePage page, EventHandler handler) => page.BalusterChanged += handler;
        public static void AddTopChanged(this RailingsFavoritePage page, EventHandler handler) => page.TopChanged += handler;
        public static void AddModelSaved(this RailingsFavoritePage page, EventHandler handler) => page.ModelSaved += handler;
        public static void AddBaseChanged(this RailingsFavoritePage page, EventHandler handler) => page.BaseChanged += handler;
        public static void AddParameterChanged(this RailingsFavoritePage page, EventHandler handler) => page.ParameterChanged += handler;
        public static void AddPostSelected(this RailingsFavoritePage page, EventHandler handler) => page.PostSelected += handler;
        public static void AddGroupChanged(this RailingsFavoritePage page, EventHandler handler) => page.GroupChanged += handler;
        public static void AddDetailChanged(this RailingsFavoritePage page, EventHandler handler) => page.DetailChanged += handler;
        public static void AddRefreshed(this RailingsFavoritePage page, EventHandler handler) => page.Refreshed += handler;
        public static void AddPostChanged(this RailingsFavoritePage page, EventHandler handler) => page.PostChanged += handler;
        public static void AddStepChanged(this RailingsFavoritePage page, EventHandler handler) => page.StepChanged += handler;
        public static void AddShapeChanged(this RailingsFavoritePage page, EventHandler handler) => page.ShapeChanged += handler;
        public static void AddSubmodelChanged(this RailingsFavoritePage page, EventHandler handler) => page.SubmodelChanged += handler;
        public static void AddShapeSaved(this RailingsFavoritePage page, EventHandler handler) => page.ShapeSaved += handler;
        public static void AddClosed(this RailingsFavoritePage page, EventHandler handler) => page.Closed += handler;
    }
}
