using System.Collections.Generic;

namespace Configuration
{
    /// <summary>
    /// One part of the bolt-connection catalogue (a bolt, screw, stud, washer or nut), as the configuration window
    /// lists it in its folder tree and the connector rows show it: its name and folder in the catalogue, its family
    /// and product type, its strength class, the library document it is inserted from, the pack thicknesses it is
    /// made for, the lengths it comes in and its own height along the bolt (a washer's thickness, a nut's height).
    /// The catalogue reads it from its file (DataService).
    /// </summary>
    public class CatalogItem
    {
        public string Name { get; set; }

        public string Folder { get; set; }

        public string Designation { get; set; }

        public string StrengthClass { get; set; }

        public ConnectorFamilyType FamilyType { get; set; }

        public ProductType ProductType { get; set; }

        public string DocumentPath { get; set; }

        public List<double> Thicknesses { get; set; } = new List<double>();

        public List<double> Lengths { get; set; } = new List<double>();

        public double Height { get; set; }

        public string GetName() => Name;

        public string GetFolder() => Folder;

        /// <summary>The part's designation as its row shows it; the name where the catalogue gives none.</summary>
        public string GetDesignation() => string.IsNullOrEmpty(Designation) ? Name : Designation;

        public string GetStrengthClass() => StrengthClass;

        public void SetStrengthClass(string value) => StrengthClass = value;

        public ConnectorFamilyType GetFamilyType() => FamilyType;

        public ProductType GetProductType() => ProductType;

        public string GetDocumentPath() => DocumentPath;

        /// <summary>The window's name for the library document.</summary>
        public string GetFilePath() => DocumentPath;

        public List<double> GetThicknesses() => Thicknesses;

        public List<double> GetLengths() => Lengths;

        public double GetHeight() => Height;

        public CatalogItem Clone() => (CatalogItem)MemberwiseClone();
    }
}
