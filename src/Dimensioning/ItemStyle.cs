/*
 * Holds a style made of a kind, a format, fourteen doubles and two flags, and moves that state
 * between memory, XML and a binary stream. Every double setter except Length's rounds to two
 * decimals, while ResetDefaults, AppendNodeContent and Read write the backing fields directly, so
 * loaded values keep whatever precision they had. AppendElement writes a versioned element that
 * AppendNodeContent reads back, choosing a parsing path by the version attribute. Write and Read
 * share a fixed field order that must stay in step. Equality, hashing and Clone each cover the
 * same eighteen settings, and BuildLabel turns kind, format, inversion and Length into display
 * text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using App.Model.Processing;
using Dialogs;
using Localization;
using Localization2;

namespace Dimensioning
{
	[Obfuscation(Exclude = false)]
	public class ItemStyle : IXmlWriter, IStreamable
	{
		/// <summary>
		/// Set to true by AppendNodeContent when the version text it ends up with differs from
		/// formatVersion's text; nothing in this class sets it back to false, and Read leaves it
		/// untouched.
		/// </summary>
		private bool isLegacyFormat;

		private FragmentKind kind;

		private ItemFormat format;

		private double length;

		private double offsetA;

		private double gapA;

		private double delay;

		private double rate;

		private double duration;

		private double limit;

		private double offsetB;

		private double lengthB;

		private double weight;

		private double tilt;

		private double pressure;

		private double margin;

		private double margin2;

		/// <summary>
		/// Kept apart from hidden only by the Hidden setter; the direct field writes in
		/// AppendNodeContent and Read can leave both true.
		/// </summary>
		private bool inverted;

		private bool hidden;

		public bool IsLegacyFormat => isLegacyFormat;

		/// <summary>
		/// Recomputed by BuildLabel on every read, so it always reflects the current kind, format,
		/// inversion and Length.
		/// </summary>
		public string Label => BuildLabel();

		public FragmentKind Kind
		{
			get => kind;
			set
			{
				kind = value;
			}
		}

		public ItemFormat Format
		{
			get => format;
			set
			{
				format = value;
			}
		}

		/// <summary>
		/// Unlike the other doubles, Length is stored unrounded, so 13.456 stays 13.456.
		/// </summary>
		public double Length
		{
			get => length;
			set
			{
				length = value;
			}
		}

		/// <summary>
		/// Like the other rounding setters, stores Math.Round(value, 2), which rounds midpoints to
		/// even by default; 33.456 becomes 33.46.
		/// </summary>
		public double Duration
		{
			get => duration;
			set
			{
				duration = Math.Round(value, 2);
			}
		}

		public double Delay
		{
			get => delay;
			set
			{
				delay = Math.Round(value, 2);
			}
		}

		public double Rate
		{
			get => rate;
			set
			{
				rate = Math.Round(value, 2);
			}
		}

		public double GapA
		{
			get => gapA;
			set
			{
				gapA = Math.Round(value, 2);
			}
		}

		public double OffsetA
		{
			get => offsetA;
			set
			{
				offsetA = Math.Round(value, 2);
			}
		}

		public double Limit
		{
			get => limit;
			set
			{
				limit = Math.Round(value, 2);
			}
		}

		public double OffsetB
		{
			get => offsetB;
			set
			{
				offsetB = Math.Round(value, 2);
			}
		}

		public bool Inverted
		{
			get => inverted;
			set
			{
				inverted = value;
			}
		}

		/// <summary>
		/// Setting true also clears inverted, while setting false leaves inverted as it was, so
		/// these setters cannot produce an item that is both hidden and inverted.
		/// </summary>
		public bool Hidden
		{
			get => hidden;
			set
			{
				hidden = value;
				if (value)
				{
					inverted = false;
				}
			}
		}

		public double LengthB
		{
			get => lengthB;
			set
			{
				lengthB = Math.Round(value, 2);
			}
		}

		public double Weight
		{
			get => weight;
			set
			{
				weight = Math.Round(value, 2);
			}
		}

		public double Tilt
		{
			get => tilt;
			set
			{
				tilt = Math.Round(value, 2);
			}
		}

		public double Pressure
		{
			get => pressure;
			set
			{
				pressure = Math.Round(value, 2);
			}
		}

		public double Margin
		{
			get => margin;
			set
			{
				margin = Math.Round(value, 2);
			}
		}

		public double Margin2
		{
			get => margin2;
			set
			{
				margin2 = Math.Round(value, 2);
			}
		}

		/// <summary>
		/// Written into the version attribute by AppendElement and compared with the attribute text
		/// by AppendNodeContent; its text is "1".
		/// </summary>
		private int formatVersion = 1;

		public ItemStyle()
		{
			ResetDefaults();
		}

		/// <summary>
		/// Writes the backing fields directly, bypassing the setters' rounding; AppendNodeContent
		/// calls it first so any element missing from the XML keeps these values.
		/// </summary>
		private void ResetDefaults()
		{
			kind = FragmentKind.Primary;
			format = ItemFormat.Default;
			length = 13.5;
			duration = 33.0;
			delay = 3.0;
			rate = 90.0;
			gapA = 3.0;
			offsetA = 45.0;
			limit = 50.0;
			offsetB = 45.0;
			lengthB = 100.0;
			weight = 100.0;
			tilt = 90.0;
			pressure = 100.0;
			margin = 20.0;
			margin2 = 20.0;
			inverted = false;
			hidden = false;
		}

		/// <summary>
		/// Casting to object makes the null checks compare references instead of calling this
		/// operator again, which would recurse. Two nulls are equal and one null is not; otherwise
		/// every one of the eighteen settings must match exactly with double comparison, so 0.1 +
		/// 0.2 and 0.3 count as different.
		/// </summary>
		public static bool operator ==(ItemStyle m, ItemStyle n)
		{
			bool o = ((object)m == null);
			bool p = ((object)n == null);
			if (o != p)
			{
				return false;
			}
			if (o && p)
			{
				return true;
			}
			// q starts true and any mismatch clears it; the later checks still run, but none of
			// them can set it back.
			bool q = true;
			if ((object)m != null && (object)n != null)
			{
				if (m.Kind != n.Kind)
				{
					q = false;
				}
				if (m.Format != n.Format)
				{
					q = false;
				}
				if (m.Length != n.Length)
				{
					q = false;
				}
				if (m.OffsetA != n.OffsetA)
				{
					q = false;
				}
				if (m.GapA != n.GapA)
				{
					q = false;
				}
				if (m.Delay != n.Delay)
				{
					q = false;
				}
				if (m.Rate != n.Rate)
				{
					q = false;
				}
				if (m.Duration != n.Duration)
				{
					q = false;
				}
				if (m.Limit != n.Limit)
				{
					q = false;
				}
				if (m.OffsetB != n.OffsetB)
				{
					q = false;
				}
				if (m.LengthB != n.LengthB)
				{
					q = false;
				}
				if (m.Weight != n.Weight)
				{
					q = false;
				}
				if (m.Tilt != n.Tilt)
				{
					q = false;
				}
				if (m.Pressure != n.Pressure)
				{
					q = false;
				}
				if (m.Margin != n.Margin)
				{
					q = false;
				}
				if (m.Margin2 != n.Margin2)
				{
					q = false;
				}
				if (m.Inverted != n.Inverted)
				{
					q = false;
				}
				if (m.Hidden != n.Hidden)
				{
					q = false;
				}
				if (m.Inverted != n.Inverted)
				{
					q = false;
				}
			}
			return q;
		}

		/// <summary>
		/// Defined as the negation of ==, so both operators agree on every input, null included.
		/// </summary>
		public static bool operator !=(ItemStyle m, ItemStyle n)
		{
			return !(m == n);
		}

		public bool IsEqualTo(ItemStyle m)
		{
			// Same result as the == operator, including its null handling.
			return this == m;
		}

		public override bool Equals(object m)
		{
			// Returns false for null or any non-ItemStyle argument; otherwise defers to ==, so
			// Equals and GetHashCode rest on the same eighteen settings.
			return m is ItemStyle && this == (ItemStyle)m;
		}

		/// <summary>
		/// Copies through the property setters, so doubles pass Math.Round again: already-rounded
		/// values are unchanged, but a loaded 12.3456 becomes 12.35. Hidden is assigned after
		/// Inverted, so a source with both flags true yields a clone with Inverted false.
		/// </summary>
		public ItemStyle Clone()
		{
			ItemStyle m = new ItemStyle();
			m.Kind = kind;
			m.Format = format;
			m.Length = length;
			m.OffsetA = offsetA;
			m.GapA = gapA;
			m.Delay = delay;
			m.Rate = rate;
			m.Duration = duration;
			m.OffsetB = offsetB;
			m.Limit = limit;
			m.LengthB = lengthB;
			m.Weight = weight;
			m.Tilt = tilt;
			m.Pressure = pressure;
			m.Margin = margin;
			m.Margin2 = margin2;
			m.Inverted = inverted;
			m.Hidden = hidden;
			return m;
		}

		public override int GetHashCode()
		{
			// Folds the same eighteen settings that == compares into one int by repeated
			// multiply-and-add from a constant seed, so items that compare equal also hash equal.
			return (((((((((((((((((unchecked(-895009792 * -1521134295) + Kind.GetHashCode()) * -1521134295 + Format.GetHashCode()) * -1521134295 + Length.GetHashCode()) * -1521134295 + OffsetA.GetHashCode()) * -1521134295 + GapA.GetHashCode()) * -1521134295 + Delay.GetHashCode()) * -1521134295 + Rate.GetHashCode()) * -1521134295 + Duration.GetHashCode()) * -1521134295 + OffsetB.GetHashCode()) * -1521134295 + Limit.GetHashCode()) * -1521134295 + LengthB.GetHashCode()) * -1521134295 + Weight.GetHashCode()) * -1521134295 + Tilt.GetHashCode()) * -1521134295 + Pressure.GetHashCode()) * -1521134295 + Margin.GetHashCode()) * -1521134295 + Margin2.GetHashCode()) * -1521134295 + Inverted.GetHashCode()) * -1521134295 + Hidden.GetHashCode();
		}

		/// <summary>
		/// Starts from a base resource text, appends one text chosen by format and kind plus a
		/// suffix chosen by inversion, then Length. For example, Compact, Secondary and inverted
		/// gives base + ResourceText123 + InvertedLabelSuffixText + Length. Full and Custom share
		/// texts, and a Secondary item uses the same text whether inverted or not, with only the
		/// suffix changing. A kind or format matched by no branch adds nothing between the base and
		/// Length.
		/// </summary>
		private string BuildLabel()
		{
			#region RES strings

			string res = ResourceStrings.CachedText004();

			#endregion

			switch (format)
			{
				case ItemFormat.Default:
					if (!inverted && (kind == FragmentKind.Primary))
					{
						res += ResourceStrings2.ResourceText110() + ResourceStrings.LabelSuffixText();
					}
					else if (inverted && (kind == FragmentKind.Primary))
					{
						res += ResourceStrings2.ResourceText109() + ResourceStrings.InvertedLabelSuffixText();
					}
					else if (!inverted && (kind == FragmentKind.Secondary))
					{
						res += ResourceStrings2.ResourceText121() + ResourceStrings.LabelSuffixText();
					}
					else if (inverted && (kind == FragmentKind.Secondary))
					{
						res += ResourceStrings2.ResourceText121() + ResourceStrings.InvertedLabelSuffixText();
					}
					break;

				case ItemFormat.Compact:
					if (!inverted && (kind == FragmentKind.Primary))
					{
						res += ResourceStrings2.ResourceText120() + ResourceStrings.LabelSuffixText();
					}
					else if (inverted && (kind == FragmentKind.Primary))
					{
						res += ResourceStrings2.ResourceText119() + ResourceStrings.InvertedLabelSuffixText();
					}
					else if (!inverted && (kind == FragmentKind.Secondary))
					{
						res += ResourceStrings2.ResourceText123() + ResourceStrings.LabelSuffixText();
					}
					else if (inverted && (kind == FragmentKind.Secondary))
					{
						res += ResourceStrings2.ResourceText123() + ResourceStrings.InvertedLabelSuffixText();
					}
					break;

				case ItemFormat.Extended:
					if (!inverted && (kind == FragmentKind.Primary))
					{
						res += ResourceStrings2.ResourceText118() + ResourceStrings.LabelSuffixText();
					}
					else if (inverted && (kind == FragmentKind.Primary))
					{
						res += ResourceStrings2.ResourceText117() + ResourceStrings.InvertedLabelSuffixText();
					}
					else if (!inverted && (kind == FragmentKind.Secondary))
					{
						res += ResourceStrings2.ResourceText124() + ResourceStrings.LabelSuffixText();
					}
					else if (inverted && (kind == FragmentKind.Secondary))
					{
						res += ResourceStrings2.ResourceText124() + ResourceStrings.InvertedLabelSuffixText();
					}
					break;

				case ItemFormat.Full:
				case ItemFormat.Custom:
					if (!inverted && (kind == FragmentKind.Primary))
					{
						res += ResourceStrings2.ResourceText107() + ResourceStrings.LabelSuffixText();
					}
					else if (inverted && (kind == FragmentKind.Primary))
					{
						res += ResourceStrings2.ResourceText114() + ResourceStrings.InvertedLabelSuffixText();
					}
					else if (!inverted && (kind == FragmentKind.Secondary))
					{
						res += ResourceStrings2.ResourceText122() + ResourceStrings.LabelSuffixText();
					}
					else if (inverted && (kind == FragmentKind.Secondary))
					{
						res += ResourceStrings2.ResourceText122() + ResourceStrings.InvertedLabelSuffixText();
					}
					break;

			}

			// Uses the current culture, unlike the invariant-culture text AppendElement writes, so
			// 13.5 may show as 13,5 on some systems.
			res += Length.ToString();

			return res;
		}

		/// <summary>
		/// Resets to defaults, reads the version attribute of m, then takes one of three paths: the
		/// current-format parser, the legacy parser, or an early return that leaves every setting
		/// at its default. Parsed values go straight into the fields, so they are not rounded and
		/// Hidden does not clear Inverted. double.Parse with NumberStyles.Any and the invariant
		/// culture reads "1,234.5" as 1234.5, and it throws FormatException on text it cannot read,
		/// leaving the fields parsed so far already changed.
		/// </summary>
		public void AppendNodeContent(XmlNode m)
		{
			ResetDefaults();
			#region RES strings

			string text = ResourceStrings.CachedText004();

			#endregion

			// A missing attribute makes GetNamedItem return null so .Value throws, and a node with
			// no attributes has a null Attributes; either exception is swallowed, and text keeps
			// its starting value.
			try
			{
				text = m.Attributes.GetNamedItem(ResourceStrings.VersionAttributeName()).Value;
			}
			catch
			{
			}

			// Flags any version text other than formatVersion's, whichever branch below then runs.
			if (text != formatVersion.ToString())
			{
				isLegacyFormat = true;
			}


			// Routes by version: an empty text or the legacy version text goes to the legacy loop
			// further down, and any other text must equal the current version text or the method
			// returns with defaults only.
			IEnumerator enumerator = m.ChildNodes.GetEnumerator();
			if ((text == null || text.Length != 0) && text != ResourceStrings.LegacyVersionText())
			{
				if (text != ResourceStrings.CurrentVersionText())
				{
					return;
				}
				while (enumerator.MoveNext())
				{
					XmlNode xmlNode = (XmlNode)enumerator.Current;
					string name = xmlNode.Name;
					if (name != null)
					{
						// Child names are narrowed by length and one character before the full
						// comparison with the resource name. If an element name in ResourceStrings
						// is renamed, its length and tested character must still land in the
						// matching case, or that element is ignored without error; names matching
						// no case are skipped.
						switch (name.Length)
						{
							case 11:
								switch (name[0])
								{
									case 'B':
										if (name == ResourceStrings.LengthElementName())
										{
											length = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
									case 'T':
										if (name == ResourceStrings.OffsetBElementName())
										{
											offsetB = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
								}
								continue;
							case 10:
								switch (name[0])
								{
									case 'C':
										if (name == ResourceStrings.DurationElementName())
										{
											duration = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
									case 'I':
										if (name == ResourceStrings.HiddenElementName())
										{
											// Only text equal to TrueText gives true; any other
											// text gives false.
											hidden = xmlNode.InnerText == ResourceStrings.TrueText();
										}
										continue;
								}
								continue;
							case 8:
								switch (name[7])
								{
									case 'F':
										if (name == ResourceStrings.LegacyDelayElementName())
										{
											delay = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
									case 'd':
										if (name == ResourceStrings.InvertedElementName())
										{
											inverted = xmlNode.InnerText == ResourceStrings.TrueText();
										}
										continue;
									case 'T':
										if (name == ResourceStrings.DelayElementName())
										{
											delay = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
								}
								continue;
							case 12:
								switch (name[0])
								{
									case 'C':
										if (name == ResourceStrings.GapAElementName())
										{
											gapA = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										else if (name == ResourceStrings.OffsetAElementName())
										{
											offsetA = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
									case 'S':
										if (name == ResourceStrings.LengthBElementName())
										{
											lengthB = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
									case 'E':
										if (name == ResourceStrings.TiltElementName())
										{
											tilt = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
									case 'U':
										if (name == ResourceStrings.MarginElementName())
										{
											margin = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
								}
								continue;
							case 14:
								switch (name[0])
								{
									case 'E':
										if (name == ResourceStrings.PressureElementName())
										{
											pressure = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
									case 'I':
										if (name == ResourceStrings.WeightElementName())
										{
											weight = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
									case 'M':
										if (name == ResourceStrings.Margin2ElementName())
										{
											margin2 = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
										}
										continue;
								}
								continue;
							// Kind text other than the two known resource texts leaves kind at its
							// default.
							case 4:
								if (!(name == ResourceStrings.KindElementName()))
								{
									continue;
								}
								if (xmlNode.InnerText == ResourceStrings.DefaultKindText())
								{
									kind = FragmentKind.Primary;
								}
								else if (xmlNode.InnerText == ResourceStrings.SecondKindText())
								{
									kind = FragmentKind.Secondary;
								}
								continue;
							// Format text is compared with the enum's own names, which is what
							// AppendElement writes through Format.ToString(); unknown text keeps
							// the default.
							case 9:
								if (!(name == ResourceStrings.FormatElementName()))
								{
									continue;
								}
								if (xmlNode.InnerText == ItemFormat.Default.ToString())
								{
									format = ItemFormat.Default;
								}
								else if (xmlNode.InnerText == ItemFormat.Compact.ToString())
								{
									format = ItemFormat.Compact;
								}
								else if (xmlNode.InnerText == ItemFormat.Extended.ToString())
								{
									format = ItemFormat.Extended;
								}
								else if (xmlNode.InnerText == ItemFormat.Full.ToString())
								{
									format = ItemFormat.Full;
								}
								else if (xmlNode.InnerText == ItemFormat.Custom.ToString())
								{
									format = ItemFormat.Custom;
								}
								continue;
							case 13:
								if (!(name == ResourceStrings.LimitElementName()))
								{
									continue;
								}
								limit = double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
								// This break ends only the switch; the while loop then moves on to
								// the next child.
								break;
						}
					}
				}
				return;
			}
			// In the legacy layout only duration, hidden, delay, inverted, gapA, offsetA,
			// kind/format and length are read; every other setting keeps its ResetDefaults value.
			while (enumerator.MoveNext())
			{
				XmlNode xmlNode2 = (XmlNode)enumerator.Current;
				string name2 = xmlNode2.Name;
				if (name2 != null)
				{
					switch (name2.Length)
					{
						case 10:
							switch (name2[0])
							{
								case 'C':
									if (name2 == ResourceStrings.DurationElementName())
									{
										duration = double.Parse(xmlNode2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
									}
									continue;
								case 'I':
									if (name2 == ResourceStrings.HiddenElementName())
									{
										// Legacy booleans are compared with LegacyTrueText instead
										// of TrueText.
										hidden = xmlNode2.InnerText == ResourceStrings.LegacyTrueText();
									}
									continue;
							}
							continue;
						case 8:
							switch (name2[7])
							{
								case 'F':
									if (name2 == ResourceStrings.LegacyDelayElementName())
									{
										delay = double.Parse(xmlNode2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
									}
									continue;
								case 'd':
									if (name2 == ResourceStrings.InvertedElementName())
									{
										inverted = xmlNode2.InnerText == ResourceStrings.LegacyTrueText();
									}
									continue;
								case 'T':
									if (name2 == ResourceStrings.DelayElementName())
									{
										delay = double.Parse(xmlNode2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
									}
									continue;
							}
							continue;
						case 12:
							// Here the twelve-character names are told apart by their last
							// character rather than their first.
							switch (name2[11])
							{
								case 'T':
									if (name2 == ResourceStrings.GapAElementName())
									{
										gapA = double.Parse(xmlNode2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
									}
									continue;
								case 'W':
									if (name2 == ResourceStrings.OffsetAElementName())
									{
										offsetA = double.Parse(xmlNode2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
									}
									continue;
							}
							continue;
						case 4:
							if (!(name2 == ResourceStrings.KindElementName()))
							{
								continue;
							}
							// In this layout the kind element carries the format: kind is forced
							// to Primary and the element text selects the format, with
							// DefaultKindText mapping to Default and the enum names mapping to the
							// rest.
							kind = FragmentKind.Primary;
							if (xmlNode2.InnerText == ResourceStrings.DefaultKindText())
							{
								format = ItemFormat.Default;
							}
							else if (xmlNode2.InnerText == ItemFormat.Compact.ToString())
							{
								format = ItemFormat.Compact;
							}
							else if (xmlNode2.InnerText == ItemFormat.Extended.ToString())
							{
								format = ItemFormat.Extended;
							}
							else if (xmlNode2.InnerText == ItemFormat.Full.ToString())
							{
								format = ItemFormat.Full;
							}
							else if (xmlNode2.InnerText == ItemFormat.Custom.ToString())
							{
								format = ItemFormat.Custom;
							}
							continue;
						case 11:
							if (name2 == ResourceStrings.LengthElementName())
							{
								length = double.Parse(xmlNode2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Builds one element named RootElementPrefix() plus n, stamps it with formatVersion, adds
		/// one child per setting and appends it to m last. Every node comes from m.OwnerDocument,
		/// so m must be a node inside a document; an XmlDocument itself has a null OwnerDocument
		/// and would throw here. Numbers use the invariant culture so that AppendNodeContent's
		/// invariant parsing reads them back unchanged.
		/// </summary>
		public void AppendElement(XmlNode m, string n = "")
		{
			XmlNode xmlNode = m.OwnerDocument.CreateElement(ResourceStrings.RootElementPrefix() + n);
			XmlAttribute xmlAttribute = m.OwnerDocument.CreateAttribute(ResourceStrings.VersionAttributeName());
			XmlNode xmlNode2 = m.OwnerDocument.CreateElement(ResourceStrings.KindElementName());
			XmlNode xmlNode3 = m.OwnerDocument.CreateElement(ResourceStrings.FormatElementName());
			XmlNode xmlNode4 = m.OwnerDocument.CreateElement(ResourceStrings.LengthElementName());
			XmlNode xmlNode5 = m.OwnerDocument.CreateElement(ResourceStrings.DurationElementName());
			XmlNode xmlNode6 = m.OwnerDocument.CreateElement(ResourceStrings.DelayElementName());
			XmlNode xmlNode7 = m.OwnerDocument.CreateElement(ResourceStrings.RateElementName());
			XmlNode xmlNode8 = m.OwnerDocument.CreateElement(ResourceStrings.GapAElementName());
			XmlNode xmlNode9 = m.OwnerDocument.CreateElement(ResourceStrings.OffsetAElementName());
			XmlNode xmlNode10 = m.OwnerDocument.CreateElement(ResourceStrings.LimitElementName());
			XmlNode xmlNode11 = m.OwnerDocument.CreateElement(ResourceStrings.OffsetBElementName());
			XmlNode xmlNode12 = m.OwnerDocument.CreateElement(ResourceStrings.LengthBElementName());
			XmlNode xmlNode13 = m.OwnerDocument.CreateElement(ResourceStrings.WeightElementName());
			XmlNode xmlNode14 = m.OwnerDocument.CreateElement(ResourceStrings.TiltElementName());
			XmlNode xmlNode15 = m.OwnerDocument.CreateElement(ResourceStrings.PressureElementName());
			XmlNode xmlNode16 = m.OwnerDocument.CreateElement(ResourceStrings.MarginElementName());
			XmlNode xmlNode17 = m.OwnerDocument.CreateElement(ResourceStrings.Margin2ElementName());
			XmlNode xmlNode18 = m.OwnerDocument.CreateElement(ResourceStrings.InvertedElementName());
			XmlNode xmlNode19 = m.OwnerDocument.CreateElement(ResourceStrings.HiddenElementName());
			xmlAttribute.InnerText = formatVersion.ToString(CultureInfo.InvariantCulture);
			xmlNode.Attributes.Append(xmlAttribute);
			xmlNode2.InnerText = Kind.ToString();
			xmlNode3.InnerText = Format.ToString();
			xmlNode4.InnerText = Length.ToString(CultureInfo.InvariantCulture);
			xmlNode5.InnerText = Duration.ToString(CultureInfo.InvariantCulture);
			xmlNode6.InnerText = Delay.ToString(CultureInfo.InvariantCulture);
			xmlNode7.InnerText = Rate.ToString(CultureInfo.InvariantCulture);
			xmlNode8.InnerText = GapA.ToString(CultureInfo.InvariantCulture);
			xmlNode9.InnerText = OffsetA.ToString(CultureInfo.InvariantCulture);
			xmlNode10.InnerText = Limit.ToString(CultureInfo.InvariantCulture);
			xmlNode11.InnerText = OffsetB.ToString(CultureInfo.InvariantCulture);
			xmlNode12.InnerText = LengthB.ToString(CultureInfo.InvariantCulture);
			xmlNode13.InnerText = Weight.ToString(CultureInfo.InvariantCulture);
			xmlNode14.InnerText = Tilt.ToString(CultureInfo.InvariantCulture);
			xmlNode15.InnerText = Pressure.ToString(CultureInfo.InvariantCulture);
			xmlNode16.InnerText = Margin.ToString(CultureInfo.InvariantCulture);
			xmlNode17.InnerText = Margin2.ToString(CultureInfo.InvariantCulture);
			xmlNode18.InnerText = Inverted.ToString(CultureInfo.InvariantCulture);
			xmlNode19.InnerText = Hidden.ToString(CultureInfo.InvariantCulture);
			// This sets the document order of the children; AppendNodeContent matches children by
			// name, so their order does not affect reading them back.
			xmlNode.AppendChild(xmlNode2);
			xmlNode.AppendChild(xmlNode3);
			xmlNode.AppendChild(xmlNode4);
			xmlNode.AppendChild(xmlNode5);
			xmlNode.AppendChild(xmlNode6);
			xmlNode.AppendChild(xmlNode7);
			xmlNode.AppendChild(xmlNode8);
			xmlNode.AppendChild(xmlNode9);
			xmlNode.AppendChild(xmlNode10);
			xmlNode.AppendChild(xmlNode11);
			xmlNode.AppendChild(xmlNode12);
			xmlNode.AppendChild(xmlNode13);
			xmlNode.AppendChild(xmlNode14);
			xmlNode.AppendChild(xmlNode15);
			xmlNode.AppendChild(xmlNode16);
			xmlNode.AppendChild(xmlNode17);
			xmlNode.AppendChild(xmlNode18);
			xmlNode.AppendChild(xmlNode19);
			m.AppendChild(xmlNode);
		}

		/// <summary>
		/// Reads the exact layout Write produces: two Int32 values for kind and format, fourteen
		/// doubles, then two booleans, 8 + 112 + 2 = 122 bytes. Fields are assigned directly, so
		/// nothing is rounded and Hidden does not clear Inverted. A stream that ends early makes
		/// BinaryReader throw EndOfStreamException after the earlier fields have already changed.
		/// The reader is not disposed, so the stream stays open.
		/// </summary>
		public void Read(Stream m)
		{
			BinaryReader binaryReader = new BinaryReader(m);
			// The casts accept any int, including values that name no enum member.
			kind = (FragmentKind)binaryReader.ReadInt32();
			format = (ItemFormat)binaryReader.ReadInt32();
			length = binaryReader.ReadDouble();
			duration = binaryReader.ReadDouble();
			delay = binaryReader.ReadDouble();
			rate = binaryReader.ReadDouble();
			gapA = binaryReader.ReadDouble();
			offsetA = binaryReader.ReadDouble();
			limit = binaryReader.ReadDouble();
			offsetB = binaryReader.ReadDouble();
			lengthB = binaryReader.ReadDouble();
			weight = binaryReader.ReadDouble();
			tilt = binaryReader.ReadDouble();
			pressure = binaryReader.ReadDouble();
			margin = binaryReader.ReadDouble();
			margin2 = binaryReader.ReadDouble();
			inverted = binaryReader.ReadBoolean();
			hidden = binaryReader.ReadBoolean();
		}

		/// <summary>
		/// Any change to the order or types here must be mirrored in Read, because the stream
		/// carries no names or version. The writer is not disposed, so the stream stays open for
		/// the caller.
		/// </summary>
		public void Write(Stream m)
		{
			BinaryWriter binaryWriter = new BinaryWriter(m);
			binaryWriter.Write((int)kind);
			binaryWriter.Write((int)format);
			binaryWriter.Write(length);
			binaryWriter.Write(duration);
			binaryWriter.Write(delay);
			binaryWriter.Write(rate);
			binaryWriter.Write(gapA);
			binaryWriter.Write(offsetA);
			binaryWriter.Write(limit);
			binaryWriter.Write(offsetB);
			binaryWriter.Write(lengthB);
			binaryWriter.Write(weight);
			binaryWriter.Write(tilt);
			binaryWriter.Write(pressure);
			binaryWriter.Write(margin);
			binaryWriter.Write(margin2);
			binaryWriter.Write(inverted);
			binaryWriter.Write(hidden);
		}
	}
}
