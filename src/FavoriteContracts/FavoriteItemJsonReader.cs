/*
 * Loads favorite items from a JSON file in a named folder under the application's base path. It
 * returns an empty sequence when the folder or the file is missing. A missing folder is created
 * first, so a later save finds it in place. FavoriteItemJsonWriter uses the same file-name entry,
 * so both classes work on one file per folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WELBETOR.RalreRio.Favorites.Domain;
using Newtonsoft.Json;
using NLog;

namespace FavoriteContracts
{
	internal class FavoriteItemJsonReader<T> : IFavoriteFileReader<T>, Storage.IItemSource<FavoriteItem<T>>
	{
		private readonly String folderName;
		private readonly ILogger logger;

		public FavoriteItemJsonReader( ILogger logger, String folderName )
		{
			this.logger = logger;
			this.folderName = folderName;
		}

		public IEnumerable<FavoriteItem<T>> GetItems()
		{
			this.logger.Debug( App.Text.StringPool.GetLazyString50() );
			String directory = Path.Combine( global::A.AppPaths.I, this.folderName );
			// When the folder is missing, the file check is skipped, the folder is created, and an
			// empty result is returned.
			if( Directory.Exists( directory ) )
			{
				String filePath = Path.Combine( directory, App.Text.StringPool.GetLazyString47() );
				if( File.Exists( filePath ) )
				{
					using( FileStream fileStream = new FileStream( filePath, FileMode.Open, FileAccess.Read, FileShare.Read ) )
					{
						using( StreamReader streamReader = new StreamReader( fileStream ) )
						{
							using( JsonTextReader jsonTextReader = new JsonTextReader( streamReader ) )
							{
								// The whole list is built before the streams are disposed, so the
								// returned results stay usable after the using blocks close.
								List<FavoriteItem<T>> results = new Storage.StoreJsonSerializer().Deserialize<List<FavoriteItem<T>>>( jsonTextReader );
								this.logger.Debug( App.Text.StringPool.GetLazyString51() );
								return results;
							}
						}
					}
				}
				// The folder exists but the file does not: log the path and return empty without
				// creating the file.
				this.logger.Debug( App.Text.StringPool.GetLazyString52() + filePath );
				return Array.Empty<FavoriteItem<T>>();
			}
			Directory.CreateDirectory( directory );
			return Array.Empty<FavoriteItem<T>>();
		}
	}
}
