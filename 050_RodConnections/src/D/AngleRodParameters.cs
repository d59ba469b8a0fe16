using a;

namespace D
{
    /// <summary>
    /// A rod profile chosen from the catalogue as a part of a connection (an angle, a plate's rod):
    /// the chosen item, with the sizes read from its dimensions (length the height, depth the width,
    /// thickness the flange thickness, diameter and radius as given), and the schemes it may carry.
    /// </summary>
    public class AngleRodParameters : ConnectionValue
    {
        public AngleRodParameters(CatalogItem primaryScheme, CatalogItem secondaryScheme, CatalogItem itemScheme, string undefined)
            : base(primaryScheme)
        {
            SecondaryScheme = secondaryScheme;
            ItemScheme = itemScheme;
            Undefined = undefined;
            var dimensions = primaryScheme?.Dimensions;
            if (dimensions == null)
                return;
            Length = dimensions.Height;
            Depth = dimensions.Width;
            Thickness = dimensions.FlangeThickness;
            Diameter = dimensions.Diameter;
            Radius = dimensions.Radius;
        }

        public CatalogItem SecondaryScheme { get; }

        public CatalogItem ItemScheme { get; }

        /// <summary>The text shown when no item is chosen.</summary>
        public string Undefined { get; }
    }
}
