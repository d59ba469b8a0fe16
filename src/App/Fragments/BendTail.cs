/*
 * Holds one group of bend-tail drawing settings (start and end index, bar width and gap, marker
 * size and shape, line width, label position and precision) and moves them between XML and other
 * instances. LoadXml and SaveXml read and write one element whose children are matched by name,
 * and a version attribute decides whether those children are read at all. Every value except
 * precision pairs with a Set flag. MarkChanges clears the flags where two instances disagree, and
 * CopyFrom then copies only the flagged fields from a source into this instance, so flags must be
 * marked on the source before it is copied.
 */
namespace App.Fragments
{
    using H;
    using App.Text.Railings;
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;
    using App.Naming;

    public class BendTail : ParameterBase
    {
        /// <summary>
        /// These defaults stay in place until LoadXml or a setter replaces them. A load that has no
        /// element for a field leaves that field's default untouched.
        /// </summary>
        private int startIndex = 0;
        private double barWidth = 50.0;
        private double barGap = 8.0;
        private double markerSize = 50.0;
        private double lineWidth = 50.0;
        private int precision = 1;
        private Gui.BendConstants.EdgeKind markerShape = Gui.BendConstants.EdgeKind.V25;
        private Gui.BendConstants.SurfaceKind labelPosition = Gui.BendConstants.SurfaceKind.cw;
        /// <summary>
        /// Every flag starts true, so an unmarked instance used as a CopyFrom source hands over all
        /// eight flagged values.
        /// </summary>
        private bool startIndexSet = true;
        private bool endIndexSet = true;
        private bool barWidthSet = true;
        private bool barGapSet = true;
        private bool markerSizeSet = true;
        private bool lineWidthSet = true;
        private bool markerShapeSet = true;
        private bool labelPositionSet = true;
        /// <summary>
        /// SaveXml writes this as the version attribute, and LoadXml compares it, as text, with the
        /// attribute it finds. A mismatch sets dirty.
        /// </summary>
        private int formatVersion = 0;
        private bool dirty = false;
        private int endIndex = 1;

        public int GetStartIndex()
        {
            return this.startIndex;
        }

        public void SetStartIndex(int value)
        {
            this.startIndex = value;
        }

		public void LoadXml(XmlNode node)
		{
			// If the attribute is missing, GetNamedItem returns null and reading Value throws. The
			// empty catch swallows that, so version keeps this table default.
			string version = StringTable.GetString0();
			try
			{
				version = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
			}
			catch
			{
			}
			// With formatVersion 0 the expected text is "0". Any other attribute value, or the
			// default kept after a failed lookup, marks the instance dirty, even when the children
			// are still read below.
			if (version != this.formatVersion.ToString())
			{
				this.dirty = true;
			}
			IEnumerator enumerator = node.ChildNodes.GetEnumerator();
			// Children are read only when the version is string.Empty or table entry 202. Any
			// other version leaves every field as it was before the call.
			if (version == string.Empty || version == StringTable.GetString202())
			{
				// Children are matched by element name, in any order. Unknown names are skipped,
				// and a name that appears twice leaves the later value.
				while (enumerator.MoveNext())
				{
					XmlNode current = (XmlNode)enumerator.Current;
					string name = current.Name;
					if (name == null)
					{
						continue;
					}
					if (name == StringTable.GetString681())
					{
						this.barWidth = TokenParser.ParseDouble(current.InnerText);
					}
					else if (name == StringTable.GetString682())
					{
						this.barGap = TokenParser.ParseDouble(current.InnerText);
					}
					else if (name == StringTable.GetString683())
					{
						this.markerSize = TokenParser.ParseDouble(current.InnerText);
					}
					else if (name == StringTable.GetString684())
					{
						this.lineWidth = TokenParser.ParseDouble(current.InnerText);
					}
					else if (name == StringTable.GetString687())
					{
						this.precision = TokenParser.ParseInt(current.InnerText);
					}
					else if (name == StringTable.GetString153())
					{
						this.startIndex = TokenParser.ParseInt(current.InnerText);
					}
					else if (name == StringTable.GetString154())
					{
						this.endIndex = TokenParser.ParseInt(current.InnerText);
					}
					else if (name == StringTable.GetString685())
					{
						this.markerShape = TokenParser.ParseKindH(current.InnerText);
					}
					else if (name == StringTable.GetString686())
					{
						this.labelPosition = TokenParser.ParseKindI(current.InnerText);
					}
				}
			}
		}

