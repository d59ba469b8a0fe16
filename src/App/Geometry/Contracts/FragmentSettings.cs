/*
 * Holds settings for a fragment: two Parameter values, a link mode, a label, a unit and an
 * alignment. Five of these have a Use flag that XML serialization skips. The flags support editing
 * several objects at once. MarkChanges is run against each of them to clear flags where values
 * differ, and MergeFrom then takes only the flagged fields from the source. CopyFrom takes the
 * same five fields with no flags. Alignment has no flag, and neither copy method touches it.
 */
using System.Xml.Serialization;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Geometry.Contracts
{
	public class FragmentSettings
	{
		public enum AlignmentMode
		{
			Start,
			Center,
			End
		}

		public enum LinkMode
		{
			Unset,
			Fixed,
			Linked,
			Free
		}

		private Parameter primaryParameter;

		private Parameter secondaryParameter;

		/// <summary>
		/// Starts at Fixed rather than Unset.
		/// </summary>
		private FragmentSettings.LinkMode linkMode = FragmentSettings.LinkMode.Fixed;

		private string label = Localization2.ResourceStrings.agi();

		private FixtureCatalog.OffsetKindA unit = FixtureCatalog.OffsetKindA.First;

		private FragmentSettings.AlignmentMode alignment = FragmentSettings.AlignmentMode.Start;

		/// <summary>
		/// All Use flags start true, so MergeFrom from a fresh instance takes every flagged field.
		/// </summary>
		private bool usePrimaryParameter = true;

		private bool useSecondaryParameter = true;

		private bool useLinkMode = true;

		private bool useLabel = true;

		private bool useUnit = true;

		[XmlIgnore]
		public bool UsePrimaryParameter
		{
			get
			{
				return this.usePrimaryParameter;
			}
			set
			{
				this.usePrimaryParameter = value;
			}
		}

		[XmlIgnore]
		public bool UseSecondaryParameter
		{
			get
			{
				return this.useSecondaryParameter;
			}
			set
			{
				this.useSecondaryParameter = value;
			}
		}

		[XmlIgnore]
		public bool UseLinkMode
		{
			get
			{
				return this.useLinkMode;
			}
			set
			{
				this.useLinkMode = value;
			}
		}

		[XmlIgnore]
		public bool UseLabel
		{
			get
			{
				return this.useLabel;
			}
			set
			{
				this.useLabel = value;
			}
		}

		[XmlIgnore]
		public bool UseUnit
		{
			get
			{
				return this.useUnit;
			}
			set
			{
				this.useUnit = value;
			}
		}

		public FragmentSettings()
		{
			// Both parameters start as Parameter(50), so a new instance never holds null
			// parameters.
			this.primaryParameter = new Parameter(50);
			this.secondaryParameter = new Parameter(50);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Parameter GetPrimaryParameter()
		{
			return this.primaryParameter;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetPrimaryParameter(Parameter d)
		{
			this.primaryParameter = d;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public Parameter GetSecondaryParameter()
		{
			return this.secondaryParameter;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetSecondaryParameter(Parameter d)
		{
			this.secondaryParameter = d;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public FragmentSettings.LinkMode GetLinkMode()
		{
			return this.linkMode;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetLinkMode(FragmentSettings.LinkMode d)
		{
			this.linkMode = d;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public string GetLabel()
		{
			return this.label;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetLabel(string d)
		{
			this.label = d;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public FixtureCatalog.OffsetKindA GetUnit()
		{
			return this.unit;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetUnit(FixtureCatalog.OffsetKindA d)
		{
			this.unit = d;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public FragmentSettings.AlignmentMode GetAlignment()
		{
			return this.alignment;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void SetAlignment(FragmentSettings.AlignmentMode d)
		{
			this.alignment = d;
		}

		/// <summary>
		/// Follows the flags of the source d, not of this instance. Parameters are passed through
		/// ParameterExtensions.Clone before they are stored. For example, if d has UseLabel false,
		/// this keeps its own label.
		/// </summary>
		public void MergeFrom(FragmentSettings d)
		{
			bool usePrimary = d.UsePrimaryParameter;
			if (usePrimary)
			{
				this.SetPrimaryParameter(App.Controls.ParameterExtensions.Clone(d.GetPrimaryParameter()));
			}
			bool flag = d.UseSecondaryParameter;
			if (flag)
			{
				this.SetSecondaryParameter(App.Controls.ParameterExtensions.Clone(d.GetSecondaryParameter()));
			}
			bool useLink = d.UseLinkMode;
			if (useLink)
			{
				this.SetLinkMode(d.GetLinkMode());
			}
			bool flag2 = d.UseLabel;
			if (flag2)
			{
				this.SetLabel(d.GetLabel());
			}
			bool useUnitValue = d.UseUnit;
			if (useUnitValue)
			{
				this.SetUnit(d.GetUnit());
			}
		}

		/// <summary>
		/// Copies the five flagged fields whatever their flags say. Alignment and the flags
		/// themselves stay as they were.
		/// </summary>
		public void CopyFrom(FragmentSettings d)
		{
			this.SetPrimaryParameter(App.Controls.ParameterExtensions.Clone(d.GetPrimaryParameter()));
			this.SetSecondaryParameter(App.Controls.ParameterExtensions.Clone(d.GetSecondaryParameter()));
			this.SetLinkMode(d.GetLinkMode());
			this.SetLabel(d.GetLabel());
			this.SetUnit(d.GetUnit());
		}

		/// <summary>
		/// With k set, every Use flag is turned on. Otherwise flags are only ever cleared where d
		/// disagrees (for parameters, where ParameterExtensions.AreEqual finds them unequal). Calling this against
		/// several instances therefore leaves set only the fields they all share.
		/// </summary>
		public void MarkChanges(FragmentSettings d, bool k)
		{
			bool flag = k;
			if (flag)
			{
				this.UsePrimaryParameter = true;
				this.UseSecondaryParameter = true;
				this.UseLinkMode = true;
				this.UseLabel = true;
				this.UseUnit = true;
			}
			else
			{
				bool flag2 = !App.Controls.ParameterExtensions.AreEqual(this.GetPrimaryParameter(), d.GetPrimaryParameter());
				if (flag2)
				{
					this.UsePrimaryParameter = false;
				}
				bool flag3 = !App.Controls.ParameterExtensions.AreEqual(this.GetSecondaryParameter(), d.GetSecondaryParameter());
				if (flag3)
				{
					this.UseSecondaryParameter = false;
				}
				bool flag4 = this.GetLinkMode() != d.GetLinkMode();
				if (flag4)
				{
					this.UseLinkMode = false;
				}
				bool flag5 = this.GetLabel() != d.GetLabel();
				if (flag5)
				{
					this.UseLabel = false;
				}
				bool flag6 = this.GetUnit() != d.GetUnit();
				if (flag6)
				{
					this.UseUnit = false;
				}
			}
		}
	}
}
