/*
 * Loads all favorite items of type T for a request. FavoriteRepositoryFactory builds the
 * repository from the resolver and the request's name, and the result of its GetAll is copied into
 * an array.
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
	public class FavoriteReader<T> : IFavoriteLoader<T>
		where T : class, new()
	{
		private readonly IResolver _locator;

		public FavoriteReader(IResolver locator)
		{
			_locator = locator;
		}

		public IEnumerable<FavoriteItem<T>> Load(SyncRequest context)
		{
			if (context == null)
				throw new ArgumentNullException(StringPool.GetLazyString53());

			var favoriteItems = FavoriteRepositoryFactory
				.CreateRepository<T>(_locator, context.GetName)
				.GetAll();

			return favoriteItems.ToArray();
		}
	}
}