		/// <summary>
		/// Writes the version attribute, then start index, end index, bar width, bar gap, marker
		/// size, line width, marker shape, label position and precision. LoadXml matches by name, so this
		/// order only affects the file layout.
		/// </summary>
		public void SaveXml(XmlNode parent, string suffix = "")
		{
			// The element name is table entry 688 followed by suffix. Frame.LoadXml hands a child
			// to this class's LoadXml only when its name equals entry 688 exactly.
			XmlNode newChild = parent.OwnerDocument.CreateElement(StringTable.GetString688() + suffix);
			XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
			versionAttribute.InnerText = this.formatVersion.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.Attributes.Append(versionAttribute);
			XmlNode startIndexNode = parent.OwnerDocument.CreateElement(StringTable.GetString153());
			startIndexNode.InnerText = this.startIndex.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(startIndexNode);
			XmlNode endIndexNode = parent.OwnerDocument.CreateElement(StringTable.GetString154());
			endIndexNode.InnerText = this.endIndex.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(endIndexNode);
			XmlNode barWidthNode = parent.OwnerDocument.CreateElement(StringTable.GetString681());
			// Invariant culture fixes the decimal point, so a bar width of 12.5 is written as 12.5
			// even where the current culture uses a comma.
			barWidthNode.InnerText = this.barWidth.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(barWidthNode);
			XmlNode barGapNode = parent.OwnerDocument.CreateElement(StringTable.GetString682());
			barGapNode.InnerText = this.barGap.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(barGapNode);
			XmlNode markerSizeNode = parent.OwnerDocument.CreateElement(StringTable.GetString683());
			markerSizeNode.InnerText = this.markerSize.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(markerSizeNode);
			XmlNode lineWidthNode = parent.OwnerDocument.CreateElement(StringTable.GetString684());
			lineWidthNode.InnerText = this.lineWidth.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(lineWidthNode);
			XmlNode markerShapeNode = parent.OwnerDocument.CreateElement(StringTable.GetString685());
			// Enum values are written by their member names (ToString without a format), for
			// example V25 for the default marker shape.
			markerShapeNode.InnerText = this.markerShape.ToString();
			newChild.AppendChild(markerShapeNode);
			XmlNode labelPositionNode = parent.OwnerDocument.CreateElement(StringTable.GetString686());
			labelPositionNode.InnerText = this.labelPosition.ToString();
			newChild.AppendChild(labelPositionNode);
			XmlNode precisionNode = parent.OwnerDocument.CreateElement(StringTable.GetString687());
			precisionNode.InnerText = this.precision.ToString((IFormatProvider) CultureInfo.InvariantCulture);
			newChild.AppendChild(precisionNode);
			parent.AppendChild(newChild);
		}

		public int GetEndIndex()
		{
			return this.endIndex;
		}

		public void SetEndIndex(int value)
		{
			this.endIndex = value;
		}

		public double GetBarWidth()
        {
			return this.barWidth;
		}

		public void SetBarWidth(double value)
		{
			this.barWidth = value;
		}

		public double GetBarGap()
		{
			return this.barGap;
		}

		public void SetBarGap(double value)
		{
			this.barGap = value;
		}

		public double GetMarkerSize()
		{
			return this.markerSize;
		}

		public void SetMarkerSize(double value)
		{
			this.markerSize = value;
		}

		public double GetLineWidth()
		{
			return this.lineWidth;
		}

		public void SetLineWidth(double value)
		{
			this.lineWidth = value;
		}

		public int GetPrecision()
        {
			return this.precision;
		}

		public void SetPrecision(int value)
		{
			this.precision = value;
		}

		public Gui.BendConstants.EdgeKind GetMarkerShape()
        {
			return this.markerShape;
		}

		public void SetMarkerShape(Gui.BendConstants.EdgeKind value)
		{
			this.markerShape = value;
		}

		public Gui.BendConstants.SurfaceKind GetLabelPosition()
        {
			return this.labelPosition;
		}

		public void SetLabelPosition(Gui.BendConstants.SurfaceKind value)
		{
			this.labelPosition = value;
		}

        [XmlIgnore]
        public bool StartIndexSet
        {
            get
            {
                return this.startIndexSet;
            }
            set
            {
                this.startIndexSet = value;
            }
        }

