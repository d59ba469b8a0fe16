/*
 * Adds favorite items of type T to the repository that FavoriteRepositoryFactory builds from the
 * resolver and the request's name.
 */
using WELBETOR.RalreRio.Favorites.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using App.Text;
using AppBootstrap;
using Bootstrap;


namespace FavoriteContracts
{
	public class FavoriteWriter<T> : IFavoriteSaver<T>
		where T : class, new()
	{
		private readonly IResolver _locator;

		public FavoriteWriter(IResolver locator)
		{
			_locator = locator;
		}

		public void Save(SyncRequest context, IEnumerable<FavoriteItem<T>> data)
		{
			if (context == null)
				throw new ArgumentNullException(StringPool.GetLazyString53());

			// A null collection counts as empty and null entries are dropped, so Add only receives
			// items; the repository is still created when nothing is added.
			var favoriteItens = (data ?? Enumerable.Empty<FavoriteItem<T>>())
				.Where(it => it != null)
				.ToArray();

			var favorites = FavoriteRepositoryFactory.CreateRepository<T>(_locator, context.GetName);
			foreach (var item in favoriteItens)
			{
				favorites.Add(item);
			}
		}
	}
}
