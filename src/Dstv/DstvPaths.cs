using System.IO;
using App.ReportEngine;
using TFlex.Model;

namespace Dstv
{
    /// <summary>
    /// Names of the DSTV files: one a part, in the export folder, named by the document's title (the prefix) and the
    /// part's name, with the extension of the format (.nc1 for the text formats, .xml for the XML ones).
    /// </summary>
    public static class DstvPaths
    {
        public static string GetProjectName(Document document) => document?.Title ?? string.Empty;

        public static string GetFilePrefix(Document document)
        {
            string title = GetProjectName(document);
            return string.IsNullOrEmpty(title) ? string.Empty : title + "_";
        }

        public static string GetExtension(ExportFormat format) =>
            format == ExportFormat.DstvXml || format == ExportFormat.DstvXmlExtended ? ".xml" : ".nc1";

        public static string GetFilePath(string folder, string prefix, string partName, ExportFormat format)
        {
            string name = (prefix ?? string.Empty) + (partName ?? string.Empty);
            foreach (char bad in Path.GetInvalidFileNameChars())
                name = name.Replace(bad, '_');
            return Path.Combine(folder ?? string.Empty, name + GetExtension(format));
        }
    }
}
