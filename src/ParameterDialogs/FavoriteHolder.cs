using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace ParameterDialogs
{
    /// <summary>
    /// The railing page's favourites with the one selected (its prototype), over 040's FavoriteEditSession: GetPrototype()
    /// the selected one (null when none is), its GetFavoriteItem() the favourite; UpdateFavoriteItem(item) saves the
    /// edits of one in the store.
    /// </summary>
    public class FavoriteHolder<T> where T : class, new()
    {
        private readonly FavoriteEditSession<T> session;

        public FavoriteHolder(FavoriteEditSession<T> session) => this.session = session;

        public Prototype GetPrototype()
        {
            FavoriteEditSession<T>.SelectedNode selected = session.b();
            return selected == null ? null : new Prototype(selected.b());
        }

        public void UpdateFavoriteItem(FavoriteItem<T> item) => session.A(item);

        /// <summary>A selected favourite.</summary>
        public class Prototype
        {
            private readonly IFavoriteItem item;

            public Prototype(IFavoriteItem item) => this.item = item;

            public IFavoriteItem GetFavoriteItem() => item;
        }
    }
}
