/*
 * Reads every catalog entry from a BSON file whose root is an array, and throws
 * FileNotFoundException when the file is absent.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Storage;
using a;
using App.Messages;

namespace App.Storage
{
    public class FileEntryStore : IItemSource<StairCatalogEntry>
    {
        readonly string filePath;

        public FileEntryStore(string filePath)
        {
            this.filePath = filePath;
        }

        public IEnumerable<StairCatalogEntry> ReadEntries()
        {
            if (!File.Exists(filePath))
            {
                // The message is the two decoded pieces with the file path placed between them.
                throw new FileNotFoundException(ErrorMessages.GetMessageStart() + filePath + ErrorMessages.GetMessageEnd());
            }

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BsonDataReader reader = new BsonDataReader(stream))
                {
                    // The BSON root is read as an array so that it can be deserialized into a
                    // list.
                    reader.ReadRootValueAsArray = true;

                    JsonSerializer serializer = new StoreJsonSerializer();
                    // The list is fully built here, so the returned entries no longer depend on
                    // the disposed reader and stream.
                    return serializer.Deserialize<List<StairCatalogEntry>>(reader);
                }
            }
        }

        /// <summary>
        /// Each GetItems call reopens and rereads the file.
        /// </summary>
        IEnumerable<StairCatalogEntry> IItemSource<StairCatalogEntry>.GetItems()
        {
            return ReadEntries();
        }
    }
}
