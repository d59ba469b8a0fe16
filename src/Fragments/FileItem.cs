/*
 * Refers to an external file by a path that may contain macros, stored raw and resolved only when
 * read through Key. It round-trips that raw path through one XML attribute, copies the resolved
 * file's bytes into a stream, and reports the file name for export.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using TFlex.Model;
using A;
using App.Config;
using App.Model.Processing;
using Localization2;

namespace Fragments
{
    [Obfuscation(Exclude = false)]
    public class FileItem : ISerializable2
    {
        private string _relativePath;

        public string RelativePath
        {
            get { return _relativePath; }
            private set { _relativePath = value; }
        }

        public string Key
        {
            // Macros are resolved again on every read, so a change in what a macro resolves to
            // changes the file used.
            get { return PathMacros.ResolvePathMacros(RelativePath); }
        }

        public string ResolvedPath
        {
            // Stores the given text as RelativePath unchanged, without resolving it.
            set { RelativePath = value; }
        }

        public FileItem(string profilePath)
        {
            ResolvedPath = profilePath;
        }

        public FileItem()
        {
        }

        /// <summary>
        /// Does nothing; file references write nothing into the document.
        /// </summary>
        public void SaveToDocument(Document document)
        {
        }

        /// <summary>
        /// Returns null when the path attribute is missing or empty, so callers must check the
        /// result.
        /// </summary>
        public static FileItem FromXml(XmlNode node)
        {
            FileItem result = null;
            XmlAttribute xmlAttribute = node.Attributes[ResourceStrings.LookupString4351()];
            if (xmlAttribute != null && !string.IsNullOrEmpty(xmlAttribute.Value))
            {
                result = new FileItem(xmlAttribute.Value);
            }

            return result;
        }

        public XmlNode ToXml(XmlDocument document)
        {
            XmlElement xmlElement = document.CreateElement(ResourceStrings.LookupString4352());
            XmlAttribute xmlAttribute = document.CreateAttribute(ResourceStrings.LookupString4351());
            // The raw, unresolved path is written, so macros survive a save and load round trip.
            xmlAttribute.Value = RelativePath;
            xmlElement.Attributes.Append(xmlAttribute);
            return xmlElement;
        }

        public void LoadStream(Stream stream)
        {
            // Reads the file at the resolved path; a missing file makes File.OpenRead throw.
            FileStream fileStream = File.OpenRead(Key);
            fileStream.CopyTo(stream);
            fileStream.Close();
        }

        public FileInfo GetFile()
        {
            return new FileInfo(Key);
        }

        /// <summary>
        /// Only the file's name, not its directory, is exported, under a fixed label.
        /// </summary>
        public void AddExportEntries(ExportContext context)
        {
            FileInfo fileInfo = new FileInfo(Key);
            FileExportEntry entry = new FileExportEntry();
            entry.al = ResourceStrings.LookupString4353();
            entry.aM = fileInfo.Name;
            context.ag.Add(entry);
        }
    }
}
