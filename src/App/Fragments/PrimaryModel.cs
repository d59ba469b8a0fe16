/*
 * Holds a single integer value with its Set flag and round-trips it through one XML element under
 * a version attribute. MarkChanges clears the flag when another instance holds a different value,
 * and CopyFrom takes the other's value only while that flag is set.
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

    public class PrimaryModel : ParameterBase
    {
        private int value = 0;
        private bool valueSet = true;
        private int formatVersion = 0;
        private bool dirty = false;

        public int GetValue()
        {
            return this.value;
        }

        public void SetValue(int newValue)
        {
            this.value = newValue;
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
			// Only string.Empty or table entry 202 let the child be read. Otherwise value keeps
			// what it held, though a version other than "0" has already set dirty.
			if (version != string.Empty && version != StringTable.GetString202())
			{
				return;
			}
			while (enumerator.MoveNext())
			{
				XmlNode current = (XmlNode)enumerator.Current;
				// Only the child named by table entry 689 is read. If it repeats, the last one
				// wins; if it is absent, value stays unchanged.
				if (current.Name == StringTable.GetString689())
				{
					this.value = TokenParser.ParseInt(current.InnerText);
				}
			}
		}

		public void SaveXml(XmlNode parent, string suffix = "")
		{
			XmlNode newChild = parent.OwnerDocument.CreateElement(StringTable.GetString690() + suffix);
			XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
			versionAttribute.InnerText = this.formatVersion.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.Attributes.Append(versionAttribute);
			XmlNode valueNode = parent.OwnerDocument.CreateElement(StringTable.GetString689());
			valueNode.InnerText = this.value.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(valueNode);
			parent.AppendChild(newChild);
		}

        [XmlIgnore]
        public bool ValueSet
        {
            get
            {
                return this.valueSet;
            }
            set
            {
                this.valueSet = value;
            }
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

        internal void CopyFrom(PrimaryModel other)
        {
            if (other.ValueSet)
            {
                this.value = other.GetValue();
            }
        }

		/// <summary>
		/// With reset true the flag is set. Otherwise the flag is only ever cleared: values 3 and 3
		/// keep it, 3 and 4 clear it, and a later match does not restore it.
		/// </summary>
		internal void MarkChanges(PrimaryModel other, bool reset)
		{
			if (reset)
			{
				this.valueSet = true;
			}
			else if (this.value != other.GetValue())
			{
				this.valueSet = false;
			}
		}
	}
}
