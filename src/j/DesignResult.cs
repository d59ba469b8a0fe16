using a;

namespace j
{
    /// <summary>
    /// The section of a picked rod: its catalogue item and the sizes the connection reads from the
    /// item's dimensions. The letters are the getters the models call: e the height, f the
    /// flange thickness, F the width, GetBarWidth the web (bar) width (the catalogue's channel 180 x 90 x 12
    /// gives the models' defaults 180 and 12 for e and f); GetFlangeTransitionRadius, GetFlangeRadius, J, GetRadius the further dimensions in the
    /// catalogue's order; GetAbbreviation the designation.
    /// </summary>
    public class DesignResult
    {
        public DesignResult(CatalogItem item)
        {
            Item = item;
        }

        public CatalogItem Item { get; }

        public CatalogItem V() => Item;

        public double e() => Item?.Dimensions?.Height ?? 0;

        public double f() => Item?.Dimensions?.FlangeThickness ?? 0;

        public double F() => Item?.Dimensions?.Width ?? 0;

        public double GetBarWidth() => Item?.Dimensions?.BarWidth ?? 0;

        public double GetFlangeTransitionRadius() => Item?.Dimensions?.FlangeTransitionRadius ?? 0;

        public double GetFlangeRadius() => Item?.Dimensions?.FlangeRadius ?? 0;

        public double J() => Item?.Dimensions?.FlangeGradient ?? 0;

        public double GetRadius() => Item?.Dimensions?.Radius ?? 0;

        public string GetAbbreviation() => Item?.Description?.Abbreviation ?? string.Empty;

        public double GetWidth() => F();

        /// <summary>The item's designation (name), standard, catalogue GUID and abbreviation.</summary>
        public string GetName() => Item?.Description?.Name ?? string.Empty;

        public string GetStandard() => Item?.Description?.Standard ?? string.Empty;

        public System.Guid GetGuid() => Item?.Guid ?? System.Guid.Empty;

        /// <summary>The item as a catalogue value (the fastener the bolted page hands its report for a second-list pick).</summary>
        public D.ConnectionValue ToConnectionValue() => new D.ConnectionValue(Item);

        public string c() => GetAbbreviation();

        // The sizes the builder copies into a connection fragment, as it copies a linked rod's
        // fragment variables of the same names: the rod's length, the section's sizes, and where the
        // section lies on the rod's axis (a picked rod's section sits on its axis: no offsets, no
        // rotation unless set).
        public double Length { get; set; }

        public double Thickness => f();

        public double Height => e();

        public double Width => F();

        /// <summary>The flange's width (the section's width) and its slope (the flange gradient).</summary>
        public double FlangeWidth() => F();

        public double SlopeAngle() => J();

        public double OffsetX { get; set; }

        public double OffsetY { get; set; }

        public double OffsetZ { get; set; }

        public double Rotation { get; set; }

        /// <summary>Brings a fragment made for a connection up to date (fully).</summary>
        public static void Regenerate(TFlex.Model.Model3D.Fragment3D fragment) => fragment?.Regenerate(true);

        /// <summary>The section of a catalogue item; null without one.</summary>
        public static DesignResult FromItem(CatalogItem item) => item == null ? null : new DesignResult(item);
    }
}
