/*
 * Keeps a set of settings (a root folder, a host, an account, five enum choices and a visible
 * flag) and writes them to XML or reads them back. The constructor calls ResetDefaults, CopyFrom
 * takes the settings from another instance, AppendElement writes one element with a version
 * attribute and one child per setting, and AppendNodeContent reads such an element. Enums travel
 * as invariant-culture integers and the flag as a bool string. Both methods take their element and
 * attribute names from the same ResourceStrings lookups, so a name changed in one must be changed
 * in the other.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using App.Model.Processing;
using App.Placement;
using Localization;
using Localization2;

namespace Fragments
{
	[Obfuscation(Exclude = false)]
	public class SettingsData : IXmlWriter
	{
		private string rootFolder;
		private string host;
		private string account;
		private ProjectionKind displayMode;
		private LayoutKind layoutType;
		private ProjectionMode unitSystem;
		private PrecisionKind precision;
		private bool visible;
		private QualityKind quality;
		/// <summary>
		/// Only ResetDefaults assigns it, to 0; AppendElement writes it as the version attribute
		/// and AppendNodeContent compares the attribute it reads against it.
		/// </summary>
		private int version;
		/// <summary>
		/// Set by AppendNodeContent when the version read differs from the current one; only
		/// ResetDefaults or SetIsModified clear it.
		/// </summary>
		private bool isModified;

		public bool GetIsModified()
		{
			return isModified;
		}

		public void SetIsModified(bool value)
		{
			isModified = value;
		}

		public string GetHost()
		{
			return host;
		}

		public void SetHost(string value)
		{
			host = value;
		}

		public string GetAccount()
		{
			return account;
		}

		public void SetAccount(string value)
		{
			account = value;
		}

		public ProjectionKind GetDisplayMode()
		{
			return displayMode;
		}

		public void SetDisplayMode(ProjectionKind value)
		{
			displayMode = value;
		}

		public string GetRootFolder()
		{
			return rootFolder;
		}

		public void SetRootFolder(string value)
		{
			rootFolder = value;
		}

		public LayoutKind GetLayoutType()
		{
			return layoutType;
		}

		public void SetLayoutType(LayoutKind value)
		{
			layoutType = value;
		}

		public ProjectionMode GetUnitSystem()
		{
			return unitSystem;
		}

		public void SetUnitSystem(ProjectionMode value)
		{
			unitSystem = value;
		}

		public PrecisionKind GetPrecision()
		{
			return precision;
		}

		public void SetPrecision(PrecisionKind value)
		{
			precision = value;
		}

		public bool GetVisible()
		{
			return visible;
		}

		public void SetVisible(bool value)
		{
			visible = value;
		}

		public QualityKind GetQuality()
		{
			return quality;
		}

		public void SetQuality(QualityKind value)
		{
			quality = value;
		}

		public SettingsData()
		{
			ResetDefaults();
		}

		public void ResetDefaults()
		{
			// The suffix is joined by plain string concatenation, with no path combining, so any
			// separator has to come from the suffix itself.
			rootFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + ResourceStrings.LookupString4301();
			host = ResourceStrings2.Message081();
			account = ResourceStrings2.Message082();
			// aGj, aGh, afz, aGt and aGc are members of these enums that no caller names
			// otherwise; the defaults are the zero values, the same that AppendNodeContent gives for unreadable
			// text: the reports then write no layout, view, host or account.
			displayMode = default(ProjectionKind);
			layoutType = default(LayoutKind);
			unitSystem = default(ProjectionMode);
			precision = default(PrecisionKind);
			visible = true;
			quality = default(QualityKind);
			isModified = false;
			version = 0;
		}

		/// <summary>
		/// Copies every setting except version and isModified, so the target keeps its own version
		/// and modified flag.
		/// </summary>
		internal void CopyFrom(SettingsData options)
		{
			rootFolder = options.GetRootFolder();
			host = options.GetHost();
			account = options.GetAccount();
			displayMode = options.GetDisplayMode();
			layoutType = options.GetLayoutType();
			unitSystem = options.GetUnitSystem();
			precision = options.GetPrecision();
			visible = options.GetVisible();
			quality = options.GetQuality();
		}

		public void AppendNodeContent(XmlNode node)
		{
			// Fallback version text used when the attribute can't be read.
			var versionText = ResourceStrings.CachedText004();
			try
			{
				// A missing attribute makes GetNamedItem return null, and a node type without
				// attributes has a null Attributes; either way the NullReferenceException is
				// swallowed and the fallback stays.
				versionText = node.Attributes.GetNamedItem(ResourceStrings.aNW()).Value;
			}
			catch (Exception)
			{
			}

			// Any text other than the current version's decimal form marks the settings modified,
			// even when the read below then stops early; with version 0, an attribute of "1" sets
			// isModified.
			if (versionText != version.ToString())
			{
				isModified = true;
			}

			// Children are read only when the version text is empty or equals the one accepted
			// resource string; any other version returns here and leaves every field as it was.
			if (versionText != string.Empty && versionText != ResourceStrings.xu())
			{
				return;
			}

			// Children are matched by name: unknown names are ignored, a repeated name overwrites
			// the earlier value so the last wins, and settings with no child keep their current
			// values.
			foreach (XmlNode item in node.ChildNodes)
			{
				var name = item.Name;
				if (name == ResourceStrings.LookupString4213())
				{
					rootFolder = item.InnerText;
				}
				else if (name == ResourceStrings.LookupString4304())
				{
					host = item.InnerText;
				}
				else if (name == ResourceStrings.LookupString4305())
				{
					account = item.InnerText;
				}
				else if (name == ResourceStrings.LookupString4306())
				{
					// TryParse leaves 0 for text that isn't an integer, so unreadable text gives
					// the enum's zero value; the cast doesn't check that the number is a defined
					// member, and the other enum settings below read the same way.
					var displayValue = 0;
					int.TryParse(item.InnerText, out displayValue);
					displayMode = (ProjectionKind)displayValue;
				}
				else if (name == ResourceStrings.LookupString4302())
				{
					var layoutValue = 0;
					int.TryParse(item.InnerText, out layoutValue);
					layoutType = (LayoutKind)layoutValue;
				}
				else if (name == ResourceStrings.LookupString4303())
				{
					var unitValue = 0;
					int.TryParse(item.InnerText, out unitValue);
					unitSystem = (ProjectionMode)unitValue;
				}
				else if (name == ResourceStrings.LookupString4308())
				{
					var precisionValue = 0;
					int.TryParse(item.InnerText, out precisionValue);
					precision = (PrecisionKind)precisionValue;
				}
				else if (name == ResourceStrings.LookupString4309())
				{
					// Unlike the enum settings, unparsable text leaves visible unchanged, since
					// the value is assigned only when TryParse succeeds.
					var visibleValue = true;
					if (bool.TryParse(item.InnerText, out visibleValue))
					{
						visible = visibleValue;
					}
				}
				else if (name == ResourceStrings.LookupString4307())
				{
					var qualityValue = 0;
					int.TryParse(item.InnerText, out qualityValue);
					quality = (QualityKind)qualityValue;
				}
			}
		}

		/// <summary>
		/// The element name is the resource name plus addon, letting callers write several blocks
		/// under one node; node must have an owner document, which an XmlDocument itself lacks,
		/// because every element and attribute is created through it.
		/// </summary>
		public void AppendElement(XmlNode node, string addon = @"")
		{
			XmlNode root = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4310() + addon);
			var versionAttribute = node.OwnerDocument.CreateAttribute(ResourceStrings.aNW());
			// Invariant culture keeps the digits the same whatever the current culture, since
			// AppendNodeContent compares the attribute as text.
			versionAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
			root.Attributes.Append(versionAttribute);
			XmlNode rootFolderNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4213());
			rootFolderNode.InnerText = rootFolder;
			root.AppendChild(rootFolderNode);
			XmlNode hostNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4304());
			hostNode.InnerText = host;
			root.AppendChild(hostNode);
			XmlNode accountNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4305());
			accountNode.InnerText = account;
			root.AppendChild(accountNode);
			XmlNode displayModeNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4306());
			// Written as the enum's integer so AppendNodeContent can parse it back with
			// int.TryParse.
			var numericValue = (int)displayMode;
			displayModeNode.InnerText = numericValue.ToString((CultureInfo.InvariantCulture));
			root.AppendChild(displayModeNode);
			XmlNode layoutTypeNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4302());
			numericValue = (int)layoutType;
			layoutTypeNode.InnerText = numericValue.ToString((CultureInfo.InvariantCulture));
			root.AppendChild(layoutTypeNode);
			XmlNode unitSystemNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4303());
			numericValue = (int)unitSystem;
			unitSystemNode.InnerText = numericValue.ToString((CultureInfo.InvariantCulture));
			root.AppendChild(unitSystemNode);
			XmlNode precisionNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4308());
			numericValue = (int)precision;
			precisionNode.InnerText = numericValue.ToString((CultureInfo.InvariantCulture));
			root.AppendChild(precisionNode);
			XmlNode visibleNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4309());
			// Writes True or False, which bool.TryParse in AppendNodeContent reads back.
			visibleNode.InnerText = visible.ToString(CultureInfo.InvariantCulture);
			root.AppendChild(visibleNode);
			XmlNode qualityNode = node.OwnerDocument.CreateElement(ResourceStrings.LookupString4307());
			numericValue = (int)quality;
			qualityNode.InnerText = numericValue.ToString((CultureInfo.InvariantCulture));
			root.AppendChild(qualityNode);
			node.AppendChild(root);
		}
	}
}
