/*
 * Adapts a wrapped store to the favorite-source contract: Load reads its items, Save publishes a
 * new list to it, and Clear disposes it.
 */
using System.Collections.Generic;
using WELBETOR.RalreRio.Favorites.Domain;

namespace FavoriteContracts
{
	internal class FavoriteItemStore<T> : Storage.StoreWrapper<FavoriteItem<T>>, IFavoriteSource<T>
	{
		public FavoriteItemStore( Storage.IStore<FavoriteItem<T>> storage ) : base( storage )
		{
		}

		public IEnumerable<FavoriteItem<T>> Load()
		{
			return base.GetStore().GetItems();
		}

		public void Save( IEnumerable<FavoriteItem<T>> items )
		{
			base.GetStore().Publish( items );
		}

		public void Clear()
		{
			base.GetStore().Dispose();
		}
	}
}
