/*
 * Holds the handrail values read from a fragment or from XML: category, source file, working
 * directory, a ParameterSet, fragment variables and a property dictionary. Category, source file
 * and working directory each have a Changed flag, and all three start true. MarkChanges clears a
 * flag where two instances differ. CopyFrom then copies only the fields whose flag is set on the
 * source. AppendElement writes those three fields into one element with version attributes.
 * AppendNodeContent reads them back, noting any version mismatch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex;
using TFlex.Model;

namespace Fragments
{
	[System.Reflection.Obfuscation(Exclude = false)]
	public class HandrailData : App.Model.Processing.IXmlWriter
	{
		private int minorVersion;

		private int majorVersion;

		private bool minorVersionChanged;

		private bool majorVersionChanged;

		/// <summary>
		/// The default is Middle, but FillHandrailData overwrites it with End.
		/// </summary>
		public App.Geometry.Contracts.SegmentKind Category = App.Geometry.Contracts.SegmentKind.Middle;

		public string SourceFile = Localization2.ResourceStrings.CachedText004();

		public string WorkingDirectory = Localization2.ResourceStrings.CachedText004();

		[XmlIgnore]
		public App.Geometry.Contracts.ParameterSet Parameters;

		[XmlIgnore]
		public bool CategoryChanged;

		[XmlIgnore]
		public bool SourceFileChanged = true;

		[XmlIgnore]
		public bool WorkingDirectoryChanged;

		[XmlIgnore]
		public List<A.ParameterValue> FragmentVariables;

		[XmlIgnore]
		public bool VariablesChanged;

		[XmlIgnore]
		public bool SourceFileRead;

		[XmlIgnore]
		public bool WorkingDirectoryRead;

		private Dictionary<string, object> properties;

		[XmlIgnore]
		public bool MinorVersionChanged
		{
			get
			{
				return this.minorVersionChanged;
			}
			set
			{
				this.minorVersionChanged = value;
			}
		}

		[XmlIgnore]
		public bool MajorVersionChanged
		{
			get
			{
				return this.majorVersionChanged;
			}
			set
			{
				this.majorVersionChanged = value;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Dictionary<string, object> GetProperties()
		{
			return this.properties;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetProperties(Dictionary<string, object> a)
		{
			this.properties = a;
		}

		public HandrailData()
		{
			this.Parameters = new App.Geometry.Contracts.ParameterSet();
			this.CategoryChanged = true;
			this.WorkingDirectoryChanged = true;
			this.minorVersion = 0;
			// Taken from the running application's major version at construction, and written back
			// out by AppendElement.
			this.majorVersion = Application.Version.Major;
			// Stays null until FillHandrailData supplies a list.
			this.FragmentVariables = null;
			this.SetProperties(new Dictionary<string, object>());
		}

		public void CopyFrom(HandrailData a)
		{
			bool flag = a.CategoryChanged;
			if (flag)
			{
				this.Category = a.Category;
			}
			bool sourceFileChanged = a.SourceFileChanged;
			if (sourceFileChanged)
			{
				this.SourceFile = a.SourceFile;
			}
			bool flag2 = a.WorkingDirectoryChanged;
			if (flag2)
			{
				this.WorkingDirectory = a.WorkingDirectory;
			}
			// This assigns a's dictionary itself, so afterwards both instances hold the same
			// dictionary object.
			this.SetProperties(a.GetProperties());
			this.Parameters.CopyFrom(a.Parameters);
		}

		/// <summary>
		/// With b true, all three flags are set again. Otherwise a flag is only ever cleared, where
		/// a's value differs. Calling this against several instances leaves set only the fields
		/// they all share. The parameters get the same treatment through CopyFromChecked.
		/// </summary>
		public void MarkChanges(HandrailData a, bool b)
		{
			bool flag = b;
			if (flag)
			{
				this.CategoryChanged = true;
				this.SourceFileChanged = true;
				this.WorkingDirectoryChanged = true;
			}
			else
			{
				bool flag2 = this.Category != a.Category;
				if (flag2)
				{
					this.CategoryChanged = false;
				}
				bool flag3 = this.SourceFile != a.SourceFile;
				if (flag3)
				{
					this.SourceFileChanged = false;
				}
				bool flag4 = this.WorkingDirectory != a.WorkingDirectory;
				if (flag4)
				{
					this.WorkingDirectoryChanged = false;
				}
			}
			this.Parameters.CopyFromChecked(a.Parameters, b);
		}

		public void AppendNodeContent(System.Xml.XmlNode a)
		{
			// A missing attribute, or a node without attributes, throws inside the try block. The
			// exception is swallowed, and the CachedText004 default is kept.
			string minorText = Localization2.ResourceStrings.CachedText004();
			try
			{
				minorText = a.Attributes.GetNamedItem(Localization2.ResourceStrings.aNW()).Value;
			}
			catch
			{
			}
			string text = Localization2.ResourceStrings.CachedText004();
			try
			{
				text = a.Attributes.GetNamedItem(Localization2.ResourceStrings.LookupString4210()).Value;
			}
			catch
			{
			}
			// Each mismatch with this instance's versions sets a flag. Nothing here ever clears
			// those flags.
			bool flag = minorText != this.minorVersion.ToString();
			if (flag)
			{
				this.minorVersionChanged = true;
			}
			bool flag2 = text != this.majorVersion.ToString();
			if (flag2)
			{
				this.majorVersionChanged = true;
			}
			// Child elements are read only when the minor attribute is empty or equals the xu
			// resource string. Otherwise, only the version flags are updated.
			bool flag3 = (minorText != null && minorText.Length == 0) || minorText == Localization2.ResourceStrings.xu();
			if (flag3)
			{
				// Child names are matched against three resource strings, and any other child is
				// ignored. If a name repeats, the last one wins. Source file and working directory
				// also record that they were read.
				foreach (System.Xml.XmlNode childNode in a.ChildNodes)
				{
					string name;
					if ((name = childNode.Name) != null)
					{
						if (!(name == Localization2.ResourceStrings.LookupString4211()))
						{
							if (!(name == Localization2.ResourceStrings.LookupString4212()))
							{
								if (name == Localization2.ResourceStrings.LookupString4213())
								{
									this.WorkingDirectory = childNode.InnerText;
									this.WorkingDirectoryRead = true;
								}
							}
							else
							{
								this.SourceFile = childNode.InnerText;
								this.SourceFileRead = true;
							}
						}
						else
						{
							this.Category = App.Geometry.Contracts.PostKinds.ParseSegmentKind(childNode.InnerText);
						}
					}
				}
			}
		}

		public void AppendElement(System.Xml.XmlNode a, string b = "")
		{
			// The element name is a resource string followed by b, so several handrails can be
			// written under one parent with different suffixes. The versions use the invariant
			// culture, and the element is appended as the last child of a.
			System.Xml.XmlNode xmlNode = a.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4214() + b);
			System.Xml.XmlAttribute xmlAttribute = a.OwnerDocument.CreateAttribute(Localization2.ResourceStrings.LookupString4210());
			xmlAttribute.InnerText = this.majorVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode.Attributes.Append(xmlAttribute);
			System.Xml.XmlAttribute xmlAttribute2 = a.OwnerDocument.CreateAttribute(Localization2.ResourceStrings.aNW());
			xmlAttribute2.InnerText = this.minorVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);
			xmlNode.Attributes.Append(xmlAttribute2);
			System.Xml.XmlNode xmlNode2 = a.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4211());
			xmlNode2.InnerText = App.Geometry.Contracts.ObjectKindExtensions.GetLabel(this.Category);
			xmlNode.AppendChild(xmlNode2);
			System.Xml.XmlNode xmlNode3 = a.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4212());
			xmlNode3.InnerText = this.SourceFile;
			xmlNode.AppendChild(xmlNode3);
			System.Xml.XmlNode xmlNode4 = a.OwnerDocument.CreateElement(Localization2.ResourceStrings.LookupString4213());
			xmlNode4.InnerText = this.WorkingDirectory;
			xmlNode.AppendChild(xmlNode4);
			a.AppendChild(xmlNode);
		}
	}
}
