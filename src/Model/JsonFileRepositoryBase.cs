/*
 * Loads a whole list of entities from a BSON file given at construction and exposes it as a
 * Storage.IItemSource<T0>. Every read logs a start message, checks that the file exists,
 * deserializes the entire file and logs completion. Nothing is cached, so each call sees the
 * file's current content.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using JetBrains.Annotations;
using Newtonsoft.Json.Bson;
using NLog;
using Strings;

namespace Model
{
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal abstract class JsonFileRepositoryBase<T0> : Storage.IItemSource<T0>
    {
        [ NotNull ]
        private readonly ILogger logger;

        [ NotNull ]
        private readonly String path;

        protected JsonFileRepositoryBase(
            [ NotNull ] ILogger logger,
            [ NotNull ] String  path )
        {
            this.logger = logger;
            this.path   = path;
        }

        [ NotNull ]
        [ ItemNotNull ]
        public IEnumerable<T0> ReadItems()
        {
            logger.Info( LocalizedStrings.GetLoadStartedMessage() );
            // A missing file fails with a FileNotFoundException whose message puts the path
            // between two LocalizedStrings parts. In that case the completion message is not
            // logged.
            if( !File.Exists( path ) )
            {
                throw new FileNotFoundException( LocalizedStrings.GetFileNotFoundPrefix() + path + LocalizedStrings.GetFileNotFoundSuffix() );
            }

            // The file is opened read-only while other readers are allowed. Both streams are
            // disposed before the caller receives the list, which is fully built by then.
            using( var file = new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.Read ) )
            {
                using( var reader = new BsonDataReader( file ) )
                {
                    // The file's root value is an array of entities, so the reader must be told to
                    // read the root as an array rather than as a document.
                    reader.ReadRootValueAsArray = true;

                    var serializer = new Storage.StoreJsonSerializer();
                    var list       = serializer.Deserialize<List<T0>>( reader );

                    logger.Info( LocalizedStrings.GetLoadCompletedMessage() );
                    return list;
                }
            }
        }

        /// <summary>
        /// Explicit interface member, so consumers of IItemSource get the same fresh read as
        /// ReadItems.
        /// </summary>
        IEnumerable<T0> Storage.IItemSource<T0>.GetItems()
        {
            return ReadItems();
        }
    }
}
