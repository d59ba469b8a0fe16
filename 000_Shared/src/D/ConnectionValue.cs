using a;

namespace D
{
    /// <summary>
    /// A part of a connection chosen from the catalogue (a profile, bolt, stud, anchor ...): the
    /// catalogue item and the sizes the connection takes from it. Its callers read the sizes under
    /// readable names (Thickness, Diameter, HoleDiameter ...; GetX() and the property read the same
    /// value) and under the obfuscated letters D, d, e, E, F, f, G, which the rod-connection models
    /// copy into their own sizes in that order (spacing, radius, margin, then four more).
    /// </summary>
    public class ConnectionValue
    {
        public ConnectionValue(CatalogItem item)
        {
            Item = item;
        }

        /// <summary>The catalogue item the part is.</summary>
        public CatalogItem Item { get; }

        public CatalogItem A() => Item;

        public CatalogItem GetCatalogItem() => Item;

        public CatalogItem GetItem() => Item;

        public CatalogItem GetElement() => Item;

        public string GetName() => Name;

        /// <summary>The part's designation (what a part picker shows it by).</summary>
        public string a() => Item?.Description?.Abbreviation;

        /// <summary>The part's name.</summary>
        public string Name => Item?.Description?.Name;

        public double Thickness { get; set; }

        public double Depth { get; set; }

        public double Diameter { get; set; }

        public double Length { get; set; }

        public double Span { get; set; }

        public double Radius { get; set; }

        public double Spacing { get; set; }

        public double HoleDiameter { get; set; }

        public double SecondaryHoleDiameter { get; set; }

        public double Area { get; set; }

        public double Mass { get; set; }

        public double Weight { get; set; }

        public double Density { get; set; }

        public double Coating { get; set; }

        public double Gauge { get; set; }

        public double GetThickness() => Thickness;

        public double GetDiameter() => Diameter;

        public double GetSpacing() => Spacing;

        public double GetHoleDiameter() => HoleDiameter;

        public double GetSecondaryHoleDiameter() => SecondaryHoleDiameter;

        private readonly double[] sizes = new double[7];

        /// <summary>Sets the sizes read as D, d, e, E, F, f, G (in that order).</summary>
        public void SetSizes(params double[] values)
        {
            for (int i = 0; i < sizes.Length && i < values.Length; i++)
                sizes[i] = values[i];
        }

        public double D() => sizes[0];

        public double d() => sizes[1];

        public double e() => sizes[2];

        public double E() => sizes[3];

        public double F() => sizes[4];

        public double f() => sizes[5];

        public double G() => sizes[6];
    }
}
