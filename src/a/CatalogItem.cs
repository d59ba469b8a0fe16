using System;
using Status;

namespace a
{
    /// <summary>
    /// A profile of the catalogue as the rod connections read it: 022's SteelSection (id, GUID, file,
    /// dimensions), described with 050's element kind (the named version of its numbered code).
    /// </summary>
    public class CatalogItem : SteelSection
    {
        public CatalogItem(int id, Guid guid, string filePath)
            : base(id, guid, filePath)
        {
        }

        /// <summary>The profile's designation, name, standard and kind.</summary>
        public new ItemDescription Description { get; set; }
    }
}
