using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Configuration
{
    /// <summary>
    /// The bolt-connection catalogue's data: the catalogue of parts and the
    /// dictionaries (e.g. the pack thicknesses the window offers), each a JSON file in the catalogue's folder named
    /// after what the caller asks for. The folder lies beside the plug-in's assembly; a test can point it elsewhere.
    /// A missing file gives an empty list.
    /// </summary>
    public class DataService
    {
        public static string Folder = Path.Combine(Path.GetDirectoryName(typeof(DataService).Assembly.Location) ?? string.Empty, nameof(DataService));

        private static readonly DataService Instance = new DataService();

        private readonly CatalogStore catalog = new CatalogStore();

        private readonly DictionaryStore dictionaries = new DictionaryStore();

        public static DataService GetInstance() => Instance;

        public CatalogStore GetCatalog() => catalog;

        public DictionaryStore GetDictionaries() => dictionaries;

        internal static T ReadFile<T>(string name) where T : class
        {
            string path = Path.Combine(Folder, name + ".json");
            if (!File.Exists(path))
                return null;
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }

        /// <summary>The catalogue's lists of entities, by name.</summary>
        public class CatalogStore
        {
            public T[] Load<T>(string name) where T : class => ReadFile<T[]>(name) ?? new T[0];
        }

        /// <summary>The catalogue's dictionaries (key and value text), by name.</summary>
        public class DictionaryStore
        {
            public Dictionary<string, string> Get(string name) => ReadFile<Dictionary<string, string>>(name) ?? new Dictionary<string, string>();
        }
    }
}
