/*
 * Holds one set of parameters, each paired with an enabled flag, and stores them as XML child
 * elements: a ModeKind line type, a StageKind arrow type, three heights and a gap. The flags drive
 * merging. MarkDifferences clears the flag of each field that differs from another instance, and
 * ApplyOverrides copies from an instance only the fields whose flag is set. ReadXml and WriteXml
 * use the same element and attribute names, so a written node can be read back. Alias members near
 * the end expose the same fields under other names, next to a separate angle.
 */
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using App.Naming;
using App.Text.Railings;
using Gui;
using H;

namespace App.Fragments
{
	public class BendFlangeInfo : ParameterBase
	{
		private BendConstants.ModeKind lineType;
		private BendConstants.StageKind arrowType;
		private double height1;
		private double height2;
		private double height3;
		private double gap;
		/// <summary>
		/// The enabled flags are marked XmlIgnore, and ReadXml and WriteXml neither read nor write
		/// them, so a read leaves them as they were.
		/// </summary>
		private bool lineTypeEnabled;
		private bool arrowEnabled;
		private bool height1Enabled;
		private bool height2Enabled;
		private bool height3Enabled;
		private bool gapEnabled;
		private int version;
		/// <summary>
		/// ReadXml sets this when the attribute text differs from version's text, and only
		/// SetChanged clears it.
		/// </summary>
		private bool changed;

		public BendConstants.ModeKind GetLineType()
		{
			return lineType;
		}

		public void SetLineType(BendConstants.ModeKind d)
		{
			lineType = d;
		}

		[XmlIgnore]
		public bool LineTypeEnabled
		{
			get
			{
				return lineTypeEnabled;
			}
			set
			{
				lineTypeEnabled = value;
			}
		}

		public bool GetChanged()
		{
			return changed;
		}

		public void SetChanged(bool d)
		{
			changed = d;
		}

		public BendConstants.StageKind GetArrowType()
		{
			return arrowType;
		}

		public void SetArrowType(BendConstants.StageKind d)
		{
			arrowType = d;
		}

		[XmlIgnore]
		public bool ArrowEnabled
		{
			get
			{
				return arrowEnabled;
			}
			set
			{
				arrowEnabled = value;
			}
		}

		public double GetHeight1()
		{
			return height1;
		}

		public void SetHeight1(double d)
		{
			height1 = d;
		}

		public double GetHeight2()
		{
			return height2;
		}

		public void SetHeight2(double d)
		{
			height2 = d;
		}

		[XmlIgnore]
		public bool Height1Enabled
		{
			get
			{
				return height1Enabled;
			}
			set
			{
				height1Enabled = value;
			}
		}

		[XmlIgnore]
		public bool Height2Enabled
		{
			get
			{
				return height2Enabled;
			}
			set
			{
				height2Enabled = value;
			}
		}

		public double GetGap()
		{
			return gap;
		}

		public void SetGap(double d)
		{
			gap = d;
		}

		[XmlIgnore]
		public bool GapEnabled
		{
			get
			{
				return gapEnabled;
			}
			set
			{
				gapEnabled = value;
			}
		}

		public double GetHeight3()
		{
			return height3;
		}

		public void SetHeight3(double d)
		{
			height3 = d;
		}

		[XmlIgnore]
		public bool Height3Enabled
		{
			get
			{
				return height3Enabled;
			}
			set
			{
				height3Enabled = value;
			}
		}

		/// <summary>
		/// With every flag starting true, ApplyOverrides from a new instance copies all six values.
		/// </summary>
		public BendFlangeInfo()
		{
			lineType = default(BendConstants.ModeKind);
			arrowType = default(BendConstants.StageKind);
			height1 = 18;
			height2 = 13;
			height3 = 22;
			gap = 12;
			lineTypeEnabled = true;
			arrowEnabled = true;
			height1Enabled = true;
			height2Enabled = true;
			height3Enabled = true;
			gapEnabled = true;
			version = 0;
			changed = false;
		}

