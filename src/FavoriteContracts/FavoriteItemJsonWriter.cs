/*
 * Saves favorite items as JSON to a file in a named folder under the application's base path each
 * time the observed list changes. Standard items are filtered out and the file is overwritten on
 * every call. A one-slot semaphore makes concurrent OnChanged calls write one at a time, and
 * errors are logged instead of propagated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WELBETOR.RalreRio.Favorites.Domain;
using Newtonsoft.Json;
using NLog;
using System.Threading;
using System.Diagnostics;
using Logging;

namespace FavoriteContracts
{
	internal class FavoriteItemJsonWriter<T> : IFavoriteFileWriter<T>, Storage.IListObserver<FavoriteItem<T>>
	{
		public FavoriteItemJsonWriter( ILogger logger, String folderName )
		{
			this.logger = logger;
			this.folderName = folderName;
		}

		public void OnChanged( IEnumerable<FavoriteItem<T>> items )
		{
			try
			{
				this.logger.Info( App.Text.StringPool.GetLazyString44() );
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Start();
				// The lock is taken before the folder check so that two writers cannot create the
				// folder or truncate the file at the same time.
				this.semaphore.WaitOne();
				String directory = Path.Combine( global::A.AppPaths.I, this.folderName );
				if( !Directory.Exists( directory ) )
				{
					this.logger.Debug( App.Text.StringPool.GetLazyString45() + directory );
					Directory.CreateDirectory( directory );
					this.logger.Debug( App.Text.StringPool.GetLazyString46() + directory );
				}
				String filePath = Path.Combine( directory, App.Text.StringPool.GetLazyString47() );
				// Only non-standard items are saved: five items with two standard ones write
				// three.
				FavoriteItem<T>[] array = ( from fi in items
				                            where !fi.IsStandard
				                            select fi ).ToArray();
				// FileMode.Create truncates an existing file, and FileShare.None keeps readers out
				// while it is written.
				using( FileStream fileStream = new FileStream( filePath, FileMode.Create, FileAccess.Write, FileShare.None ) )
				{
					using( StreamWriter streamWriter = new StreamWriter( fileStream ) )
					{
						using( JsonTextWriter jsonTextWriter = new JsonTextWriter( streamWriter ) )
						{
							new Storage.StoreJsonSerializer().Serialize( jsonTextWriter, array );
						}
					}
				}
				stopwatch.Stop();
				this.logger.Info( App.Text.StringPool.GetLazyString48(), stopwatch.Elapsed );
			}
			catch( Exception exception )
			{
				// Logging here instead of rethrowing keeps a failed save from surfacing to whoever
				// raised the change.
				this.logger.LogError( App.Text.StringPool.GetLazyString49(), exception );
			}
			finally
			{
				this.semaphore.Release();
			}
		}

		private readonly ILogger logger;

		private readonly String folderName;

		/// <summary>
		/// An initial and maximum count of one makes this a mutual-exclusion lock, which, unlike
		/// Monitor, has no thread affinity.
		/// </summary>
		private readonly Semaphore semaphore = new Semaphore( 1, 1 );
	}
}
