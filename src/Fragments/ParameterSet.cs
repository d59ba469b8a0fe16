/*
 * Holds one set of numeric lengths, enum settings, a label and a nested layout object, and moves
 * it in and out of XML. A new instance starts from fixed defaults, and loading re-applies those
 * defaults before reading child elements, so any element missing from the input keeps its default.
 * Writing produces one element with a version attribute and one child per setting; the nested
 * layout settings write their own child. Equality, hashing and Clone all cover the same value
 * fields and skip the version, modified and locked state. CurrentValue and EffectiveSpacing are
 * computed on each read from the stored fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using TFlex.Model;

namespace Fragments
{
	/// <summary>
	/// The class implements the XML writer interface through AppendElement and reads back through
	/// AppendNodeContent, which fills the instance in place.
	/// </summary>
	[Obfuscation(Exclude = false)]
	public class ParameterSet : global::App.Model.Processing.IXmlWriter
	{
		/// <summary>
		/// Chooses which of the length parameters ComputeCurrentValue reports. Any value other than
		/// Secondary, Tertiary or Largest falls back to lengthTwo.
		/// </summary>
		private global::App.Placement.Alignment mode;

		private Parameter lengthOne;

		/// <summary>
		/// Returned as CurrentValue for the default mode, and compared with lengthThree when the
		/// mode is Largest.
		/// </summary>
		private Parameter lengthTwo;

		private Parameter lengthThree;

		/// <summary>
		/// Returned as CurrentValue only when the mode is Secondary.
		/// </summary>
		private Parameter lengthFour;

		/// <summary>
		/// Returned as CurrentValue only when the mode is Tertiary.
		/// </summary>
		private Parameter lengthFive;

		/// <summary>
		/// Stored spacing value. EffectiveSpacing doubles it when placement holds the Layout enum's
		/// zero value.
		/// </summary>
		private Parameter spacing;

		private global::App.Placement.AxisMode axis;

		private Parameter margin;

		private string label;

		private global::Dialogs.Category2 classification;

		private Parameter gap;

		private global::App.Placement.AxisMode secondAxis;

		private Parameter offset;

		/// <summary>
		/// Nested settings object that manages its own XML. Clone copies it with its own Clone,
		/// equality uses its operator, and loading replaces it with a freshly parsed instance.
		/// </summary>
		private global::Dimensioning.LayoutSettings section;

		/// <summary>
		/// After each load, a zero value here forces the alignment field back to Warning, whatever
		/// the input said.
		/// </summary>
		private global::App.Placement.Justification justify;

		private global::App.Placement.AxisMode thirdAxis;

		private Parameter thickness;

		private Parameter minimumValue;

		private Parameter maximumValue;

		private Parameter extentOne;

		private Parameter extentTwo;

		private Parameter extentThree;

		private Parameter extentFour;

		private Parameter clearance;

		private Parameter reserve;

		/// <summary>
		/// Set from its own element on load, but overridden to Warning when justify ends up zero.
		/// </summary>
		private global::App.Model.Processing.ErrorLevel alignment;

		/// <summary>
		/// When this holds the enum's zero value, EffectiveSpacing doubles the spacing.
		/// </summary>
		private global::App.Placement.Layout placement;

		private global::App.Placement.Orientation2 edge;

		private Parameter depth;

		/// <summary>
		/// Written as the version attribute and compared as text with the attribute read back.
		/// Nothing in this class assigns it, so it keeps the int default of zero.
		/// </summary>
		private int version;

		/// <summary>
		/// Set to true during a load when the version text differs or the nested section reports a
		/// change. Nothing in this class sets it back to false, so it stays true for the rest of
		/// the instance's life.
		/// </summary>
		private bool modified;

		/// <summary>
		/// Plain flag. It is not serialized, not compared, not hashed and not carried over by
		/// Clone.
		/// </summary>
		private bool locked;

		public global::App.Placement.Alignment Mode
		{
			get
			{
				return this.mode;
			}
			set
			{
				this.mode = value;
			}
		}

		public Parameter LengthOne
		{
			get
			{
				return this.lengthOne;
			}
			set
			{
				this.lengthOne = value;
			}
		}

		public Parameter LengthTwo
		{
			get
			{
				return this.lengthTwo;
			}
			set
			{
				this.lengthTwo = value;
			}
		}

		public Parameter LengthThree
		{
			get
			{
				return this.lengthThree;
			}
			set
			{
				this.lengthThree = value;
			}
		}

		public Parameter LengthFour
		{
			get
			{
				return this.lengthFour;
			}
			set
			{
				this.lengthFour = value;
			}
		}

		public Parameter LengthFive
		{
			get
			{
				return this.lengthFive;
			}
			set
			{
				this.lengthFive = value;
			}
		}

		/// <summary>
		/// Computed on each read rather than stored. With the default spacing of 15, a placement at
		/// the enum's zero value yields a new Parameter of 30; any other placement returns the
		/// stored spacing object itself, not a copy.
		/// </summary>
		public Parameter EffectiveSpacing
		{
			get
			{
				if (this.Placement == default(global::App.Placement.Layout))
				{
					return new Parameter(global::a.ParameterUtil.ToDouble(this.Spacing) * 2.0);
				}
				return this.Spacing;
			}
		}

		public Parameter Spacing
		{
			get
			{
				return this.spacing;
			}
			set
			{
				this.spacing = value;
			}
		}

		public global::App.Placement.AxisMode Axis
		{
			get
			{
				return this.axis;
			}
			set
			{
				this.axis = value;
			}
		}

		public Parameter Margin
		{
			get
			{
				return this.margin;
			}
			set
			{
				this.margin = value;
			}
		}

		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		public global::Dialogs.Category2 Classification
		{
			get
			{
				return this.classification;
			}
			set
			{
				this.classification = value;
			}
		}

		public Parameter Gap
		{
			get
			{
				return this.gap;
			}
			set
			{
				this.gap = value;
			}
		}

		public global::App.Placement.AxisMode SecondAxis
		{
			get
			{
				return this.secondAxis;
			}
			set
			{
				this.secondAxis = value;
			}
		}

		public Parameter Offset
		{
			get
			{
				return this.offset;
			}
			set
			{
				this.offset = value;
			}
		}

		public global::App.Placement.Layout Placement
		{
			get
			{
				return this.placement;
			}
			set
			{
				this.placement = value;
			}
		}

		public global::App.Placement.Orientation2 Edge
		{
			get
			{
				return this.edge;
			}
			set
			{
				this.edge = value;
			}
		}

		public Parameter Depth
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

		public global::Dimensioning.LayoutSettings Section
		{
			get
			{
				return this.section;
			}
			set
			{
				this.section = value;
			}
		}

		public global::App.Placement.Justification Justify
		{
			get
			{
				return this.justify;
			}
			set
			{
				this.justify = value;
			}
		}

		public global::App.Placement.AxisMode ThirdAxis
		{
			get
			{
				return this.thirdAxis;
			}
			set
			{
				this.thirdAxis = value;
			}
		}

		public Parameter Thickness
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

		public Parameter MinimumValue
		{
			get
			{
				return this.minimumValue;
			}
			set
			{
				this.minimumValue = value;
			}
		}

		public Parameter MaximumValue
		{
			get
			{
				return this.maximumValue;
			}
			set
			{
				this.maximumValue = value;
			}
		}

		public Parameter ExtentOne
		{
			get
			{
				return this.extentOne;
			}
			set
			{
				this.extentOne = value;
			}
		}

		public Parameter ExtentTwo
		{
			get
			{
				return this.extentTwo;
			}
			set
			{
				this.extentTwo = value;
			}
		}

		public Parameter ExtentThree
		{
			get
			{
				return this.extentThree;
			}
			set
			{
				this.extentThree = value;
			}
		}

		public Parameter ExtentFour
		{
			get
			{
				return this.extentFour;
			}
			set
			{
				this.extentFour = value;
			}
		}

		public Parameter Clearance
		{
			get
			{
				return this.clearance;
			}
			set
			{
				this.clearance = value;
			}
		}

		public Parameter Reserve
		{
			get
			{
				return this.reserve;
			}
			set
			{
				this.reserve = value;
			}
		}

		public global::App.Model.Processing.ErrorLevel Alignment
		{
			get
			{
				return this.alignment;
			}
			set
			{
				this.alignment = value;
			}
		}

		/// <summary>
		/// Read-only from outside. Only AppendNodeContent can raise it.
		/// </summary>
		public bool Modified
		{
			get
			{
				return this.modified;
			}
		}

		/// <summary>
		/// Freely settable and read back as stored. Nothing else in this class looks at it.
		/// </summary>
		public bool Locked
		{
			get
			{
				return this.locked;
			}
			set
			{
				this.locked = value;
			}
		}

		/// <summary>
		/// Recomputed on every access from the mode and lengths, so it always reflects the current
		/// field values.
		/// </summary>
		public Parameter CurrentValue => this.ComputeCurrentValue();

		/// <summary>
		/// Every instance starts from the same defaults, including the object-initializer instances
		/// built by Clone.
		/// </summary>
		public ParameterSet()
		{
			this.SetDefaults();
		}

		/// <summary>
		/// Resets every serialized field to its starting value. It leaves version, modified and
		/// locked alone, so a reload does not clear them.
		/// </summary>
		private void SetDefaults()
		{
			this.mode = global::App.Placement.Alignment.Primary;
			this.lengthOne = new Parameter(80.0);
			this.lengthTwo = new Parameter(130.0);
			this.lengthThree = new Parameter(150.0);
			this.lengthFour = new Parameter(130.0);
			this.lengthFive = new Parameter(130.0);
			this.spacing = new Parameter(15.0);
			this.axis = global::App.Placement.AxisMode.Auto;
			this.margin = new Parameter(5.0);
			// The default label comes from the resource strings, not from a literal.
			this.label = Localization2.ResourceStrings.DefaultLabel();
			this.classification = global::Dialogs.Category2.Primary;
			this.gap = new Parameter(12.0);
			this.secondAxis = global::App.Placement.AxisMode.Auto;
			this.offset = new Parameter(3.0);
			// A new settings object is built each time, so instances never share the default
			// section.
			this.section = new global::Dimensioning.LayoutSettings();
			this.justify = global::App.Placement.Justification.Center;
			this.thirdAxis = global::App.Placement.AxisMode.Auto;
			this.thickness = new Parameter(5.0);
			// Minimum and maximum both start at zero.
			this.minimumValue = new Parameter(0.0);
			this.maximumValue = new Parameter(0.0);
			this.extentOne = new Parameter(30.0);
			this.extentTwo = new Parameter(30.0);
			this.extentThree = new Parameter(30.0);
			this.extentFour = new Parameter(30.0);
			this.clearance = new Parameter(5.0);
			this.reserve = new Parameter(0.0);
			// Matches the value AppendNodeContent forces when justify is zero.
			this.alignment = global::App.Model.Processing.ErrorLevel.Warning;
			this.placement = global::App.Placement.Layout.Single;
			this.edge = global::App.Placement.Orientation2.Horizontal;
			this.depth = new Parameter(50.0);
		}

		/// <summary>
		/// Returns a copy with equal value fields. Parameters go through the copy helper and the
		/// section through its own Clone, while the label string is shared because strings are
		/// immutable. The clone's version, modified and locked are the freshly constructed values,
		/// not the source's.
		/// </summary>
		public ParameterSet Clone()
		{
			// The object initializer runs after the constructor, so SetDefaults executes first and
			// every default is then overwritten.
			return new ParameterSet
			{
				mode = this.mode,
				lengthOne = global::a.ParameterUtil.Copy(this.lengthOne),
				lengthTwo = global::a.ParameterUtil.Copy(this.lengthTwo),
				lengthThree = global::a.ParameterUtil.Copy(this.lengthThree),
				lengthFour = global::a.ParameterUtil.Copy(this.lengthFour),
				lengthFive = global::a.ParameterUtil.Copy(this.lengthFive),
				spacing = global::a.ParameterUtil.Copy(this.spacing),
				axis = this.axis,
				margin = global::a.ParameterUtil.Copy(this.margin),
				label = this.label,
				classification = this.classification,
				gap = global::a.ParameterUtil.Copy(this.gap),
				secondAxis = this.secondAxis,
				offset = global::a.ParameterUtil.Copy(this.offset),
				section = this.section.Clone(),
				justify = this.justify,
				thirdAxis = this.thirdAxis,
				thickness = global::a.ParameterUtil.Copy(this.thickness),
				minimumValue = global::a.ParameterUtil.Copy(this.minimumValue),
				maximumValue = global::a.ParameterUtil.Copy(this.maximumValue),
				extentOne = global::a.ParameterUtil.Copy(this.extentOne),
				extentTwo = global::a.ParameterUtil.Copy(this.extentTwo),
				extentThree = global::a.ParameterUtil.Copy(this.extentThree),
				extentFour = global::a.ParameterUtil.Copy(this.extentFour),
				clearance = global::a.ParameterUtil.Copy(this.clearance),
				reserve = global::a.ParameterUtil.Copy(this.reserve),
				alignment = this.alignment,
				placement = this.placement,
				edge = this.edge,
				depth = global::a.ParameterUtil.Copy(this.depth)
			};
		}

		/// <summary>
		/// Two nulls are equal and one null is unequal. Otherwise every value field must match:
		/// enums and the label with their own equality, parameters with the shared comparison
		/// helper, and the section with its own operator.
		/// </summary>
		public static bool operator ==(ParameterSet left, ParameterSet right)
		{
			bool num = object.ReferenceEquals(left, null);
			bool flag = object.ReferenceEquals(right, null);
			// Exactly one side is null, so they differ.
			if (num != flag)
			{
				return false;
			}
			if (num && flag)
			{
				return true;
			}
			// All fields are checked without stopping early. The result only ever flips from true
			// to false, so the order of checks does not affect the answer.
			bool result = true;
			// Both references are known non-null at this point. The != calls here pass through
			// operator ==, whose null branches return before any field is compared.
			if (left != null && right != null)
			{
				if (left.Mode != right.Mode)
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.LengthOne, right.LengthOne))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.LengthTwo, right.LengthTwo))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.LengthThree, right.LengthThree))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.LengthFour, right.LengthFour))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.LengthFive, right.LengthFive))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.Spacing, right.Spacing))
				{
					result = false;
				}
				if (left.Axis != right.Axis)
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.Margin, right.Margin))
				{
					result = false;
				}
				// Ordinal string comparison, so labels that differ only in case are unequal.
				if (left.Label != right.Label)
				{
					result = false;
				}
				if (left.Classification != right.Classification)
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.Gap, right.Gap))
				{
					result = false;
				}
				if (left.SecondAxis != right.SecondAxis)
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.Offset, right.Offset))
				{
					result = false;
				}
				// Uses the nested settings type's inequality operator. Its meaning depends on how
				// that type defines it.
				if (left.Section != right.Section)
				{
					result = false;
				}
				if (left.Justify != right.Justify)
				{
					result = false;
				}
				if (left.ThirdAxis != right.ThirdAxis)
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.Thickness, right.Thickness))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.MinimumValue, right.MinimumValue))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.MaximumValue, right.MaximumValue))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.ExtentOne, right.ExtentOne))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.ExtentTwo, right.ExtentTwo))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.ExtentThree, right.ExtentThree))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.ExtentFour, right.ExtentFour))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.Clearance, right.Clearance))
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.Reserve, right.Reserve))
				{
					result = false;
				}
				if (left.Alignment != right.Alignment)
				{
					result = false;
				}
				if (left.Placement != right.Placement)
				{
					result = false;
				}
				if (left.Edge != right.Edge)
				{
					result = false;
				}
				if (!global::a.ParameterUtil.AreEqual(left.Depth, right.Depth))
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Defined as the exact negation of ==, so the two operators can never disagree.
		/// </summary>
		public static bool operator !=(ParameterSet left, ParameterSet right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Thin wrapper over the operator, so null is handled the same way.
		/// </summary>
		public bool IsEqualTo(ParameterSet other)
		{
			return this == other;
		}

		/// <summary>
		/// Null or any non-ParameterSet argument returns false; otherwise the result is the
		/// field-by-field operator.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is ParameterSet)
			{
				return this == (ParameterSet)obj;
			}
			return false;
		}

		/// <summary>
		/// Folds each compared field into one int with a multiply-and-add chain, seeded with a
		/// constant and multiplied by a fixed factor before each term. Parameters and the label are
		/// hashed through the default equality comparers. Version, modified and locked are left
		/// out, matching the equality operator.
		/// </summary>
		public override int GetHashCode()
		{
			return (((((((((((((((((((((((((((((unchecked(668592777 * -1521134295) + this.Mode.GetHashCode()) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.LengthOne)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.LengthTwo)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.LengthThree)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.LengthFour)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.LengthFive)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.Spacing)) * -1521134295 + this.Axis.GetHashCode()) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.Margin)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Label)) * -1521134295 + this.Classification.GetHashCode()) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.Gap)) * -1521134295 + this.SecondAxis.GetHashCode()) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.Offset)) * -1521134295 + this.Section.GetHashCode()) * -1521134295 + this.Justify.GetHashCode()) * -1521134295 + this.ThirdAxis.GetHashCode()) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.Thickness)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.MinimumValue)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.MaximumValue)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.ExtentOne)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.ExtentTwo)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.ExtentThree)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.ExtentFour)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.Clearance)) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.Reserve)) * -1521134295 + this.Alignment.GetHashCode()) * -1521134295 + this.Placement.GetHashCode()) * -1521134295 + EqualityComparer<Parameter>.Default.GetHashCode(this.Depth)) * -1521134295 + this.Edge.GetHashCode();
		}

		/// <summary>
		/// Loads this instance from an element produced by AppendElement. It first resets to
		/// defaults, then reads the version attribute, then reads child elements only when the
		/// version text is empty or equals the supported value. A number that fails to parse throws
		/// out of the method, and any fields set before that point keep their new values.
		/// </summary>
		public void AppendNodeContent(XmlNode node)
		{
			// Resetting first means elements absent from the input end up at their defaults, not
			// at values left over from an earlier state.
			this.SetDefaults();
			// Fallback version text, used when the attribute cannot be read.
			string text = Localization2.ResourceStrings.CachedText004();
			try
			{
				// A missing attribute makes GetNamedItem return null, and the empty catch then
				// keeps the fallback text.
				text = node.Attributes.GetNamedItem(Localization2.ResourceStrings.VersionAttributeName()).Value;
			}
			catch
			{
			}
			// Compared as strings. The writer emits the version with invariant culture, and
			// ToString() here uses the current culture, which gives the same digits for an int.
			if (text != this.version.ToString())
			{
				this.modified = true;
			}
			System.Collections.IEnumerator enumerator = node.ChildNodes.GetEnumerator();
			// Any other version text skips every child, so the instance keeps its defaults and, if
			// the text differed, modified is already true.
			if ((text != null && text.Length == 0) || text == Localization2.ResourceStrings.SupportedVersion())
			{
				while (enumerator.MoveNext())
				{
					// Each child is matched by name. If a name appears twice, the later element
					// wins because it is assigned last.
					XmlNode xmlNode = (XmlNode)enumerator.Current;
					string name = xmlNode.Name;
					switch (name)
					{
					// Two names are matched as literals; all the others are compared against
					// resource strings in the default branch.
					case "H":
						// Numbers are parsed with invariant culture and NumberStyles.Any, which
						// matches the invariant formatting used by AppendElement.
						this.LengthOne = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						break;
					case "D":
						this.LengthFive = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						break;
					default:
						if (name == Localization2.ResourceStrings.LookupString4313())
						{
							// Enum fields are read as raw ints and cast, so an out-of-range number
							// is stored as an undefined enum value without error.
							this.Mode = (global::App.Placement.Alignment)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (name == Localization2.ResourceStrings.LookupString4315())
						{
							this.LengthTwo = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.CachedText308())
						{
							this.LengthThree = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LengthFourElementName())
						{
							this.LengthFour = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.SpacingElementName())
						{
							this.Spacing = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4326())
						{
							this.Axis = (global::App.Placement.AxisMode)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (name == Localization2.ResourceStrings.LookupString4327())
						{
							this.Margin = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4329())
						{
							// The label takes the element's inner text verbatim, including
							// whitespace.
							this.Label = xmlNode.InnerText;
						}
						else if (name == Localization2.ResourceStrings.LookupString4330())
						{
							this.Classification = (global::Dialogs.Category2)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (name == Localization2.ResourceStrings.GapElementName())
						{
							this.Gap = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4331())
						{
							this.SecondAxis = (global::App.Placement.AxisMode)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (name == Localization2.ResourceStrings.LookupString4332())
						{
							this.Offset = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4178())
						{
							// The section element is parsed into a new settings object, which then
							// replaces the current one.
							global::Dimensioning.LayoutSettings layoutSettings = new global::Dimensioning.LayoutSettings();
							layoutSettings.AppendNodeContent(xmlNode);
							this.Section = layoutSettings;
							// A change reported by the nested settings also marks this instance as
							// modified.
							if (layoutSettings.IsModified())
							{
								this.modified = true;
							}
						}
						else if (name == Localization2.ResourceStrings.LookupString4336())
						{
							this.Justify = (global::App.Placement.Justification)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (name == Localization2.ResourceStrings.LookupString4340())
						{
							this.ThirdAxis = (global::App.Placement.AxisMode)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (name == Localization2.ResourceStrings.LookupString4341())
						{
							this.Thickness = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4333())
						{
							this.MinimumValue = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4334())
						{
							this.MaximumValue = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4335())
						{
							this.ExtentOne = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4343())
						{
							this.ExtentTwo = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4342())
						{
							this.ExtentThree = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4345())
						{
							this.ExtentFour = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4328())
						{
							this.Clearance = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4337())
						{
							this.Reserve = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4344())
						{
							this.Alignment = (global::App.Model.Processing.ErrorLevel)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (name == Localization2.ResourceStrings.LookupString4338())
						{
							this.Edge = (global::App.Placement.Orientation2)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (name == Localization2.ResourceStrings.LookupString4339())
						{
							this.Depth = new Parameter(double.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture));
						}
						else if (name == Localization2.ResourceStrings.LookupString4346())
						{
							this.Placement = (global::App.Placement.Layout)int.Parse(xmlNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						}
						// Child names that match nothing are ignored without error.
						break;
					}
				}
			}
			// This runs after parsing, and also when the children were skipped. A zero justify
			// value overrides whatever alignment was read.
			if (this.Justify == default(global::App.Placement.Justification))
			{
				this.Alignment = global::App.Model.Processing.ErrorLevel.Warning;
			}
		}

		/// <summary>
		/// Builds one element, named by a resource string plus the optional suffix, carrying a
		/// version attribute and one child element per field. The element is attached to the parent
		/// only after it is complete.
		/// </summary>
		public void AppendElement(XmlNode parent, string suffix = "")
		{
			// All nodes are created through the parent's owner document, so the parent must
			// already belong to a document.
			XmlNode xmlNode = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4323() + suffix);
			XmlAttribute node = parent.OwnerDocument.CreateAttribute(Localization2.ResourceStrings.VersionAttributeName());
			// Written with invariant culture. AppendNodeContent compares this text against the
			// supported-version string.
			node.InnerText = this.version.ToString(System.Globalization.CultureInfo.InvariantCulture);
			_ = xmlNode.Attributes.Append(node);
			XmlNode xmlNode2 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4313());
			XmlNode xmlNode3 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LengthOneElementName());
			XmlNode xmlNode4 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4315());
			XmlNode xmlNode5 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.CachedText308());
			XmlNode xmlNode6 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LengthFourElementName());
			XmlNode xmlNode7 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LengthFiveElementName());
			XmlNode xmlNode8 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.SpacingElementName());
			XmlNode xmlNode9 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4326());
			XmlNode xmlNode10 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4327());
			XmlNode xmlNode11 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4329());
			XmlNode xmlNode12 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4330());
			XmlNode xmlNode13 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.GapElementName());
			XmlNode xmlNode14 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4331());
			XmlNode xmlNode15 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4332());
			XmlNode xmlNode16 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4336());
			XmlNode xmlNode17 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4340());
			XmlNode xmlNode18 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4341());
			XmlNode xmlNode19 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4333());
			XmlNode xmlNode20 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4334());
			XmlNode xmlNode21 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4335());
			XmlNode xmlNode22 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4343());
			XmlNode xmlNode23 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4342());
			XmlNode xmlNode24 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4345());
			XmlNode xmlNode25 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4328());
			XmlNode xmlNode26 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4337());
			XmlNode xmlNode27 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4344());
			XmlNode xmlNode28 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4338());
			XmlNode xmlNode29 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4339());
			XmlNode xmlNode30 = parent.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4346());
			// Enum fields are written as their underlying int values, which the reader casts back.
			xmlNode2.InnerText = ((int)this.Mode).ToString();
			// Parameters are written by their Value in invariant culture, so for example 130
			// becomes the text 130 whatever the locale.
			xmlNode3.InnerText = this.LengthOne.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode4.InnerText = this.LengthTwo.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode5.InnerText = this.LengthThree.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode6.InnerText = this.LengthFour.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode7.InnerText = this.LengthFive.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode8.InnerText = this.Spacing.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode9.InnerText = ((int)this.Axis).ToString();
			xmlNode10.InnerText = this.Margin.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			// The label is written as raw inner text. The XML writer escapes special characters
			// and the reader gets them back unescaped.
			xmlNode11.InnerText = this.Label;
			xmlNode12.InnerText = ((int)this.Classification).ToString();
			xmlNode13.InnerText = this.Gap.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode14.InnerText = ((int)this.SecondAxis).ToString();
			xmlNode15.InnerText = this.Offset.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode16.InnerText = ((int)this.Justify).ToString();
			xmlNode17.InnerText = ((int)this.ThirdAxis).ToString();
			xmlNode18.InnerText = this.Thickness.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode19.InnerText = this.MinimumValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode20.InnerText = this.MaximumValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode21.InnerText = this.ExtentOne.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode22.InnerText = this.ExtentTwo.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode23.InnerText = this.ExtentThree.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode24.InnerText = this.ExtentFour.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode25.InnerText = this.Clearance.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode26.InnerText = this.Reserve.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode27.InnerText = ((int)this.Alignment).ToString();
			xmlNode28.InnerText = ((int)this.Edge).ToString();
			xmlNode29.InnerText = this.Depth.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode30.InnerText = ((int)this.Placement).ToString();
			_ = xmlNode.AppendChild(xmlNode2);
			_ = xmlNode.AppendChild(xmlNode3);
			_ = xmlNode.AppendChild(xmlNode4);
			_ = xmlNode.AppendChild(xmlNode5);
			_ = xmlNode.AppendChild(xmlNode6);
			_ = xmlNode.AppendChild(xmlNode7);
			_ = xmlNode.AppendChild(xmlNode8);
			_ = xmlNode.AppendChild(xmlNode9);
			_ = xmlNode.AppendChild(xmlNode10);
			_ = xmlNode.AppendChild(xmlNode11);
			_ = xmlNode.AppendChild(xmlNode12);
			_ = xmlNode.AppendChild(xmlNode13);
			_ = xmlNode.AppendChild(xmlNode14);
			_ = xmlNode.AppendChild(xmlNode15);
			// The nested settings append their own child here, between the Offset and Justify
			// elements. The reader matches children by name, so this order only shapes the output
			// layout.
			this.Section.AppendElement(xmlNode, Localization2.ResourceStrings.CachedText004());
			_ = xmlNode.AppendChild(xmlNode16);
			_ = xmlNode.AppendChild(xmlNode17);
			_ = xmlNode.AppendChild(xmlNode18);
			_ = xmlNode.AppendChild(xmlNode19);
			_ = xmlNode.AppendChild(xmlNode20);
			_ = xmlNode.AppendChild(xmlNode21);
			_ = xmlNode.AppendChild(xmlNode22);
			_ = xmlNode.AppendChild(xmlNode23);
			_ = xmlNode.AppendChild(xmlNode24);
			_ = xmlNode.AppendChild(xmlNode25);
			_ = xmlNode.AppendChild(xmlNode26);
			_ = xmlNode.AppendChild(xmlNode27);
			_ = xmlNode.AppendChild(xmlNode28);
			_ = xmlNode.AppendChild(xmlNode29);
			_ = xmlNode.AppendChild(xmlNode30);
			// Attaching to the parent last means the parent never holds a half-filled element.
			_ = parent.AppendChild(xmlNode);
		}

		/// <summary>
		/// Picks one length according to the mode and wraps it in a new Parameter, so callers never
		/// receive one of the stored objects.
		/// </summary>
		private Parameter ComputeCurrentValue()
		{
			// Modes not handled by the switch, including the default Primary, fall through to this
			// value; with defaults that is 130.
			double result = this.lengthTwo.Value;
			switch (this.mode)
			{
			case global::App.Placement.Alignment.Secondary:
				result = this.lengthFour.Value;
				break;
			case global::App.Placement.Alignment.Tertiary:
				result = this.lengthFive.Value;
				break;
			// With the defaults, Largest gives Math.Max(130, 150) = 150.
			case global::App.Placement.Alignment.Largest:
				result = Math.Max(this.lengthTwo.Value, this.lengthThree.Value);
				break;
			}
			return new Parameter(result);
		}
	}
}
