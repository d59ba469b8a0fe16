/*
 * Groups a range setting and a secondary style model into one XML element under a version
 * attribute, and passes copy and compare calls on to both. LoadXml routes children by name to each
 * part's ReadXml, and SaveXml has each part write its own child inside this element. CopyFrom and
 * MarkChanges hand each part the matching part of another instance.
 */
namespace App.Fragments
{
    using H;
    using App.Text.Railings;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;
    using App.Naming;

    public class SeriesSettings : ParameterBase
    {
        private RangeSetting series = new RangeSetting();
        private SecondaryModel style = new SecondaryModel();
        private int formatVersion = 0;
        private bool dirty = false;

        public RangeSetting GetSeries()
        {
            return this.series;
        }

        public void SetSeries(RangeSetting value)
        {
            this.series = value;
        }

        public SecondaryModel GetStyle()
        {
            return this.style;
        }

        public void SetStyle(SecondaryModel value)
        {
            this.style = value;
        }

		public void LoadXml(XmlNode node)
		{
			string version = StringTable.GetString0();
			try
			{
				version = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
			}
			catch
			{
			}
			if (version != this.formatVersion.ToString())
			{
				this.dirty = true;
			}
			IEnumerator enumerator = node.ChildNodes.GetEnumerator();
			// Any version other than string.Empty or table entry 202 returns here and leaves both
			// parts as they were. Dirty is already set if the version differs from "0".
			if (version != string.Empty && version != StringTable.GetString202())
			{
				return;
			}
			while (enumerator.MoveNext())
			{
				XmlNode current = (XmlNode)enumerator.Current;
				string name = current.Name;
				if (name == StringTable.GetString597())
				{
					this.series.ReadXml(current);
				}
				else if (name == StringTable.GetString639())
				{
					this.style.ReadXml(current);
				}
			}
		}

		public void SaveXml(XmlNode parent, string suffix = "")
		{
			// The element name is table entry 277 plus suffix. The parts are always written series
			// first, then style, and LoadXml accepts them in any order.
			XmlNode newChild = parent.OwnerDocument.CreateElement(StringTable.GetString277() + suffix);
			XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
			versionAttribute.InnerText = this.formatVersion.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.Attributes.Append(versionAttribute);
			this.series.WriteXml(newChild, StringTable.GetString0());
			this.style.WriteXml(newChild, StringTable.GetString0());
			parent.AppendChild(newChild);
		}

        [XmlIgnore]
        public bool Dirty
        {
            get
            {
                return this.dirty;
            }
            set
            {
                this.dirty = value;
            }
        }

        /// <summary>
        /// Each part takes its counterpart in other. Other's private fields are read directly
        /// because both objects are the same class.
        /// </summary>
        internal void CopyFrom(SeriesSettings other)
        {
            this.series.MergeFrom(other.series);
            this.style.CopyFrom(other.style);
        }

        internal void MarkChanges(SeriesSettings other, bool reset)
        {
            this.series.MergeFrom(other.series, reset);
            this.style.UpdateChangeFlags(other.style, reset);
        }
    }
}
