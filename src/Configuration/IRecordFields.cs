/*
 * Declares five parameterless accessors a record type must implement, with no setters.
 */
using i;
using j;

namespace Configuration {
    public interface IRecordFields {
        int Level();
        bool IsActive();
        CatalogItem Owner();
        BoreHoleParameters Target();
        bool IsSelected();
    }
}
