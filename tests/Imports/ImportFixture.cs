using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using A;
using Newtonsoft.Json.Bson;
using Status;
using TFlex.Model;

namespace SteelPlugin.Tests.Imports
{
    /// <summary>
    /// A temp folder for the test's files, the built-in profile catalogue and an empty user's folder, and fragment files
    /// open in the host with the variables the import writes. AppPaths are static and partly cached (the migration log
    /// keeps the user's folder), so they are set once for the run: by the catalogue tests' static constructor.
    /// </summary>
    internal sealed class ImportFixture : IDisposable
    {
        private readonly List<Document> sources = new List<Document>();
        private readonly List<string> files = new List<string>();

        public ImportFixture()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Catalog.CatalogTests).TypeHandle);
            Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "imports-" + Guid.NewGuid().ToString("N"))).FullName;
            if (Directory.Exists(AppPaths.b))
                Directory.Delete(AppPaths.b, true);
            Directory.CreateDirectory(AppPaths.b);
        }

        public string Root { get; }

        public static SteelSection Profile(int id, string abbreviation, string path, double height, double width) =>
            new SteelSection(id, Guid.NewGuid(), path)
            {
                Description = new SectionDescription(abbreviation, abbreviation + " name", "N1", StatusCode.Code1),
                Dimensions = new SectionDimensions(height, width, 5, 8, 0, 0, 0, 0, 0),
            };

        public void WriteBuiltInCatalogue(params SteelSection[] profiles)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(AppPaths.d));
            using (var stream = File.Create(AppPaths.d))
            using (var writer = new BsonDataWriter(stream))
                new Storage.StoreJsonSerializer().Serialize(writer, profiles);
        }

        /// <summary>Writes a fragment file and opens it in the host with real variables of the given names.</summary>
        public string FragmentFile(string path, params string[] variables)
        {
            File.WriteAllText(path, string.Empty);
            files.Add(path);
            Document source = TFlex.Application.OpenDocument(path, new OpenDocumentOptions());
            foreach (string name in variables)
                source.CreateRealVariable(name, 0);
            sources.Add(source);
            return Path.GetFullPath(path);
        }

        public void Dispose()
        {
            if (Directory.Exists(AppPaths.b))
                Directory.Delete(AppPaths.b, true);
            foreach (Document source in sources)
                source.Close();
            foreach (string file in files)
                File.Delete(file);
            Directory.Delete(Root, true);
        }
    }
}
