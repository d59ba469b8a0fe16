/*
 * Joins a loader, a converter and a saver for one pair of favorite types. Title, CreatedAt and
 * Matches come straight from the converter, while ItemType and ContentType report TData and
 * TStorage. Accepts loads every item, runs them through the converter's Filter and saves the
 * result. If the filter yields nothing, nothing is saved and false is returned.
 */
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Ui;
using System;
using System.Linq;

namespace FavoriteContracts
{
	public class FavoriteTransfer<TConverter, TData, TStorage> : IFavoriteDescriptor
		where TConverter : class, IFavoriteProjector<TData, TStorage>
		where TData : class, new()
		where TStorage : class, new()
	{
		private readonly TConverter _source;
		private readonly IFavoriteLoader<TData> _loader;
		private readonly IFavoriteSaver<TStorage> _destonation;

		public FavoriteTransfer(TConverter source, IFavoriteLoader<TData> loader, IFavoriteSaver<TStorage> destonation)
		{
			_source = source;
			_loader = loader;
			_destonation = destonation;
		}

		public string Title => _source.Title;

		public DateTime CreatedAt => _source.CreatedAt;

		public Type ItemType => typeof(TData);

		public Type ContentType => typeof(TStorage);

		public bool Matches(SyncRequest context)
		{
			return _source.Matches(context);
		}

		public bool Accepts(SyncRequest context)
		{
			var sourceData = _loader
				.Load(context)
				.ToArray();

			var destinationData = _source
				.Filter(sourceData, context)
				.ToArray();

			if (!destinationData.Any())
				return false;

			_destonation.Save(context, destinationData);
			return true;
		}
	}
}
