/*
 * Holds a pair of double values, minimum and maximum, each with a flag saying whether it is set,
 * plus a changed flag, and moves the values to and from XML. The two MergeFrom overloads work as a
 * pair: the flag overload clears a flag when this value differs from another instance's, and the
 * copying overload takes a value only where the other instance's flag is still set. ReadXml marks
 * the object changed on a version mismatch, and WriteXml emits a versioned element.
 */
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using App.Text.Railings;
using App.Naming;
using H;
using System.Linq;
using System.Collections;
namespace App.Fragments
{
    /// <summary>
    /// Класс описывает параметры стоек ограждений. 
    /// </summary>
    public class RangeSetting : ParameterBase
    {
        double minimum;

        /// <summary>
        /// Starts true so a fresh instance passes its minimum on in MergeFrom until a comparison
        /// clears it.
        /// </summary>
        bool minimumSet=true;


        double maximum;
        /// <summary>
        /// Never assigned here, so it stays 0; it is written as the version attribute and compared
        /// against the one read.
        /// </summary>
        int formatVersion;

        bool changed;

        /// <summary>
        /// Высота стойки
        /// </summary>  
        public double GetMinimum()
        {
            return minimum;
        }
        /// <summary>
        /// Высота стойки
        /// </summary>  
        public void SetMinimum(double value)
        {
            minimum = value;
        }
        /// <summary>
        /// Глубина заложения стойки
        /// </summary>  
        public double GetMaximum()
        {
            return maximum;
        }
        /// <summary>
        /// Глубина заложения стойки
        /// </summary>  
        public void SetMaximum(double value)
        {
            maximum = value;
        }
        /// <summary>
        /// Произвольная высота
        /// </summary>  
        [XmlIgnore]
        public bool MinimumSet { get => minimumSet; set => minimumSet = value; }

        bool maximumSet = true;
        /// <summary>
        /// Произвольная глубина заложения
        /// </summary>  
        [XmlIgnore]
        public bool MaximumSet { get => maximumSet; set => maximumSet = value; }

        /// <summary>
        /// Флаг, указывает, что профили стоек были изменены
        /// </summary>
        [XmlIgnore]
        public bool Changed { get => changed; set => changed = value; }

        internal void MergeFrom(RangeSetting other)
        {
            // Each bound is copied independently; a cleared flag on other leaves this instance's
            // value as it was.
            if (other.MinimumSet)
            {
                this.SetMinimum(other.GetMinimum());
            }

            if (!other.MaximumSet)
            {
                return;
            }
            this.SetMaximum(other.GetMaximum());
        }

        internal void MergeFrom(RangeSetting other, bool reset)
        {
            if (reset)
            {
                MinimumSet = true;
                MaximumSet = true;
                return;
            }

            // Flags are only cleared here, never set back, so they stay false until a reset call.
            // Example: minimums 5 and 7 clear MinimumSet, and a later call with equal minimums
            // leaves it false.
            if (this.GetMinimum() != other.GetMinimum())
            {
                MinimumSet = false;
            }
            if (this.GetMaximum() == other.GetMaximum())
            {
                return;
            }
            MaximumSet = false;
        }

        public void ReadXml(XmlNode node)
        {
            // Default kept when the attribute is absent: GetNamedItem then returns null, and the
            // empty catch swallows the resulting exception.
            string version = StringTable.GetString0();
            try
            {
                version = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            }
            catch
            {
            }
            // A mismatch marks the object changed even when the children below are then skipped.
            if (version != (formatVersion).ToString())
            {
                changed = true;
            }
            IEnumerator children = node.ChildNodes.GetEnumerator();
            // Children are read only when the version is an empty string or equals table string
            // 202; otherwise the current values stay.
            if ((version == null || version.Length != 0) && version != StringTable.GetString202())
            {
                return;
            }
            while (children.MoveNext())
            {
                XmlNode child = (XmlNode)children.Current;
                string name = child.Name;
                // Unrecognized children are ignored, and a repeated element overwrites the earlier
                // value.
                if (name == StringTable.GetString595())
                {
                    minimum = TokenParser.ParseDouble(child.InnerText);
                    continue;
                }
                else if (name == StringTable.GetString596())
                {
                    maximum = TokenParser.ParseDouble(child.InnerText);
                    continue;
                }		
            }
        }

        public void WriteXml(XmlNode parent, string suffix = "")
        {
            // The suffix gives distinct element names when several instances share one parent.
            XmlNode element = parent.OwnerDocument.CreateElement(StringTable.GetString597() + suffix);

            XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
            versionAttribute.InnerText = formatVersion.ToString(CultureInfo.InvariantCulture);
            element.Attributes.Append(versionAttribute);
           
            XmlNode xmlNode2 = parent.OwnerDocument.CreateElement(StringTable.GetString595());
            // Invariant culture keeps the decimal separator fixed whatever the machine's locale.
            xmlNode2.InnerText = minimum.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(xmlNode2);
            XmlNode xmlNode3 = parent.OwnerDocument.CreateElement(StringTable.GetString596());
            xmlNode3.InnerText = maximum.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(xmlNode3);
            parent.AppendChild(element);


        }

    }
}
