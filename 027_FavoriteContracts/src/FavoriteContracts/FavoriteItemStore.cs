using System.Collections.Generic;
using WELBETOR.RalreRio.Favorites.Domain;

namespace FavoriteContracts
{
	/// <summary>
	/// Thin adapter that forwards IFavoriteSource calls to the wrapped storage passed to the base
	/// constructor.
	/// </summary>
	internal class FavoriteItemStore<T> : global::A.l<FavoriteItem<T>>, IFavoriteSource<T>
	{
		public FavoriteItemStore( global::A.L<FavoriteItem<T>> storage ) : base( storage )
		{
		}

		public IEnumerable<FavoriteItem<T>> Load()
		{
			return base.A().A();
		}

		public void Save( IEnumerable<FavoriteItem<T>> items )
		{
			base.A().B( items );
		}

		public void Clear()
		{
			base.A().a();
		}
	}
}
