using System;
using System.IO;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// A post template document opened for reading while the handle lives (the posts settings dialog reads a template's
    /// variables through it): GetPath() is the template's path to open; disposing closes the document of that path that was
    /// opened meanwhile (one already open before is left open).
    /// </summary>
    internal sealed class DocumentHandle : IDisposable
    {
        private readonly string path;
        private readonly bool wasOpen;

        public DocumentHandle(string path)
        {
            this.path = path;
            wasOpen = Find() != null;
        }

        public string GetPath() => path;

        public void Dispose()
        {
            if (!wasOpen)
                Find()?.Close();
        }

        private Document Find()
        {
            if (string.IsNullOrEmpty(path))
                return null;
            string full = Path.GetFullPath(path);
            foreach (Document document in TFlex.Application.Documents)
                if (string.Equals(document.FileName, full, StringComparison.OrdinalIgnoreCase))
                    return document;
            return null;
        }
    }
}
