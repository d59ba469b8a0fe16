/*
 * Stores surface parameters together with an element kind and a key name derived from that kind.
 * It serializes them as one XML element with key and kind attributes and a parameters child, and
 * FromXml reads the same attributes back. SaveToDocument pushes the parameters into the document's
 * variables. Export writes the kind twice, as a plain integer and as an ElementKind value,
 * followed by the parameters.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using TFlex.Model;
using A;
using a;
using App.Fragments;
using App.Geometry.Contracts;
using App.Model.Processing;
using Dialogs;
using Localization2;

namespace Fragments
{
    [Obfuscation(Exclude = false)]
    public class KeyedItem : ISerializable2
    {
        private SurfaceParameters _parameters;

        /// <summary>
        /// The element kind kept as an integer so it can be written to XML and parsed back from it.
        /// </summary>
        private int _kind;

        private string _key;

        public string Key
        {
            get { return _key; }
            internal set { _key = value; }
        }

        /// <summary>
        /// The key comes from the kind's name, so two items of the same kind share a key.
        /// </summary>
        public KeyedItem(ElementKind profileType, SurfaceParameters product)
        {
            _parameters = product;
            Key = FragmentBase.GetKindName(profileType);
            _kind = (int)profileType;
        }

        /// <summary>
        /// Used only by FromXml, which fills every field itself.
        /// </summary>
        private KeyedItem()
        {
        }

        public void SaveToDocument(Document document)
        {
            // Syncs the stored parameters into the document's variables.
            FragmentBase.SyncVariables(document, _parameters);
        }

        /// <summary>
        /// The first child node must be the parameters element. The key attribute must be present
        /// and non-empty, and the kind attribute must be present; otherwise null is returned.
        /// </summary>
        public static KeyedItem FromXml(XmlNode node)
        {
            KeyedItem result = null;
            XmlAttribute xmlAttribute = node.Attributes[ResourceStrings.dO()];
            XmlAttribute xmlAttribute2 = node.Attributes[ResourceStrings.LookupString4347()];
            XmlNode xmlNode = node.ChildNodes[0];
            if (xmlNode.Name == ResourceStrings.aGt() && xmlAttribute != null && !string.IsNullOrEmpty(xmlAttribute.Value) &&
                xmlAttribute2 != null)
            {
                SurfaceParameters parameters = SurfaceParameters.FromXmlNode(xmlNode);
                result = new KeyedItem();
                result.Key = xmlAttribute.Value;
                result._parameters = parameters;
                // The kind is parsed from its attribute text as an integer, matching the
                // _kind.ToString() written by ToXml.
                result._kind = XmlAttributeExtensions.ToInt(xmlAttribute2);
            }

            return result;
        }

        public XmlNode ToXml(XmlDocument document)
        {
            XmlElement xmlElement = document.CreateElement(ResourceStrings.LookupString4348());
            // The parameters become the only child, which is the first child that FromXml reads
            // back.
            XmlNode newChild = _parameters.ToXmlNode(document);
            XmlAttribute xmlAttribute = document.CreateAttribute(ResourceStrings.dO());
            XmlAttribute xmlAttribute2 = document.CreateAttribute(ResourceStrings.LookupString4347());
            xmlAttribute.Value = Key;
            xmlAttribute2.Value = _kind.ToString();
            xmlElement.Attributes.Append(xmlAttribute);
            xmlElement.Attributes.Append(xmlAttribute2);
            xmlElement.AppendChild(newChild);
            return xmlElement;
        }

        /// <summary>
        /// Does nothing, and GetFile returns null: this item has no backing file.
        /// </summary>
        public void LoadStream(Stream stream)
        {
        }

        public FileInfo GetFile()
        {
            return null;
        }

        public void AddExportEntries(ExportContext context)
        {
            ExportEntry entry = new ExportEntry();
            entry.ValueKind = ExportValueKind.Integer;
            entry.Value = _kind;
            entry.Label = ResourceStrings.LookupString4349();

            ExportEntry kindEntry = new ExportEntry();
            kindEntry.Label = ResourceStrings.LookupString4350();
            kindEntry.ValueKind = ExportValueKind.Integer;
            // The same integer is exported a second time as an enum value, under a separate label.
            kindEntry.Value = (ElementKind)_kind;

            context.ah.Add(entry);
            context.ah.Add(kindEntry);
            // Parameter entries are written after the two kind entries.
            _parameters.WriteParameters(context);
        }
    }
}
