/*
 * Event arguments carrying one FavoriteItem<T>, which is stored as given (null included) and read
 * back through GetItem.
 */
using WELBETOR.RalreRio.Favorites.Domain;
using System;

namespace FavoriteContracts
{
	public class FavoriteItemEventArgs<T> : EventArgs
	{
		private readonly FavoriteItem<T> _favorite;

		public FavoriteItemEventArgs(FavoriteItem<T> favorite)
		{
			_favorite = favorite;
		}

		public FavoriteItem<T> GetItem => _favorite;
	}
}
