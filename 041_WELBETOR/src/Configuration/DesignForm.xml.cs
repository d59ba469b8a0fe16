using i;
using j;

namespace Configuration {
    /// <summary>
    /// Editable fields of one configuration record; carries no behaviour of its own.
    /// </summary>
    public interface IRecordFields {
        int Level { get; set; }
        bool IsActive { get; set; }
        CatalogItem Owner { get; set; }
        BoreHoleParameters Target { get; set; }
    }
}
