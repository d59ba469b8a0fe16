/*
 * Runs all applicable favorite descriptors for a request as one all-or-nothing step. Accepts keeps
 * the descriptors that are not null, match the request, and have a Title not already among the
 * request's stored tags. The state writer's Select runs before any descriptor, and any failure
 * triggers Unselect and returns false. On success the applied titles are passed to SetTags, Delete
 * is called, and true is returned.
 */
using Logging;
using NLog;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using App.Text;

namespace FavoriteContracts
{
	public class FavoriteSynchronizer : IFavoriteMatcher
	{
		private readonly IEnumerable<IFavoriteDescriptor> _providers;
		private readonly IFavoriteTagStore _filter;
		private readonly IFavoriteStateWriter _logger;
		private readonly ILogger _log;

		public FavoriteSynchronizer(IEnumerable<IFavoriteDescriptor> providers, IFavoriteTagStore filter, IFavoriteStateWriter logger, ILogger log)
		{
			_providers = providers ?? Enumerable.Empty<IFavoriteDescriptor>();
			_filter = filter;
			_logger = logger;
			_log = log;
		}

		public bool Accepts(SyncRequest context)
		{
			if (context == null)
				throw new ArgumentNullException(StringPool.GetLazyString53());

			_log.Info(StringPool.GetLazyString89(), context.GetName);

			var possibleIds = _filter.GetTags(context);

			// Order is by CreatedAt, then by Title ignoring case; with equal CreatedAt, "A" runs
			// before "b".
			var providers = _providers
				.Where(it => it != null)
				.Where(it => it.Matches(context))
				.Where(ii => !possibleIds.Contains(ii.Title))
				.OrderBy(it => it.CreatedAt)
				.ThenBy(it => it.Title, StringComparer.OrdinalIgnoreCase)
				.ToArray();

			if (!providers.Any())
			{
				_log.Info(StringPool.GetLazyString90());
				return false;
			}

			_log.Info(StringPool.GetLazyString91(), providers.Length);

			var providerIds = new List<string>();

			// Select precedes the loop so that every failure path below can pair it with Unselect.
			_logger.Select(context);

			foreach (var provider in providers)
			{
				try
				{
					_log.Info(StringPool.GetLazyString92(), new object[] { provider.Title, provider.CreatedAt, provider.ItemType?.FullName ?? StringPool.GetLazyString93(), provider.ContentType?.FullName ?? StringPool.GetLazyString93() });

					// A declining descriptor counts as a failure: the throw reaches the same
					// catch, which unselects and stops the run, so later descriptors never
					// execute.
					if (!provider.Accepts(context))
					{
						_log.Info(StringPool.GetLazyString94(), provider.Title);
						throw new System.Exception();
					}

					providerIds.Add(provider.Title);
					_log.Info(StringPool.GetLazyString95(), provider.Title);
				}
				catch (Exception e)
				{
					_log.LogError(StringPool.GetLazyString96() + provider.Title + StringPool.GetLazyString97(), e);
					_logger.Unselect(context);
					_log.Info(StringPool.GetLazyString98());
					return false;
				}
			}

			// Blank titles are not recorded. If none remain, the state is still deleted, but the
			// method returns false.
			var providersOrder = providerIds
				.Where(id => !string.IsNullOrWhiteSpace(id))
				.ToArray();

			if (providersOrder.Length != 0)
			{
				try
				{
					_filter.SetTags(context, providersOrder);
					// Delete runs only after SetTags succeeds; if SetTags throws, Unselect runs
					// instead.
					_logger.Delete(context);
					_log.Info(StringPool.GetLazyString99(), providersOrder.Length);
					return true;
				}
				catch (Exception e)
				{
					_log.LogError(StringPool.GetLazyString100(), e);
					_logger.Unselect(context);
					return false;
				}
			}

			_logger.Delete(context);
			_log.Info(StringPool.GetLazyString101());
			return false;
		}
	}
}
