/*
 * Carries the size, offset and mode values for a dimension and moves them to and from XML.
 * AppendElement writes one element with a version attribute and six child elements.
 * AppendNodeContent first restores the defaults, then overwrites them from the children it finds,
 * choosing the layout by the version attribute. Clone passes the current values through the full
 * constructor. The Show flags are never written to XML, and every constructor sets them to true.
 */
using App.Dialogs;
using App.Model.Processing;
using App.Ranges;
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Dimensioning
{
	[Obfuscation(Exclude = false)]
	public class DimensionSettings : IXmlWriter
	{
		/// <summary>
		/// Set to true when a read finds a version other than formatVersion. Reset does not touch
		/// it, so once set it stays set for the life of the object.
		/// </summary>
		private bool isChanged = false;

		private TFlex.Model.Parameter thickness;

		private TFlex.Model.Parameter height;

		private TFlex.Model.Parameter depth;

		private FastenerForm faceMode;

		private Alignment2 sideMode;

		/// <summary>
		/// AppendElement writes this as the version attribute, and AppendNodeContent compares the
		/// attribute it reads back against it as text.
		/// </summary>
		private int formatVersion = 1;

		private TFlex.Model.Parameter offsetX;

		private TFlex.Model.Parameter offsetY;

		private bool showThickness;

		private bool showHeight;

		private bool showDepth;

		private bool showOffsetX;

		private bool showOffsetY;

		private bool showFace;

		private bool showSide;

		/// <summary>
		/// XmlIgnore makes XmlSerializer skip this property, but AppendElement still writes its
		/// value by hand.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public TFlex.Model.Parameter OffsetX
		{
			get
			{
				return this.offsetX;
			}
			set
			{
				this.offsetX = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public TFlex.Model.Parameter OffsetY
		{
			get
			{
				return this.offsetY;
			}
			set
			{
				this.offsetY = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool ShowThickness
		{
			get
			{
				return this.showThickness;
			}
			set
			{
				this.showThickness = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool ShowHeight
		{
			get
			{
				return this.showHeight;
			}
			set
			{
				this.showHeight = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool ShowDepth
		{
			get
			{
				return this.showDepth;
			}
			set
			{
				this.showDepth = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool ShowOffsetX
		{
			get
			{
				return this.showOffsetX;
			}
			set
			{
				this.showOffsetX = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool ShowOffsetY
		{
			get
			{
				return this.showOffsetY;
			}
			set
			{
				this.showOffsetY = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool ShowFace
		{
			get
			{
				return this.showFace;
			}
			set
			{
				this.showFace = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool ShowSide
		{
			get
			{
				return this.showSide;
			}
			set
			{
				this.showSide = value;
			}
		}

		public bool IsChanged
		{
			get
			{
				return this.isChanged;
			}
		}

		/// <summary>
		/// The constructors set Thickness and Clone copies it, but neither AppendElement nor
		/// AppendNodeContent reads or writes it.
		/// </summary>
		public TFlex.Model.Parameter Thickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				this.thickness = value;
			}
		}

		public TFlex.Model.Parameter Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}

		public TFlex.Model.Parameter Depth
		{
			get
			{
				return this.depth;
			}
			set
			{
				this.depth = value;
			}
		}

		public FastenerForm FaceMode
		{
			get
			{
				return this.faceMode;
			}
			set
			{
				this.faceMode = value;
			}
		}

		public Alignment2 SideMode
		{
			get
			{
				return this.sideMode;
			}
			set
			{
				this.sideMode = value;
			}
		}

		public DimensionSettings()
		{
			this.Reset();
		}

		/// <summary>
		/// Defaults are thickness 17.5, height and depth 30.0, both offsets 0.0, FaceMode
		/// CurrentVersion, SideMode Center, and every Show flag true. Each call creates new
		/// Parameter objects, so objects a caller took earlier no longer belong to this instance.
		/// </summary>
		private void Reset()
		{
			this.Thickness = new TFlex.Model.Parameter(17.5);
			this.Height = new TFlex.Model.Parameter(30.0);
			this.Depth = new TFlex.Model.Parameter(30.0);
			this.FaceMode = FastenerForm.CurrentVersion;
			this.SideMode = Alignment2.Center;
			this.OffsetX = new TFlex.Model.Parameter(0.0);
			this.OffsetY = new TFlex.Model.Parameter(0.0);
			this.ShowThickness = true;
			this.ShowHeight = true;
			this.ShowOffsetX = true;
			this.ShowDepth = true;
			this.ShowOffsetY = true;
			this.ShowFace = true;
			this.ShowSide = true;
		}

		/// <summary>
		/// The given Parameter references are stored directly, so a caller that later changes one
		/// of those objects changes this instance too.
		/// </summary>
		public DimensionSettings(FastenerForm faceMode, Alignment2 sideMode, TFlex.Model.Parameter thickness, TFlex.Model.Parameter height, TFlex.Model.Parameter depth, TFlex.Model.Parameter offsetX, TFlex.Model.Parameter offsetY)
		{
			this.Thickness = thickness;
			this.Height = height;
			this.Depth = depth;
			this.FaceMode = faceMode;
			this.SideMode = sideMode;
			this.OffsetX = offsetX;
			this.OffsetY = offsetY;
			this.ShowThickness = true;
			this.ShowHeight = true;
			this.ShowOffsetX = true;
			this.ShowDepth = true;
			this.ShowOffsetY = true;
			this.ShowFace = true;
			this.ShowSide = true;
		}

		public DimensionSettings Clone()
		{
			return new DimensionSettings(this.FaceMode, this.SideMode, this.CopyParameter(this.Thickness), this.CopyParameter(this.Height), this.CopyParameter(this.Depth), this.CopyParameter(this.OffsetX), this.CopyParameter(this.OffsetY));
		}

		private TFlex.Model.Parameter CopyParameter(TFlex.Model.Parameter parameter)
		{
			return App.Controls.ParameterExtensions.Clone(parameter);
		}

		public void AppendNodeContent(XmlNode node)
		{
			// Reset runs first so that any child element missing from the input keeps its default
			// rather than an earlier value.
			this.Reset();
			String version = Localization2.ResourceStrings.CachedText004();
			// A missing attribute makes GetNamedItem return null so that .Value throws, and a node
			// with no attribute collection throws the same way. The catch then keeps the default
			// text in version.
			try
			{
				version = node.Attributes.GetNamedItem(Localization2.ResourceStrings.aNW()).Value;
			}
			catch (Exception)
			{
			}
			// This is an ordinal text comparison with formatVersion, so version text with extra
			// spaces or leading zeros counts as different.
			if (version != this.formatVersion.ToString())
			{
				this.isChanged = true;
			}
			// There are three outcomes: an empty or legacy version reads the legacy layout, a
			// version equal to the xV resource reads the current layout, and any other version
			// leaves every value at its default.
			bool isLegacyFormat = version == String.Empty || version == Localization2.ResourceStrings.xu();
			if (!isLegacyFormat && version == Localization2.ResourceStrings.xV())
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					if (childNode.Name == Localization2.ResourceStrings.LookupString4185())
					{
						// double.Parse with the invariant culture throws on malformed text and
						// nothing here catches it, so one bad number aborts the read after the
						// earlier children were applied. A repeated child name overwrites the
						// earlier value.
						this.Height.Value = double.Parse(childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
					}
					else if (childNode.Name == Localization2.ResourceStrings.LookupString4202())
					{
						this.Depth.Value = double.Parse(childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
					}
					else if (childNode.Name == Localization2.ResourceStrings.LookupString4203())
					{
						// The text is matched exactly against the enum names that AppendElement
						// writes, and unmatched text leaves the default set by Reset.
						if (childNode.InnerText == FastenerForm.None.ToString())
						{
							this.FaceMode = FastenerForm.None;
						}
						else if (childNode.InnerText == FastenerForm.CurrentVersion.ToString())
						{
							this.FaceMode = FastenerForm.CurrentVersion;
						}
						else if (childNode.InnerText == FastenerForm.AllCopies.ToString())
						{
							this.FaceMode = FastenerForm.AllCopies;
						}
						else if (childNode.InnerText == FastenerForm.AllCopiesForced.ToString())
						{
							this.FaceMode = FastenerForm.AllCopiesForced;
						}
					}
					else if (childNode.Name == Localization2.ResourceStrings.LookupString4204())
					{
						if (childNode.InnerText == Alignment2.Left.ToString())
						{
							this.SideMode = Alignment2.Left;
						}
						else if (childNode.InnerText == Alignment2.Center.ToString())
						{
							this.SideMode = Alignment2.Center;
						}
						else if (childNode.InnerText == Alignment2.Right.ToString())
						{
							this.SideMode = Alignment2.Right;
						}
					}
					else if (childNode.Name == Localization2.ResourceStrings.LookupString4205())
					{
						// Offsets are read only in this layout, and the legacy branch leaves them
						// at 0.0.
						this.OffsetX.Value = double.Parse(childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
					}
					else if (childNode.Name == Localization2.ResourceStrings.LookupString4206())
					{
						this.OffsetY.Value = double.Parse(childNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
					}
				}
			}
			if (isLegacyFormat)
			{
				foreach (XmlNode xmlNode in node.ChildNodes)
				{
					if (xmlNode.Name == Localization2.ResourceStrings.LookupString4185())
					{
						// The legacy layout reads the first child node's text instead of the
						// element's whole text, and an empty element has no child, so it throws
						// here.
						this.Height.Value = double.Parse(xmlNode.FirstChild.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
					}
					else if (xmlNode.Name == Localization2.ResourceStrings.LookupString4202())
					{
						this.Depth.Value = double.Parse(xmlNode.FirstChild.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
					}
					else if (xmlNode.Name == Localization2.ResourceStrings.LookupString4203())
					{
						// Face and side modes are read from the element's own text, unlike the
						// legacy numbers above.
						if (xmlNode.InnerText == FastenerForm.None.ToString())
						{
							this.FaceMode = FastenerForm.None;
						}
						else if (xmlNode.InnerText == FastenerForm.CurrentVersion.ToString())
						{
							this.FaceMode = FastenerForm.CurrentVersion;
						}
						else if (xmlNode.InnerText == FastenerForm.AllCopies.ToString())
						{
							this.FaceMode = FastenerForm.AllCopies;
						}
						else if (xmlNode.InnerText == FastenerForm.AllCopiesForced.ToString())
						{
							this.FaceMode = FastenerForm.AllCopiesForced;
						}
					}
					else if (xmlNode.Name == Localization2.ResourceStrings.LookupString4204())
					{
						if (xmlNode.InnerText == Alignment2.Left.ToString())
						{
							this.SideMode = Alignment2.Left;
						}
						else if (xmlNode.InnerText == Alignment2.Center.ToString())
						{
							this.SideMode = Alignment2.Center;
						}
						else if (xmlNode.InnerText == Alignment2.Right.ToString())
						{
							this.SideMode = Alignment2.Right;
						}
					}
				}
			}
		}

		/// <summary>
		/// Every node is created from node.OwnerDocument because AppendChild accepts only nodes of
		/// the same document. Passing an XmlDocument itself fails, because its OwnerDocument is
		/// null.
		/// </summary>
		public void AppendElement(XmlNode node, String suffix = "")
		{
			// The suffix only changes the element name. AppendNodeContent does not check that
			// name, so a suffixed element reads back the same way.
			XmlNode xmlNode = node.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4201() + suffix);
			XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute(Localization2.ResourceStrings.aNW());
			XmlNode xmlNode1 = node.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4185());
			XmlNode xmlNode2 = node.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4202());
			XmlNode xmlNode3 = node.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4203());
			XmlNode xmlNode4 = node.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4204());
			XmlNode xmlNode5 = node.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4205());
			XmlNode xmlNode6 = node.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4206());
			// The version and the doubles use the invariant culture, matching the invariant
			// parsing in AppendNodeContent, so a locale with comma decimals does not change the
			// text.
			xmlAttribute.InnerText = this.formatVersion.ToString(CultureInfo.InvariantCulture);
			xmlNode.Attributes.Append(xmlAttribute);
			// Children go in the order Height, Depth, FaceMode, SideMode, OffsetX, OffsetY. The
			// reader matches them by name, so their order does not matter when reading.
			xmlNode1.InnerText = this.Height.Value.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode1);
			xmlNode2.InnerText = this.Depth.Value.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode2);
			xmlNode3.InnerText = this.FaceMode.ToString();
			xmlNode.AppendChild(xmlNode3);
			xmlNode4.InnerText = this.SideMode.ToString();
			xmlNode.AppendChild(xmlNode4);
			xmlNode5.InnerText = this.OffsetX.Value.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode5);
			xmlNode6.InnerText = this.OffsetY.Value.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode6);
			node.AppendChild(xmlNode);
		}
	}
}
