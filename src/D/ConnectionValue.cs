using a;

namespace D
{
    /// <summary>
    /// A part of a connection chosen from the catalogue (a profile, bolt, stud, anchor ...): the
    /// catalogue item and the sizes the connection takes from its dimensions. Its callers read the
    /// sizes under readable names (length the height, depth the width, thickness the flange
    /// thickness, diameter and radius as given; the section's area and weight a metre as the profile
    /// search computes them; GetX() and the property read the same value) and under the
    /// letters D, d, E, e, F, f, G, which read the dimensions in the order SectionDimensions takes
    /// them (height, width, bar width, flange thickness, transition radius, flange radius, flange
    /// gradient). Sizes the catalogue does not give are 0.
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

        private Status.SectionDimensions Dimensions => Item?.Dimensions;

        /// <summary>The item's section as the profile search reads it (area and weight a metre, of steel).</summary>
        private ObjectReference Section => new ObjectReference(Item, null, null, null);

        public double Thickness => Dimensions?.FlangeThickness ?? 0;

        public double Depth => Dimensions?.Width ?? 0;

        public double Diameter => Dimensions?.Diameter ?? 0;

        public double Length => Dimensions?.Height ?? 0;

        public double Span { get; }

        public double Radius => Dimensions?.Radius ?? 0;

        public double Spacing { get; }

        public double HoleDiameter { get; }

        public double SecondaryHoleDiameter { get; }

        public double Area => Section.Area;

        public double Mass { get; }

        public double Weight => Section.Weight;

        public double Density => Section.Density;

        public double Coating { get; }

        public double Gauge { get; }

        public double GetThickness() => Thickness;

        public double GetDiameter() => Diameter;

        public double GetSpacing() => Spacing;

        public double GetHoleDiameter() => HoleDiameter;

        public double GetSecondaryHoleDiameter() => SecondaryHoleDiameter;

        public double D() => Dimensions?.Height ?? 0;

        public double d() => Dimensions?.Width ?? 0;

        public double E() => Dimensions?.BarWidth ?? 0;

        public double e() => Dimensions?.FlangeThickness ?? 0;

        public double F() => Dimensions?.FlangeTransitionRadius ?? 0;

        public double f() => Dimensions?.FlangeRadius ?? 0;

        public double G() => Dimensions?.FlangeGradient ?? 0;
    }
}
