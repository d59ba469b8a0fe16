using System.Collections.Generic;
using ParameterDialogs;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace d
{
    /// <summary>
    /// The stairs presets with the one selected, as 009's editor and panels read and write them:
    /// 040's FavoriteEditSession under 009's names. b() is the selected one (its b() the favourite) and
    /// GetActiveItem() the same (its GetPayloadClone() a copy to edit); A(item)/Save(item) save the edits of one.
    /// </summary>
    public class FavoriteEditorContext<T> where T : class, new()
    {
        private readonly FavoriteEditSession<T> session;

        public FavoriteEditorContext(FavoriteEditSession<T> session)
        {
            this.session = session;
        }

        public FavoriteEditSession<T>.SelectedNode b() => session.b();

        public ActiveItem GetActiveItem()
        {
            var selected = session.b();
            return selected == null ? null : new ActiveItem(selected.b() as FavoriteItem<T>);
        }

        public void A(IFavoriteItem item)
        {
            if (item is FavoriteItem<T> favorite)
                session.A(favorite);
        }

        public void Save(FavoriteItem<T> item) => session.A(item);

        /// <summary>The selected favourite; GetPayloadClone() is a copy of it, to be edited and saved.</summary>
        public class ActiveItem
        {
            private readonly FavoriteItem<T> item;

            public ActiveItem(FavoriteItem<T> item)
            {
                this.item = item;
            }

            public IFavoriteItem GetPayloadClone() => item?.Clone();
        }
    }
}