        [XmlIgnore]
        public bool EndIndexSet
        {
            get
            {
                return this.endIndexSet;
            }
            set
            {
                this.endIndexSet = value;
            }
        }

        [XmlIgnore]
        public bool BarWidthSet
        {
            get
            {
                return this.barWidthSet;
            }
            set
            {
                this.barWidthSet = value;
            }
        }

        [XmlIgnore]
        public bool BarGapSet
        {
            get
            {
                return this.barGapSet;
            }
            set
            {
                this.barGapSet = value;
            }
        }

        [XmlIgnore]
        public bool MarkerSizeSet
        {
            get
            {
                return this.markerSizeSet;
            }
            set
            {
                this.markerSizeSet = value;
            }
        }

        [XmlIgnore]
        public bool LineWidthSet
        {
            get
            {
                return this.lineWidthSet;
            }
            set
            {
                this.lineWidthSet = value;
            }
        }

        [XmlIgnore]
        public bool MarkerShapeSet
        {
            get
            {
                return this.markerShapeSet;
            }
            set
            {
                this.markerShapeSet = value;
            }
        }

        [XmlIgnore]
        public bool LabelPositionSet
        {
            get
            {
                return this.labelPositionSet;
            }
            set
            {
                this.labelPositionSet = value;
            }
        }

        /// <summary>
        /// LoadXml sets this on a version mismatch. Within this class only this setter can clear
        /// it.
        /// </summary>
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
        /// Copies a value only when the source's flag for it is true; a cleared flag leaves this
        /// instance's value untouched. For example, if other.BarWidthSet is false, this.barWidth
        /// keeps its 50.0 even when other holds 60.0.
        /// </summary>
        internal void CopyFrom(BendTail other)
        {
            if (other.StartIndexSet)
            {
                this.startIndex = other.GetStartIndex();
            }
            if (other.EndIndexSet)
            {
                this.endIndex = other.GetEndIndex();
            }
            if (other.BarWidthSet)
            {
                this.barWidth = other.GetBarWidth();
            }
            if (other.BarGapSet)
            {
                this.barGap = other.GetBarGap();
            }
            if (other.MarkerSizeSet)
            {
                this.markerSize = other.GetMarkerSize();
            }
            if (other.LineWidthSet)
            {
                this.lineWidth = other.GetLineWidth();
            }
            if (other.MarkerShapeSet)
            {
                this.markerShape = other.GetMarkerShape();
            }
            if (other.LabelPositionSet)
            {
                // Precision has no flag of its own, so it is copied only together with label
                // position, when LabelPositionSet is true.
                this.precision = other.GetPrecision();
                this.labelPosition = other.GetLabelPosition();
            }
        }

		/// <summary>
		/// With reset true, every flag goes back to true and other is ignored. Otherwise it only
		/// clears flags, never sets them, for each field where this and other differ. Calling it
		/// against several others therefore leaves a flag true only if every one matched. Precision
		/// is never compared.
		/// </summary>
		internal void MarkChanges(BendTail other, bool reset)
		{
			if (reset)
			{
				this.startIndexSet = true;
				this.endIndexSet = true;
				this.barWidthSet = true;
				this.barGapSet = true;
				this.markerSizeSet = true;
				this.lineWidthSet = true;
				this.markerShapeSet = true;
				this.labelPositionSet = true;
			}
			else
			{
				if (this.GetStartIndex() != other.GetStartIndex())
				{
					this.StartIndexSet = false;
				}
				if (this.GetEndIndex() != other.GetEndIndex())
				{
					this.EndIndexSet = false;
				}
				// Doubles are compared exactly: bar widths 50.0 and 50.0 keep BarWidthSet true,
				// while 50.0 against 50.000001 clears it.
				if (this.GetBarWidth() != other.GetBarWidth())
				{
					this.BarWidthSet = false;
				}
				if (this.GetBarGap() != other.GetBarGap())
				{
					this.BarGapSet = false;
				}
				if (this.GetMarkerSize() != other.GetMarkerSize())
				{
					this.MarkerSizeSet = false;
				}
				if (this.GetLineWidth() != other.GetLineWidth())
				{
					this.LineWidthSet = false;
				}
				if (this.GetMarkerShape() != other.GetMarkerShape())
				{
					this.MarkerShapeSet = false;
				}
				if (this.GetLabelPosition() != other.GetLabelPosition())
				{
					this.LabelPositionSet = false;
				}
			}
		}
    }
}
