using CatalogEntry = a.SectionRecord;

namespace Stairs.Catalog
{
    /// <summary>
    /// A catalogue profile taken with its material, label and description:
    /// CatalogLookup and ObsoleteModelExtensions build it from an entry, the material name, a label and a text, the
    /// shape of 021's SectionModel, which it builds on.
    /// </summary>
    public class CatalogConnectorItem : Dimension
    {
        public CatalogConnectorItem(CatalogEntry entry, string materialName, string label, string description)
            : base(entry, materialName, label, description)
        {
        }
    }
}
