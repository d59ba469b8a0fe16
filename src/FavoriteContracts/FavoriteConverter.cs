/*
 * Adapts a typed filter to untyped favorite items. The non-generic Filter keeps only the
 * FavoriteItem<T0> entries, passes them to the subclass's typed Filter, and returns the results as
 * IFavoriteItem. Subclasses supply the title, creation time and matching rule.
 */
using System;
using System.Linq;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using App.Text;

namespace FavoriteContracts
{
	public abstract class FavoriteConverter<T0, T1> : IFavoriteProjector<T0, T1>, IFavoriteQuery
		where T0 : class, new()
		where T1 : class, new()
	{
		public abstract string Title { get; }

		public abstract DateTime CreatedAt { get; }

		public abstract bool Matches(SyncRequest context);

		public abstract IEnumerable<FavoriteItem<T1>> Filter(IEnumerable<FavoriteItem<T0>> source, SyncRequest context);

		public IEnumerable<IFavoriteItem> Filter(IEnumerable<IFavoriteItem> source, SyncRequest context)
		{
			if (source == null)
				throw new ArgumentNullException(StringPool.GetLazyString106());

			// Items of any other element type are dropped without notice.
			var pathItems = source
				.OfType<FavoriteItem<T0>>()
				.ToArray();

			// A null result from the typed Filter becomes an empty array, so callers never receive
			// null.
			return (this.Filter(pathItems, context)
				?? Enumerable.Empty<FavoriteItem<T1>>())
				.Cast<IFavoriteItem>()
				.ToArray();
		}
	}
}
