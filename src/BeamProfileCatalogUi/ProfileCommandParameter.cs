namespace BeamProfileCatalogUi
{
    /// <summary>
    /// The parameter of the catalogue's favourite command: the row it acts on and the favourite state asked for.
    /// </summary>
    public class ProfileCommandParameter
    {
        private readonly object item;
        private readonly bool isFavorite;

        public ProfileCommandParameter(object item, bool isFavorite)
        {
            this.item = item;
            this.isFavorite = isFavorite;
        }

        /// <summary>The row the command acts on.</summary>
        public object GetItem()
        {
            return item;
        }

        /// <summary>The favourite state asked for.</summary>
        public bool IsFavorite()
        {
            return isFavorite;
        }
    }
}
