/*
 * Holds one segment's spacing values (mode, count, pitch, offsets, spacings, lengths, angles and
 * shifts) and the display items that show them, and rederives the dependent values from the one
 * that the options level marks as driving. Recalculate runs the full pass. UpdateItems sets item
 * state, gets the total length from the picked base and link curves, and dispatches on GetKind to
 * a Recalculate* helper. That helper calls the count, pitch and offset steps in a fixed order over
 * the shared fields. The Update* steps then push values, the selected mode and check states into
 * the items. MergeFrom and CopyFrom let several documents be edited together through the Show*
 * flags.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using a;
using B;
using Gui;
using I;
using j;
using Localization;
using TFlex.Model.Model3D.Geometry;
using VectorMath = App.Config.VectorMath;
using ConnectorLookup = E.ConnectorLookup;

namespace App.Fragments
{
  /// <summary>
  /// All state is in mutable fields that every recalculation step reads and writes in place, so
  /// callers set the inputs first, then call Recalculate, and only then read results such as
  /// TotalLength, the pitch or the offsets.
  /// </summary>
  public class ModelDocument
  {
    /// <summary>
    /// Read and written as ScaleFactor; MergeFrom clears showScale when two documents differ here,
    /// and CopyFrom takes it only while the source's showScale is set.
    /// </summary>
    private double scaleFactor = 1000.0;
    /// <summary>
    /// Backs the UnitText property, which does not use the public unitText field; it is merged and
    /// copied under the showUnit flag, and the string comparison in MergeFrom compares text, not
    /// references.
    /// </summary>
    private string unitName = App.Text.Railings.StringTable.GetString0();
    /// <summary>
    /// Backs Multiplier; it is tied to the showPrecision flag rather than a flag of its own name,
    /// both in MergeFrom and in CopyFrom.
    /// </summary>
    private int multiplier = 1;
    public string labelText = App.Text.Railings.StringTable.GetString0();
    public string caption = App.Text.Railings.StringTable.GetString0();
    public double tolerance = 1000.0;
    public double altTolerance = 1000.0;
    public string unitText = App.Text.Railings.StringTable.GetString0();
    public string altUnitText = App.Text.Railings.StringTable.GetString0();
    /// <summary>
    /// Written only by the linked-curve path of ComputeTotalLength: a signed angle rounded to one
    /// decimal and brought below 360 by one subtraction; the 90.0 default stays when that path does
    /// not run.
    /// </summary>
    public double startAngleResult = 90.0;
    public double endAngleResult = 90.0;
    /// <summary>
    /// Reset to 180 by the constructor; maxAltAngle is later overwritten with the trimmed base
    /// curve's E() value in ComputeTotalLength.
    /// </summary>
    public double maxAngle = 180.0;
    public double maxAltAngle = 180.0;
    /// <summary>
    /// Chooses which values the helpers derive: FixedEnds and Centered compute the count from the
    /// pitch, while ByCount computes the pitch from the count or the offsets; each helper returns
    /// early for modes it does not serve.
    /// </summary>
    private BendConstants.SelectionState mode;
    /// <summary>
    /// Supplies the base curve's side shift through BendLineBuilder.ComputeSideLength; the second
    /// and third references are null by default, and a null reference gives a shift of zero for its
    /// link.
    /// </summary>
    private ParameterDialogs.ViewSettings firstReference;
    private ParameterDialogs.ViewSettings secondReference;
    private ParameterDialogs.ViewSettings thirdReference;
    private int copyCount;
    /// <summary>
    /// Number of segments, recomputed by ComputeSegmentCount and read as a divisor by
    /// ComputePitchFromCount; it can drop to 0 or 1 when the check levels subtract from it.
    /// </summary>
    private int segmentCount;
    private double pitch;
    /// <summary>
    /// The start offset is the reserve subtracted from the length before counting; most steps then
    /// set startSpacing equal to it, but DistributeOffsets and AdjustSingleSegment can make the two
    /// differ.
    /// </summary>
    private double startOffset;
    private double startSpacing;
    private double endOffset;
    private double endSpacing;
    private double baseLength;
    /// <summary>
    /// Derived, not entered: ComputeTotalLength sets it from baseLength and the cosine of angle, or
    /// from the picked curves, before the count, pitch and offset steps read it.
    /// </summary>
    private double totalLength;
    /// <summary>
    /// Passed through AngleConverter.A before Math.Cos, so 0 leaves the total equal to the measured
    /// length and larger values shorten it.
    /// </summary>
    private double angle;
    private double angleOffset;
    private double angleStep;
    private double startAngle;
    private double endAngle;
    private double startSweep;
    private double endSweep;
    private string label;
    /// <summary>
    /// Picked base curve; when it or its selected item is null, ComputeTotalLength returns at once
    /// and leaves totalLength as it was.
    /// </summary>
    private TypeSelection baseLink;
    /// <summary>
    /// With endLink, a selection here switches ComputeTotalLength to the path that measures the
    /// base curve between its meeting points with the link curves.
    /// </summary>
    private TypeSelection startLink;
    private TypeSelection endLink;
    public double startPivot;
    public double endPivot;
    /// <summary>
    /// Distances from the selected base curve's ends to the two points found in ComputeTotalLength,
    /// divided by the document scale; written only on the linked-curve path.
    /// </summary>
    public double startDistance;
    public double endDistance;
    /// <summary>
    /// Its level drives the arithmetic: level 1 removes one segment in ComputeSegmentCount, adds
    /// one point and drops the reserve when the pitch or offsets are shared out, and level -1 is
    /// shown as indeterminate.
    /// </summary>
    private ValueSnapshot startCheck;
    private ValueSnapshot endCheck;
    /// <summary>
    /// Signed length from the flattened base start to the first point, divided by the document
    /// scale; ComputeSegmentCount adds both shifts to the spacings when it tests whether two
    /// segments fit.
    /// </summary>
    private double startShift;
    private double endShift;
    /// <summary>
    /// E() of the base arc trimmed to the first point, sign-flipped together with startShift; it
    /// stays 0 when the base is a line or the point lies at the end.
    /// </summary>
    public double startExtra;
    public double endExtra;
    public double startBound;
    public double endBound;
    public double baseAngle;
    /// <summary>
    /// Taken from the selected base curve's e() on both curve paths; finalOffset is the trimmed
    /// curve's e() when links exist, or that value moved by baseShift on the arc path.
    /// </summary>
    public double startAngleBase;
    public double finalOffset;
    /// <summary>
    /// Each Show* flag is true while every merged document holds the same value; UpdateValueItems
    /// then shows the number, and otherwise locks the item and shows the BendConstants.aDr text
    /// instead.
    /// </summary>
    private bool showMode;
    private bool showSegmentCount;
    private bool showPitch;
    private bool showStartOffset;
    private bool showEndOffset;
    private bool showStartSpacing;
    private bool showEndSpacing;
    private bool showBaseLength;
    private bool showTotalLength;
    private bool showAngle;
    private bool showAngleOffset;
    private bool showAngleStep;
    private bool showStartAngle;
    private bool showEndAngle;
    private bool showLabel;
    private bool showDetails;
    private bool showCopyCount;
    private bool showStartShift;
    private bool showEndShift;
    private bool showScale;
    private bool showUnit;
    private bool showPrecision;
    /// <summary>
    /// Display items created in the constructor and never replaced there; the update steps only
    /// change their visibility, lock, expansion, tooltip, weight, check mark and position.
    /// </summary>
    private CheckableItem modeItem;
    private CheckableItem countItem;
    private CheckableItem baseLengthItem;
    private CheckableItem totalLengthItem;
    private CheckableItem pitchItem;
    private CheckableItem startOffsetItem;
    private CheckableItem endOffsetItem;
    private CheckableItem startCheckItem;
    private CheckableItem centerItem;
    private CheckableItem endCheckItem;
    /// <summary>
    /// Options level that selects the Recalculate* path in UpdateItems; the constructor sets
    /// LevelTwo, so a new document recomputes the count, pitch and offsets all together.
    /// </summary>
    private BendOptions kind;
    private bool showKind;
    /// <summary>
    /// Chooses the item rules in UpdateItems: closed disables both check items and shows the offset
    /// items only when neither side is checked, while open handles each side separately.
    /// </summary>
    private bool isClosed;

    /// <summary>Whether the bend builder marked the segment (ApplySegmentStates sets it with the options).</summary>
    public bool IsMarked { get; set; }

    /// <summary>The segment's options level (the bend builder's name of SetKind).</summary>
    public void SetOptions(BendOptions g) => SetKind(g);

    [System.Runtime.CompilerServices.SpecialName]
    public BendConstants.SelectionState GetMode() => this.mode;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetMode(BendConstants.SelectionState g) => this.mode = g;

    [System.Runtime.CompilerServices.SpecialName]
    public ParameterDialogs.ViewSettings GetFirstReference() => this.firstReference;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetFirstReference(ParameterDialogs.ViewSettings g) => this.firstReference = g;

    [System.Runtime.CompilerServices.SpecialName]
    public ParameterDialogs.ViewSettings GetSecondReference() => this.secondReference;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSecondReference(ParameterDialogs.ViewSettings g) => this.secondReference = g;

    [System.Runtime.CompilerServices.SpecialName]
    public ParameterDialogs.ViewSettings GetThirdReference() => this.thirdReference;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetThirdReference(ParameterDialogs.ViewSettings g) => this.thirdReference = g;

    [System.Runtime.CompilerServices.SpecialName]
    public int GetCopyCount() => this.copyCount;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetCopyCount(int g) => this.copyCount = g;

    [System.Runtime.CompilerServices.SpecialName]
    public int GetSegmentCount() => this.segmentCount;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSegmentCount(int g) => this.segmentCount = g;

    [System.Runtime.CompilerServices.SpecialName]
    public double GetPitch() => this.pitch;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPitch(double g) => this.pitch = g;

    [System.Runtime.CompilerServices.SpecialName]
    public double GetStartSpacing() => this.startSpacing;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetStartSpacing(double g) => this.startSpacing = g;

    [System.Runtime.CompilerServices.SpecialName]
    public double GetEndSpacing() => this.endSpacing;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetEndSpacing(double g) => this.endSpacing = g;

    [System.Runtime.CompilerServices.SpecialName]
    public double GetStartOffset() => this.startOffset;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetStartOffset(double g) => this.startOffset = g;

    [System.Runtime.CompilerServices.SpecialName]
    public double GetEndOffset() => this.endOffset;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetEndOffset(double g) => this.endOffset = g;

    [System.Runtime.CompilerServices.SpecialName]
    public BendOptions GetKind() => this.kind;

    [System.Runtime.CompilerServices.SpecialName]
    public void SetKind(BendOptions g) => this.kind = g;

    /// <summary>
    /// XmlIgnore keeps this property out of XmlSerializer output; every property marked this way is
    /// left out of XML the same way.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public double BaseLength
    {
      get => this.baseLength;
      set => this.baseLength = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double TotalLength
    {
      get => this.totalLength;
      set => this.totalLength = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double Angle
    {
      get => this.angle;
      set => this.angle = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double AngleOffset
    {
      get => this.angleOffset;
      set => this.angleOffset = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double AngleStep
    {
      get => this.angleStep;
      set => this.angleStep = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double StartAngle
    {
      get => this.startAngle;
      set => this.startAngle = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double EndAngle
    {
      get => this.endAngle;
      set => this.endAngle = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double StartSweep
    {
      get => this.startSweep;
      set => this.startSweep = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double EndSweep
    {
      get => this.endSweep;
      set => this.endSweep = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public string Label
    {
      get => this.label;
      set => this.label = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public ValueSnapshot StartCheck
    {
      get => this.startCheck;
      set => this.startCheck = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public ValueSnapshot EndCheck
    {
      get => this.endCheck;
      set => this.endCheck = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowMode
    {
      get => this.showMode;
      set => this.showMode = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowCopyCount
    {
      get => this.showCopyCount;
      set => this.showCopyCount = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowSegmentCount
    {
      get => this.showSegmentCount;
      set => this.showSegmentCount = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowPitch
    {
      get => this.showPitch;
      set => this.showPitch = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowStartOffset
    {
      get => this.showStartOffset;
      set => this.showStartOffset = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowEndOffset
    {
      get => this.showEndOffset;
      set => this.showEndOffset = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowStartSpacing
    {
      get => this.showStartSpacing;
      set => this.showStartSpacing = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowEndSpacing
    {
      get => this.showEndSpacing;
      set => this.showEndSpacing = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowBaseLength
    {
      get => this.showBaseLength;
      set => this.showBaseLength = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowTotalLength
    {
      get => this.showTotalLength;
      set => this.showTotalLength = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowAngle
    {
      get => this.showAngle;
      set => this.showAngle = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowAngleOffset
    {
      get => this.showAngleOffset;
      set => this.showAngleOffset = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowAngleStep
    {
      get => this.showAngleStep;
      set => this.showAngleStep = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowStartAngle
    {
      get => this.showStartAngle;
      set => this.showStartAngle = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowEndAngle
    {
      get => this.showEndAngle;
      set => this.showEndAngle = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowLabel
    {
      get => this.showLabel;
      set => this.showLabel = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowDetails
    {
      get => this.showDetails;
      set => this.showDetails = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem ModeItem
    {
      get => this.modeItem;
      set => this.modeItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem CountItem
    {
      get => this.countItem;
      set => this.countItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem BaseLengthItem
    {
      get => this.baseLengthItem;
      set => this.baseLengthItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem TotalLengthItem
    {
      get => this.totalLengthItem;
      set => this.totalLengthItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem PitchItem
    {
      get => this.pitchItem;
      set => this.pitchItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem StartOffsetItem
    {
      get => this.startOffsetItem;
      set => this.startOffsetItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem EndOffsetItem
    {
      get => this.endOffsetItem;
      set => this.endOffsetItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem CenterItem
    {
      get => this.centerItem;
      set => this.centerItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem StartCheckItem
    {
      get => this.startCheckItem;
      set => this.startCheckItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public CheckableItem EndCheckItem
    {
      get => this.endCheckItem;
      set => this.endCheckItem = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool IsClosed
    {
      get => this.isClosed;
      set => this.isClosed = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double StartShift
    {
      get => this.startShift;
      set => this.startShift = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double EndShift
    {
      get => this.endShift;
      set => this.endShift = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowStartShift
    {
      get => this.showStartShift;
      set => this.showStartShift = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowEndShift
    {
      get => this.showEndShift;
      set => this.showEndShift = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowKind
    {
      get => this.showKind;
      set => this.showKind = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public TypeSelection BaseLink
    {
      get => this.baseLink;
      set => this.baseLink = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public TypeSelection StartLink
    {
      get => this.startLink;
      set => this.startLink = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public TypeSelection EndLink
    {
      get => this.endLink;
      set => this.endLink = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public double ScaleFactor
    {
      get => this.scaleFactor;
      set => this.scaleFactor = value;
    }

    /// <summary>
    /// Despite its name this reads and writes unitName, not the public unitText field, and
    /// MergeFrom and CopyFrom use unitName under showUnit.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public string UnitText
    {
      get => this.unitName;
      set => this.unitName = value;
    }

    /// <summary>
    /// Governed by ShowPrecision in merging and copying; there is no ShowMultiplier flag.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public int Multiplier
    {
      get => this.multiplier;
      set => this.multiplier = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowScale
    {
      get => this.showScale;
      set => this.showScale = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowUnit
    {
      get => this.showUnit;
      set => this.showUnit = value;
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool ShowPrecision
    {
      get => this.showPrecision;
      set => this.showPrecision = value;
    }

    /// <summary>
    /// Later assignments override earlier ones, so the final defaults are offsets and spacings 300,
    /// pitch 1200, base and total 1500, two segments, one copy, FixedEnds mode and angles 180
    /// except the zero angle, offset and step.
    /// </summary>
    public ModelDocument()
    {
      this.endOffset = 300.0;
      this.startOffset = 300.0;
      this.pitch = 1200.0;
      this.segmentCount = 2;
      this.copyCount = 1;
      this.mode = BendConstants.SelectionState.FixedEnds;
      this.scaleFactor = 1000.0;
      this.unitName = App.Text.Railings.StringTable.GetString0();
      this.multiplier = 1;
      this.label = App.Text.Railings.StringTable.GetString0();
      this.startSweep = 180.0;
      // Chained assignment: all three values receive 0.0, which makes the cosine factor 1 on the
      // first recalculation.
      this.angleStep = this.angle = this.angleOffset = 0.0;
      this.endSpacing = this.startSpacing = this.startOffset = this.endOffset = 300.0;
      this.totalLength = this.baseLength = 1500.0;
      this.endAngle = this.endSweep = this.startAngle = 180.0;
      this.startShift = 0.0;
      this.endShift = 0.0;
      this.startExtra = 0.0;
      this.endExtra = 0.0;
      this.maxAngle = 180.0;
      this.maxAltAngle = 180.0;
      this.startAngleBase = 0.0;
      this.finalOffset = 0.0;
      // Both snapshots and all three links exist from the start, so MergeFrom, CopyFrom and the
      // update steps can call into them without a null test.
      this.startCheck = new ValueSnapshot();
      this.endCheck = new ValueSnapshot();
      this.baseLink = new TypeSelection();
      this.startLink = new TypeSelection();
      this.endLink = new TypeSelection();
      this.firstReference = new ParameterDialogs.ViewSettings();
      // Null here means no shift for the start link in ComputeTotalLength; the code tests for it
      // before calling ComputeSideLength.
      this.secondReference = (ParameterDialogs.ViewSettings) null;
      this.thirdReference = (ParameterDialogs.ViewSettings) null;
      // Every value starts as shared; showKind is set separately at the end of the constructor and
      // showDetails stays false.
      this.showMode = this.showCopyCount = this.showSegmentCount = this.showPitch = this.showStartOffset = this.showEndOffset = this.showStartSpacing = this.showEndSpacing = this.showBaseLength = this.showTotalLength = this.showAngle = this.showAngleOffset = this.showAngleStep = this.showStartAngle = this.showEndAngle = this.showLabel = this.showStartShift = this.showEndShift = this.showScale = this.showUnit = this.showPrecision = true;
      // Each value item's starting weight matches its field default: count 2, pitch 1200, offsets
      // 300, lengths 1500; the mode item and the three check items start at 0.
      this.modeItem = new CheckableItem(App.Text.Railings.StringTable.GetString664(), CheckableItem.ItemKind.Hollow, true, true, false, false, App.Text.Railings.StringTable.GetString0(), 0.0, CheckState.Checked, false, 0);
      this.countItem = new CheckableItem(App.Text.Railings.StringTable.GetString665(), CheckableItem.ItemKind.Dashed, true, true, false, false, App.Text.Railings.StringTable.GetString666(), 2.0, CheckState.Checked, false, 0);
      this.pitchItem = new CheckableItem(App.Text.Railings.StringTable.GetString667(), CheckableItem.ItemKind.Dashed, true, true, false, false, App.Text.Railings.StringTable.GetString668(), 1200.0, CheckState.Checked, false, 0);
      this.startOffsetItem = new CheckableItem(App.Text.Railings.StringTable.GetString669(), CheckableItem.ItemKind.Dashed, true, true, false, false, App.Text.Railings.StringTable.GetString670(), 300.0, CheckState.Checked, false, 0);
      this.endOffsetItem = new CheckableItem(App.Text.Railings.StringTable.GetString671(), CheckableItem.ItemKind.Dashed, true, true, false, false, App.Text.Railings.StringTable.GetString670(), 300.0, CheckState.Checked, false, 0);
      this.baseLengthItem = new CheckableItem(App.Text.Railings.StringTable.GetString672(), CheckableItem.ItemKind.Dashed, true, true, false, false, App.Text.Railings.StringTable.GetString673(), 1500.0, CheckState.Checked, false, 0);
      this.totalLengthItem = new CheckableItem(App.Text.Railings.StringTable.GetString674(), CheckableItem.ItemKind.Dashed, true, true, false, false, App.Text.Railings.StringTable.GetString673(), 1500.0, CheckState.Checked, false, 0);
      // The centre and both check items start unchecked, which agrees with both snapshots' levels
      // being read as 0 by UpdateCheckItems.
      this.centerItem = new CheckableItem(App.Text.Railings.StringTable.GetString675(), CheckableItem.ItemKind.Dotted, true, true, false, false, App.Text.Railings.StringTable.GetString0(), 0.0, CheckState.Unchecked, false, 0);
      this.startCheckItem = new CheckableItem(App.Text.Railings.StringTable.GetString676(), CheckableItem.ItemKind.Dotted, false, true, false, false, App.Text.Railings.StringTable.GetString0(), 0.0, CheckState.Unchecked, false, 0);
      this.endCheckItem = new CheckableItem(App.Text.Railings.StringTable.GetString677(), CheckableItem.ItemKind.Dotted, false, true, false, false, App.Text.Railings.StringTable.GetString0(), 0.0, CheckState.Unchecked, false, 0);
      this.showDetails = false;
      // LevelTwo sends the first Recalculate through RecalculateAll.
      this.kind = BendOptions.LevelTwo;
      this.showKind = this.isClosed = true;
    }

    /// <summary>
    /// Called once per document of a selection: h true starts a new merge, and h false clears each
    /// Show* flag whose value differs from g. Flags only ever go false during a merge, so after
    /// three documents with pitch 1200, 1200 and 1000 showPitch stays false.
    /// </summary>
    internal void MergeFrom(ModelDocument g, bool h)
    {
      // The check snapshots are merged first with the same h, so their own shared state follows
      // the same start and continue rule as the flags below.
      this.startCheck.MarkDifferencesFrom(g.startCheck, h);
      this.endCheck.MarkDifferencesFrom(g.endCheck, h);
      // A fresh merge marks every value as shared; showDetails and isClosed are not flags of this
      // merge and are left as they are.
      if (h)
      {
        this.showMode = true;
        this.showCopyCount = true;
        this.showSegmentCount = true;
        this.showPitch = true;
        this.showStartSpacing = true;
        this.showEndSpacing = true;
        this.showStartOffset = true;
        this.showEndOffset = true;
        this.showBaseLength = true;
        this.showTotalLength = true;
        this.showAngle = true;
        this.showAngleOffset = true;
        this.showAngleStep = true;
        this.showStartAngle = true;
        this.showEndAngle = true;
        this.showLabel = true;
        this.showStartShift = true;
        this.showEndShift = true;
        this.showKind = true;
        this.showScale = true;
        this.showUnit = true;
        this.showPrecision = true;
      }
      else
      {
        if (this.GetMode() != g.GetMode())
          this.showMode = false;
        if (this.GetCopyCount() != g.GetCopyCount())
          this.showCopyCount = false;
        if (this.GetSegmentCount() != g.GetSegmentCount())
          this.showSegmentCount = false;
        // Doubles are compared exactly, so 1200.0 and 1200.0000001 count as different and the
        // pitch is shown as mixed.
        if (this.GetPitch() != g.GetPitch())
          this.showPitch = false;
        if (this.GetStartOffset() != g.GetStartOffset())
          this.showStartOffset = false;
        if (this.GetEndOffset() != g.GetEndOffset())
          this.showEndOffset = false;
        if (this.GetStartSpacing() != g.GetStartSpacing())
          this.showStartSpacing = false;
        if (this.GetEndSpacing() != g.GetEndSpacing())
          this.showEndSpacing = false;
        if (this.BaseLength != g.BaseLength)
          this.showBaseLength = false;
        if (this.TotalLength != g.TotalLength)
          this.showTotalLength = false;
        if (this.Angle != g.Angle)
          this.showAngle = false;
        if (this.AngleOffset != g.AngleOffset)
          this.showAngleOffset = false;
        if (this.AngleStep != g.AngleStep)
          this.showAngleStep = false;
        if (this.StartAngle != g.StartAngle)
          this.showStartAngle = false;
        if (this.EndAngle != g.EndAngle)
          this.showEndAngle = false;
        // String equality here compares text, so two labels with the same characters count as
        // shared.
        if (this.Label != g.Label)
          this.showLabel = false;
        if (this.startShift != g.StartShift)
          this.showStartShift = false;
        if (this.endShift != g.EndShift)
          this.showEndShift = false;
        if (this.kind != g.GetKind())
          this.showKind = false;
        if (this.scaleFactor != g.scaleFactor)
          this.showScale = false;
        if (this.unitName != g.unitName)
          this.showUnit = false;
        if (this.multiplier != g.multiplier)
          this.showPrecision = false;
      }
    }

    /// <summary>
    /// Applies an edited merged document g to this one: the kind, the closed flag and the check
    /// snapshots' enabled state are always taken, and every other value is taken only where g marks
    /// it shared, so mixed values keep each document's own setting.
    /// </summary>
    internal void CopyFrom(ModelDocument g)
    {
      this.kind = g.GetKind();
      this.isClosed = g.IsClosed;
      this.startCheck.CopyEnabledFrom(g.startCheck);
      this.endCheck.CopyEnabledFrom(g.endCheck);
      // The Show* flags of g decide what is copied, so MergeFrom over the same set must have run
      // on g before this call.
      if (g.ShowMode)
        this.SetMode(g.GetMode());
      if (g.ShowCopyCount)
        this.copyCount = g.GetCopyCount();
      if (g.ShowSegmentCount)
        this.segmentCount = g.GetSegmentCount();
      if (g.ShowPitch)
        this.pitch = g.GetPitch();
      if (g.ShowStartOffset)
        this.startOffset = g.GetStartOffset();
      if (g.ShowEndOffset)
        this.endOffset = g.GetEndOffset();
      if (g.ShowStartSpacing)
        this.startSpacing = g.GetStartSpacing();
      if (g.ShowEndSpacing)
        this.endSpacing = g.GetEndSpacing();
      if (g.ShowBaseLength)
        this.baseLength = g.BaseLength;
      if (g.ShowTotalLength)
        this.totalLength = g.TotalLength;
      if (g.ShowAngle)
        this.angle = g.Angle;
      if (g.ShowAngleOffset)
        this.angleOffset = g.AngleOffset;
      if (g.ShowAngleStep)
        this.angleStep = g.AngleStep;
      if (g.ShowStartAngle)
        this.startAngle = g.StartAngle;
      if (g.ShowEndAngle)
        this.endAngle = g.EndAngle;
      if (g.ShowLabel)
        this.label = g.Label;
      if (g.ShowStartShift)
        this.startShift = g.StartShift;
      if (g.ShowEndShift)
        this.endShift = g.EndShift;
      if (g.ShowKind)
        this.kind = g.GetKind();
      if (g.showScale)
        this.scaleFactor = g.scaleFactor;
      if (g.showUnit)
        this.unitName = g.unitName;
      // The multiplier is the last step and uses an early return, so any step added after it would
      // be skipped whenever showPrecision is false.
      if (!g.showPrecision)
        return;
      this.multiplier = g.multiplier;
    }

    /// <summary>
    /// The order matters: UpdateItems recomputes the values and the offset items' visibility,
    /// UpdateValueItems reads that visibility to pick locked or expanded states, and
    /// UpdateCheckItems runs last because it sets the centre item from the two check items.
    /// </summary>
    internal void Recalculate()
    {
      this.UpdateItems();
      this.UpdateValueItems();
      this.UpdateModeItem();
      this.UpdateCheckItems();
    }

    /// <summary>
    /// Sets item availability, refreshes totalLength, runs the recalculation chosen by the options
    /// level, and then sets the offset items' visibility last, which overrides whatever the helpers
    /// set.
    /// </summary>
    private void UpdateItems()
    {
      this.baseLengthItem.SetIsEnabled(false);
      this.baseLengthItem.SetIsVisible(false);
      this.totalLengthItem.SetIsEnabled(true);
      this.totalLengthItem.SetIsVisible(false);
      // Runs before the switch so every helper below works from the current total length.
      this.ComputeTotalLength();
      if (this.isClosed)
      {
        this.startCheckItem.SetIsEnabled(false);
        this.endCheckItem.SetIsEnabled(false);
        this.centerItem.SetIsEnabled(true);
        // In a closed segment the centre item is visible only when the mode is not Centered and
        // the mode item itself is visible.
        this.centerItem.SetIsVisible(this.mode != BendConstants.SelectionState.Centered && this.modeItem.GetIsVisible());
      }
      else
      {
        this.centerItem.SetIsEnabled(false);
        this.centerItem.SetIsVisible(true);
        this.startCheckItem.SetIsEnabled(true);
        this.endCheckItem.SetIsEnabled(true);
      }
      // Levels map to drivers: LevelTwo recomputes count, pitch and offsets, LevelFour counts from
      // the pitch, LevelThree takes the pitch from the count, LevelFive and LevelSix derive one
      // offset, and LevelEight, LevelNine and LevelSeven lock offsets first. LevelOne only updates
      // item visibility, and any other value changes nothing here.
      switch (this.GetKind())
      {
        case BendOptions.LevelTwo:
          this.RecalculateAll();
          break;
        case BendOptions.LevelFour:
          this.RecalculateFromPitch();
          break;
        case BendOptions.LevelSix:
          this.RecalculateFromOffsets();
          break;
        case BendOptions.LevelEight:
          this.LockStartOffset();
          this.RecalculateFromOffsets();
          break;
        case BendOptions.LevelNine:
          this.LockEndOffset();
          this.RecalculateFromOffsets();
          break;
        case BendOptions.LevelOne:
          this.UpdateModeItems();
          break;
        case BendOptions.LevelThree:
          this.RecalculateFromCount();
          break;
        case BendOptions.LevelFive:
          this.RecalculateFromOffsets();
          break;
        // RecalculateFromOffsets derives no offset for LevelSeven, so this level only locks both
        // offsets and, outside ByCount, recounts the segments.
        case BendOptions.LevelSeven:
          this.LockStartOffset();
          this.LockEndOffset();
          this.RecalculateFromOffsets();
          break;
      }
      // Closed segments hide both offset items when either side is checked; open segments hide
      // only the checked side's item.
      if (this.isClosed)
      {
        this.startOffsetItem.SetIsVisible(this.StartCheck.GetLevel() == 0 && this.EndCheck.GetLevel() == 0);
        this.endOffsetItem.SetIsVisible(this.StartCheck.GetLevel() == 0 && this.EndCheck.GetLevel() == 0);
      }
      else
      {
        this.startOffsetItem.SetIsVisible(this.StartCheck.GetLevel() == 0);
        this.endOffsetItem.SetIsVisible(this.EndCheck.GetLevel() == 0);
      }
    }

    /// <summary>
    /// Sets totalLength from the picked curves. With a start or end link it measures the shifted
    /// base curve between its points with the link curves, and also writes the shifts, sweeps,
    /// distances and end angles. Without links it scales the base length for a line, adds a shift
    /// term for an arc, and leaves other curve kinds unchanged.
    /// </summary>
    private void ComputeTotalLength()
    {
      if (this.baseLink == null || this.baseLink.GetSelectedItem() == null)
        return;
      // Values from DocumentHelper.A scale document geometry; the shifts are multiplied by it
      // here, and measured lengths are divided by it before they are stored.
      double unitScale = DocumentHelper.A(this.baseLink.Document);
      // Base side shift from the first reference, scaled by the document factor; it is applied
      // below only when its magnitude exceeds 1e-05.
      double baseShift = BendLineBuilder.ComputeSideLength(this.firstReference.GetFrame().A(), this.firstReference.GetFrame().B(), this.firstReference.GetLabel(), this.firstReference.GetLegend(), this.firstReference.GetLegend().aYC) * unitScale;
      if (this.endLink != null && this.endLink.GetSelectedItem() != null || this.startLink != null && this.startLink.GetSelectedItem() != null)
      {
        double startLinkShift = 0.0;
        if (this.secondReference != null)
          startLinkShift = BendLineBuilder.ComputeSideLength(this.secondReference.GetFrame().A(), this.secondReference.GetFrame().B(), this.secondReference.GetLabel(), this.secondReference.GetLegend(), this.secondReference.GetLegend().aYC) * unitScale;
        double endLinkShift = 0.0;
        if (this.thirdReference != null)
          endLinkShift = BendLineBuilder.ComputeSideLength(this.thirdReference.GetFrame().A(), this.thirdReference.GetFrame().B(), this.thirdReference.GetLabel(), this.thirdReference.GetLegend(), this.thirdReference.GetLegend().aYC) * unitScale;
        CurveSegment baseSegment = EdgeDirectionHelper.CloneSegment(this.baseLink.GetSelectedItem());
        Direction up = new Direction(0.0, 0.0, 1.0);
        Direction endNormal = VectorMath.A(baseSegment.c().CrossProduct((BaseDirection) up));
        // The base endpoints are moved sideways against the tangent-cross-Z direction by the
        // shift, on the result of CloneSegment, and an ArcEdge then gets the same three calls that
        // follow every endpoint change in this method.
        if (baseSegment != null && Math.Abs(baseShift) > 1e-05)
        {
          Direction startSide = VectorMath.A(baseSegment.C().CrossProduct((BaseDirection) up));
          BasePoint3D shiftedStart = baseSegment.A() + (BaseDirection) (startSide * baseShift * -1.0);
          Direction endSide = VectorMath.A(baseSegment.c().CrossProduct((BaseDirection) up));
          BasePoint3D shiftedEnd = baseSegment.a() + (BaseDirection) (endSide * baseShift * -1.0);
          baseSegment.A(shiftedStart);
          baseSegment.a(shiftedEnd);
          if (baseSegment is ArcEdge)
          {
            ArcEdge arc = baseSegment as ArcEdge;
            arc.I();
            arc.i();
            arc.J();
          }
        }
        CurveSegment startSegment;
        // Without a picked start link, a straight segment of length unitScale along the end normal
        // is built from the base curve's far end, so the point search always has two partners.
        if (this.startLink != null && this.startLink.GetSelectedItem() != null)
          startSegment = EdgeDirectionHelper.CloneSegment(this.startLink.GetSelectedItem());
        else if (ConnectorLookup.B((BaseDirection) up, (BaseDirection) endNormal))
          startSegment = new LineEdgeWrapper(baseSegment.a(), baseSegment.a() + (BaseDirection) (endNormal * unitScale));
        else
          startSegment = new LineEdgeWrapper(baseSegment.a(), baseSegment.a() + (BaseDirection) (endNormal * unitScale));
        // The start link gets the same sideways move by its own shift, from the second reference.
        if (startSegment != null && Math.Abs(startLinkShift) > 1e-05)
        {
          Direction startSide = VectorMath.A(startSegment.C().CrossProduct((BaseDirection) up));
          BasePoint3D shiftedStart = startSegment.A() + (BaseDirection) (startSide * startLinkShift * -1.0);
          Direction endSide = VectorMath.A(startSegment.c().CrossProduct((BaseDirection) up));
          BasePoint3D shiftedEnd = startSegment.a() + (BaseDirection) (endSide * startLinkShift * -1.0);
          startSegment.A(shiftedStart);
          startSegment.a(shiftedEnd);
          if (startSegment is ArcEdge)
          {
            ArcEdge arc = startSegment as ArcEdge;
            arc.I();
            arc.i();
            arc.J();
          }
        }
        Direction startNormal = VectorMath.A(baseSegment.C().CrossProduct((BaseDirection) up));
        CurveSegment endSegment;
        if (this.endLink != null && this.endLink.GetSelectedItem() != null)
          endSegment = EdgeDirectionHelper.CloneSegment(this.endLink.GetSelectedItem());
        else if (ConnectorLookup.B((BaseDirection) up, (BaseDirection) startNormal))
          endSegment = new LineEdgeWrapper(baseSegment.A(), baseSegment.A() + (BaseDirection) (startNormal * unitScale));
        else
          endSegment = new LineEdgeWrapper(baseSegment.A(), baseSegment.A() + (BaseDirection) (startNormal * unitScale));
        if (endSegment != null && Math.Abs(endLinkShift) > 1e-05)
        {
          Direction startSide = VectorMath.A(endSegment.C().CrossProduct((BaseDirection) up));
          BasePoint3D shiftedStart = endSegment.A() + (BaseDirection) (startSide * endLinkShift * -1.0);
          Direction endSide = VectorMath.A(endSegment.c().CrossProduct((BaseDirection) up));
          BasePoint3D shiftedEnd = endSegment.a() + (BaseDirection) (endSide * endLinkShift * -1.0);
          endSegment.A(shiftedStart);
          endSegment.a(shiftedEnd);
          if (endSegment is ArcEdge)
          {
            ArcEdge arc = endSegment as ArcEdge;
            arc.I();
            arc.i();
            arc.J();
          }
        }
        // Both points stay null when every shift is within 1e-05, and the return after the else
        // branch then ends the method with only totalLength set.
        BasePoint3D firstPoint = (BasePoint3D) null;
        BasePoint3D secondPoint = (BasePoint3D) null;
        // Copies are taken before the search so that a failed search can be retried on flattened
        // copies while the shifted curves stay as they are.
        CurveSegment flatEnd = EdgeDirectionHelper.CloneSegment(endSegment);
        CurveSegment flatBase = EdgeDirectionHelper.CloneSegment(baseSegment);
        CurveSegment flatStart = EdgeDirectionHelper.CloneSegment(startSegment);
        bool flattened = false;
        // With any non-zero shift the points come from endSegment.A(baseSegment) and
        // baseSegment.A(startSegment); if either is null, the three copies are run through
        // FlattenToPlane and the search is repeated, and flattened then skips the cosine factor
        // below.
        if (Math.Abs(baseShift) > 1e-05 || Math.Abs(endLinkShift) > 1e-05 || Math.Abs(startLinkShift) > 1e-05)
        {
          firstPoint = endSegment.A(baseSegment);
          secondPoint = baseSegment.A(startSegment);
          if (firstPoint == (BasePoint3D) null || secondPoint == (BasePoint3D) null)
          {
            EdgeDirectionHelper.FlattenToPlane(flatEnd);
            EdgeDirectionHelper.FlattenToPlane(flatBase);
            EdgeDirectionHelper.FlattenToPlane(flatStart);
            firstPoint = flatEnd.A(flatBase);
            secondPoint = flatBase.A(flatStart);
            flattened = true;
          }
        }
        else
          this.totalLength = this.baseLength * Math.Cos(AngleConverter.A(this.angle));
        if (!(firstPoint != (BasePoint3D) null) || !(secondPoint != (BasePoint3D) null))
          return;
        double firstShift = 0.0;
        double secondShift = 0.0;
        double firstSweep = 0.0;
        double secondSweep = 0.0;
        // For a straight base, each shift is the distance from the base end to its point over
        // unitScale. It is negated when the link shift and the stored end angle lie on opposite
        // sides: for example endLinkShift 20 with startAngle 270 gives a negative firstShift. A
        // shift of exactly 0 or an angle of exactly 180 never flips the sign.
        if (flatBase is LineEdgeWrapper)
        {
          firstShift = VectorMath.A(flatBase.A(), firstPoint) / unitScale;
          if (endLinkShift > 0.0 && this.startAngle > 180.0 || endLinkShift < 0.0 && this.startAngle < 180.0)
            firstShift *= -1.0;
          secondShift = VectorMath.A(flatBase.a(), secondPoint) / unitScale;
          if (startLinkShift > 0.0 && this.endAngle > 180.0 || startLinkShift < 0.0 && this.endAngle < 180.0)
            secondShift *= -1.0;
        }
        else if (flatBase is ArcEdge)
        {
          // For an arc base, a copy is trimmed to end or start at the point, depending on the same
          // sign test; its d() over unitScale gives the shift and its E() gives the sweep, and
          // both are negated together. A point within 1e-05 of the end leaves both at 0.
          if (VectorMath.A(flatBase.A(), firstPoint) > 1e-05)
          {
            ArcEdge arc = EdgeDirectionHelper.CloneSegment(flatBase) as ArcEdge;
            if (endLinkShift > 0.0 && this.startAngle > 180.0 || endLinkShift < 0.0 && this.startAngle < 180.0)
            {
              ((CurveSegment) arc).a(((CurveSegment) arc).A());
              ((CurveSegment) arc).A(firstPoint);
            }
            else
              ((CurveSegment) arc).a(firstPoint);
            arc.I();
            arc.i();
            arc.J();
            firstShift = ((CurveSegment) arc).d() / unitScale;
            firstSweep = ((CurveSegment) arc).E();
            if (endLinkShift > 0.0 && this.startAngle > 180.0 || endLinkShift < 0.0 && this.startAngle < 180.0)
            {
              firstShift *= -1.0;
              firstSweep *= -1.0;
            }
          }
          if (VectorMath.A(flatBase.a(), secondPoint) > 1e-05)
          {
            ArcEdge arc = EdgeDirectionHelper.CloneSegment(flatBase) as ArcEdge;
            if (startLinkShift > 0.0 && this.endAngle > 180.0 || startLinkShift < 0.0 && this.endAngle < 180.0)
            {
              ((CurveSegment) arc).A(((CurveSegment) arc).a());
              ((CurveSegment) arc).a(secondPoint);
            }
            else
              ((CurveSegment) arc).A(secondPoint);
            arc.I();
            arc.i();
            arc.J();
            secondShift = ((CurveSegment) arc).d() / unitScale;
            secondSweep = ((CurveSegment) arc).E();
            if (startLinkShift > 0.0 && this.endAngle > 180.0 || startLinkShift < 0.0 && this.endAngle < 180.0)
            {
              secondShift *= -1.0;
              secondSweep *= -1.0;
            }
          }
        }
        // The flattened base is set to run from the first to the second point before it is
        // measured, so the total covers only the span between the two link points.
        flatBase.A(firstPoint);
        flatBase.a(secondPoint);
        if (flatBase is ArcEdge)
        {
          ArcEdge arc = flatBase as ArcEdge;
          arc.I();
          arc.i();
          arc.J();
        }
        // For example d() of 2000 with unitScale 1 and angle 30 gives a total of about 1732.05;
        // after flattening the cosine factor is 1 and the total is 2000.
        double length = flatBase.d() / unitScale;
        double sweep = flatBase.E();
        double slopeFactor = 1.0;
        if (!flattened)
          slopeFactor = Math.Cos(AngleConverter.A(this.angle));
        this.totalLength = length * slopeFactor;
        this.maxAltAngle = sweep;
        // Note the pairing: endShift takes the second point's value and startShift the first
        // point's value, matching the start and end of the base curve.
        this.endShift = secondShift;
        this.startShift = firstShift;
        this.startExtra = firstSweep;
        this.endExtra = secondSweep;
        this.startAngleBase = this.baseLink.GetSelectedItem().e();
        this.finalOffset = flatBase.e();
        this.endDistance = VectorMath.A(this.baseLink.GetSelectedItem().a(), secondPoint) / unitScale;
        this.startDistance = VectorMath.A(this.baseLink.GetSelectedItem().A(), firstPoint) / unitScale;
        BaseDirection startPlaneNormal = BendLineBuilder.GetContourNormalDirection(this.baseLink.GetSelectedItem(), this.baseLink.Document, true, false);
        // Signed angle between the base start's C() direction and the direction from the first
        // point back to the base start, about the contour normal, rounded to one decimal; 360.0 is
        // stored as 0.0.
        this.startAngleResult = Math.Round(BendLineBuilder.GetSignedAngle((BaseDirection) this.baseLink.GetSelectedItem().C(), (BaseDirection) VectorMath.A((BaseDirection) (this.baseLink.GetSelectedItem().A() - firstPoint)), startPlaneNormal), 1);
        if (this.startAngleResult >= 360.0)
          this.startAngleResult -= 360.0;
        BaseDirection endPlaneNormal = BendLineBuilder.GetContourNormalDirection(this.baseLink.GetSelectedItem(), this.baseLink.Document, true, true);
        // Same rule at the far end with c(), the second point and the end-side normal.
        this.endAngleResult = Math.Round(BendLineBuilder.GetSignedAngle((BaseDirection) this.baseLink.GetSelectedItem().c(), (BaseDirection) VectorMath.A((BaseDirection) (this.baseLink.GetSelectedItem().a() - secondPoint)), endPlaneNormal), 1);
        if (this.endAngleResult >= 360.0)
          this.endAngleResult -= 360.0;
      }
      else
      {
        // Without links a straight base only scales: total = baseLength * cos(angle).
        if (this.baseLink.GetSelectionKind() == CurveKind.Line)
        {
          this.totalLength = this.baseLength * Math.Cos(AngleConverter.A(this.angle));
          return;
        }
        if (this.baseLink.GetSelectionKind() != CurveKind.Arc)
          return;
        Direction direction = new Direction(0.0, 0.0, 1.0);
        Direction offsetNormal = VectorMath.A(this.baseLink.GetSelectedItem().C().CrossProduct((BaseDirection) direction));
        BasePoint3D shiftedStart = this.baseLink.GetSelectedItem().A() + (BaseDirection) (offsetNormal * baseShift * -1.0);
        // The shift term is added when the distance from the arc's f() point to the shifted start
        // is at least e(), and subtracted otherwise. For example base 1500, baseShift/unitScale
        // 10, E() 90, angle 0 and the plus case give 1500 + 2π·10·90/360 ≈ 1515.71.
        this.totalLength = (this.baseLength + (double) (VectorMath.A((this.baseLink.GetSelectedItem() as ArcEdge).f(), shiftedStart) >= this.baseLink.GetSelectedItem().e() ? 1 : -1) * 2.0 * Math.PI * (baseShift / unitScale) * this.baseLink.GetSelectedItem().E() / 360.0) * Math.Cos(AngleConverter.A(this.angle));
        this.startAngleBase = this.baseLink.GetSelectedItem().e();
        // Unlike the length term, this adds baseShift without dividing it by unitScale.
        this.finalOffset = this.baseLink.GetSelectedItem().e() + (double) (VectorMath.A((this.baseLink.GetSelectedItem() as ArcEdge).f(), shiftedStart) >= this.baseLink.GetSelectedItem().e() ? 1 : -1) * baseShift;
      }
    }

    /// <summary>
    /// Only refreshes item visibility for the current mode and check levels and recomputes nothing;
    /// LevelOne uses it in place of a recalculation.
    /// </summary>
    private void UpdateModeItems()
    {
      if (this.mode == BendConstants.SelectionState.Centered)
      {
        // Centered cannot keep both sides checked: both levels are reset to 0 and all three items
        // are unchecked, so the next test then finds no checked side and leaves the offsets
        // visible.
        if (this.startCheck.GetLevel() == 1 && this.endCheck.GetLevel() == 1)
        {
          this.startCheck.SetLevel(0);
          this.endCheck.SetLevel(0);
          this.startCheckItem.SetCheckMark(CheckState.Unchecked);
          this.endCheckItem.SetCheckMark(CheckState.Unchecked);
          this.centerItem.SetCheckMark(CheckState.Unchecked);
        }
        // With exactly one side checked in Centered mode, both offset items are hidden.
        if (this.startCheck.GetLevel() == 1 || this.endCheck.GetLevel() == 1)
        {
          this.startOffsetItem.SetIsVisible(false);
          this.endOffsetItem.SetIsVisible(false);
        }
      }
      else
      {
        this.startOffsetItem.SetIsVisible(this.startCheck.GetLevel() == 0);
        this.endOffsetItem.SetIsVisible(this.endCheck.GetLevel() == 0);
      }
      // The count item is shown only in ByCount, where the count is entered; FixedEnds and
      // Centered show the pitch instead.
      switch (this.mode)
      {
        case BendConstants.SelectionState.FixedEnds:
          this.countItem.SetIsVisible(false);
          this.pitchItem.SetIsVisible(true);
          break;
        case BendConstants.SelectionState.Centered:
          this.countItem.SetIsVisible(false);
          this.pitchItem.SetIsVisible(true);
          break;
        case BendConstants.SelectionState.ByCount:
          this.countItem.SetIsVisible(true);
          this.pitchItem.SetIsVisible(false);
          break;
      }
    }

    /// <summary>
    /// Runs the same visibility steps as UpdateModeItems and then the full chain; each step returns
    /// early outside its modes, so FixedEnds only counts and adjusts a single segment, Centered
    /// counts and shares out the offsets, and ByCount derives the pitch and shares out the offsets.
    /// </summary>
    private void RecalculateAll()
    {
      if (this.mode == BendConstants.SelectionState.Centered)
      {
        if (this.startCheck.GetLevel() == 1 && this.endCheck.GetLevel() == 1)
        {
          this.startCheck.SetLevel(0);
          this.endCheck.SetLevel(0);
          this.startCheckItem.SetCheckMark(CheckState.Unchecked);
          this.endCheckItem.SetCheckMark(CheckState.Unchecked);
          this.centerItem.SetCheckMark(CheckState.Unchecked);
        }
        if (this.startCheck.GetLevel() == 1 || this.endCheck.GetLevel() == 1)
        {
          this.startOffsetItem.SetIsVisible(false);
          this.endOffsetItem.SetIsVisible(false);
        }
      }
      else
      {
        this.startOffsetItem.SetIsVisible(this.startCheck.GetLevel() == 0);
        this.endOffsetItem.SetIsVisible(this.endCheck.GetLevel() == 0);
      }
      switch (this.mode)
      {
        case BendConstants.SelectionState.FixedEnds:
          this.countItem.SetIsVisible(false);
          this.pitchItem.SetIsVisible(true);
          break;
        case BendConstants.SelectionState.Centered:
          this.countItem.SetIsVisible(false);
          this.pitchItem.SetIsVisible(true);
          break;
        case BendConstants.SelectionState.ByCount:
          this.countItem.SetIsVisible(true);
          this.pitchItem.SetIsVisible(false);
          break;
      }
      this.ComputeSegmentCount();
      this.AdjustSingleSegment();
      this.ComputePitchFromCount();
      this.DistributeOffsets();
    }

    /// <summary>
    /// Counts segments from the pitch, except in ByCount where the entered count is kept. FixedEnds
    /// with the defaults gives ceil((1500 - 300 - 300) / 1200) + 1 = 2. Centered ignores the
    /// reserves and gives ceil(1500/1200) + 1 - 1 = 2, or 0 when the total does not exceed the
    /// pitch by 1e-05.
    /// </summary>
    private void ComputeSegmentCount()
    {
      if (this.mode == BendConstants.SelectionState.ByCount)
        return;
      double startReserve = 0.0;
      double endReserve = 0.0;
      // Offsets are reserved only outside Centered and only on unchecked sides, since a checked
      // side puts a point at the very end.
      if (this.mode != BendConstants.SelectionState.Centered)
      {
        if (this.startCheck.GetLevel() == 0)
          startReserve = this.startOffset;
        if (this.endCheck.GetLevel() == 0)
          endReserve = this.endOffset;
      }
      int count = this.mode != BendConstants.SelectionState.Centered || this.totalLength >= this.pitch + 1e-05 ? (int) Math.Ceiling((this.totalLength - startReserve - endReserve) / this.pitch) + 1 : 0;
      if (this.mode == BendConstants.SelectionState.Centered && count > 0)
        --count;
      // The minimum of two for FixedEnds is applied before the check levels subtract, so checked
      // sides can still bring the count to 1 or 0.
      if (this.mode == BendConstants.SelectionState.FixedEnds && count < 2)
        count = 2;
      if (this.startCheck.GetLevel() == 1 && count > 0)
        --count;
      if (this.endCheck.GetLevel() == 1 && count > 0)
        --count;
      if (this.mode == BendConstants.SelectionState.FixedEnds)
      {
        // A single FixedEnds segment under LevelThree places its point in the middle: total 1500
        // gives offsets and spacings of 750.
        if (count == 1 && this.kind == BendOptions.LevelThree)
        {
          this.startOffset = this.endOffset = this.totalLength * 0.5;
          this.startSpacing = this.endSpacing = this.startOffset;
        }
        else if (count == 2 && this.startSpacing + this.endSpacing + this.endShift + this.startShift + 1e-05 > this.totalLength)
        {
          count = 1;
          this.startOffset = this.endOffset = this.totalLength * 0.5;
          this.startSpacing = this.endSpacing = this.startOffset;
        }
      }
      this.segmentCount = count;
    }

    /// <summary>
    /// Only FixedEnds: repeats the LevelThree centring for a single segment, and with one segment
    /// and the start side checked gives the start the remaining length, so total 1500 and
    /// endSpacing 300 give startSpacing 1200.
    /// </summary>
    private void AdjustSingleSegment()
    {
      if (this.mode != BendConstants.SelectionState.FixedEnds)
        return;
      int count = this.segmentCount;
      if (count == 1 && this.kind == BendOptions.LevelThree)
      {
        this.startOffset = this.endOffset = this.totalLength * 0.5;
        this.startSpacing = this.endSpacing = this.startOffset;
      }
      if (count != 1 || this.StartCheck.GetLevel() != 1)
        return;
      this.startSpacing = this.totalLength - this.endSpacing;
    }

    /// <summary>
    /// Shares out what the pitch leaves between the two ends (not in FixedEnds). With count 0 every
    /// offset and spacing becomes the whole total; otherwise each checked side adds a point.
    /// Centered defaults give 1500 - (2-1)·1200 = 300, so 150 at each end.
    /// </summary>
    private void DistributeOffsets()
    {
      if (this.mode == BendConstants.SelectionState.FixedEnds)
        return;
      if (this.segmentCount == 0)
      {
        this.endOffset = this.startOffset = this.totalLength;
        this.endSpacing = this.startSpacing = this.totalLength;
      }
      else
      {
        int count = this.segmentCount;
        if (this.StartCheck.GetLevel() == 1)
          ++count;
        if (this.EndCheck.GetLevel() == 1)
          ++count;
        double remainder = this.totalLength - (double) (count - 1) * this.pitch;
        this.endOffset = this.startOffset = remainder * 0.5;
        this.endSpacing = this.startSpacing = remainder * 0.5;
        // A checked start puts the first point at the start, so its offset is 0 and the whole
        // remainder goes to the spacing.
        if (this.StartCheck.GetLevel() == 1)
        {
          this.endOffset = this.startOffset = 0.0;
          this.endSpacing = this.startSpacing = remainder;
        }
        // The end check is applied after the start check, so with both sides checked its values,
        // offset equal to the remainder and spacing 0, are the ones kept.
        if (this.EndCheck.GetLevel() != 1)
          return;
        this.endOffset = this.startOffset = remainder;
        this.endSpacing = this.startSpacing = 0.0;
      }
    }

    /// <summary>
    /// Derives the start offset from the end offset: start = total - (points - 1)·pitch - end.
    /// Centered with count 2, pitch 1200, total 1500 and end 100 gives 200. ByCount runs this only
    /// with one segment, adding no check points, so the start takes total minus end.
    /// </summary>
    private void ComputeStartOffset()
    {
      if (this.mode == BendConstants.SelectionState.FixedEnds || this.mode == BendConstants.SelectionState.ByCount && this.segmentCount != 1)
        return;
      int count = this.segmentCount;
      if (this.mode != BendConstants.SelectionState.ByCount)
      {
        if (this.StartCheck.GetLevel() == 1)
          ++count;
        if (this.EndCheck.GetLevel() == 1)
          ++count;
      }
      this.startOffset = this.totalLength - (double) (count - 1) * this.pitch - this.endOffset;
      this.startSpacing = this.startOffset;
    }

    /// <summary>
    /// Mirror of ComputeStartOffset: derives the end offset from the start offset under the same
    /// mode and count rules.
    /// </summary>
    private void ComputeEndOffset()
    {
      if (this.mode == BendConstants.SelectionState.FixedEnds || this.mode == BendConstants.SelectionState.ByCount && this.segmentCount != 1)
        return;
      int count = this.segmentCount;
      if (this.mode != BendConstants.SelectionState.ByCount)
      {
        if (this.StartCheck.GetLevel() == 1)
          ++count;
        if (this.EndCheck.GetLevel() == 1)
          ++count;
      }
      this.endOffset = this.totalLength - (double) (count - 1) * this.pitch - this.startOffset;
      this.endSpacing = this.endOffset;
    }

    /// <summary>
    /// Only ByCount: spreads the total over count + 1 gaps, so 1500 with two segments gives a pitch
    /// of 500.
    /// </summary>
    private void ComputePitchFromCount()
    {
      if (this.mode == BendConstants.SelectionState.Centered || this.mode == BendConstants.SelectionState.FixedEnds)
        return;
      this.pitch = this.totalLength / ((double) this.segmentCount + 1.0);
    }

    /// <summary>
    /// Only ByCount with at least two segments, which keeps the divisor at 1 or more. Pitch =
    /// (total - reserves) / (points - 1): offsets of 300 with count 2 give 900, and a checked start
    /// gives (1500 - 300) / 2 = 600.
    /// </summary>
    private void ComputePitchFromOffsets()
    {
      if (this.mode == BendConstants.SelectionState.Centered || this.mode == BendConstants.SelectionState.FixedEnds || this.segmentCount < 2)
        return;
      int count = this.segmentCount;
      double endReserve = this.endOffset;
      double startReserve = this.startOffset;
      if (this.StartCheck.GetLevel() == 1)
      {
        ++count;
        startReserve = 0.0;
      }
      if (this.EndCheck.GetLevel() == 1)
      {
        ++count;
        endReserve = 0.0;
      }
      this.pitch = (this.totalLength - endReserve - startReserve) / ((double) count - 1.0);
    }

    /// <summary>
    /// LevelThree path: the count is the input, so the pitch is derived first and the offsets are
    /// then shared out from it.
    /// </summary>
    private void RecalculateFromCount()
    {
      this.ComputePitchFromCount();
      this.DistributeOffsets();
    }

    /// <summary>
    /// LevelFour path: the pitch is the input, so the count is derived first and the offsets are
    /// shared out with it.
    /// </summary>
    private void RecalculateFromPitch()
    {
      this.ComputeSegmentCount();
      this.DistributeOffsets();
    }

    /// <summary>
    /// FixedEnds and Centered recount first, while ByCount keeps its count. LevelFive and
    /// LevelEight then derive the end offset from the start, LevelSix and LevelNine derive the
    /// start from the end, and each then rederives the pitch and the single-segment case; other
    /// levels stop after the count.
    /// </summary>
    private void RecalculateFromOffsets()
    {
      if (this.mode == BendConstants.SelectionState.Centered)
        this.ComputeSegmentCount();
      else if (this.mode == BendConstants.SelectionState.FixedEnds)
        this.ComputeSegmentCount();
      if (this.kind == BendOptions.LevelFive || this.kind == BendOptions.LevelEight)
      {
        this.ComputeEndOffset();
        this.ComputePitchFromOffsets();
        this.AdjustSingleSegment();
      }
      else
      {
        if (this.kind != BendOptions.LevelSix && this.GetKind() != BendOptions.LevelNine)
          return;
        this.ComputeStartOffset();
        this.ComputePitchFromOffsets();
        this.AdjustSingleSegment();
      }
    }

    /// <summary>
    /// Makes the start spacing follow the entered start offset, except for LevelEight in Centered
    /// with the start checked, where the start is zeroed and the end check is cleared.
    /// </summary>
    private void LockStartOffset()
    {
      this.startOffsetItem.SetIsVisible(this.StartCheck.GetLevel() == 0);
      if (this.kind == BendOptions.LevelEight && this.mode == BendConstants.SelectionState.Centered && this.startCheck.GetLevel() == 1)
      {
        this.startSpacing = this.startOffset = 0.0;
        this.endCheck.SetLevel(0);
        this.endOffsetItem.SetIsVisible(false);
      }
      else
        this.startSpacing = this.startOffset;
      // When the branch above ran, endCheck is now 0, so this step also runs and the end offset
      // item ends visible; UpdateItems then resets both offset items' visibility after the
      // dispatch in any case.
      if (this.kind != BendOptions.LevelEight || this.mode != BendConstants.SelectionState.Centered || this.endCheck.GetLevel() != 0)
        return;
      this.endOffsetItem.SetIsVisible(true);
    }

    /// <summary>
    /// Mirror of LockStartOffset for the end side under LevelNine, clearing the start check when
    /// the end is checked in Centered mode.
    /// </summary>
    private void LockEndOffset()
    {
      this.endOffsetItem.SetIsVisible(this.EndCheck.GetLevel() == 0);
      if (this.kind == BendOptions.LevelNine && this.mode == BendConstants.SelectionState.Centered && this.endCheck.GetLevel() == 1)
      {
        this.endSpacing = this.endOffset = 0.0;
        this.startCheck.SetLevel(0);
        this.startOffsetItem.SetIsVisible(false);
      }
      else
        this.endSpacing = this.endOffset;
      if (this.kind != BendOptions.LevelNine || this.mode != BendConstants.SelectionState.Centered || this.startCheck.GetLevel() != 0)
        return;
      this.startOffsetItem.SetIsVisible(true);
    }

    /// <summary>
    /// For each value item: a shared value unlocks the item and shows it in the tooltip, formatted
    /// with the culture named by the string table; a mixed value locks the item and shows
    /// BendConstants.aDr. The weight is set in both cases. Offsets, pitch and total are rounded to
    /// two decimals, so 1234.5678 shows as 1234.57.
    /// </summary>
    private void UpdateValueItems()
    {
      if (this.ShowSegmentCount)
      {
        this.countItem.SetIsLocked(false);
        this.countItem.SetIsExpanded(false);
        this.countItem.SetTooltip(this.GetSegmentCount().ToString((IFormatProvider) new CultureInfo(App.Text.Railings.StringTable.GetString364())));
        this.countItem.SetWeight((double) this.GetSegmentCount());
      }
      else
      {
        this.countItem.SetIsLocked(true);
        this.countItem.SetIsExpanded(false);
        this.countItem.SetTooltip(BendConstants.aDr);
        this.countItem.SetWeight((double) this.GetSegmentCount());
      }
      if (this.ShowStartOffset && this.startOffsetItem.GetIsVisible())
      {
        this.startOffsetItem.SetIsLocked(false);
        this.startOffsetItem.SetIsExpanded(false);
        this.startOffsetItem.SetTooltip(Math.Round(this.GetStartOffset(), 2).ToString((IFormatProvider) new CultureInfo(App.Text.Railings.StringTable.GetString364())));
        this.startOffsetItem.SetWeight(Math.Round(this.GetStartOffset(), 2));
      }
      else if (this.ShowStartOffset && !this.startOffsetItem.GetIsVisible())
      {
        this.startOffsetItem.SetIsLocked(false);
        this.startOffsetItem.SetIsExpanded(true);
        this.startOffsetItem.SetTooltip(Math.Round(this.GetStartOffset(), 2).ToString((IFormatProvider) new CultureInfo(App.Text.Railings.StringTable.GetString364())));
        this.startOffsetItem.SetWeight(Math.Round(this.GetStartOffset(), 2));
      }
      else
      {
        this.startOffsetItem.SetIsLocked(true);
        this.startOffsetItem.SetIsExpanded(false);
        this.startOffsetItem.SetTooltip(BendConstants.aDr);
        this.startOffsetItem.SetWeight(Math.Round(this.GetStartOffset(), 2));
      }
      if (this.ShowEndOffset && this.endOffsetItem.GetIsVisible())
      {
        this.endOffsetItem.SetIsLocked(false);
        this.endOffsetItem.SetIsExpanded(false);
        this.endOffsetItem.SetTooltip(Math.Round(this.GetEndOffset(), 2).ToString((IFormatProvider) new CultureInfo(App.Text.Railings.StringTable.GetString364())));
        this.endOffsetItem.SetWeight(Math.Round(this.GetEndOffset(), 2));
      }
      else if (this.ShowEndOffset && !this.endOffsetItem.GetIsVisible())
      {
        this.endOffsetItem.SetIsLocked(false);
        this.endOffsetItem.SetIsExpanded(true);
        this.endOffsetItem.SetTooltip(Math.Round(this.GetEndOffset(), 2).ToString((IFormatProvider) new CultureInfo(App.Text.Railings.StringTable.GetString364())));
        this.endOffsetItem.SetWeight(Math.Round(this.GetEndOffset(), 2));
      }
      else
      {
        this.endOffsetItem.SetIsLocked(true);
        this.endOffsetItem.SetIsExpanded(false);
        this.endOffsetItem.SetTooltip(BendConstants.aDr);
        this.endOffsetItem.SetWeight(Math.Round(this.GetEndOffset(), 2));
      }
      if (this.ShowPitch)
      {
        this.pitchItem.SetIsLocked(false);
        this.pitchItem.SetIsExpanded(false);
        this.pitchItem.SetTooltip(Math.Round(this.GetPitch(), 2).ToString((IFormatProvider) new CultureInfo(App.Text.Railings.StringTable.GetString364())));
        this.pitchItem.SetWeight(Math.Round(this.GetPitch(), 2));
      }
      else
      {
        this.pitchItem.SetIsLocked(true);
        this.pitchItem.SetIsExpanded(false);
        this.pitchItem.SetTooltip(BendConstants.aDr);
        this.pitchItem.SetWeight(Math.Round(this.GetPitch(), 2));
      }
      if (this.ShowBaseLength)
      {
        this.baseLengthItem.SetIsLocked(false);
        this.baseLengthItem.SetIsExpanded(false);
        // The base length and the segment count are shown unrounded, unlike the other values.
        this.baseLengthItem.SetTooltip(this.BaseLength.ToString((IFormatProvider) new CultureInfo(App.Text.Railings.StringTable.GetString364())));
        this.baseLengthItem.SetWeight(this.BaseLength);
      }
      else
      {
        this.baseLengthItem.SetIsLocked(true);
        this.baseLengthItem.SetIsExpanded(false);
        this.baseLengthItem.SetTooltip(BendConstants.aDr);
        this.baseLengthItem.SetWeight(this.BaseLength);
      }
      if (this.ShowTotalLength)
      {
        this.totalLengthItem.SetIsLocked(false);
        this.totalLengthItem.SetIsExpanded(false);
        this.totalLengthItem.SetTooltip(Math.Round(this.TotalLength, 2).ToString((IFormatProvider) new CultureInfo(App.Text.Railings.StringTable.GetString364())));
        this.totalLengthItem.SetWeight(Math.Round(this.TotalLength, 2));
      }
      else
      {
        this.totalLengthItem.SetIsLocked(true);
        this.totalLengthItem.SetIsExpanded(false);
        this.totalLengthItem.SetTooltip(BendConstants.aDr);
        this.totalLengthItem.SetWeight(Math.Round(this.TotalLength, 2));
      }
    }

    /// <summary>
    /// The mode item's position is the mode's enum value, or -1 when the merged documents disagree
    /// on the mode.
    /// </summary>
    private void UpdateModeItem()
    {
      if (this.ShowMode)
        this.modeItem.SetPosition((int) this.GetMode());
      else
        this.modeItem.SetPosition(-1);
    }

    /// <summary>
    /// Maps each snapshot's level to its item: -1 gives indeterminate, 0 unchecked and 1 checked,
    /// and a level not included always gives indeterminate. Any other level leaves the item's mark
    /// as it was.
    /// </summary>
    private void UpdateCheckItems()
    {
      if (this.StartCheck.LevelIncluded)
      {
        switch (this.StartCheck.GetLevel())
        {
          case -1:
            this.startCheckItem.SetCheckMark(CheckState.Indeterminate);
            break;
          case 0:
            this.startCheckItem.SetCheckMark(CheckState.Unchecked);
            break;
          case 1:
            this.startCheckItem.SetCheckMark(CheckState.Checked);
            break;
        }
      }
      else
        this.startCheckItem.SetCheckMark(CheckState.Indeterminate);
      if (this.EndCheck.LevelIncluded)
      {
        switch (this.EndCheck.GetLevel())
        {
          case -1:
            this.endCheckItem.SetCheckMark(CheckState.Indeterminate);
            break;
          case 0:
            this.endCheckItem.SetCheckMark(CheckState.Unchecked);
            break;
          case 1:
            this.endCheckItem.SetCheckMark(CheckState.Checked);
            break;
        }
      }
      else
        this.endCheckItem.SetCheckMark(CheckState.Indeterminate);
      // The centre item is checked only when both sides are checked and unchecked only when both
      // are unchecked; any mix or indeterminate side makes it indeterminate.
      if (this.startCheckItem.GetCheckMark() == CheckState.Checked && this.endCheckItem.GetCheckMark() == CheckState.Checked)
        this.centerItem.SetCheckMark(CheckState.Checked);
      else if (this.startCheckItem.GetCheckMark() == CheckState.Unchecked && this.endCheckItem.GetCheckMark() == CheckState.Unchecked)
        this.centerItem.SetCheckMark(CheckState.Unchecked);
      else
        this.centerItem.SetCheckMark(CheckState.Indeterminate);
    }
  
    // The fields the railing code reads and writes under these names where what is stored in them shows the
    // field: the two check snapshots (cmj, cmK: their level/rank/score read as ints), the ten display items in their
    // order (cmT the mode item, its position the selected mode ... cmx; read for enabled/visible/locked/expanded state,
    // weight and check mark), and the three link selections (cNB, cNb, cNC: a curve kind, None = -1).
    public ValueSnapshot cmj { get => startCheck; set => startCheck = value; }
    public ValueSnapshot cmK { get => endCheck; set => endCheck = value; }
    public CheckableItem cmT { get => modeItem; set => modeItem = value; }
    public CheckableItem cmt { get => countItem; set => countItem = value; }
    public CheckableItem cmU { get => baseLengthItem; set => baseLengthItem = value; }
    public CheckableItem cmu { get => totalLengthItem; set => totalLengthItem = value; }
    public CheckableItem cmV { get => pitchItem; set => pitchItem = value; }
    public CheckableItem cmv { get => startOffsetItem; set => startOffsetItem = value; }
    public CheckableItem cmW { get => endOffsetItem; set => endOffsetItem = value; }
    public CheckableItem cmw { get => startCheckItem; set => startCheckItem = value; }
    public CheckableItem cmX { get => centerItem; set => centerItem = value; }
    public CheckableItem cmx { get => endCheckItem; set => endCheckItem = value; }
    public TypeSelection cNB { get => baseLink; set => baseLink = value; }
    public TypeSelection cNb { get => startLink; set => startLink = value; }
    public TypeSelection cNC { get => endLink; set => endLink = value; }

    // The segment values the builders keep on a post's settings and read back themselves (the readable
    // fields above do not show which of them they are): numbers (a segment's inclinations cmf/cmG/cmg, its start and
    // end angles cmH/cmI/cmi, its length cme, the neighbours' values ceO/ceP/ceQ ...), the names made from the picked
    // points (cmJ, cND, with their copies), and flags; typed by what is stored in them.
    public double ceO;
    public double ceP;
    public double ceQ;
    public double ceq;
    public double ceS;
    public double ces;
    public double ceT;
    public double cet;
    public double ceW;
    public double cew;
    public double cex;
    public double ceY;
    public double cey;
    public double ceZ;
    public double cez;
    public double cFA;
    public double cme;
    public double cmF;
    public double cmf;
    public double cmG;
    public double cmg;
    public double cmH;
    public double cmh;
    public double cmI;
    public double cmi;
    public double cmy;
    public double cmZ;
    public double cNc;
    public double cNd;
    /// <summary>
    /// These strings start as string.Empty rather than null, so they can be compared or joined
    /// before the builders first set them.
    /// </summary>
    public string ceo = string.Empty;
    public string cep = string.Empty;
    public string ceR = string.Empty;
    public string cer = string.Empty;
    public string cmJ = string.Empty;
    public string cND = string.Empty;
    public bool cmk;
    public bool cml;
    public bool cmM;
    public bool cmm;
    public bool cmN;
    public bool cmn;
    public bool cmO;
    public bool cms;
    public bool cNa;

    /// <summary>The offset the railing code reads and sets on a post's settings.</summary>
    public double Offset { get; set; }
}
}
