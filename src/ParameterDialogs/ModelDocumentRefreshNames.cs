using App.Fragments;

namespace ParameterDialogs
{
    /// <summary>
    /// aH() = the post document's Recalculate (items, values, mode item, checks), which the parameter panel runs before its
    /// controls read the document back ("every control reads updated document state") and the path builder runs on each
    /// new baluster's document before binding it.
    /// </summary>
    public static class ModelDocumentRefreshNames
    {
        public static void aH(this ModelDocument x) => x.Recalculate();
    }
}
