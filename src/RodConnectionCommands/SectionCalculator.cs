/*
 * SectionCalculator is a view model on RodViewModelBase that keeps a SettingsSnapshot and derives
 * lengths and offsets for a rod section. Its flags ProfileType, LoadKind and State2 are exposed
 * both as bool properties and as 0/1 integer properties. The Compute methods branch on Segments.
 * Counts 4 and 8 use Spacing, Clearance and Pitch, counts 6 and 12 add Gap or Taper, and any other
 * count leaves the snapshot unchanged. AdjustLength and AdjustForProfile set the base width from
 * the snapshot or from the first record's RodProfile. They then divide it by the sine of the
 * connection angle, measured from 90 degrees when ProfileType is On.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using App.Strings;
using E;
using j;
using ParameterDialogs;
using RodConnections;
using ResourceStrings = E.ResourceStrings;

namespace RodConnectionCommands
{
	public class SectionCalculator : RodViewModelBase
	{
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public SectionCalculator()
		{
			base.Keywords(BoltConverter.EnumerateExtendedLabels().ToDictionary(s => s, s => s));
			base.Aliases(BoltConverter.GetOptionLabels(base.IsDefaultState()).ToDictionary(s => s, s => s));
			base.Synonyms(BoltConverter.EnumerateShortLabels().ToDictionary(s => s, s => s));
		}

		public Toggle ProfileType
		{
			get
			{
				return this.profileType;
			}
		}

		public void SetProfileType(Toggle value)
		{
			this.profileType = value;
		}

		public SettingsSnapshot Width
		{
			get
			{
				return this.GetGuid();
			}
		}

		public bool Angle
		{
			get
			{
				// True only when ProfileType is Off and State2 is Left.
				return this.Height && this.IsDefaultState;
			}
		}

		public bool Height
		{
			get
			{
				return this.ProfileType == Toggle.Off;
			}
		}

		public bool IsDefaultState
		{
			get
			{
				return this.State2 == Side.Left;
			}
		}

		public bool State
		{
			get
			{
				// True only when ProfileType is not Off and LoadKind is Stop.
				return !this.Height && this.LoadKind == RunMode.Stop;
			}
		}

		public RunMode LoadKind
		{
			get
			{
				return this.loadKind;
			}
		}

		public void SetLoadKind(RunMode value)
		{
			this.loadKind = value;
		}

		public bool Aliases
		{
			get
			{
				return this.IsSelectable();
			}
		}

		public bool Keywords
		{
			get
			{
				return this.IsSelectable();
			}
		}

		public bool Synonyms
		{
			get
			{
				return this.IsEnabled();
			}
		}

		public Side State2
		{
			get
			{
				return this.state;
			}
		}

		public void SetState(Side value)
		{
			this.state = value;
		}

		public bool Layout
		{
			get
			{
				return this.IsExpanded();
			}
		}

		public bool Info
		{
			get
			{
				return this.IsFrozen();
			}
		}

		public override Kernel.AlignMode Category()
		{
				return DefaultCategory;
			}

		public override void Category(Kernel.AlignMode value)
		{
				// Accepts only Left, Center and Right. Any other value throws and leaves
				// DefaultCategory as it was.
				if (value == Kernel.AlignMode.Left || value == Kernel.AlignMode.Center || value == Kernel.AlignMode.Right)
				{
					DefaultCategory = value;
					return;
				}
				throw new ArgumentOutOfRangeException(StringTable.GetString592(), value, null);
			}

		public int Records
		{
			get
			{
				return (this.ProfileType == Toggle.On) ? 1 : 0;
			}
		}

		public int SelectedRecords
		{
			get
			{
				// Returns 1 only for ProfileType Off together with State2 Right.
				return (!this.Height || this.State2 != Side.Right) ? 0 : 1;
			}
		}

		public int IsVisible
		{
			get
			{
				// Returns 0 only when ProfileType is not Off and LoadKind is not its default
				// value; otherwise it returns 1.
				return (!this.Height && this.LoadKind != default(RunMode)) ? 0 : 1;
			}
		}

		public double IsLocked
		{
			get
			{
				return base.Width();
			}
		}

		public string Label
		{
			get
			{
				return this.Caption();
			}
		}

		public SettingsSnapshot GetGuid()
		{
			return this.data;
		}

		public void SetData(SettingsSnapshot value)
		{
			this.data = value;
		}

		public override void Refresh()
		{
			this.Title(ResourceStrings.GetTitlePrefix() + StringTable.GetString593() + this.GetGuid().Depth.ToString() + StringTable.GetString594() + this.GetGuid().Length.ToString() + StringTable.GetString594() + this.GetGuid().Height.ToString() + StringTable.GetString138() + this.Caption());
		}

		public void AdjustLength()
		{
			// Does nothing when a first record exists and carries a profile.
			if (base.Records() == null || base.Records().Count <= 0 || base.Records()[0].Profil == null)
			{
				// The width starts as Length minus Radius minus StartOffset. For example, Length
				// 500, Radius 100 and StartOffset 20 give 380.
				base.Width(this.GetGuid().Length - this.GetGuid().Radius - this.GetGuid().StartOffset);
				// With ProfileType On, the angle is measured from 90 degrees. At 60 degrees,
				// sin(30°) is 0.5, so 380 becomes 760. Within Tolerance of 90 degrees, no division
				// happens.
				if (this.ProfileType == Toggle.On && Math.Abs(90d - base.Angle()) > Tolerance)
				{
					base.Width(base.Width() / Math.Abs(Math.Sin(Kernel.Logger.DegreesToRadians(90d - base.Angle()))));
					return;
				}
				// The default ProfileType uses the angle itself. The Tolerance check keeps angles
				// near 0 out of the division, where the sine approaches zero.
				if (this.ProfileType == default(Toggle) && Math.Abs(base.Angle()) > Tolerance)
				{
					base.Width(base.Width() / Math.Abs(Math.Sin(Kernel.Logger.DegreesToRadians(base.Angle()))));
				}
			}
		}

		public void AdjustForProfile()
		{
			if (this.ProfileType == Toggle.On)
			{
				if (Math.Abs(90d - base.Angle()) <= Tolerance)
				{
					return;
				}
				if (base.Records() != null && base.Records().Count > 0)
				{
					// The cast yields null for any other profile type, and then the width stays
					// untouched.
					RodProfile profile = base.Records()[0].Profil as RodProfile;
					if (profile != null)
					{
						// The section width replaces the current width before the sine division.
						// For example, a section width of 200 at 60 degrees gives 400.
						base.Width(profile.GetSection().GetWidth());
						base.Width(base.Width() / Math.Abs(Math.Sin(Kernel.Logger.DegreesToRadians(90d - base.Angle()))));
					}
				}
			}
			else
			{
				// In this branch only the default Toggle value reaches the angle division, as in
				// AdjustLength; any other value returns early.
				if (this.ProfileType != default(Toggle))
				{
					return;
				}
				if (Math.Abs(base.Angle()) <= Tolerance)
				{
					return;
				}
				if (base.Records() != null && base.Records().Count > 0)
				{
					RodProfile profile = base.Records()[0].Profil as RodProfile;
					if (profile != null)
					{
						base.Width(profile.GetSection().GetWidth());
						base.Width(base.Width() / Math.Abs(Math.Sin(Kernel.Logger.DegreesToRadians(base.Angle()))));
					}
				}
			}
		}

		public void Refresh2()
		{
			this.Refresh();
		}

		public void ComputeHeightTotal()
		{
			SettingsSnapshot snapshot = this.GetGuid();
			// Only segment counts 6 and 12 receive the taper term here; every other count leaves
			// Height untouched.
			if (snapshot.Segments != 6 && snapshot.Segments != 12)
			{
				return;
			}
			snapshot.Height = snapshot.Margin + 2d * snapshot.Bevel + 2d * snapshot.Taper;
		}

		/// <summary>
		/// Adds a 4 and 8 case to the formula in ComputeHeightTotal, without the taper term. For
		/// example, Margin 10, Bevel 5 and Taper 3 give 20 for counts 4 or 8 and 26 for counts 6 or
		/// 12.
		/// </summary>
		public void ComputeHeight()
		{
			SettingsSnapshot snapshot = this.GetGuid();
			switch (snapshot.Segments)
			{
				case 4:
				case 8:
					snapshot.Height = snapshot.Margin + 2d * snapshot.Bevel;
					break;
				case 6:
				case 12:
					snapshot.Height = snapshot.Margin + 2d * snapshot.Bevel + 2d * snapshot.Taper;
					break;
			}
		}

		public void ComputeOffsetsA()
		{
			SettingsSnapshot snapshot = this.GetGuid();
			if (snapshot.Segments != 6 && snapshot.Segments != 12)
			{
				return;
			}
			// For example, Spacing 100, Clearance 20, Pitch 30 and Gap 10 give Length 160. With
			// base width 40 and StartOffset 20, Radius is 100.
			snapshot.Radius = snapshot.Spacing + snapshot.Clearance + snapshot.Pitch + snapshot.Gap - base.Width() - snapshot.StartOffset;
			snapshot.Length = snapshot.Spacing + snapshot.Clearance + snapshot.Pitch + snapshot.Gap;
		}

		public void ComputeOffsets()
		{
			SettingsSnapshot snapshot = this.GetGuid();
			switch (snapshot.Segments)
			{
				case 4:
				case 8:
					snapshot.Radius = snapshot.Spacing + snapshot.Clearance + snapshot.Pitch - base.Width() - snapshot.StartOffset;
					snapshot.Length = snapshot.Spacing + snapshot.Clearance + snapshot.Pitch;
					break;
				case 6:
				case 12:
					snapshot.Radius = snapshot.Spacing + snapshot.Clearance + snapshot.Pitch + snapshot.Gap - base.Width() - snapshot.StartOffset;
					snapshot.Length = snapshot.Spacing + snapshot.Clearance + snapshot.Pitch + snapshot.Gap;
					break;
			}
		}

		/// <summary>
		/// Recomputes only Radius and leaves Length as it was. It uses the same terms as
		/// ComputeOffsets, so the results match.
		/// </summary>
		public void ComputeRemainder()
		{
			SettingsSnapshot snapshot = this.GetGuid();
			switch (snapshot.Segments)
			{
				case 4:
				case 8:
					snapshot.Radius = snapshot.Spacing + snapshot.Clearance + snapshot.Pitch - snapshot.StartOffset - base.Width();
					break;
				case 6:
				case 12:
					snapshot.Radius = snapshot.Spacing + snapshot.Clearance + snapshot.Pitch + snapshot.Gap - snapshot.StartOffset - base.Width();
					break;
			}
		}

		public void ComputeLength()
		{
			SettingsSnapshot snapshot = this.GetGuid();
			// Applies to any segment count, using the stored Length, and inverts the first step of
			// AdjustLength. For example, Length 500, StartOffset 20 and width 380 give Radius 100.
			snapshot.Radius = snapshot.Length - snapshot.StartOffset - base.Width();
		}

		/// <summary>
		/// Starts On, so a new instance measures its angle from 90 degrees.
		/// </summary>
		private Toggle profileType = Toggle.On;

		private SettingsSnapshot data = new SettingsSnapshot();

		private RunMode loadKind;

		private Side state;
	}
}
