using System;
using System.IO;

namespace Configuration
{
    /// <summary>
    /// A catalogue part's library document (its callers open the path it gives and
    /// close the document themselves): a path the catalogue gives relative to its folder is made full there.
    /// </summary>
    public sealed class DocumentReference : IDisposable
    {
        private readonly string path;

        public DocumentReference(string documentPath)
        {
            path = string.IsNullOrEmpty(documentPath) || Path.IsPathRooted(documentPath)
                ? documentPath
                : Path.Combine(DataService.Folder, documentPath);
        }

        public string GetPath() => path;

        public string GetLibraryPath() => path;

        public void Dispose()
        {
        }
    }
}
