/*
 * Enumerations for rod connection geometry and finishing, several with German DescriptionAttribute
 * texts, two index enums whose numbering skips a range, and a search contract whose FindFirst
 * takes a CatalogItem predicate and returns one CatalogItem.
 */
using CatalogItem = a.CatalogItem;
namespace RodConnections {


    public enum UnitSystem {
        Metric,
        Imperial,
    }

    public interface IFinder {
        CatalogItem FindFirst(global::System.Func<CatalogItem, bool> predicate);
    }

    public enum AxisDirection {
        Horizontal,
        Vertical,
    }

    public enum CompassPoint {
        NorthWest,
        NorthEast,
        SouthWest,
        SouthEast,
    }

    public enum SheetShape {
        [global::System.ComponentModel.DescriptionAttribute("Vollblech")]
        FullSheet,
        [global::System.ComponentModel.DescriptionAttribute("Teilblech")]
        PartialSheet,
        [global::System.ComponentModel.DescriptionAttribute("Dreieck")]
        Triangle,
    }

    public enum RepeatMode {
        None,
        Single,
        Double,
    }

    /// <summary>
    /// Tier8 is 8 and each following member adds one up to Tier15 = 15, then Tier20 restarts at 20
    /// so Tier23 = 23; 16 to 19 have no name, and default(TierIndex) is 0, also unnamed.
    /// </summary>
    public enum TierIndex {
        Tier8 = 8,
        Tier9,
        Tier10,
        Tier11,
        Tier12,
        Tier13,
        Tier14,
        Tier15,
        Tier20 = 20,
        Tier21,
        Tier22,
        Tier23,
    }

    public enum HoleShape {
        [global::System.ComponentModel.DescriptionAttribute("Rundloch")]
        RoundHole,
        [global::System.ComponentModel.DescriptionAttribute("Langloch horizontal")]
        HorizontalSlot,
        [global::System.ComponentModel.DescriptionAttribute("Langloch vertikal")]
        VerticalSlot,
        [global::System.ComponentModel.DescriptionAttribute("Bannanenloch")]
        BananaHole,
    }

    public enum FlipMode {
        Normal,
        Mirrored,
    }

    /// <summary>
    /// Plain alone carries no DescriptionAttribute.
    /// </summary>
    public enum EdgeTreatment {
        [global::System.ComponentModel.DescriptionAttribute("Fase")]
        Chamfer,
        [global::System.ComponentModel.DescriptionAttribute("gebohrt")]
        Drilled,
        [global::System.ComponentModel.DescriptionAttribute("gerundet")]
        Rounded,
        // RodViewModel's name for an edge left as cut.
        Plain,
    }

    public enum Finish {
        Raw,
        Polished,
        Coated,
        Anodized,
    }

    public enum Pattern {
        [global::System.ComponentModel.DescriptionAttribute("Linear")]
        Linear,
        [global::System.ComponentModel.DescriptionAttribute("Zirkular")]
        Circular,
    }

    /// <summary>
    /// Bay0 to Bay7 take 0 to 7 implicitly, then Bay16 resets the count so Bay19 = 19; 8 to 15 are
    /// unnamed, and Bay0 is the default value.
    /// </summary>
    public enum BayIndex {
        Bay0,
        Bay1,
        Bay2,
        Bay3,
        Bay4,
        Bay5,
        Bay6,
        Bay7,
        Bay16 = 16,
        Bay17,
        Bay18,
        Bay19,
    }
}
