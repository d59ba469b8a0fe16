/*
 * Holds a layout group with two saved sizes (width and height) plus margins, a style anchor,
 * visibility, a title, a caption and placement values that stay in memory only. LoadXml and
 * SaveXml round-trip width and height alone, under a version attribute that decides whether
 * children are read. Width, height, the two margins, title and caption each pair with a Set flag.
 * MarkChanges clears flags where two instances differ and CopyFrom copies only flagged values, so
 * CopyFrom never copies or compares style, visibility, angle, distance, side, alignment or
 * thickness.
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

    public class LinearDimension : ParameterBase
    {
        /// <summary>
        /// These defaults stay until LoadXml finds a width or height element or a setter changes
        /// them. The other fields have no XML form, so a load never touches them.
        /// </summary>
        private double width = 900.0;
        private double height = 42.2;
        private double leftMargin = 0.0;
        private double topMargin = 0.0;
        private DirectionAnchor style = new DirectionAnchor();
        private bool visible = false;
        private string title = StringTable.GetString0();
        private string caption = StringTable.GetString0();
        private bool widthSet = true;
        private bool heightSet = true;
        /// <summary>
        /// The margin flags have no public accessors. They change only through MarkChanges, and
        /// CopyFrom reads them on the source directly.
        /// </summary>
        private bool leftMarginSet = true;
        private bool topMarginSet = true;
        private bool titleSet = true;
        private bool captionSet = true;
        private int formatVersion = 0;
        private bool dirty = false;

        public double GetWidth()
        {
            return this.width;
        }

        public void SetWidth(double value)
        {
            this.width = value;
        }

        public double GetHeight()
        {
            return this.height;
        }

        /// <summary>
        /// As a post's placement (the edit command and the manipulator set it on a frame's layout): the angle the post
        /// stands at on the rail, in degrees (the path builder reads it as cNf to slant the half profile width) and its
        /// distance along the rail; kept with the layout, not written to XML.
        /// </summary>
        public double Angle { get; set; }

        public double cNf { get => Angle; set => Angle = value; }

        /// <summary>
        /// A plain backing field with no Set flag, starting at 0.0. CopyFrom and MarkChanges leave
        /// it alone.
        /// </summary>
        private double distance;

        public void SetDistance(double value) => distance = value;

        public double GetDistance() => distance;

        /// <summary>The manipulator's names of the distance (the post's offset from the anchor it is aligned to).</summary>
        public void SetLength(double value) => SetDistance(value);

        public double GetLength() => GetDistance();

        /// <summary>
        /// The manipulator's alignment to a part (kept with the layout, not written to XML): the side of the posts' line the
        /// reference lies on, whether the layout is aligned, and the part's thickness and height (Height is the layout's
        /// height, as Width its width).
        /// </summary>
        [XmlIgnore]
        public SideKind Side { get; set; }

        [XmlIgnore]
        public bool IsAligned { get; set; }

        [XmlIgnore]
        public double Thickness { get; set; }

        /// <summary>
        /// Routes to the same height field as GetHeight and SetHeight, so a value set here is saved
        /// to XML and covered by heightSet.
        /// </summary>
        [XmlIgnore]
        public double Height { get => GetHeight(); set => SetHeight(value); }

        public void SetHeight(double value)
        {
            this.height = value;
        }

		public void LoadXml(XmlNode node)
		{
			string version = StringTable.GetString0();
			try
			{
				// A missing attribute makes reading Value throw. The empty catch keeps the table
				// default in version.
				version = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
			}
			catch
			{
			}
			// The expected text is "0" for formatVersion 0. Anything else marks the layout dirty,
			// including versions that are still read below.
			if (version != this.formatVersion.ToString())
			{
				this.dirty = true;
			}
			IEnumerator enumerator = node.ChildNodes.GetEnumerator();
			// Only string.Empty or table entry 202 let the children be read. For any other
			// version, width and height keep their current values.
			if (version != string.Empty && version != StringTable.GetString202())
			{
				return;
			}
			// Only the width and height elements are recognized. Other children are ignored, and a
			// repeated element leaves its last value.
			while (enumerator.MoveNext())
			{
				XmlNode current = (XmlNode)enumerator.Current;
				string name = current.Name;
				if (name == StringTable.GetString678())
				{
					this.width = TokenParser.ParseDouble(current.InnerText);
				}
				else if (name == StringTable.GetString679())
				{
					this.height = TokenParser.ParseDouble(current.InnerText);
				}
			}
		}

		public void SaveXml(XmlNode parent, string suffix = "")
		{
			// The element name is table entry 680 plus suffix, the name Frame.LoadXml matches to
			// route a child back here.
			XmlNode newChild = parent.OwnerDocument.CreateElement(StringTable.GetString680() + suffix);
			XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
			versionAttribute.InnerText = this.formatVersion.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.Attributes.Append(versionAttribute);
			XmlNode widthNode = parent.OwnerDocument.CreateElement(StringTable.GetString678());
			// Invariant culture fixes the decimal point, so the default height 42.2 is written as
			// 42.2 in every culture.
			widthNode.InnerText = this.width.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(widthNode);
			XmlNode heightNode = parent.OwnerDocument.CreateElement(StringTable.GetString679());
			heightNode.InnerText = this.height.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(heightNode);
			parent.AppendChild(newChild);
		}

        [XmlIgnore]
        public double LeftMargin
        {
            get
            {
                return this.leftMargin;
            }
            set
            {
                this.leftMargin = value;
            }
        }

        [XmlIgnore]
        public double TopMargin
        {
            get
            {
                return this.topMargin;
            }
            set
            {
                this.topMargin = value;
            }
        }

        [XmlIgnore]
        public bool WidthSet
        {
            get
            {
                return this.widthSet;
            }
            set
            {
                this.widthSet = value;
            }
        }

        [XmlIgnore]
        public bool HeightSet
        {
            get
            {
                return this.heightSet;
            }
            set
            {
                this.heightSet = value;
            }
        }

        /// <summary>The manipulator's name of the placement's direction anchor (Style: a direction and an origin).</summary>
        [XmlIgnore]
        public DirectionAnchor Anchor { get => Style; set => Style = value; }

        /// <summary>
        /// Anchor reads and writes this same field. CopyFrom and MarkChanges do not touch it.
        /// </summary>
        [XmlIgnore]
        public DirectionAnchor Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
            }
        }

        [XmlIgnore]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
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

        [XmlIgnore]
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        [XmlIgnore]
        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
            }
        }

        [XmlIgnore]
        public bool TitleSet
        {
            get
            {
                return this.titleSet;
            }
            set
            {
                this.titleSet = value;
            }
        }

        [XmlIgnore]
        public bool CaptionSet
        {
            get
            {
                return this.captionSet;
            }
            set
            {
                this.captionSet = value;
            }
        }

        /// <summary>
        /// Reads other's flags through its private fields, and copies each of the six values only
        /// when its flag is true. A cleared flag leaves this layout's value as it was. For example,
        /// with other.widthSet false and other's width at 1200, this width stays at 900.
        /// </summary>
        internal void CopyFrom(LinearDimension other)
        {
            if (other.widthSet)
            {
                this.width = other.GetWidth();
            }
            if (other.heightSet)
            {
                this.height = other.GetHeight();
            }
            if (other.leftMarginSet)
            {
                this.leftMargin = other.LeftMargin;
            }
            if (other.topMarginSet)
            {
                this.topMargin = other.TopMargin;
            }
            if (other.titleSet)
            {
                this.title = other.Title;
            }
            if (other.captionSet)
            {
                this.caption = other.Caption;
            }
        }

        /// <summary>
        /// With reset true, all six flags are restored. With reset false, flags are only cleared,
        /// for each value that differs from other's, so repeated calls against several layouts keep
        /// a flag only if all of them matched. Doubles compare exactly and strings by value: titles
        /// "A" and "A" keep titleSet, while "A" and "a" clear it.
        /// </summary>
        internal void MarkChanges(LinearDimension other, bool reset)
        {
            if (reset)
            {
                this.widthSet = true;
                this.heightSet = true;
                this.leftMarginSet = true;
                this.topMarginSet = true;
                this.titleSet = true;
                this.captionSet = true;
            }
            else
            {
                if (this.width != other.width)
                {
                    this.widthSet = false;
                }
                if (this.height != other.height)
                {
                    this.heightSet = false;
                }
                if (this.leftMargin != other.leftMargin)
                {
                    this.leftMarginSet = false;
                }
                if (this.topMargin != other.topMargin)
                {
                    this.topMarginSet = false;
                }
                if (this.title != other.title)
                {
                    this.titleSet = false;
                }
                if (this.caption != other.caption)
                {
                    this.captionSet = false;
                }
            }
        }
    }
}
