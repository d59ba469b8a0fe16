/*
 * Holds one group of layout settings: a kind and marker style, two lists of per-position values,
 * three counts, two alignments, a nested ParameterSet, and X/Y offsets and spacings. The
 * constructor and Initialize fill in defaults, and Clone builds a deep copy. The equality operator
 * compares every setting by value, and Equals, Matches and GetHashCode are built on it.
 * AppendElement and AppendNodeContent write and read the settings as an XML element, and
 * IsModified reports when a loaded element's version attribute differed. Write and Read store the
 * same fields as a binary record in a fixed order that both must keep.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using a;
using App.Model.Processing;
using Dialogs;
using Localization2;
using TFlex.Model;

namespace Dimensioning
{
	[Obfuscation(Exclude = false)]
	public class LayoutSettings : IXmlWriter, IStreamable
	{
		/// <summary>
		/// Not assigned in this class, so it keeps the default 0; AppendElement writes it as the
		/// version attribute and AppendNodeContent compares the loaded attribute against it.
		/// </summary>
		private int version;

		/// <summary>
		/// Raised by AppendNodeContent when the loaded version attribute differs or the nested set
		/// reports itself modified; nothing here clears it, and Clone, equality and the binary form
		/// ignore it.
		/// </summary>
		private bool isModified;

		private PatternKind kind;

		private MarkerStyle mode;

		/// <summary>
		/// Seven entries of 100.0 after Initialize; equality, hashing and XML loading all treat the
		/// entries by position.
		/// </summary>
		private List<Parameter> primaryValues;

		/// <summary>
		/// Handled like primaryValues: seven defaults of 100.0, matched by position.
		/// </summary>
		private List<Parameter> secondaryValues;

		/// <summary>
		/// Defaults are 2 columns, 1 row and 3 layers; the binary form stores these three as 32-bit
		/// integers from IntValue, while XML writes their double Value.
		/// </summary>
		private Parameter columns;

		private Parameter rows;

		private Parameter layers;

		private Alignment alignment;

		private Alignment secondAlignment;

		/// <summary>
		/// Nested settings with their own XML and binary forms; both formats place them between the
		/// alignments and the offsets.
		/// </summary>
		private ParameterSet innerSettings;

		/// <summary>
		/// Defaults: both offsets 0, spacingX 60, spacingY 0.
		/// </summary>
		private Parameter offsetX;

		private Parameter spacingX;

		private Parameter offsetY;

		private Parameter spacingY;

		public bool IsModified()
		{
			return this.isModified;
		}

		public PatternKind GetKind()
		{
			return this.kind;
		}

		public void SetKind(PatternKind value)
		{
			this.kind = value;
		}

		public MarkerStyle GetMode()
		{
			return this.mode;
		}

		public void SetMode(MarkerStyle value)
		{
			this.mode = value;
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes made through it alter this instance;
		/// AppendNodeContent itself writes loaded values through this getter.
		/// </summary>
		public List<Parameter> GetPrimaryValues()
		{
			return this.primaryValues;
		}

		/// <summary>
		/// Stores the reference as given, so two instances handed the same list share it; Clone
		/// copies element by element instead.
		/// </summary>
		public void SetPrimaryValues(List<Parameter> value)
		{
			this.primaryValues = value;
		}

		public List<Parameter> GetSecondaryValues()
		{
			return this.secondaryValues;
		}

		public void SetSecondaryValues(List<Parameter> value)
		{
			this.secondaryValues = value;
		}

		public Parameter GetColumns()
		{
			return this.columns;
		}

		public void SetColumns(Parameter value)
		{
			this.columns = value;
		}

		public Parameter GetRows()
		{
			return this.rows;
		}

		public void SetRows(Parameter value)
		{
			this.rows = value;
		}

		public Parameter GetLayers()
		{
			return this.layers;
		}

		public void SetLayers(Parameter value)
		{
			this.layers = value;
		}

		public Alignment GetAlignment()
		{
			return this.alignment;
		}

		public void SetAlignment(Alignment value)
		{
			this.alignment = value;
		}

		public Alignment GetSecondAlignment()
		{
			return this.secondAlignment;
		}

		public void SetSecondAlignment(Alignment value)
		{
			this.secondAlignment = value;
		}

		public ParameterSet GetInnerSettings()
		{
			return this.innerSettings;
		}

		public void SetInnerSettings(ParameterSet value)
		{
			this.innerSettings = value;
		}

		public Parameter GetOffsetX()
		{
			return this.offsetX;
		}

		public void SetOffsetX(Parameter value)
		{
			this.offsetX = value;
		}

		public Parameter GetSpacingX()
		{
			return this.spacingX;
		}

		public void SetSpacingX(Parameter value)
		{
			this.spacingX = value;
		}

		public Parameter GetOffsetY()
		{
			return this.offsetY;
		}

		public void SetOffsetY(Parameter value)
		{
			this.offsetY = value;
		}

		public Parameter GetSpacingY()
		{
			return this.spacingY;
		}

		public void SetSpacingY(Parameter value)
		{
			this.spacingY = value;
		}

		/// <summary>
		/// Every new instance starts from the defaults in Initialize; Clone and the loaders
		/// overwrite them afterwards.
		/// </summary>
		public LayoutSettings()
		{
			this.Initialize();
		}

		/// <summary>
		/// Builds new lists and parameter objects rather than changing the old ones, so references
		/// handed out earlier stop tracking this instance. It leaves version and isModified as they
		/// are.
		/// </summary>
		private void Initialize()
		{
			this.kind = PatternKind.Linear;
			this.mode = MarkerStyle.ToLcsBase;
			this.primaryValues = new List<Parameter>();
			if (this.primaryValues.Count == 0)
			{
				this.primaryValues.Add(new Parameter(100.0));
				this.primaryValues.Add(new Parameter(100.0));
				this.primaryValues.Add(new Parameter(100.0));
				this.primaryValues.Add(new Parameter(100.0));
				this.primaryValues.Add(new Parameter(100.0));
				this.primaryValues.Add(new Parameter(100.0));
				this.primaryValues.Add(new Parameter(100.0));
			}
			this.secondaryValues = new List<Parameter>();
			if (this.secondaryValues.Count == 0)
			{
				this.secondaryValues.Add(new Parameter(100.0));
				this.secondaryValues.Add(new Parameter(100.0));
				this.secondaryValues.Add(new Parameter(100.0));
				this.secondaryValues.Add(new Parameter(100.0));
				this.secondaryValues.Add(new Parameter(100.0));
				this.secondaryValues.Add(new Parameter(100.0));
				this.secondaryValues.Add(new Parameter(100.0));
			}
			this.innerSettings = new ParameterSet();
			this.columns = new Parameter(2);
			this.rows = new Parameter(1);
			this.layers = new Parameter(3);
			this.alignment = Alignment.AlignLeft;
			this.secondAlignment = Alignment.AlignLeft;
			this.offsetX = new Parameter(0);
			this.spacingX = new Parameter(60);
			this.offsetY = new Parameter(0);
			this.spacingY = new Parameter(0);
		}

		/// <summary>
		/// Deep copy: each Parameter goes through ParameterExtensions.Clone and the nested set
		/// through its own Clone, so editing the copy leaves this one alone. version and isModified
		/// are not copied and keep their field defaults.
		/// </summary>
		public LayoutSettings Clone()
		{
			return new LayoutSettings
			{
				kind = this.kind,
				mode = this.mode,
				primaryValues = (from value in this.primaryValues
				select App.Controls.ParameterExtensions.Clone(value)).ToList<Parameter>(),
				secondaryValues = (from value in this.secondaryValues
				select App.Controls.ParameterExtensions.Clone(value)).ToList<Parameter>(),
				innerSettings = this.innerSettings.Clone(),
				columns = App.Controls.ParameterExtensions.Clone(this.columns),
				rows = App.Controls.ParameterExtensions.Clone(this.rows),
				layers = App.Controls.ParameterExtensions.Clone(this.layers),
				alignment = this.alignment,
				secondAlignment = this.secondAlignment,
				offsetX = App.Controls.ParameterExtensions.Clone(this.offsetX),
				spacingX = App.Controls.ParameterExtensions.Clone(this.spacingX),
				offsetY = App.Controls.ParameterExtensions.Clone(this.offsetY),
				spacingY = App.Controls.ParameterExtensions.Clone(this.spacingY)
			};
		}

		public static bool operator ==(LayoutSettings left, LayoutSettings right)
		{
			// Casting to object compares references, so these null tests do not call back into
			// this operator.
			bool leftIsNull = (object)left == null;
			bool rightIsNull = (object)right == null;
			bool result;
			// One side null and the other not gives false; two nulls fall through to true below.
			if (leftIsNull != rightIsNull)
			{
				result = false;
			}
			else
			{
				// Inside this branch both sides are null or both are non-null, so this test
				// selects the both-non-null case.
				if (!leftIsNull || !rightIsNull)
				{
					// Every setting is checked without stopping at the first difference; version
					// and isModified take no part.
					bool equal = true;
					if ((object)left != null && (object)right != null)
					{
						if (left.GetKind() != right.GetKind())
						{
							equal = false;
						}
						if (left.GetMode() != right.GetMode())
						{
							equal = false;
						}
						// The count check sits beside SequenceEqual, which compares position by
						// position with ParameterComparer; for example, lists of seven and eight
						// values are unequal even when the first seven match.
						if (left.GetPrimaryValues().Count != right.GetPrimaryValues().Count)
						{
							equal = false;
						}
						if (!left.GetPrimaryValues().SequenceEqual(right.GetPrimaryValues(), new ParameterComparer()))
						{
							equal = false;
						}
						if (left.GetSecondaryValues().Count != right.GetSecondaryValues().Count)
						{
							equal = false;
						}
						if (!left.GetSecondaryValues().SequenceEqual(right.GetSecondaryValues(), new ParameterComparer()))
						{
							equal = false;
						}
						if (!App.Controls.ParameterExtensions.AreEqual(left.GetColumns(), right.GetColumns()))
						{
							equal = false;
						}
						if (!App.Controls.ParameterExtensions.AreEqual(left.GetRows(), right.GetRows()))
						{
							equal = false;
						}
						if (!App.Controls.ParameterExtensions.AreEqual(left.GetLayers(), right.GetLayers()))
						{
							equal = false;
						}
						if (left.GetAlignment() != right.GetAlignment())
						{
							equal = false;
						}
						if (left.GetSecondAlignment() != right.GetSecondAlignment())
						{
							equal = false;
						}
						if (!App.Controls.ParameterExtensions.AreEqual(left.GetOffsetX(), right.GetOffsetX()))
						{
							equal = false;
						}
						if (!App.Controls.ParameterExtensions.AreEqual(left.GetSpacingX(), right.GetSpacingX()))
						{
							equal = false;
						}
						if (left.GetInnerSettings() != right.GetInnerSettings())
						{
							equal = false;
						}
						if (!App.Controls.ParameterExtensions.AreEqual(left.GetOffsetY(), right.GetOffsetY()))
						{
							equal = false;
						}
						if (!App.Controls.ParameterExtensions.AreEqual(left.GetSpacingY(), right.GetSpacingY()))
						{
							equal = false;
						}
					}
					return equal;
				}
				result = true;
			}
			return result;
		}

		public static bool operator !=(LayoutSettings left, LayoutSettings right)
		{
			return !(left == right);
		}

		public bool Matches(LayoutSettings other)
		{
			return this == other;
		}

		public override bool Equals(object obj)
		{
			// The type test fails for null and for other types, giving false before the operator
			// runs.
			return obj is LayoutSettings && this == (LayoutSettings)obj;
		}

		/// <summary>
		/// Lists are folded from 0 in order, so swapping two values changes the hash, in line with
		/// the positional comparison in equality.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the parameters by value, the lists element by element and the nested set by its
			// own hash, as equality compares them, so equal instances hash alike.
			return (((((((((((((unchecked(668592777 * -1521134295) + this.GetKind().GetHashCode()) * -1521134295 + this.GetMode().GetHashCode()) * -1521134295 + this.GetPrimaryValues().Aggregate(0, (int hash, Parameter value) => hash * -1521134295 + value.Value.GetHashCode())) * -1521134295 + this.GetSecondaryValues().Aggregate(0, (int hash, Parameter value) => hash * -1521134295 + value.Value.GetHashCode())) * -1521134295 + this.GetColumns().Value.GetHashCode()) * -1521134295 + this.GetRows().Value.GetHashCode()) * -1521134295 + this.GetLayers().Value.GetHashCode()) * -1521134295 + this.GetAlignment().GetHashCode()) * -1521134295 + this.GetSecondAlignment().GetHashCode()) * -1521134295 + EqualityComparer<ParameterSet>.Default.GetHashCode(this.GetInnerSettings())) * -1521134295 + this.GetOffsetX().Value.GetHashCode()) * -1521134295 + this.GetSpacingX().Value.GetHashCode()) * -1521134295 + this.GetOffsetY().Value.GetHashCode()) * -1521134295 + this.GetSpacingY().Value.GetHashCode();
		}

		/// <summary>
		/// Reads settings from an element written by AppendElement. Initialize runs first, so any
		/// absent child element leaves its default, and the lists go back to seven entries before
		/// loading.
		/// </summary>
		public void AppendNodeContent(XmlNode node)
		{
			this.Initialize();
			// If the version attribute is missing or the node has no attributes, the exception is
			// swallowed and this starting value stays in text.
			string text = ResourceStrings.CachedText004();
			try
			{
				text = node.Attributes.GetNamedItem(ResourceStrings.aNW()).Value;
			}
			catch
			{
			}
			// Any difference from the version string, including a missing attribute, marks the
			// settings as modified, yet reading may still go on.
			if (text != this.version.ToString())
			{
				this.isModified = true;
			}
			// Children are read only when the attribute text is empty or equals the xu string; any
			// other text returns here with the defaults in place.
			if ((text == null || text.Length != 0) && text != ResourceStrings.xu())
			{
				return;
			}
			// Unknown names are skipped. Each name is narrowed by its length and one character,
			// then compared in full with its resource string, so only exact matches are applied.
			foreach (object obj in node.ChildNodes)
			{
				XmlNode xmlNode = (XmlNode)obj;
				string name = xmlNode.Name;
				if (name != null)
				{
					int length = name.Length;
					if (length != 6)
					{
						if (length != 7)
						{
							if (length != 8)
							{
								if (length != 10)
								{
									if (length != 11)
									{
										if (length != 13)
										{
											if (length == 19)
											{
												switch (name[9])
												{
												case 'H':
													if (name == ResourceStrings.LookupString4173())
													{
														// Numbers are parsed with NumberStyles.Any and the
														// invariant culture. Text that does not parse throws
														// out of this method, and an integer outside the
														// enum's members is stored unchanged by the cast.
														this.SetAlignment((Alignment)int.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
													}
													break;
												case 'V':
													if (name == ResourceStrings.LookupString4174())
													{
														this.SetSecondAlignment((Alignment)int.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
													}
													break;
												}
											}
										}
										else if (name == ResourceStrings.LookupString4177())
										{
											this.SetSpacingX(new Parameter(double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
										}
									}
									else
									{
										switch (name[10])
										{
										case 'H':
											if (name == ResourceStrings.aOF())
											{
												// Counts are parsed as doubles here, while the
												// binary form reads them as integers.
												this.SetColumns(new Parameter(double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
											}
											break;
										case 'V':
											if (name == ResourceStrings.aOf())
											{
												this.SetRows(new Parameter(double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
											}
											break;
										case 'Z':
											if (name == ResourceStrings.aOG())
											{
												this.SetLayers(new Parameter(double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
											}
											break;
										}
									}
								}
								else
								{
									switch (name[9])
									{
									case 't':
										if (name == ResourceStrings.aOD())
										{
											this.SetKind((PatternKind)int.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
										}
										break;
									case 'e':
										if (name == ResourceStrings.aOd())
										{
											this.SetMode((MarkerStyle)int.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
										}
										break;
									case 'H':
										if (name == ResourceStrings.aOE())
										{
											IEnumerator primaryEnumerator = xmlNode.ChildNodes.GetEnumerator();
											int primaryIndex = 0;
											while (primaryEnumerator.MoveNext())
											{
												XmlNode valueNode = (XmlNode)primaryEnumerator.Current;
												// Writes by index over the seven-entry list built by
												// Initialize and adds each value past its end. Values
												// are matched by position, not by their numbered names.
												Parameter primaryValue = new Parameter(double.Parse(valueNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
												if (primaryIndex < this.GetPrimaryValues().Count)
												{
													this.GetPrimaryValues()[primaryIndex] = primaryValue;
												}
												else
												{
													this.GetPrimaryValues().Add(primaryValue);
												}
												primaryIndex++;
											}
										}
										break;
									case 'V':
										if (name == ResourceStrings.aOe())
										{
											// Same positional merge as the primary values: three
											// children overwrite entries 0 to 2 and leave 3 to 6
											// at 100.0, while nine children overwrite all seven
											// and append two.
											IEnumerator secondaryEnumerator = xmlNode.ChildNodes.GetEnumerator();
											int secondaryIndex = 0;
											while (secondaryEnumerator.MoveNext())
											{
												XmlNode valueNode2 = (XmlNode)secondaryEnumerator.Current;
												Parameter secondaryValue = new Parameter(double.Parse(valueNode2.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
												if (secondaryIndex < this.GetSecondaryValues().Count)
												{
													this.GetSecondaryValues()[secondaryIndex] = secondaryValue;
												}
												else
												{
													this.GetSecondaryValues().Add(secondaryValue);
												}
												secondaryIndex++;
											}
										}
										break;
									}
								}
							}
							else if (name == ResourceStrings.LookupString4175())
							{
								// A fresh set loads itself from this child; if it reports being
								// modified, that flag carries up to this instance.
								ParameterSet parameterSet = new ParameterSet();
								parameterSet.AppendNodeContent(xmlNode);
								this.SetInnerSettings(parameterSet);
								if (parameterSet.IsModified())
								{
									this.isModified = true;
								}
							}
						}
						else
						{
							switch (name[6])
							{
							case 'X':
								if (name == ResourceStrings.aIt())
								{
									this.SetOffsetY(new Parameter(double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
								}
								break;
							case 'Y':
								if (name == ResourceStrings.aIU())
								{
									this.SetSpacingY(new Parameter(double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
								}
								break;
							}
						}
					}
					else if (name == ResourceStrings.LookupString4176())
					{
						this.SetOffsetX(new Parameter(double.Parse(xmlNode.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
					}
				}
			}
		}

		/// <summary>
		/// Builds one element named by LookupString4178 plus suffix, gives it the version
		/// attribute, and appends it to parent. AppendNodeContent finds children by name, so the
		/// child order here does not affect loading.
		/// </summary>
		public void AppendElement(XmlNode parent, string suffix = "")
		{
			XmlNode xmlNode = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4178() + suffix);
			XmlAttribute xmlAttribute = parent.OwnerDocument.CreateAttribute(ResourceStrings.aNW());
			xmlAttribute.InnerText = this.version.ToString(CultureInfo.InvariantCulture);
			xmlNode.Attributes.Append(xmlAttribute);
			XmlNode xmlNode2 = parent.OwnerDocument.CreateElement(ResourceStrings.aOD());
			XmlNode xmlNode3 = parent.OwnerDocument.CreateElement(ResourceStrings.aOd());
			XmlNode xmlNode4 = parent.OwnerDocument.CreateElement(ResourceStrings.aOE());
			XmlNode xmlNode5 = parent.OwnerDocument.CreateElement(ResourceStrings.aOe());
			XmlNode xmlNode6 = parent.OwnerDocument.CreateElement(ResourceStrings.aOF());
			XmlNode xmlNode7 = parent.OwnerDocument.CreateElement(ResourceStrings.aOf());
			XmlNode xmlNode8 = parent.OwnerDocument.CreateElement(ResourceStrings.aOG());
			XmlNode xmlNode9 = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4173());
			XmlNode xmlNode10 = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4174());
			XmlNode xmlNode11 = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4176());
			XmlNode xmlNode12 = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4177());
			XmlNode xmlNode13 = parent.OwnerDocument.CreateElement(ResourceStrings.aIt());
			XmlNode xmlNode14 = parent.OwnerDocument.CreateElement(ResourceStrings.aIU());
			// Enums are written as their integer values, which AppendNodeContent casts back.
			xmlNode2.InnerText = ((int)this.GetKind()).ToString();
			xmlNode3.InnerText = ((int)this.GetMode()).ToString();
			// Value elements are numbered from 1 by appending the counter to the name, so seven
			// values give names ending in 1 through 7. Loading ignores these numbers and uses the
			// order.
			int num = 1;
			foreach (Parameter parameter in this.GetPrimaryValues())
			{
				XmlNode xmlNode15 = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4179() + num);
				xmlNode15.InnerText = parameter.Value.ToString(CultureInfo.InvariantCulture);
				xmlNode4.AppendChild(xmlNode15);
				num++;
			}
			num = 1;
			foreach (Parameter parameter2 in this.GetSecondaryValues())
			{
				XmlNode xmlNode16 = parent.OwnerDocument.CreateElement(ResourceStrings.LookupString4180() + num);
				xmlNode16.InnerText = parameter2.Value.ToString(CultureInfo.InvariantCulture);
				xmlNode5.AppendChild(xmlNode16);
				num++;
			}
			xmlNode6.InnerText = this.GetColumns().Value.ToString(CultureInfo.InvariantCulture);
			xmlNode7.InnerText = this.GetRows().Value.ToString(CultureInfo.InvariantCulture);
			xmlNode8.InnerText = this.GetLayers().Value.ToString(CultureInfo.InvariantCulture);
			xmlNode9.InnerText = ((int)this.GetAlignment()).ToString();
			xmlNode10.InnerText = ((int)this.GetSecondAlignment()).ToString();
			xmlNode11.InnerText = this.GetOffsetX().Value.ToString(CultureInfo.InvariantCulture);
			xmlNode12.InnerText = this.GetSpacingX().Value.ToString(CultureInfo.InvariantCulture);
			xmlNode13.InnerText = this.GetOffsetY().Value.ToString(CultureInfo.InvariantCulture);
			xmlNode14.InnerText = this.GetSpacingY().Value.ToString(CultureInfo.InvariantCulture);
			xmlNode.AppendChild(xmlNode2);
			xmlNode.AppendChild(xmlNode3);
			xmlNode.AppendChild(xmlNode4);
			xmlNode.AppendChild(xmlNode5);
			xmlNode.AppendChild(xmlNode6);
			xmlNode.AppendChild(xmlNode7);
			xmlNode.AppendChild(xmlNode8);
			xmlNode.AppendChild(xmlNode9);
			xmlNode.AppendChild(xmlNode10);
			// The nested set appends its own element directly, between the alignments and the
			// offsets.
			this.GetInnerSettings().AppendElement(xmlNode, ResourceStrings.CachedText004());
			xmlNode.AppendChild(xmlNode11);
			xmlNode.AppendChild(xmlNode12);
			xmlNode.AppendChild(xmlNode13);
			xmlNode.AppendChild(xmlNode14);
			// The element is attached to parent only after all its children are built.
			parent.AppendChild(xmlNode);
		}

		/// <summary>
		/// Reads the binary record laid out by Write. Each field must come in the same order and
		/// width, or every later field is misread. Initialize is not called, so every field comes
		/// from the stream.
		/// </summary>
		public void Read(Stream stream)
		{
			BinaryReader binaryReader = new BinaryReader(stream);
			this.kind = (PatternKind)binaryReader.ReadInt32();
			this.mode = (MarkerStyle)binaryReader.ReadInt32();
			int primaryCount = binaryReader.ReadInt32();
			// Unlike XML loading, which keeps at least the seven defaults, the binary form replaces
			// the lists with whatever count was stored, so the lists can end up with fewer entries.
			this.primaryValues.Clear();
			// A stored count of zero or less runs no iterations and leaves the list empty.
			for (int i = 1; i <= primaryCount; i++)
			{
				this.primaryValues.Add(new Parameter(binaryReader.ReadDouble()));
			}
			int secondaryCount = binaryReader.ReadInt32();
			this.secondaryValues.Clear();
			for (int j = 1; j <= secondaryCount; j++)
			{
				this.secondaryValues.Add(new Parameter(binaryReader.ReadDouble()));
			}
			this.columns = new Parameter(binaryReader.ReadInt32());
			this.rows = new Parameter(binaryReader.ReadInt32());
			this.layers = new Parameter(binaryReader.ReadInt32());
			this.SetAlignment((Alignment)binaryReader.ReadInt32());
			this.SetSecondAlignment((Alignment)binaryReader.ReadInt32());
			// The nested set reads its own block from the same stream here, matching where Write
			// puts it.
			this.innerSettings.Read(stream);
			this.offsetX = new Parameter(binaryReader.ReadDouble());
			this.spacingX = new Parameter(binaryReader.ReadDouble());
			this.offsetY = new Parameter(binaryReader.ReadDouble());
			this.spacingY = new Parameter(binaryReader.ReadDouble());
		}

		/// <summary>
		/// Writes kind, mode, each list as a count followed by doubles, three Int32 counts, two
		/// alignments, the nested set's block, then four doubles. The BinaryWriter is not disposed,
		/// so the stream stays open for the caller.
		/// </summary>
		public void Write(Stream stream)
		{
			BinaryWriter binaryWriter = new BinaryWriter(stream);
			binaryWriter.Write((int)this.kind);
			binaryWriter.Write((int)this.mode);
			binaryWriter.Write(this.primaryValues.Count);
			foreach (Parameter parameter in this.primaryValues)
			{
				binaryWriter.Write(parameter.Value);
			}
			binaryWriter.Write(this.secondaryValues.Count);
			foreach (Parameter parameter2 in this.secondaryValues)
			{
				binaryWriter.Write(parameter2.Value);
			}
			// IntValue supplies the integer written for each count; Read wraps it back in a
			// Parameter.
			binaryWriter.Write(this.columns.IntValue);
			binaryWriter.Write(this.rows.IntValue);
			binaryWriter.Write(this.layers.IntValue);
			binaryWriter.Write((int)this.alignment);
			binaryWriter.Write((int)this.secondAlignment);
			this.innerSettings.Write(stream);
			binaryWriter.Write(this.offsetX.Value);
			binaryWriter.Write(this.spacingX.Value);
			binaryWriter.Write(this.offsetY.Value);
			binaryWriter.Write(this.spacingY.Value);
		}
	}
}
