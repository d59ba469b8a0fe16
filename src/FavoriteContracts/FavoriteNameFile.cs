/*
 * Keeps a set of tags for each request in a text file, one tag per line, inside a folder named
 * after the request under the application's base path. GetTags reads the file into a
 * case-insensitive set, trims lines and skips blank ones. A read error is logged and gives an
 * empty set. SetTags appends non-blank tags, and a write error is logged and rethrown.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Logging;
using NLog;
using System.IO;

namespace FavoriteContracts
{
	public class FavoriteNameFile : IFavoriteTagStore
	{
		public FavoriteNameFile( ILogger logger )
		{
			this.logger = logger;
		}

		public ISet<String> GetTags( SyncRequest request )
		{
			if( request == null )
			{
				throw new ArgumentNullException( App.Text.StringPool.GetLazyString53() );
			}
			String filePath = GetTagsFilePath( request.GetName );
			try
			{
				if( !File.Exists( filePath ) )
				{
					logger.Info( App.Text.StringPool.GetLazyString83(), request.GetName );
					return new HashSet<String>( StringComparer.OrdinalIgnoreCase );
				}
				// Lines are trimmed before filtering, so " a " and "A" end up as one entry under
				// the ordinal ignore-case comparer.
				HashSet<String> tags = new HashSet<String>( (from ss in File.ReadAllLines( filePath )
				select ( ss == null ) ? null : ss.Trim() into sses
				where !String.IsNullOrWhiteSpace( sses )
				select sses).ToArray(), StringComparer.OrdinalIgnoreCase );
				logger.Info( App.Text.StringPool.GetLazyString84(), request.GetName, tags.Count );
				return tags;
			}
			catch( Exception exception )
			{
				logger.LogError(String.Format( App.Text.StringPool.GetLazyString85(), request.GetName ), exception );
				return new HashSet<String>( StringComparer.OrdinalIgnoreCase );
			}
		}

		public void SetTags( SyncRequest request, IEnumerable<String> tags )
		{
			if( request == null )
			{
				throw new ArgumentNullException( App.Text.StringPool.GetLazyString53() );
			}
			// Tags are not trimmed here; GetTags trims them when it reads them back.
			String[] array = (from s in tags ?? Enumerable.Empty<String>()
			                  where !String.IsNullOrWhiteSpace( s )
			                  select s).ToArray<String>();
			// With nothing to write, no folder or file is created.
			if( array.Length == 0 )
			{
				return;
			}
			try
			{
				// The folder has to exist first because AppendAllLines creates a missing file but
				// not its folder.
				String directory = Path.Combine( global::A.AppPaths.I, request.GetName );
				if( !Directory.Exists( directory ) )
				{
					Directory.CreateDirectory( directory );
				}
				// Appending keeps earlier tags, so repeated tags pile up in the file and only
				// merge when read into the set.
				File.AppendAllLines( GetTagsFilePath( request.GetName ), array );
				logger.Info( App.Text.StringPool.GetLazyString86(), request.GetName, array.Length );
			}
			catch( Exception exception )
			{
				logger.LogError(String.Format( App.Text.StringPool.GetLazyString87(), request.GetName ), exception );
				throw;
			}
		}

		private static String GetTagsFilePath( String name )
		{
			return Path.Combine( global::A.AppPaths.I, name, App.Text.StringPool.GetLazyString88() );
		}

		private readonly ILogger logger;
	}
}
