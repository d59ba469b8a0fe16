using App.Utilities;
using D;

namespace M
{
    /// <summary>
    /// The catalogue profile of a beam a stair command picks to copy: the picked fragment's
    /// element as 057 reads a placed stringer back (OperationBuilder over the model's catalogue, then the element's
    /// parameter set); null when the fragment is not one of the catalogue's.
    /// </summary>
    internal static class StairFavorites
    {
#pragma warning disable CS0612
        public static global::Stairs.Catalog.Dimension GetProfile(c.ServiceLocator services, OperationResult result)
        {
            ElementOperation operation = OperationBuilder.Build(result?.Fragment, services.Resolve<ModelContext>(), null);
            return operation?.Data()?.ToParameterSet();
        }
#pragma warning restore CS0612
    }
}
