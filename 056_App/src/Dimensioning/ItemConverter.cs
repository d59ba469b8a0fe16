using a;
using App.Fragments;
using App.Model.Processing;

namespace Dimensioning
{
    /// <summary>
    /// Wraps the entry as it is, setting no key text or display name.
    /// </summary>
    public sealed class ItemConverter : IConverter<CatalogItem, FragmentBase>
    {
        public FragmentBase Convert(CatalogItem model)
        {
            return FragmentBase.Wrap(model);
        }
    }
}
