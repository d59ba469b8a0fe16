using a;

namespace D
{
    /// <summary>
    /// A rod profile chosen from the catalogue as a part of a connection (an angle, a plate's rod):
    /// the chosen item (its sizes read from its dimensions, as every connection value's), and the
    /// schemes it may carry.
    /// </summary>
    public class AngleRodParameters : ConnectionValue
    {
        public AngleRodParameters(CatalogItem primaryScheme, CatalogItem secondaryScheme, CatalogItem itemScheme, string undefined)
            : base(primaryScheme)
        {
            SecondaryScheme = secondaryScheme;
            ItemScheme = itemScheme;
            Undefined = undefined;
        }

        public CatalogItem SecondaryScheme { get; }

        public CatalogItem ItemScheme { get; }

        /// <summary>The text shown when no item is chosen.</summary>
        public string Undefined { get; }
    }
}