		/// <summary>
		/// Copies from d only the fields whose flag on d is true, and leaves this instance's own
		/// flags alone. For example, if d has Height1 20 with Height1Enabled false and Gap 15 with
		/// GapEnabled true, only the gap becomes 15.
		/// </summary>
		internal void ApplyOverrides(BendFlangeInfo d)
		{
			if (d.LineTypeEnabled)
			{
				SetLineType(d.GetLineType());
			}
			if (d.ArrowEnabled)
			{
				SetArrowType(d.GetArrowType());
			}
			if (d.Height1Enabled)
			{
				SetHeight1(d.GetHeight1());
			}
			if (d.Height2Enabled)
			{
				SetHeight2(d.GetHeight2());
			}
			if (d.Height3Enabled)
			{
				SetHeight3(d.GetHeight3());
			}
			if (d.GapEnabled)
			{
				SetGap(d.GetGap());
			}
		}

		/// <summary>
		/// With g true, all six flags are set and d is not read. Otherwise flags are only ever
		/// cleared, one for each field that differs from d by exact comparison, so heights 18 and
		/// 18.5 clear Height1Enabled. One call with g true, followed by calls against several
		/// instances, leaves set just the fields that are equal in all of them.
		/// </summary>
		internal void MarkDifferences(BendFlangeInfo d, bool g)
		{
			if (g)
			{
				LineTypeEnabled = true;
				ArrowEnabled = true;
				Height1Enabled = true;
				Height2Enabled = true;
				Height3Enabled = true;
				GapEnabled = true;
				return;
			}
			if (GetLineType() != d.GetLineType())
			{
				LineTypeEnabled = false;
			}
			if (GetArrowType() != d.GetArrowType())
			{
				ArrowEnabled = false;
			}
			if (GetHeight1() != d.GetHeight1())
			{
				Height1Enabled = false;
			}
			if (GetHeight2() != d.GetHeight2())
			{
				Height2Enabled = false;
			}
			if (GetHeight3() != d.GetHeight3())
			{
				Height3Enabled = false;
			}
			if (GetGap() != d.GetGap())
			{
				GapEnabled = false;
			}
		}

		/// <summary>
		/// If d has no attribute by that name, reading Value throws, and the empty catch keeps str
		/// at StringTable.GetString0().
		/// </summary>
		public void ReadXml(System.Xml.XmlNode d)
		{
			var str = StringTable.GetString0();
			try
			{
				str = d.Attributes.GetNamedItem(StringTable.GetString201()).Value;
			}
			catch
			{
			}
			// With version at 0, only the text "0" matches. Any other text marks the instance
			// changed, even when reading stops just below.
			if (str != version.ToString())
			{
				changed = true;
			}

			var enumerator = d.ChildNodes.GetEnumerator();
			// Children are read only when the text is empty or equals StringTable.GetString202().
			// Any other text returns here and keeps every value as it was.
			if (!(str == string.Empty || str == StringTable.GetString202()))
			{
				return;
			}
			while (enumerator.MoveNext())
			{
				// Children are matched by name in any order. Unknown names are skipped, a repeated
				// name keeps its last value, and a missing one keeps the current value.
				var xmlNode = (XmlNode)enumerator.Current;
				var name = xmlNode.Name;
				if (name == StringTable.GetString691())
				{
					lineType = TokenParser.ParseKindO(xmlNode.InnerText);
				}
				else if (name == StringTable.GetString692())
				{
					arrowType = TokenParser.ParseKindN(xmlNode.InnerText);
				}
				else if (name == StringTable.GetString155())
				{
					height1 = TokenParser.ParseDouble(xmlNode.InnerText);
				}
				else if (name == StringTable.GetString693())
				{
					height2 = TokenParser.ParseDouble(xmlNode.InnerText);
				}
				else if (name == StringTable.GetString694())
				{
					height3 = TokenParser.ParseDouble(xmlNode.InnerText);
				}
				else if (name == StringTable.GetString695())
				{
					gap = TokenParser.ParseDouble(xmlNode.InnerText);
				}
			}
		}

