using TFlex.Model;
using Localization2;

namespace Fragments
{
    /// <summary>
    /// Finds the export's helper page (ProjectionBuilder.GetOrCreatePage
    /// names a new helper page with the helper prefix plus <see cref="NameSuffix"/>): a page matches when its name
    /// is that same text.
    /// </summary>
    public class PageMatcher
    {
        public string NameSuffix { get; set; } = string.Empty;

        public bool Matches(Page page)
        {
            return page != null && page.Name == ResourceStrings.CachedText333() + NameSuffix;
        }
    }
}
