/*
 * Describes a rod or profile by an identity, three descriptive texts, two numeric values and a
 * content object that is either a file reference or keyed surface parameters. The public
 * constructor copies all of these from a fragment, and FromXmlNode builds an instance through the
 * private constructor instead. ToXmlNode writes an element that FromXmlNode reads back by the same
 * resource-supplied names, and it returns null for incomplete nodes. GetFileInfo turns the same
 * data into an export context and lets the content object add its own entries. All fields change
 * only through the protected setters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using A;
using a;
using App.Fragments;
using App.Geometry.Contracts;
using App.Model.Processing;
using Dialogs;
using Localization2;

namespace Fragments
{
    /// <summary>
    /// A rod or profile descriptor. Its content is either a linked file or keyed surface
    /// parameters.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public class RodFileLink : IExportable
    {
        public const string TypedLinkTag = "customtypedrodfilelink";
        public const string UntypedLinkTag = "customuntypedrodfilelink";
        public const string ShortDescriptionTag = "shortdescription";
        public const string LongDescriptionTag = "longdescription";
        public const string NormTag = "norm";

        public const string GuidTag = "guid";

        private Guid id;
        private string shortDescription;
        private string longDescription;
        private string norm;
        /// <summary>
        /// Content object, either a FileItem or a KeyedItem here; it stays null when the fragment's
        /// owner is Undefined.
        /// </summary>
        private ISerializable2 param;
        private double xValue;
        private double yValue;

        public Guid GetGuid()
        {
            return id;
        }

        protected void SetGuid(Guid value)
        {
            id = value;
        }

        /// <summary>
        /// Returns the short description.
        /// </summary>
        public string GetName()
        {
            return shortDescription;
        }

        protected void SetShortDescription(string value)
        {
            shortDescription = value;
        }

        /// <summary>
        /// Returns the long description.
        /// </summary>
        public string GetLabel()
        {
            return longDescription;
        }

        protected void SetLongDescription(string value)
        {
            longDescription = value;
        }

        /// <summary>
        /// Returns the norm text.
        /// </summary>
        public string GetTitle()
        {
            return norm;
        }

        protected void SetNorm(string value)
        {
            norm = value;
        }

        public ISerializable2 GetFormat()
        {
            return param;
        }

        protected void SetContent(ISerializable2 value)
        {
            param = value;
        }

        /// <summary>
        /// Returns the x value, which the constructor takes from the fragment's width.
        /// </summary>
        public double GetScale()
        {
            return xValue;
        }

        protected void SetXValue(double value)
        {
            xValue = value;
        }

        /// <summary>
        /// Returns the y value, which the constructor takes from the fragment's height.
        /// </summary>
        public double GetZoom()
        {
            return yValue;
        }

        protected void SetYValue(double value)
        {
            yValue = value;
        }

        /// <summary>
        /// An owner of None leaves the content null. ToXmlNode and GetFileInfo then fail on
        /// GetFormat(), and FromXmlNode rejects such a node.
        /// </summary>
        public RodFileLink(FragmentBase param)
        {
            this.SetGuid(param.GetGuid());
            this.SetShortDescription(param.GetCategory());
            this.SetLongDescription(param.GetType());
            this.SetNorm(param.GetTitle());
            // Width is stored as the x value and height as the y value.
            this.SetXValue(param.GetWidth());
            this.SetYValue(param.GetHeight());

            if (param.GetOwner() != ElementKind.Undefined)
            {
                // A file link keeps only the layer name as the file reference, and the early
                // return skips building surface parameters.
                if (param.GetOwner() == ElementKind.LinkToFile)
                {
                    this.SetContent(new FileItem(param.GetLayerName()));
                    return;
                }

                // Every other defined owner kind becomes a keyed item, keyed by that kind and
                // carrying parameters built from the same fragment.
                SurfaceParameters parameters = new SurfaceParameters(param);
                this.SetContent(new KeyedItem(param.GetOwner(), parameters));
            }
        }
        
        /// <summary>
        /// Used only by FromXmlNode, which fills the fields through the setters after validating
        /// the node.
        /// </summary>
        private RodFileLink() { }

        public XmlNode ToXmlNode(XmlDocument xmlDocument)
        {
            XmlElement xElem = xmlDocument.CreateElement(ResourceStrings.RodFileLinkNodeName());

            XmlAttribute xmlAttributeId = xmlDocument.CreateAttribute(ResourceStrings.LookupString4354());
            // Despite the local names, the height variable holds the x value and the width
            // variable holds the y value. FromXmlNode reads them back by the same attribute names,
            // so the pairing round-trips.
            XmlAttribute xmlAttributeHeight = xmlDocument.CreateAttribute(ResourceStrings.XValueAttributeName());
            XmlAttribute xmlAttributeWidth = xmlDocument.CreateAttribute(ResourceStrings.YValueAttributeName());
            XmlNode xmlNodeShortDesc = xmlDocument.CreateElement(ResourceStrings.LookupString4355());
            XmlNode xmlNodeLongDesc = xmlDocument.CreateElement(ResourceStrings.LookupString4356());
            XmlNode xmlNodeNorm = xmlDocument.CreateElement(ResourceStrings.NormNodeName());

            // The content is serialized first but appended last. It becomes the fourth child,
            // after the three description elements.
            XmlNode xmlNodeParam = this.GetFormat().ToXml(xmlDocument);

            // The default Guid format, which the Guid string constructor in FromXmlNode parses
            // back.
            xmlAttributeId.Value = this.GetGuid().ToString();

            xmlNodeShortDesc.InnerText = this.GetName();
            xmlNodeLongDesc.InnerText = this.GetLabel();
            xmlNodeNorm.InnerText = this.GetTitle();
            // A fixed culture keeps the decimal separator independent of the user's locale, so
            // files read back the same on any machine.
            xmlAttributeHeight.Value = this.GetScale().ToString(new CultureInfo(ResourceStrings.CultureName()));
            xmlAttributeWidth.Value = this.GetZoom().ToString(new CultureInfo(ResourceStrings.CultureName()));

            // FromXmlNode looks up attributes and children by name, so this order is not needed
            // for reading back.
            xElem.Attributes.Append(xmlAttributeId);
            xElem.Attributes.Append(xmlAttributeHeight);
            xElem.Attributes.Append(xmlAttributeWidth);
            xElem.AppendChild(xmlNodeShortDesc);
            xElem.AppendChild(xmlNodeLongDesc);
            xElem.AppendChild(xmlNodeNorm);
            xElem.AppendChild(xmlNodeParam);

            return xElem;
        }

        /// <summary>
        /// Returns null unless the node has a non-empty Guid, a short description and parameter
        /// content. A malformed Guid throws FormatException here.
        /// </summary>
        public static RodFileLink FromXmlNode(XmlNode node)
        {
            ISerializable2 param = null;

            // Each text keeps this resource default when its child element is absent.
            string shortDesc = ResourceStrings.CachedText004();
            string longDesc = ResourceStrings.CachedText004();
            string norm = ResourceStrings.CachedText004();
            Guid id = Guid.Empty;
            double height = 0d;
            double width = 0d;

            RodFileLink link = null;

            // If more than one content child is present, the last one wins.
            foreach (XmlNode xNode in node.ChildNodes)
            {
                // Names are compared with XmlNode.Name, which includes any namespace prefix, so a
                // prefixed element would not match.
                if (xNode.Name == ResourceStrings.LookupString4348())
                {
                    param = KeyedItem.FromXml(xNode);
                }
                else if (xNode.Name == ResourceStrings.LookupString4352())
                {
                    param = FileItem.FromXml(xNode);
                }
                else if (xNode.Name == ResourceStrings.LookupString4355())
                {
                    shortDesc = xNode.InnerText;
                }
                else if (xNode.Name == ResourceStrings.LookupString4356())
                {
                    longDesc = xNode.InnerText;
                }
                else if (xNode.Name == ResourceStrings.NormNodeName())
                {
                    norm = xNode.InnerText;
                }
            }

            // The attribute indexer yields null for a missing attribute, and the checks below
            // handle that case.
            XmlAttribute xmlAttrId = node.Attributes[ResourceStrings.LookupString4354()];
            XmlAttribute xmlAttrHeight = node.Attributes[ResourceStrings.XValueAttributeName()];
            XmlAttribute xmlAttrWidth = node.Attributes[ResourceStrings.YValueAttributeName()];

            if (xmlAttrId != null && !string.IsNullOrEmpty(xmlAttrId.Value))
            {
                id = new Guid(xmlAttrId.Value);
            }
            // A missing or empty x or y attribute leaves the value at 0 rather than failing.
            if (xmlAttrHeight != null && !string.IsNullOrEmpty(xmlAttrHeight.Value))
            {
                height = XmlAttributeExtensions.ToDouble(xmlAttrHeight);
            }
            if (xmlAttrWidth != null && !string.IsNullOrEmpty(xmlAttrWidth.Value))
            {
                width = XmlAttributeExtensions.ToDouble(xmlAttrWidth);
            }

            // For example, a node with a Guid and a short description but no keyed or file child
            // returns null.
            if (id != Guid.Empty && !string.IsNullOrEmpty(shortDesc) && param != null)
            {
                link = new RodFileLink();
                link.SetShortDescription(shortDesc);
                link.SetContent(param);
                link.SetGuid(id);
                link.SetLongDescription(longDesc);
                link.SetNorm(norm);
                // The local named height holds the x attribute, so it goes back into the x value,
                // matching ToXmlNode.
                link.SetXValue(height);
                link.SetYValue(width);
            }
            return link;
        }

        /// <summary>
        /// Builds export data with fixed type entries and the descriptive texts. Content-specific
        /// entries come from the format.
        /// </summary>
        public ExportContext GetFileInfo()
        {
            ExportContext context = new ExportContext();

            // Uses the same Guid string form that ToXmlNode writes.
            context.Id = this.GetGuid().ToString();
            context.Kind = Dimensions.Variable;
            context.Name = ResourceStrings.LookupString4357();

            // The lists are created here so that AddExportEntries can append to them.
            context.Entries = new List<ExportEntry>();
            context.Parameters = new List<FileExportEntry>();
            context.Values = new List<ItemValue>();

            // Parameters are added in a fixed order of type, short description, long description,
            // norm and an extra fixed entry, and the format's entries follow them.
            FileExportEntry p_type = new FileExportEntry();
            p_type.Name = ResourceStrings.TypeParameterName();
            p_type.Value = ResourceStrings.TypeParameterValue();
            context.Parameters.Add(p_type);

            FileExportEntry p_shortDesc = new FileExportEntry();
            p_shortDesc.Name = ResourceStrings.ShortDescriptionParameterName();
            p_shortDesc.Value = this.GetName();
            context.Parameters.Add(p_shortDesc);

            FileExportEntry p_longDesc = new FileExportEntry();
            p_longDesc.Name = ResourceStrings.LongDescriptionParameterName();
            p_longDesc.Value = this.GetLabel();
            context.Parameters.Add(p_longDesc);

            FileExportEntry p_NormativeDocument = new FileExportEntry();
            p_NormativeDocument.Name = ResourceStrings.NormParameterName();
            p_NormativeDocument.Value = this.GetTitle();
            context.Parameters.Add(p_NormativeDocument);

            FileExportEntry p_extra = new FileExportEntry();
            p_extra.Name = ResourceStrings.LookupString4358();
            p_extra.Value = ResourceStrings.LookupString4359();
            context.Parameters.Add(p_extra);

            // This must run before the count check below, because the content object may add its
            // own values to the context.
            this.GetFormat().AddExportEntries(context);

            // Falls back to the stored values only if the format added none: index 0 gets the y
            // value and index 1 gets the x value, and they are added in index order.
            if (context.Values.Count == 0)
            {
                // For example, a width of 2.5 and a height of 4 give Values of {Index 0, 4} then
                // {Index 1, 2.5}.
                ItemValue p_x = new ItemValue();
                p_x.Index = 1;
                p_x.Value = this.GetScale();

                ItemValue p_y = new ItemValue();
                p_y.Index = 0;
                p_y.Value = this.GetZoom();

                context.Values.Add(p_y);
                context.Values.Add(p_x);
            }

            return context;
        }
    }
}