		/// <summary>
		/// Appends to d one element named StringTable.GetString284() plus the suffix g. d must have
		/// a non-null OwnerDocument, so an XmlDocument itself cannot be passed. Doubles use the
		/// invariant culture, so the decimal separator does not follow the current culture, and
		/// enums are written through ToString. The flags, angle and offset are not written.
		/// </summary>
		public void WriteXml(System.Xml.XmlNode d, System.String g = "")
		{
			var xmlNode = d.OwnerDocument.CreateElement(StringTable.GetString284() + g);
			var xmlAttribute = d.OwnerDocument.CreateAttribute(StringTable.GetString201()+"");
			xmlAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
			xmlNode.Attributes.Append(xmlAttribute);
			var xmlNode2 = d.OwnerDocument.CreateElement(StringTable.GetString691());
			xmlNode2.InnerText = lineType.ToString();
			xmlNode.AppendChild(xmlNode2);
			var xmlNode3 = d.OwnerDocument.CreateElement(StringTable.GetString692());
			xmlNode3.InnerText = arrowType.ToString();
			xmlNode.AppendChild(xmlNode3);
			var xmlNode4 = d.OwnerDocument.CreateElement(StringTable.GetString155());
			xmlNode4.InnerText = height1.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode4);
			var xmlNode5 = d.OwnerDocument.CreateElement(StringTable.GetString693());
			xmlNode5.InnerText = height2.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode5);
			var xmlNode6 = d.OwnerDocument.CreateElement(StringTable.GetString694());
			xmlNode6.InnerText = height3.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode6);
			var xmlNode7 = d.OwnerDocument.CreateElement(StringTable.GetString695());
			xmlNode7.InnerText = gap.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode7);
			d.AppendChild(xmlNode);
		}
	
		// The names the railing dialogs read and set these by: the mode the line type (the one ModeKind), the
		// stage the arrow type (the one StageKind), with their flags; its four lengths in their order (width, length,
		// flange, depth = Height1, Height2, Gap, Height3, with their flags); the angle and offset it keeps apart.
		private double angle;
		private double offset;
		/// <summary>
		/// SetAngle and the setters routed through it set angleSet, SetDerivedAngle changes the
		/// angle without touching it, and IsAngleSet can clear it. Neither the angle nor this flag
		/// takes part in merging or XML.
		/// </summary>
		private bool angleSet;
		public BendConstants.ModeKind GetMode() => GetLineType();
		public void SetMode(BendConstants.ModeKind value) => SetLineType(value);
		/// <summary>
		/// Both names share LineTypeEnabled, the flag that MarkDifferences and ApplyOverrides use.
		/// StageSet and IsStageSet share ArrowEnabled in the same way.
		/// </summary>
		public bool ModeSet { get => LineTypeEnabled; set => LineTypeEnabled = value; }
		public bool IsModeSet { get => LineTypeEnabled; set => LineTypeEnabled = value; }
		public BendConstants.StageKind GetStage() => GetArrowType();
		public BendConstants.StageKind GetStageKind() => GetArrowType();
		public void SetStage(BendConstants.StageKind value) => SetArrowType(value);
		public bool StageSet { get => ArrowEnabled; set => ArrowEnabled = value; }
		public bool IsStageSet { get => ArrowEnabled; set => ArrowEnabled = value; }
		public double GetWidth() => GetHeight1();
		public void SetWidth(double value) => SetHeight1(value);
		public bool WidthSet { get => Height1Enabled; set => Height1Enabled = value; }
		public double GetLength() => GetHeight2();
		public void SetLength(double value) => SetHeight2(value);
		public bool LengthSet { get => Height2Enabled; set => Height2Enabled = value; }
		public double GetFlange() => GetGap();
		public void SetFlange(double value) => SetGap(value);
		public bool IsFlangeSet { get => GapEnabled; set => GapEnabled = value; }
		public double GetDepth() => GetHeight3();
		public void SetDepth(double value) => SetHeight3(value);
		public bool IsDepthSet { get => Height3Enabled; set => Height3Enabled = value; }
		public double GetAngle() => angle;
		public void SetAngle(double value) { angle = value; angleSet = true; }
		public void SetConnectorAngle(double value) => SetAngle(value);
		public void SetDerivedAngle(double value) => angle = value;
		/// <summary>
		/// The value passes through Gui.AngleHelper.Normalize before SetAngle stores it and marks
		/// it set.
		/// </summary>
		public void SetNormalizedAngle(double value) => SetAngle(Gui.AngleHelper.Normalize(value));
		public bool IsAngleSet { get => angleSet; set => angleSet = value; }
		public double GetOffset() => offset;
}
}
