/*
 * View model for a rod connection dialog, with many dimension, hole and flange values and their
 * defaults. Every change raises PropertyChanged and then runs Refresh, which rebuilds Title from
 * the flange and end sizes and the caption; a title change itself does not run Refresh. Profiles
 * come from the first entry of the base Records() and SelectedRecords() lists. When a list has no
 * profile, fallback values built in the constructor from a catalog item are used. Adding a record
 * or setting either angle runs UpdateAngles, which measures the joint between the two first
 * profiles and writes the clearances, the angles and their sum back. The three flange switches are
 * stored in base-class flags, not in fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using a;
using App.Strings;
using c;
using D;
using E;
using g;
using h;
using j;
using J;
using ParameterDialogs;
using RodConnections;
using AlignMode = Kernel.AlignMode;
using ResourceStrings = E.ResourceStrings;

namespace RodConnectionCommands
{
	public class RodConnectionModel : RodViewModelBase, INotifyPropertyChanged
	{
		/// <summary>
		/// Only RoundHole appears in both lists, which is why Placement falls back to it when the
		/// current Anchor is not allowed.
		/// </summary>
		private static readonly HoleShape[] LinearHoleShapes = new HoleShape[] { HoleShape.RoundHole, HoleShape.HorizontalSlot, HoleShape.VerticalSlot };
		private static readonly HoleShape[] CircularHoleShapes = new HoleShape[] { HoleShape.RoundHole, HoleShape.BananaHole };

		private double rotation;
		private double primaryAngle = 45d;
		private double secondaryAngle = 45d;
		private Finish mode;
		private double endWidth = 200d;
		private double endHeight = 250d;
		private double flangeWidth = 8d;
		private double flangeHeight = 200d;
		private double offsetX;
		private double offsetY;
		private HoleShape anchor;
		private Pattern placement;
		private int segmentCount = 4;
		private double coverWidth = 10d;
		private double coverHeight = 20d;
		private double spacingX;
		private double spacingY = 180d;
		private double plateWidth = 100d;
		private double plateHeight = 80d;
		private double boltSpacing = 17.5;
		private double boltOffset;
		private double edgeDistance;
		private double gapWidth = 16d;
		private string label2 = StringTable.GetString80();
		private double clearanceX;
		private double clearanceY;
		private int groupIndex = 1;
		/// <summary>
		/// Compared with each catalog item's Guid by IsTemplate to pick the item that the fallback
		/// profile values are built from.
		/// </summary>
		private readonly Guid templateGuid = new Guid(StringTable.GetString620());
		private readonly DecorationService decorationService;
		private ConnectionValue primaryValue;
		private ConnectionValue secondaryValue;
		private bool isFrozen;

		public event PropertyChangedEventHandler PropertyChanged;

		public RodConnectionModel(ServiceContainer services)
		{
			// These base setters put the model into its starting state before any value here is
			// read.
			base.Layout(Stage.Running);
			base.Info(CommandAction.Create);
			base.IsVisible(false);
			base.IsLocked(false);
			// Each label maps to itself. ToDictionary throws an ArgumentException if a label is
			// listed twice.
			this.Keywords(BoltConverter.EnumerateExtendedLabels().ToDictionary(label => label, label => label));
			base.Aliases(BoltConverter.GetOptionLabels(base.IsDefaultState()).ToDictionary(label => label, label => label));
			this.Synonyms(BoltConverter.EnumerateDefaultLabels().ToDictionary(label => label, label => label));
			decorationService = services.A<DecorationService>();
			// If no item is returned, both fallback values stay null, so the Selected and
			// Secondary getters yield 0 or the default label until a record supplies a profile.
			CatalogItem item = decorationService.a(IsTemplate);
			if (item != null)
			{
				primaryValue = new AngleRodParameters(item, null, null, StringTable.GetString86());
				secondaryValue = new AngleRodParameters(item, null, null, StringTable.GetString86());
			}
			// These base flags back HasTopFlange, HasSideFlange and HasBottomFlange, so all three
			// flanges start switched on.
			IsEnabled(true);
			IsExpanded(true);
			IsSelectable(true);
		}

		/// <summary>
		/// Circular placement offers round and banana holes; any other placement offers round holes
		/// and the two slots. The shared static arrays are returned, not copies.
		/// </summary>
		public HoleShape[] GetHoleShapes()
		{
			if (Placement != Pattern.Circular)
				return LinearHoleShapes;
			return CircularHoleShapes;
		}

		public double Rotation
		{
			get { return rotation; }
			set
			{
				if (rotation != value)
				{
					rotation = value;
					OnPropertyChanged(StringTable.GetString270());
				}
			}
		}

		public double PrimaryAngle
		{
			get { return primaryAngle; }
			set
			{
				if (primaryAngle != value)
				{
					primaryAngle = value;
					// When both record lists have a first profile, UpdateAngles overwrites the
					// value just stored with the measured angle, through this same setter.
					UpdateAngles();
					OnPropertyChanged(StringTable.GetString621());
				}
			}
		}

		public double SecondaryAngle
		{
			get { return secondaryAngle; }
			set
			{
				if (secondaryAngle != value)
				{
					secondaryAngle = value;
					UpdateAngles();
					OnPropertyChanged(StringTable.GetString622());
				}
			}
		}

		public Finish Mode
		{
			get { return mode; }
			set
			{
				if (mode != value)
				{
					mode = value;
					OnPropertyChanged(StringTable.GetString574());
				}
			}
		}

		public double EndWidth
		{
			get { return endWidth; }
			set
			{
				if (endWidth != value)
				{
					endWidth = value;
					OnPropertyChanged(StringTable.GetString97());
				}
			}
		}

		public double EndHeight
		{
			get { return endHeight; }
			set
			{
				if (endHeight != value)
				{
					endHeight = value;
					OnPropertyChanged(StringTable.GetString98());
				}
			}
		}

		public double FlangeWidth
		{
			get { return flangeWidth; }
			set
			{
				if (flangeWidth != value)
				{
					flangeWidth = value;
					OnPropertyChanged(StringTable.GetString99());
				}
			}
		}

		public double FlangeHeight
		{
			get { return flangeHeight; }
			set
			{
				if (flangeHeight != value)
				{
					flangeHeight = value;
					OnPropertyChanged(StringTable.GetString623());
				}
			}
		}

		/// <summary>
		/// Coated uses EndHeight alone; any other finish takes the larger size. With EndWidth 300
		/// and EndHeight 250 the result is 250 when Coated and 300 otherwise.
		/// </summary>
		public double EffectiveHeight
		{
			get
			{
				if (Mode == Finish.Coated)
					return EndHeight;
				return Math.Max(EndHeight, EndWidth);
			}
		}

		public double OffsetX
		{
			get { return offsetX; }
			set
			{
				if (offsetX != value)
				{
					offsetX = value;
					OnPropertyChanged(StringTable.GetString624());
				}
			}
		}

		public double OffsetY
		{
			get { return offsetY; }
			set
			{
				if (offsetY != value)
				{
					offsetY = value;
					OnPropertyChanged(StringTable.GetString625());
				}
			}
		}

		public HoleShape Anchor
		{
			get { return anchor; }
			set
			{
				if (anchor != value)
				{
					anchor = value;
					OnPropertyChanged(StringTable.GetString626());
				}
			}
		}

		public Pattern Placement
		{
			get { return placement; }
			set
			{
				if (placement != value)
				{
					placement = value;
					// The anchor is reset before the placement change is raised. For example, a
					// BananaHole anchor becomes RoundHole when the placement leaves Circular, and
					// listeners see the Anchor change first.
					if (!(value == Pattern.Circular ? CircularHoleShapes : LinearHoleShapes).Contains(Anchor))
						Anchor = HoleShape.RoundHole;
					OnPropertyChanged(StringTable.GetString568());
				}
			}
		}

		public int SegmentCount
		{
			get { return segmentCount; }
			set
			{
				if (segmentCount != value)
				{
					segmentCount = value;
					OnPropertyChanged(StringTable.GetString276());
				}
			}
		}

		public double CoverWidth
		{
			get { return coverWidth; }
			set
			{
				if (coverWidth != value)
				{
					coverWidth = value;
					OnPropertyChanged(StringTable.GetString627());
				}
			}
		}

		/// <summary>
		/// Has no field; the value lives in the base IsEnabled flag, and the change is raised only
		/// when that flag actually changes.
		/// </summary>
		public bool HasTopFlange
		{
			get { return IsEnabled(); }
			set
			{
				if (IsEnabled() != value)
				{
					IsEnabled(value);
					OnPropertyChanged(StringTable.GetString569());
				}
			}
		}

		public double CoverHeight
		{
			get { return coverHeight; }
			set
			{
				if (coverHeight != value)
				{
					coverHeight = value;
					OnPropertyChanged(StringTable.GetString628());
				}
			}
		}

		public double SpacingX
		{
			get { return spacingX; }
			set
			{
				if (spacingX != value)
				{
					spacingX = value;
					OnPropertyChanged(StringTable.GetString629());
				}
			}
		}

		public double SpacingY
		{
			get { return spacingY; }
			set
			{
				if (spacingY != value)
				{
					spacingY = value;
					OnPropertyChanged(StringTable.GetString630());
				}
			}
		}

		public double PlateWidth
		{
			get { return plateWidth; }
			set
			{
				if (plateWidth != value)
				{
					plateWidth = value;
					OnPropertyChanged(StringTable.GetString631());
				}
			}
		}

		public double PlateHeight
		{
			get { return plateHeight; }
			set
			{
				if (plateHeight != value)
				{
					plateHeight = value;
					OnPropertyChanged(StringTable.GetString632());
				}
			}
		}

		public double BoltSpacing
		{
			get { return boltSpacing; }
			set
			{
				if (boltSpacing != value)
				{
					boltSpacing = value;
					OnPropertyChanged(StringTable.GetString633());
				}
			}
		}

		public double BoltOffset
		{
			get { return boltOffset; }
			set
			{
				if (boltOffset != value)
				{
					boltOffset = value;
					OnPropertyChanged(StringTable.GetString634());
				}
			}
		}

		public double EdgeDistance
		{
			get { return edgeDistance; }
			set
			{
				if (edgeDistance != value)
				{
					edgeDistance = value;
					OnPropertyChanged(StringTable.GetString635());
				}
			}
		}

		public double GapWidth
		{
			get { return gapWidth; }
			set
			{
				if (gapWidth != value)
				{
					gapWidth = value;
					OnPropertyChanged(StringTable.GetString62());
				}
			}
		}

		public bool HasBottomFlange
		{
			get { return IsSelectable(); }
			set
			{
				if (IsSelectable() != value)
				{
					IsSelectable(value);
					OnPropertyChanged(StringTable.GetString636());
				}
			}
		}

		public bool HasSideFlange
		{
			get { return IsExpanded(); }
			set
			{
				if (IsExpanded() != value)
				{
					IsExpanded(value);
					OnPropertyChanged(StringTable.GetString570());
				}
			}
		}

		public string Label2
		{
			get { return label2; }
			set
			{
				if (label2 != value)
				{
					label2 = value;
					OnPropertyChanged(StringTable.GetString60());
				}
			}
		}

		public double ClearanceX
		{
			get { return clearanceX; }
			set
			{
				if (clearanceX != value)
				{
					clearanceX = value;
					OnPropertyChanged(StringTable.GetString637());
				}
			}
		}

		public double ClearanceY
		{
			get { return clearanceY; }
			set
			{
				if (clearanceY != value)
				{
					clearanceY = value;
					OnPropertyChanged(StringTable.GetString638());
				}
			}
		}

		public int GroupIndex
		{
			get { return groupIndex; }
			set
			{
				if (groupIndex != value)
				{
					groupIndex = value;
					OnPropertyChanged(StringTable.GetString639());
				}
			}
		}

		/// <summary>
		/// Each Selected getter reads through the primary profile's r() result; a null at either
		/// step yields 0, or the default label for SelectedLabel.
		/// </summary>
		public double SelectedOffset
		{
			get { return PrimaryOrDefaultProfile()?.r()?.e() ?? 0d; }
		}

		public double SelectedHeight
		{
			get { return PrimaryOrDefaultProfile()?.r()?.f() ?? 0d; }
		}

		public double SelectedWidth
		{
			get { return PrimaryOrDefaultProfile()?.r()?.F() ?? 0d; }
		}

		public double SelectedThickness
		{
			get { return PrimaryOrDefaultProfile()?.r()?.GetBarWidth() ?? 0d; }
		}

		public double SelectedBoltSpacing
		{
			get { return PrimaryOrDefaultProfile()?.r()?.GetFlangeTransitionRadius() ?? 0d; }
		}

		public double SelectedEndHeight
		{
			get { return PrimaryOrDefaultProfile()?.r()?.GetFlangeRadius() ?? 0d; }
		}

		public double SelectedOffsetX
		{
			get { return PrimaryOrDefaultProfile()?.r()?.J() ?? 0d; }
		}

		public double SelectedOffsetY
		{
			get { return PrimaryOrDefaultProfile()?.r()?.GetRadius() ?? 0d; }
		}

		public string SelectedLabel
		{
			get { return PrimaryOrDefaultProfile()?.r()?.GetAbbreviation() ?? StringTable.GetString86(); }
		}

		/// <summary>
		/// Same readings as the Selected getters, taken from the secondary profile or its fallback.
		/// </summary>
		public double SecondaryOffset
		{
			get { return SecondaryOrDefaultProfile()?.r()?.e() ?? 0d; }
		}

		public double SecondaryHeight
		{
			get { return SecondaryOrDefaultProfile()?.r()?.f() ?? 0d; }
		}

		public double SecondaryWidth
		{
			get { return SecondaryOrDefaultProfile()?.r()?.F() ?? 0d; }
		}

		public double SecondaryThickness
		{
			get { return SecondaryOrDefaultProfile()?.r()?.GetBarWidth() ?? 0d; }
		}

		public double SecondaryBoltSpacing
		{
			get { return SecondaryOrDefaultProfile()?.r()?.GetFlangeTransitionRadius() ?? 0d; }
		}

		public double SecondaryEndHeight
		{
			get { return SecondaryOrDefaultProfile()?.r()?.GetFlangeRadius() ?? 0d; }
		}

		public double SecondaryOffsetX
		{
			get { return SecondaryOrDefaultProfile()?.r()?.J() ?? 0d; }
		}

		public double SecondaryOffsetY
		{
			get { return SecondaryOrDefaultProfile()?.r()?.GetRadius() ?? 0d; }
		}

		public string SecondaryLabel
		{
			get { return SecondaryOrDefaultProfile()?.r()?.GetAbbreviation() ?? StringTable.GetString86(); }
		}

		/// <summary>
		/// Any placement other than the default enum value gives the first text. PlacementIndex
		/// below splits the same way, giving 1 or 0.
		/// </summary>
		public string PlacementText
		{
			get
			{
				if (Placement != default(Pattern))
					return StringTable.GetString640();
				return StringTable.GetString320();
			}
		}

		public int PlacementIndex
		{
			get { return Placement != default(Pattern) ? 1 : 0; }
		}

		/// <summary>
		/// These integer forms turn the flange switches into 1 or 0.
		/// </summary>
		public int TopFlangeFlag
		{
			get { return HasTopFlange ? 1 : 0; }
		}

		public int BottomFlangeFlag
		{
			get { return HasBottomFlange ? 1 : 0; }
		}

		public int SideFlangeFlag
		{
			get { return HasSideFlange ? 1 : 0; }
		}

		public bool SideFlangeEnabled
		{
			get { return HasSideFlange; }
		}

		public bool SideFlangeActive
		{
			get { return HasSideFlange; }
		}

		public bool BottomFlangeEnabled
		{
			get { return HasBottomFlange; }
		}

		public bool BottomFlangeActive
		{
			get { return HasBottomFlange; }
		}

		public RodProfile PrimaryProfile
		{
			get
			{
				List<RodConnectionGroupedRecord> records = base.Records();
				// A null list, an empty list or a null first entry all give null, and the as cast
				// also gives null when the first end is not a RodProfile.
				ConnectionEnd profile = records == null ? null : records.FirstOrDefault()?.Profil;
				return profile as RodProfile;
			}
		}

		public RodProfile SecondaryProfile
		{
			get
			{
				List<RodConnectionGroupedRecord> records = base.SelectedRecords();
				ConnectionEnd profile = records == null ? null : records.FirstOrDefault()?.Profil;
				return profile as RodProfile;
			}
		}

		/// <summary>
		/// A profile taken from a record always wins over the constructor's fallback value.
		/// </summary>
		private RodProfile PrimaryOrDefaultProfile()
		{
			return PrimaryProfile ?? primaryValue as RodProfile;
		}

		private RodProfile SecondaryOrDefaultProfile()
		{
			return SecondaryProfile ?? secondaryValue as RodProfile;
		}

		public void AddPrimaryRecord(RodConnectionGroupedRecord record)
		{
			// A null record is ignored. If the base list is null, nothing is added, but the angles
			// are still recomputed and the change is raised.
			if (record == null)
				return;
			base.Records()?.Add(record);
			UpdateAngles();
			OnPropertyChanged(StringTable.GetString641());
		}

		public void AddSecondaryRecord(RodConnectionGroupedRecord record)
		{
			if (record == null)
				return;
			base.SelectedRecords()?.Add(record);
			UpdateAngles();
			OnPropertyChanged(StringTable.GetString642());
		}

		/// <summary>
		/// This needs both lists to be non-empty and both first profiles to be non-null; otherwise
		/// the current clearances and angles are kept.
		/// </summary>
		private void UpdateAngles()
		{
			if (base.Records() == null || base.Records().Count == 0 || base.SelectedRecords() == null || base.SelectedRecords().Count == 0)
				return;
			ConnectionEnd primary = base.Records()[0].Profil;
			ConnectionEnd secondary = base.SelectedRecords()[0].Profil;
			if (primary == null || secondary == null)
				return;
			double clearanceXValue = 0d;
			double clearanceYValue = 0d;
			double primaryAngleValue = 0d;
			double secondaryAngleValue = 0d;
			Logger.MeasureJoint(primary, secondary, ref clearanceXValue, ref clearanceYValue, ref primaryAngleValue, ref secondaryAngleValue);
			// The results go through the public setters, so each one raises its change and runs
			// Refresh. Setting an angle calls UpdateAngles again from inside its setter.
			ClearanceX = clearanceXValue;
			ClearanceY = clearanceYValue;
			PrimaryAngle = primaryAngleValue;
			SecondaryAngle = secondaryAngleValue;
			// The base receives the sum of the two angles. For example, 30 and 60 give 90.
			base.Angle(PrimaryAngle + SecondaryAngle);
		}

		public ApplicationHost.DesignationCodeA PrimaryStyle
		{
			get
			{
				// With the default Label2 (entry 80) neither test matches, so the style is
				// Secondary. Label2 matching entry 78 or 79 gives Primary, and Label2 matching
				// entry 81 gives Tertiary.
				if (Label2 == StringTable.GetString78() || Label2 == StringTable.GetString79())
					return ApplicationHost.DesignationCodeA.Primary;
				if (Label2 != StringTable.GetString80() && Label2 == StringTable.GetString81())
					return ApplicationHost.DesignationCodeA.Tertiary;
				return ApplicationHost.DesignationCodeA.Secondary;
			}
		}

		public ApplicationHost.DesignationCodeB SecondaryStyle
		{
			get
			{
				// Unlike PrimaryStyle, there is no third case; any label other than entries 78 and
				// 79 gives Secondary.
				if (Label2 == StringTable.GetString78() || Label2 == StringTable.GetString79())
					return ApplicationHost.DesignationCodeB.Primary;
				return ApplicationHost.DesignationCodeB.Secondary;
			}
		}

		public ApplicationHost.DesignationCode TertiaryStyle
		{
			get { return ApplicationHost.DesignationCode.Secondary; }
		}

		public override AlignMode Category()
		{ return AlignMode.RodModel; }

		/// <summary>
		/// The frozen flag is kept in this class's own field, not in the base.
		/// </summary>
		public override bool IsFrozen()
		{ return isFrozen; }

		public override void IsFrozen(bool value)
		{ isFrozen = value; }

		public override string Caption()
		{ return base.Caption(); }

		/// <summary>
		/// Raising this change runs Refresh, so the title picks up the new caption.
		/// </summary>
		public override void Caption(string value)
		{
				if (base.Caption() != value)
				{
					base.Caption(value);
					OnPropertyChanged(StringTable.GetString643());
				}
			}

		public override string Title()
		{ return base.Title(); }

		public override void Title(string value)
		{
				if (base.Title() != value)
				{
					base.Title(value);
					OnPropertyChanged(StringTable.GetString644());
				}
			}

		public override void Refresh()
		{
			// A fixed culture read from the string table formats the numbers, so the title does
			// not depend on the thread's culture.
			CultureInfo culture = new CultureInfo(StringTable.GetString306());
			string title;
			// Polished titles show the flange width and flange height. Every other finish shows
			// the flange width, the end width and the end height. The caption always comes last.
			if (Mode == Finish.Polished)
			{
				title = ResourceStrings.jv() + StringTable.GetString593() + FlangeWidth.ToString(culture) + StringTable.GetString594() + FlangeHeight.ToString(culture) + StringTable.GetString138() + Caption();
			}
			else
			{
				title = ResourceStrings.jv() + StringTable.GetString593() + FlangeWidth.ToString(culture) + StringTable.GetString594() + EndWidth.ToString(culture) + StringTable.GetString594() + EndHeight.ToString(culture) + StringTable.GetString138() + Caption();
			}
			// Title raises its change only when the text differs, and that name does not run
			// Refresh.
			Title(title);
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			// Skipping Refresh for the title's own name keeps Refresh from being run again by the
			// title it has just set.
			if (propertyName != StringTable.GetString644())
				Refresh();
		}

		private bool IsTemplate(CatalogItem item)
		{
			// Dereferences the item, so the caller must pass a non-null item.
			return item.Guid == templateGuid;
		}

		// The builder's names for this model's values, in the order of declaration (checked by the
		// names the changes are told under: Rotation 270, SegmentCount 276, as the builder writes them).
		public new HoleShape[] Width() => GetHoleShapes();

		/// <summary>
		/// These members use new, so they hide the base members only when reached through this
		/// type. A call through a base-typed reference still reaches the base member.
		/// </summary>
		public new double Angle => Rotation;

		public new double Height() => PrimaryAngle;

		public new double IsDefaultState => SecondaryAngle;

		public new Finish State() => Mode;

		public new double Aliases => EndWidth;

		public new double Keywords => EndHeight;

		public new double Synonyms => FlangeWidth;

		public new double Layout => FlangeHeight;

		public new double Info => EffectiveHeight;

		/// <summary>
		/// Because this hides the base Records, the class reaches its record list only through
		/// base.Records(); an unqualified Records here means OffsetX.
		/// </summary>
		public new double Records => OffsetX;

		/// <summary>
		/// Likewise, the second record list is reached only through base.SelectedRecords().
		/// </summary>
		public new double SelectedRecords => OffsetY;

		/// <summary>
		/// Hides the base IsVisible, which the constructor sets explicitly through base.
		/// </summary>
		public new HoleShape IsVisible() => Anchor;

		public new Pattern IsLocked => Placement;

		public new int Label => SegmentCount;

		/// <summary>
		/// Like the other hiding members, this re-exposes a value under a base member's name, here
		/// CoverWidth.
		/// </summary>
		public new double GetGuid() => CoverWidth;
	}
}
