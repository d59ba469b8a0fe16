/*
 * Keeps four Parameter values, with defaults of 35, 115, 100 and 100, and writes them as one XML
 * element carrying a version attribute and four child tags. StairConfig holds one instance and
 * copies, compares, reads and writes it through the matching methods here, so these flags and this
 * XML become part of the stair config's own. Two sets of alias properties at the end expose the
 * same four fields.
 */
namespace App.Utilities
{
    using System.Collections;
    using System.Globalization;
    using System.Reflection;
    using System.Xml;
    using Stairs.Resources;
    using TFlex.Model;

    [Obfuscation(Exclude=false)]
    public class StairDimensions
    {
        private Parameter rise;
        private Parameter run;
        private Parameter landing;
        private Parameter margin;
        /// <summary>
        /// Held at 0 by ResetDefaults and stamped on output. ReadFromXml compares against it only
        /// to raise changed.
        /// </summary>
        private int formatVersion;
        private bool changed;

        public Parameter GetRise()
        {
            return this.rise;
        }

        /// <summary>
        /// The setters keep the Parameter reference they are given, whereas CopyFrom goes through
        /// ParameterExtensions.Clone.
        /// </summary>
        public void SetRise(Parameter value)
        {
            this.rise = value;
        }

        public Parameter GetRun()
        {
            return this.run;
        }

        public void SetRun(Parameter value)
        {
            this.run = value;
        }

        public Parameter GetLanding()
        {
            return this.landing;
        }

        public void SetLanding(Parameter value)
        {
            this.landing = value;
        }

        public Parameter GetMargin()
        {
            return this.margin;
        }

        public void SetMargin(Parameter value)
        {
            this.margin = value;
        }

        public bool GetChanged()
        {
            return this.changed;
        }

        public void SetChanged(bool value)
        {
            this.changed = value;
        }

        public StairDimensions()
        {
            // Every field is assigned here, so a new instance can be compared, copied or written
            // straight away.
            this.ResetDefaults();
        }

        /// <summary>
        /// Can also reset a live instance. It replaces all four values with new Parameters and
        /// clears changed, while references held elsewhere still point at the old Parameters.
        /// </summary>
        public void ResetDefaults()
        {
            this.rise = new Parameter(35.0);
            this.run = new Parameter(115.0);
            this.landing = new Parameter(100.0);
            this.margin = new Parameter(100.0);
            this.changed = false;
            this.formatVersion = 0;
        }

        /// <summary>
        /// Only the four values are cloned; changed and formatVersion keep this instance's values.
        /// </summary>
        internal void CopyFrom(StairDimensions other)
        {
            this.rise = global::App.Controls.ParameterExtensions.Clone(other.rise);
            this.run = global::App.Controls.ParameterExtensions.Clone(other.run);
            this.landing = global::App.Controls.ParameterExtensions.Clone(other.landing);
            this.margin = global::App.Controls.ParameterExtensions.Clone(other.margin);
        }

        /// <summary>
        /// Compares by numeric value like StairConfig does. A change to any of the four values reports
        /// the same pair of flags, so callers cannot tell which one changed.
        /// </summary>
        public Options GetChanges(StairDimensions other)
        {
            Options options = Options.None;
            // Example: rise 35 against 40, with the other three equal, gives Bit11 | Bit12, and
            // four equal values give Options.None.
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(this.rise) != global::App.Controls.ParameterExtensions.GetDoubleValue(other.rise))
            {
                options |= Options.Bit11 | Options.Bit12;
            }
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(this.run) != global::App.Controls.ParameterExtensions.GetDoubleValue(other.run))
            {
                options |= Options.Bit11 | Options.Bit12;
            }
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(this.landing) != global::App.Controls.ParameterExtensions.GetDoubleValue(other.landing))
            {
                options |= Options.Bit11 | Options.Bit12;
            }
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(this.margin) != global::App.Controls.ParameterExtensions.GetDoubleValue(other.margin))
            {
                options |= Options.Bit11 | Options.Bit12;
            }
            return options;
        }

        /// <summary>
        /// Unlike StairConfig, no version value stops the read: a mismatch only raises changed, and
        /// the children are applied anyway. Unknown tags are ignored, and missing ones keep their
        /// current values.
        /// </summary>
        public void ReadFromXml(XmlNode xmlNode)
        {
            string version = StringTable.LazyString53();
            // The empty catch covers a missing attribute or attribute collection and keeps the
            // default version.
            try
            {
                version = xmlNode.Attributes.GetNamedItem(StringTable.LazyString140()).Value;
            }
            catch
            {
            }
            if (version != this.formatVersion.ToString())
            {
                this.changed = true;
            }
            IEnumerator enumerator = xmlNode.ChildNodes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                XmlNode current = (XmlNode) enumerator.Current;
                string name = current.Name;
                if (name == StringTable.LazyString159())
                {
                    // Invariant-culture parsing matches WriteToXml's invariant output. Bad text
                    // throws FormatException after any earlier values have already been replaced.
                    this.rise = new Parameter(double.Parse(current.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                }
                else if (name == StringTable.LazyString160())
                {
                    this.run = new Parameter(double.Parse(current.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                }
                else if (name == StringTable.LazyString161())
                {
                    this.landing = new Parameter(double.Parse(current.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                }
                else if (name == StringTable.LazyString162())
                {
                    this.margin = new Parameter(double.Parse(current.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// The element name is the fixed tag plus postfix, while StairConfig.ReadFromXml recognises
        /// the bare tag. A block written here is therefore found there again only when the postfix
        /// adds no characters.
        /// </summary>
        public void WriteToXml(XmlNode xmlNode, string postfix = "")
        {
            XmlNode newChild = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString154() + postfix);
            XmlAttribute attribute = xmlNode.OwnerDocument.CreateAttribute(StringTable.LazyString140());
            attribute.InnerText = this.formatVersion.ToString(CultureInfo.InvariantCulture);
            newChild.Attributes.Append(attribute);
            XmlNode node2 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString159());
            node2.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(this.rise).ToString(CultureInfo.InvariantCulture);
            newChild.AppendChild(node2);
            XmlNode node3 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString160());
            node3.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(this.run).ToString(CultureInfo.InvariantCulture);
            newChild.AppendChild(node3);
            XmlNode node4 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString161());
            node4.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(this.landing).ToString(CultureInfo.InvariantCulture);
            newChild.AppendChild(node4);
            XmlNode node5 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString162());
            node5.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(this.margin).ToString(CultureInfo.InvariantCulture);
            newChild.AppendChild(node5);
            // Appended only after all four children exist, so a failure before this point leaves
            // xmlNode unchanged.
            xmlNode.AppendChild(newChild);
        }

        // The names the spiral stair's builder (Frame.First .. Fourth) and its fragment reader (Length .. Thickness) give
        // these four values under the same keys, in the order they are declared above.
        public Parameter Length { get => this.rise; set => this.rise = value; }

        public Parameter Width { get => this.run; set => this.run = value; }

        public Parameter Height { get => this.landing; set => this.landing = value; }

        public Parameter Thickness { get => this.margin; set => this.margin = value; }

        /// <summary>
        /// First to Fourth are read-only and return the same fields that Length to Thickness set,
        /// so a value assigned through Length is what First returns.
        /// </summary>
        public Parameter First => this.rise;

        public Parameter Second => this.run;

        public Parameter Third => this.landing;

        public Parameter Fourth => this.margin;
    }
}
