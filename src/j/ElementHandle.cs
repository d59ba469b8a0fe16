using System;
using App.Utilities;
using CatalogEntry = a.SectionRecord;

namespace j
{
    /// <summary>
    /// An element of the stairs (a step, a post, a spindle) as the catalogue gives it (FragmentSettings,
    /// StairConfig and AssemblyModelBuilder read its id, designation and sizes, and
    /// its profile when it is made of one; ObsoleteModelExtensions.ToParameterSet makes that profile from V(), K()
    /// and M()). The entries of 011's stair catalogue are these elements.
    /// </summary>
    public class ElementHandle
    {
        public Guid Id { get; set; }

        public string Designation { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Thickness { get; set; }

        public double Radius { get; set; }

        public double Diameter { get; set; }

        public bool IsRound { get; set; }

        public bool Rotated { get; set; }

        /// <summary>The catalogue profile the element is made of, if any.</summary>
        public CatalogEntry Profile { get; set; }

        public string Material { get; set; }

        public string Label { get; set; }

        /// <summary>The element's profile with its material, or null for an element of no profile.</summary>
        public global::Stairs.Catalog.Dimension Dimension => Profile == null ? null : this.ToParameterSet();

        public Guid GetId() => Id;

        public Guid A() => Id;

        public bool IsRotated() => Rotated;

        public double GetWidth() => Width;

        public double GetHeight() => Height;

        public CatalogEntry V() => Profile;

        public string K() => Material;

        public string M() => Label;

        public ElementHandle Clone() => (ElementHandle)MemberwiseClone();

        public ElementHandle S() => Clone();
    }
}
