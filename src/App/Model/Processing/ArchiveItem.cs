/*
 * Pairs an exportable file link with the path it is stored under inside an archive, and converts
 * that pair to and from an XML element. The path is written as an attribute, and the content's own
 * XML is nested as a child element. FromXmlNode returns null unless both a non-empty path and a
 * file-link child node are present.
 */
using System.Xml;
using Fragments;
using Localization2;

namespace App.Model.Processing
{
    public class ArchiveItem
    {
        public const string ItemTag = "rodarchiveitem";

        private IExportable content;

        private string path;

        public IExportable GetContent()
        {
            return content;
        }

        private void SetContent(IExportable value)
        {
            content = value;
        }

        public string GetPath()
        {
            return path;
        }

        private void SetPath(string value)
        {
            path = value;
        }

        public ArchiveItem(IExportable rod, string path)
        {
            this.SetContent(rod);
            this.SetPath(path);
        }

        public XmlNode ToXmlNode(XmlDocument xmlDocument)
        {
            XmlElement archive = xmlDocument.CreateElement(ResourceStrings.ArchiveItemNodeName());
            XmlAttribute relatFilePath = xmlDocument.CreateAttribute(ResourceStrings.RelativePathAttributeName());
            relatFilePath.Value = this.GetPath();

            // The content serializes itself into the same document, so its node can be appended as
            // this element's child.
            XmlNode rodNod = this.GetContent().ToXmlNode(xmlDocument);

            archive.Attributes.Append(relatFilePath);
            archive.AppendChild(rodNod);

            return archive;
        }

        public static ArchiveItem FromXmlNode(XmlNode node)
        {
            ArchiveItem item = null;

            // A missing path attribute leaves this resource default in place. The item is then
            // built only if that default is non-empty.
            string path = ResourceStrings.CachedText004();

            IExportable rod = null;

            XmlAttribute relatPath = node.Attributes[ResourceStrings.RelativePathAttributeName()];
            if (relatPath != null)
            {
                path = relatPath.Value;
            }

            foreach (XmlNode xNode in node.ChildNodes)
            {
                // Only the first child with the file-link node name is read, and other children
                // are ignored.
                if (xNode.Name == ResourceStrings.RodFileLinkNodeName())
                {
                    rod = RodFileLink.FromXmlNode(xNode);
                    break;
                }
            }

            if (!string.IsNullOrEmpty(path) && rod != null)
            {
                item = new ArchiveItem(rod, path);
            }
            return item;
        }
    }
}
