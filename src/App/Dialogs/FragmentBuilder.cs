/*
 * Builds 3D fragments in a TFlex document from part files and places them on the named coordinate
 * systems (LCS) of a source part. BuildFragment loads one part, fixes it to an LCS and fills its
 * variables through ApplyFragmentParameters and the SetParameter and SetText helpers.
 * BuildFragmentsForOperation takes a Fragment3D operation, collects its connector points for the
 * chosen mode and passes them to a forward or a reversed builder. For each point, each builder
 * tries seven optional parts in a fixed order and shifts each along X by sizes that are measured
 * once and kept in a DrawingOptions object for the whole call. TryFindFragment and
 * FindOperationResult classify an operation using the static ActiveSource and ActiveMarker, which
 * must be assigned before either is called.
 */
using Paths;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using A;
using a;
using App.Config;
using App.Ranges;
using Dialogs;
using Dimensioning;
using Localization2;

namespace App.Dialogs
{
    public static partial class FragmentBuilder
    {
        /// <summary>
        /// Attribute key used to tag anchor-plate parts in the model.
        /// </summary>
        public const string AnchorplateGuidKey = "AnchorplateGuid";

        public const string GuidMarker = "$GUID";

        /// <summary>
        /// TryFindFragment compares attribute and parameter text against this shared static value,
        /// so assigning it changes which parts later match as White or Red for every caller.
        /// </summary>
        public static string ActiveMarker;

        /// <summary>
        /// Parts built here are added to the bill of materials in this mode.
        /// </summary>
        private const IncludeInBom ChildBomMode = (IncludeInBom)2;

        /// <summary>
        /// The move in MoveFragment is measured in the destination coordinate system.
        /// </summary>
        private const TransformationLCSType DestinationCsType = (TransformationLCSType)1;

        /// <summary>
        /// Backing field for ActiveSource; it is static, so one source serves every build and every
        /// lookup until it is reassigned.
        /// </summary>
        private static IOperationConverter activeSource;

        /// <summary>
        /// TryFindFragment calls CanConvert on this for every non-null operation, so it must be
        /// assigned before that call; FindOperationResult also calls ConvertOperationResult on it
        /// when the match is Dark.
        /// </summary>
        public static IOperationConverter ActiveSource
        {
            get { return activeSource; }
            set { activeSource = value; }
        }

        /// <summary>
        /// Each call returns a new GeometryFeature bound to the given document; nothing is cached
        /// or reused between calls.
        /// </summary>
        public static GeometryFeature CreateFragmentNode(Document document)
        {
            return new GeometryFeature(document);
        }

        /// <summary>
        /// Like CreateFragmentNode, this returns a fresh ConstraintSolver for the document on every
        /// call.
        /// </summary>
        public static ConstraintSolver CreateFragmentLink(Document document)
        {
            return new ConstraintSolver(document);
        }

        /// <summary>
        /// Builds a single part from a file, fixes it to the named LCS and passes on all sizes; the
        /// part gets one regenerate after its parameters are set and before the attribute check.
        /// </summary>
        public static SketchElement BuildFragment(
            string path,
            Document document,
            string lcsName,
            LCS lcs,
            PatternSettings pattern,
            Parameter primary,
            ItemStyle style,
            DimensionSettings dimensions,
            Parameter offset,
            double offsetValue,
            Parameter secondary)
        {
            // The part file at path is loaded into the document; the same path is also handed on
            // to ApplyFragmentParameters.
            Fragment3D fragment3D = new Fragment3D(path, document);
            // The part is fixed to the named LCS first, and its variables are filled afterwards on
            // the already placed part.
            fragment3D.FixByFragmentLCS(lcsName, lcs);
            // All pattern, style and dimension values are written here, before the regenerate that
            // follows.
            ApplyFragmentParameters(fragment3D, pattern, primary, style, dimensions, offset, offsetValue, secondary, path);
            fragment3D.Regenerate(false);
            // AttributeChecker runs on the regenerated part, so it sees the values that were just
            // written rather than the ones from the file.
            AttributeChecker.Check(fragment3D);
            // The part is wrapped as a FragmentItem, which is the SketchElement type handed back
            // to the caller.
            return new FragmentItem(fragment3D);
        }

        private static void ApplyFragmentParameters(
            Fragment3D fragment,
            PatternSettings pattern,
            Parameter primary,
            ItemStyle style,
            DimensionSettings dimensions,
            Parameter offset,
            double offsetValue,
            Parameter secondary,
            string path)
        {
            // Every setter below quietly skips a name the part file does not have, so one part
            // file need not carry every parameter.
            SetParameter(fragment, ResourceStrings.aFS(), 1);
            // The aFS name always receives 1, and the layout label of the pattern is written as
            // text; both come before any of the size values.
            SetText(fragment, ResourceStrings.aFs(), pattern.Layout().GetLabel());

            // Row count, column count and spacing come straight from the pattern, each written
            // under its own name as a number.
            SetParameter(fragment, ResourceStrings.aFT(), pattern.RowCount());
            SetParameter(fragment, ResourceStrings.aFt(), pattern.ColumnCount());
            SetParameter(fragment, ResourceStrings.aFU(), pattern.Spacing());
            // The first set of size names holds different values for the default kind and for aKE;
            // any other kind keeps the values from its file.
            if (style.Kind == default(FragmentKind))
            {
                // For the default kind, the primary parameter fills both aFu and aFv, the
                // secondary fills aFV, and aFW is forced to 0.0. The Secondary branch below writes
                // Limit, 0.0, OffsetB and 30.0 to the same four names. Both branches write Weight
                // and Margin2 last.
                SetParameter(fragment, ResourceStrings.aFu(), primary);
                SetParameter(fragment, ResourceStrings.aFV(), secondary);
                SetParameter(fragment, ResourceStrings.aFv(), primary);
                SetParameter(fragment, ResourceStrings.aFW(), 0.0);
                SetParameter(fragment, ResourceStrings.aFw(), style.Weight);
                SetParameter(fragment, ResourceStrings.aFX(), style.Margin2);
            }
            else if (style.Kind == FragmentKind.Secondary)
            {
                SetParameter(fragment, ResourceStrings.aFu(), style.Limit);
                SetParameter(fragment, ResourceStrings.aFV(), 0.0);
                SetParameter(fragment, ResourceStrings.aFv(), style.OffsetB);
                SetParameter(fragment, ResourceStrings.aFW(), 30.0);
                SetParameter(fragment, ResourceStrings.aFw(), style.Weight);
                SetParameter(fragment, ResourceStrings.aFX(), style.Margin2);
            }
            // Row and column values go to numbered names that count from 1, such as name1, name2;
            // there is one per value.
            for (int index = 0; index < pattern.RowValues().Count<Parameter>(); ++index)
                SetParameter(fragment, ResourceStrings.aFx() + (index + 1).ToString(), pattern.RowValues()[index]);
            // RowValues() and ColumnValues() are called again for the count and for every indexed
            // read, so each must return the same ordered list on every call. With three column
            // values, the names ending in 1, 2 and 3 are set in that order.
            for (int index = 0; index < pattern.ColumnValues().Count<Parameter>(); ++index)
                SetParameter(fragment, ResourceStrings.aFY() + (index + 1).ToString(), pattern.ColumnValues()[index]);
            // Face and side modes not listed here leave the part's own values as they are.
            switch (dimensions.FaceMode)
            {
                // CurrentVersion clears both names to 0, AllCopies writes 1 and 90, and
                // AllCopiesForced writes 1 but keeps the second name at 0. Only the second value
                // tells the two copy modes apart.
                case FastenerForm.CurrentVersion:
                    SetParameter(fragment, ResourceStrings.aFy(), 0);
                    SetParameter(fragment, ResourceStrings.aFZ(), 0);
                    break;
                case FastenerForm.AllCopies:
                    SetParameter(fragment, ResourceStrings.aFy(), 1);
                    SetParameter(fragment, ResourceStrings.aFZ(), 90);
                    break;
                case FastenerForm.AllCopiesForced:
                    SetParameter(fragment, ResourceStrings.aFy(), 1);
                    SetParameter(fragment, ResourceStrings.aFZ(), 0);
                    break;
            }
            switch (dimensions.SideMode)
            {
                // Center maps to 0 and Right maps to 1, both under the one name aFz.
                case Alignment2.Center:
                    SetParameter(fragment, ResourceStrings.aFz(), 0);
                    break;
                case Alignment2.Right:
                    SetParameter(fragment, ResourceStrings.aFz(), 1);
                    break;
            }
            // Height is written whatever the style is, as are the pattern scale, the base value
            // and the depth further down.
            SetParameter(fragment, ResourceStrings.afA(), dimensions.Height);
            // The kind check above calls style.Kind(), so a null style fails before this check is
            // reached.
            if (style != null)
            {
                // Length and OffsetA are written as numbers. Format goes through
                // FragmentMath.MapUnitToText, and Kind is written as its enum name, so a text
                // variable receives a name such as Secondary.
                SetParameter(fragment, ResourceStrings.afa(), style.Length);
                SetParameter(fragment, ResourceStrings.afB(), style.OffsetA);
                SetText(fragment, ResourceStrings.afb(), FragmentMath.MapUnitToText(style.Format));
                SetText(fragment, ResourceStrings.afC(), style.Kind.ToString());
                SetParameter(fragment, ResourceStrings.afc(), style.Duration);
                SetParameter(fragment, ResourceStrings.afD(), style.Delay);
                SetParameter(fragment, ResourceStrings.afd(), style.Rate);
                SetParameter(fragment, ResourceStrings.afE(), style.GapA);
                // Inverted becomes a 1 or 0 number, the same scheme used for the two alignment
                // flags below.
                SetParameter(fragment, ResourceStrings.afe(), style.Inverted ? 1 : 0);
            }
            SetParameter(fragment, ResourceStrings.afF(), pattern.Scale());
            SetParameter(fragment, ResourceStrings.aff(), pattern.BaseValue());
            SetParameter(fragment, ResourceStrings.afG(), dimensions.Depth);
            // Alignment goes in as a 1 or 0 flag: 1 only for LeftAligned.
            if (pattern.PrimaryMode() == Alignment.LeftAligned)
                SetParameter(fragment, ResourceStrings.afg(), 1);
            else
                SetParameter(fragment, ResourceStrings.afg(), 0);
            // SecondaryMode follows the same rule under afH: LeftAligned gives 1, and any other
            // alignment gives 0.
            if (pattern.SecondaryMode() == Alignment.LeftAligned)
                SetParameter(fragment, ResourceStrings.afH(), 1);
            else
                SetParameter(fragment, ResourceStrings.afH(), 0);
            // offset is a Parameter and goes through the overload that copies its Value.
            // offsetValue is a plain double and is written under a separate name just after it.
            SetParameter(fragment, ResourceStrings.afh(), offset);
            SetParameter(fragment, ResourceStrings.afI(), offsetValue);
        }

        /// <summary>
        /// The value is copied into a new Parameter, so the part holds the number and not a link to
        /// the caller's parameter.
        /// </summary>
        private static void SetParameter(
          Fragment3D fragment,
          string name,
          Parameter value)
        {
            // A missing parameter, or one that fails the c check, is skipped without an error.
            global::A.ParameterValue parameter = AttributeFinder.GetFragmentVariableValue(fragment, name, true, false, true);
            // IsReal gates the write, so a text variable with this name is left untouched instead
            // of receiving a number.
            if (parameter != null && parameter.IsReal())
                parameter.Set(new Parameter(value.Value));
        }

        /// <summary>
        /// The int overload wraps the number in a new Parameter; the 0 and 1 flags and the fixed
        /// counts written above take this path.
        /// </summary>
        private static void SetParameter(Fragment3D fragment, string name, int value)
        {
            global::A.ParameterValue parameter = AttributeFinder.GetFragmentVariableValue(fragment, name, true, false, true);
            // The lookup flags are the same as in the other overloads, so every setter finds
            // variables in the same way.
            if (parameter != null && parameter.IsReal())
                parameter.Set(new Parameter(value));
        }

        /// <summary>
        /// The double overload serves the fixed angles such as 30.0 and 0.0, and the numbers parsed
        /// in ApplyFragmentValue.
        /// </summary>
        private static void SetParameter(Fragment3D fragment, string name, double value)
        {
            global::A.ParameterValue parameter = AttributeFinder.GetFragmentVariableValue(fragment, name, true, false, true);
            if (parameter != null && parameter.IsReal())
                parameter.Set(new Parameter(value));
        }

        /// <summary>
        /// The text counterpart of SetParameter; it uses the same variable lookup but writes the
        /// string itself.
        /// </summary>
        private static void SetText(Fragment3D fragment, string name, string value)
        {
            global::A.ParameterValue parameter = AttributeFinder.GetFragmentVariableValue(fragment, name, true, false, true);
            // Text is written only where the D check passes, so number parameters are never given
            // a string.
            if (parameter == null || !parameter.IsText())
                return;
            parameter.Set(value);
        }

        /// <summary>
        /// Returns an empty list on null input, or when the element's operation is not a
        /// Fragment3D.
        /// </summary>
        internal static ReadOnlyCollection<SketchElement> BuildFragmentsForOperation(
          Document document,
          SketchElement element,
          FragmentSettings settings,
          ModeOption mode,
          Parameter offset,
          ItemStyle style,
          bool reversed,
          double value,
          RangeSettings range,
          int position)
        {
            // The list is filled by at most one of the two builders and then wrapped as read-only.
            List<SketchElement> result = new List<SketchElement>();
            // The empty result still comes back as a read-only list, so callers never see null.
            if (document == null || element == null || settings == null)
                return new ReadOnlyCollection<SketchElement>(result);
            // element.Operation is read only after the null checks above. The as-cast gives null
            // for any other operation type, which leaves the result empty.
            Operation operation = element.Operation;
            Fragment3D source = operation as Fragment3D;
            if (source != null)
            {
                // reversed picks the build direction. Both builders receive
                // settings.SheetThickness() as their baseValue, and position only affects whether
                // a base length is used.
                if (!reversed)
                    result.AddRange(BuildForwardFragments(document, source, settings, mode, offset, settings.SheetThickness(), style, range, position));
                else
                    result.AddRange(BuildReversedFragments(document, source, settings, mode, offset, settings.SheetThickness(), style, range, position));
            }
            return new ReadOnlyCollection<SketchElement>(result);
        }

        private static ReadOnlyCollection<SketchElement> BuildForwardFragments(
          Document document,
          Fragment3D source,
          FragmentSettings settings,
          ModeOption mode,
          Parameter offset,
          double baseValue,
          ItemStyle style,
          RangeSettings range,
          int position)
        {
            // links and offsets are created on each call, so file reuse and the measured sizes
            // last for one build and are never shared between operations.
            List<SketchElement> result = new List<SketchElement>();
            FileLinkSet links = new FileLinkSet();
            DrawingOptions offsets = new DrawingOptions();
            // A null or empty LCS list returns no parts.
            List<LCS> lcsList = GetLcsByFragmentType(source, mode);
            // GetLcsByFragmentType returns null for an unknown mode, and that case is handled here
            // together with an empty list.
            if (lcsList != null && lcsList.Count > 0)
            {
                // On any position other than 0, baseLength stays 0.0, so the turned parts start
                // exactly at offset.Value; with offset 40 and position 1, the first turned part
                // lands at 40.
                double baseLength = 0.0;
                // Only the first position gets a base length, and only when the main part's
                // connector type is none of SA, SC or Sd; otherwise the stack offsets below start
                // from zero.
                if (position == 0 && settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null && (settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.SA && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.SC) && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.Sd)
                    baseLength = FragmentMath.GetBaseLength(style);
                // One pass per connector point. Within a pass, the part blocks run in a fixed
                // order, and that order matters because later offsets read sizes stored by earlier
                // blocks.
                foreach (LCS lcs in lcsList)
                {
                    // Reset for each point, so the anchor step below acts only on this point's
                    // main part.
                    Fragment3D mainFragment = null;
                    // This part is built only when it is enabled, its designation is set and its
                    // label is not blank; the label doubles as the part file to load.
                    if (settings.HasStructuralElementPartFragment() && settings.StructuralElementPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.StructuralElementPartDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        // The file link is made on the first pass only; later connector points
                        // make copies from the same link, so the part file is opened once per
                        // build.
                        if (links.Link2 == null)
                        {
                            fragment = new Fragment3D(settings.StructuralElementPartDesignation().GetLabel(), document);
                            // The FileLink of the newly loaded part is stored, so the else branch
                            // on later points builds copies from it.
                            links.Link2 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link2);
                        if (fragment != null)
                        {
                            // The part is regenerated before the connector lookup, so
                            // ResolveConnectorName searches the part as loaded.
                            fragment.Regenerate(false);
                            string connectorType = ResolveConnectorName(fragment);
                            // The connector LCS found on the part is fixed onto the source point
                            // lcs of the current pass.
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            // ApplyFragmentValue writes the designation's GetPath() value under
                            // the variable name from GetSource(), as a number or as text depending
                            // on the name and the value.
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.StructuralElementPartDesignation().GetPath(), settings.StructuralElementPartDesignation().GetTag(), settings.StructuralElementPartDesignation().GetOwner(), settings.StructuralElementPartDesignation().GetSource());
                            // A second regenerate follows the value write, before the size is
                            // measured and the part is moved.
                            fragment.Regenerate(false);
                            // Each offset is worked out only once, from the first connector point,
                            // and then reused for every later point, because a flag marks it as
                            // already set.
                            if (!offsets.AutoScale)
                            {
                                // The size comes from FragmentMath.GetDistanceFromDocument for the
                                // designation label, its tag and the sheet thickness.
                                offsets.AutoScaleValue(FragmentMath.GetDistanceFromDocument(settings.StructuralElementPartDesignation().GetLabel(), settings.StructuralElementPartDesignation().GetTag(), settings.SheetThickness()));
                                // The structural part itself sits at zero, directly on the
                                // connector point.
                                offsets.AutoScaleOffset(0.0);
                                offsets.AutoScale = true;
                            }
                            // The part is placed and counted only while it is still live after
                            // regenerating.
                            if (!fragment.IsDisposed)
                            {
                                // The move is along X without the 180 degree turn; in forward
                                // order the structural, component and main parts all keep their
                                // orientation.
                                MoveFragment(fragment, new Parameter(offsets.AutoScaleOffset()), false);
                                // Every placed part is marked for the bill of materials with the
                                // same ChildBomMode.
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasComponentFragment() && settings.ComponentDesignation() != null && !string.IsNullOrWhiteSpace(settings.ComponentDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link3 == null)
                        {
                            fragment = new Fragment3D(settings.ComponentDesignation().GetLabel(), document);
                            links.Link3 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link3);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.ComponentDesignation().GetPath(), settings.ComponentDesignation().GetTag(), settings.ComponentDesignation().GetOwner(), settings.ComponentDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Highlight)
                            {
                                offsets.HighlightValue(FragmentMath.GetDistanceFromDocument(settings.ComponentDesignation().GetLabel(), settings.ComponentDesignation().GetTag(), settings.SheetThickness()));
                                // The component stacks behind the structural part, so with
                                // AutoScaleValue 5 it sits at -5.
                                offsets.HighlightOffset(0.0 - offsets.AutoScaleValue());
                                offsets.Highlight = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                MoveFragment(fragment, new Parameter(offsets.HighlightOffset()), false);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.BuildingElementPartDesignation().GetLabel()))
                    {
                        if (links.Link1 == null)
                        {
                            // mainFragment is a variable of the loop body rather than of this
                            // block, so the anchor step after the last block can reach this part.
                            mainFragment = new Fragment3D(settings.BuildingElementPartDesignation().GetLabel(), document);
                            links.Link1 = mainFragment.FileLink;
                        }
                        else
                            mainFragment = new Fragment3D(links.Link1);
                        if (mainFragment != null)
                        {
                            mainFragment.Regenerate(false);
                            // The main part looks up its connector through the alias, which is the
                            // same as the plain name lookup.
                            string connectorType = ResolveConnectorAlias(mainFragment);
                            mainFragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(mainFragment, new Parameter(baseValue), offset, settings.BuildingElementPartDesignation().GetPath(), settings.BuildingElementPartDesignation().GetTag(), settings.BuildingElementPartDesignation().GetOwner(), settings.BuildingElementPartDesignation().GetSource());
                            mainFragment.Regenerate(false);
                            if (!offsets.SnapToGrid)
                            {
                                // The main part takes its size from LookupDatabaseValue, not from
                                // the document distance used for the structural and component
                                // parts.
                                offsets.SnapToGridValue(FragmentMath.LookupDatabaseValue(settings.BuildingElementPartDesignation().GetLabel(), settings.BuildingElementPartDesignation().GetTag(), settings.SheetThickness()));
                                // With AutoScaleValue 5 and HighlightValue 3, the main part sits
                                // at -8, behind both of them.
                                offsets.SnapToGridOffset(0.0 - offsets.AutoScaleValue() - offsets.HighlightValue());
                                offsets.SnapToGrid = true;
                            }
                            // When a material group is detected, the PartDesignation block below
                            // is skipped, so FlipValue is stored here, and the workshop offset
                            // later adds this main part's size in its place.
                            if (settings.IsMaterialGroupDetected() && !offsets.Flip)
                            {
                                offsets.FlipValue(FragmentMath.GetDatabaseValueByType(settings.BuildingElementPartDesignation().GetLabel(), settings.BuildingElementPartDesignation().GetTag(), settings.SheetThickness(), settings.BuildingElementPartDesignation().GetCategory()));
                                offsets.Flip = true;
                            }
                            if (!mainFragment.IsDisposed)
                            {
                                MoveFragment(mainFragment, new Parameter(offsets.SnapToGridOffset()), false);
                                mainFragment.IncludeInNewBom = ChildBomMode;
                                // This passes false, unlike the other parts, which pass true; the
                                // call with true for the main part comes after ApplyAnchor at the
                                // end of the pass.
                                mainFragment.Regenerate(false);
                                result.Add(new FragmentItem(mainFragment));
                            }
                        }
                    }
                    // Parts from here on form the other side of the stack: they start from
                    // offset.Value less baseLength and are all turned.
                    if (settings.HasAssemblyFragment() && settings.AssemblyDesignation() != null && !string.IsNullOrWhiteSpace(settings.AssemblyDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link4 == null)
                        {
                            fragment = new Fragment3D(settings.AssemblyDesignation().GetLabel(), document);
                            links.Link4 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link4);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.AssemblyDesignation().GetPath(), settings.AssemblyDesignation().GetTag(), settings.AssemblyDesignation().GetOwner(), settings.AssemblyDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Mirror)
                            {
                                offsets.MirrorValue(FragmentMath.GetDistanceFromDocument(settings.AssemblyDesignation().GetLabel(), settings.AssemblyDesignation().GetTag(), settings.SheetThickness()));
                                // The G part starts the other side of the stack, at the offset
                                // value less the base length; with offset 40 and base length 12 it
                                // lands at 28 and is turned by 180 degrees.
                                offsets.MirrorOffset(0.0 - baseLength + offset.Value);
                                offsets.Mirror = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                // true adds the 180 degree turn about Z that every part on this
                                // side of the stack receives.
                                MoveFragment(fragment, new Parameter(offsets.MirrorOffset()), true);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasSubassemblyFragment() && settings.SubassemblyDesignation() != null && !string.IsNullOrWhiteSpace(settings.SubassemblyDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link5 == null)
                        {
                            fragment = new Fragment3D(settings.SubassemblyDesignation().GetLabel(), document);
                            links.Link5 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link5);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.SubassemblyDesignation().GetPath(), settings.SubassemblyDesignation().GetTag(), settings.SubassemblyDesignation().GetOwner(), settings.SubassemblyDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Lock)
                            {
                                offsets.LockValue(FragmentMath.GetDistanceFromDocument(settings.SubassemblyDesignation().GetLabel(), settings.SubassemblyDesignation().GetTag(), settings.SheetThickness()));
                                // Each later part on this side adds the size of the part before
                                // it: with J = 8, g lands at 28 + 8 = 36.
                                offsets.LockOffset(0.0 - baseLength + offset.Value + offsets.MirrorValue());
                                offsets.Lock = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                MoveFragment(fragment, new Parameter(offsets.LockOffset()), true);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    // This block is skipped when a material group is detected, so in that case
                    // nothing is built from PartDesignation on any point.
                    if (settings.HasPartFragment() && settings.PartDesignation() != null && !string.IsNullOrWhiteSpace(settings.PartDesignation().GetLabel()) && !settings.IsMaterialGroupDetected())
                    {
                        Fragment3D fragment;
                        if (links.Link6 == null)
                        {
                            fragment = new Fragment3D(settings.PartDesignation().GetLabel(), document);
                            links.Link6 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link6);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            // H and h try the alternate connector names first.
                            string connectorType = ResolveAltConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.PartDesignation().GetPath(), settings.PartDesignation().GetTag(), settings.PartDesignation().GetOwner(), settings.PartDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Flip)
                            {
                                // GetDatabaseValueByType also takes the designation's category,
                                // unlike the document distance lookup used for the assembly and
                                // subassembly parts.
                                offsets.FlipValue(FragmentMath.GetDatabaseValueByType(settings.PartDesignation().GetLabel(), settings.PartDesignation().GetTag(), settings.SheetThickness(), settings.PartDesignation().GetCategory()));
                                // H adds j to the running total; K is read here, before the block
                                // below sets it, so h stacks on the size that H stored.
                                offsets.FlipOffset(0.0 - baseLength + offset.Value + offsets.MirrorValue() + offsets.LockValue());
                                offsets.Flip = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                MoveFragment(fragment, new Parameter(offsets.FlipOffset()), true);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasWorkshopPartFragment() && settings.WorkshopPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.WorkshopPartDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link7 == null)
                        {
                            fragment = new Fragment3D(settings.WorkshopPartDesignation().GetLabel(), document);
                            links.Link7 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link7);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveAltConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.WorkshopPartDesignation().GetPath(), settings.WorkshopPartDesignation().GetTag(), settings.WorkshopPartDesignation().GetOwner(), settings.WorkshopPartDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Rounded)
                            {
                                offsets.RoundedValue(FragmentMath.GetDatabaseValueByType(settings.WorkshopPartDesignation().GetLabel(), settings.WorkshopPartDesignation().GetTag(), settings.SheetThickness(), settings.WorkshopPartDesignation().GetCategory()));
                                // Continuing the worked numbers, LockValue 6 places the previous
                                // part at 42, and a FlipValue of 4 places this part at 46.
                                offsets.RoundedOffset(0.0 - baseLength + offset.Value + offsets.MirrorValue() + offsets.LockValue() + offsets.FlipValue());
                                offsets.Rounded = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                MoveFragment(fragment, new Parameter(offsets.RoundedOffset()), true);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    // Skipped when no main part was built for this point.
                    if (mainFragment != null && !mainFragment.IsDisposed)
                    {
                        // The range and top-edge sizes are set only after every part on this point
                        // is placed, so that regenerating the main part sees the final stack.
                        ApplyAnchor(mainFragment, settings, style, range, Anchor.TopEdge);
                        // This is the main part's only regenerate with true, and it runs after its
                        // anchor sizes are written.
                        mainFragment.Regenerate(true);
                    }
                }
            }
            return new ReadOnlyCollection<SketchElement>(result);
        }

        private static ReadOnlyCollection<SketchElement> BuildReversedFragments(
          Document document,
          Fragment3D source,
          FragmentSettings settings,
          ModeOption mode,
          Parameter offset,
          double baseValue,
          ItemStyle style,
          RangeSettings range,
          int position)
        {
            List<SketchElement> result = new List<SketchElement>();
            // As in the forward build, file links and measured sizes live only for this call.
            FileLinkSet links = new FileLinkSet();
            DrawingOptions offsets = new DrawingOptions();
            // Same stacking as the forward build, but walked from the other end: the G, g, H and h
            // parts come first at zero, and the e, F and main parts follow past them, turned by
            // 180 degrees.
            List<LCS> lcsList = GetLcsByFragmentType(source, mode);
            if (lcsList != null && lcsList.Count > 0)
            {
                double baseLength = 0.0;
                // The base length rule is the same as in the forward build: position 0, the main
                // part enabled and set, and its category none of SA, SC or Sd.
                if (position == 0 && settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null && (settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.SA && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.SC) && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.Sd)
                    baseLength = FragmentMath.GetBaseLength(style);
                foreach (LCS lcs in lcsList)
                {
                    Fragment3D mainFragment = null;
                    if (settings.HasAssemblyFragment() && settings.AssemblyDesignation() != null && !string.IsNullOrWhiteSpace(settings.AssemblyDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link4 == null)
                        {
                            fragment = new Fragment3D(settings.AssemblyDesignation().GetLabel(), document);
                            links.Link4 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link4);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.AssemblyDesignation().GetPath(), settings.AssemblyDesignation().GetTag(), settings.AssemblyDesignation().GetOwner(), settings.AssemblyDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Mirror)
                            {
                                offsets.MirrorValue(FragmentMath.GetDistanceFromDocument(settings.AssemblyDesignation().GetLabel(), settings.AssemblyDesignation().GetTag(), settings.SheetThickness()));
                                // In reverse the G part starts at zero and is not turned.
                                offsets.MirrorOffset(0.0);
                                offsets.Mirror = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                // In reverse, the assembly part is not turned; the parts at or
                                // behind zero keep their orientation.
                                MoveFragment(fragment, new Parameter(offsets.MirrorOffset()), false);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasSubassemblyFragment() && settings.SubassemblyDesignation() != null && !string.IsNullOrWhiteSpace(settings.SubassemblyDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link5 == null)
                        {
                            fragment = new Fragment3D(settings.SubassemblyDesignation().GetLabel(), document);
                            links.Link5 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link5);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.SubassemblyDesignation().GetPath(), settings.SubassemblyDesignation().GetTag(), settings.SubassemblyDesignation().GetOwner(), settings.SubassemblyDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Lock)
                            {
                                offsets.LockValue(FragmentMath.GetDistanceFromDocument(settings.SubassemblyDesignation().GetLabel(), settings.SubassemblyDesignation().GetTag(), settings.SheetThickness()));
                                // The subassembly sits behind the assembly part, so with
                                // MirrorValue 8 it lands at -8.
                                offsets.LockOffset(0.0 - offsets.MirrorValue());
                                offsets.Lock = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                MoveFragment(fragment, new Parameter(offsets.LockOffset()), false);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasPartFragment() && settings.PartDesignation() != null && !string.IsNullOrWhiteSpace(settings.PartDesignation().GetLabel()) && !settings.IsMaterialGroupDetected())
                    {
                        Fragment3D fragment;
                        if (links.Link6 == null)
                        {
                            fragment = new Fragment3D(settings.PartDesignation().GetLabel(), document);
                            links.Link6 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link6);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveAltConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.PartDesignation().GetPath(), settings.PartDesignation().GetTag(), settings.PartDesignation().GetOwner(), settings.PartDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Flip)
                            {
                                offsets.FlipValue(FragmentMath.GetDatabaseValueByType(settings.PartDesignation().GetLabel(), settings.PartDesignation().GetTag(), settings.SheetThickness(), settings.PartDesignation().GetCategory()));
                                // With MirrorValue 8 and LockValue 6, the part sits at -14.
                                offsets.FlipOffset(0.0 - offsets.MirrorValue() - offsets.LockValue());
                                offsets.Flip = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                MoveFragment(fragment, new Parameter(offsets.FlipOffset()), false);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasWorkshopPartFragment() && settings.WorkshopPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.WorkshopPartDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link7 == null)
                        {
                            fragment = new Fragment3D(settings.WorkshopPartDesignation().GetLabel(), document);
                            links.Link7 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link7);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveAltConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.WorkshopPartDesignation().GetPath(), settings.WorkshopPartDesignation().GetTag(), settings.WorkshopPartDesignation().GetOwner(), settings.WorkshopPartDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Rounded)
                            {
                                offsets.RoundedValue(FragmentMath.GetDatabaseValueByType(settings.WorkshopPartDesignation().GetLabel(), settings.WorkshopPartDesignation().GetTag(), settings.SheetThickness(), settings.WorkshopPartDesignation().GetCategory()));
                                // Adding a FlipValue of 4 to the previous numbers puts the
                                // workshop part at -18.
                                offsets.RoundedOffset(0.0 - offsets.MirrorValue() - offsets.LockValue() - offsets.FlipValue());
                                offsets.Rounded = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                MoveFragment(fragment, new Parameter(offsets.RoundedOffset()), false);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasStructuralElementPartFragment() && settings.StructuralElementPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.StructuralElementPartDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link2 == null)
                        {
                            fragment = new Fragment3D(settings.StructuralElementPartDesignation().GetLabel(), document);
                            links.Link2 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link2);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.StructuralElementPartDesignation().GetPath(), settings.StructuralElementPartDesignation().GetTag(), settings.StructuralElementPartDesignation().GetOwner(), settings.StructuralElementPartDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.AutoScale)
                            {
                                offsets.AutoScaleValue(FragmentMath.GetDistanceFromDocument(settings.StructuralElementPartDesignation().GetLabel(), settings.StructuralElementPartDesignation().GetTag(), settings.SheetThickness()));
                                // The e part moves to the far side in reverse, at the offset less
                                // the base length, turned by 180 degrees.
                                offsets.AutoScaleOffset(0.0 - baseLength + offset.Value);
                                offsets.AutoScale = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                // From here on, the parts are turned by 180 degrees, as the
                                // assembly side is in the forward build.
                                MoveFragment(fragment, new Parameter(offsets.AutoScaleOffset()), true);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasComponentFragment() && settings.ComponentDesignation() != null && !string.IsNullOrWhiteSpace(settings.ComponentDesignation().GetLabel()))
                    {
                        Fragment3D fragment;
                        if (links.Link3 == null)
                        {
                            fragment = new Fragment3D(settings.ComponentDesignation().GetLabel(), document);
                            links.Link3 = fragment.FileLink;
                        }
                        else
                            fragment = new Fragment3D(links.Link3);
                        if (fragment != null)
                        {
                            fragment.Regenerate(false);
                            string connectorType = ResolveConnectorName(fragment);
                            fragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(fragment, new Parameter(baseValue), offset, settings.ComponentDesignation().GetPath(), settings.ComponentDesignation().GetTag(), settings.ComponentDesignation().GetOwner(), settings.ComponentDesignation().GetSource());
                            fragment.Regenerate(false);
                            if (!offsets.Highlight)
                            {
                                offsets.HighlightValue(FragmentMath.GetDistanceFromDocument(settings.ComponentDesignation().GetLabel(), settings.ComponentDesignation().GetTag(), settings.SheetThickness()));
                                // With offset 40, base length 12 and AutoScaleValue 5, the
                                // component lands at 33.
                                offsets.HighlightOffset(0.0 - baseLength + offset.Value + offsets.AutoScaleValue());
                                offsets.Highlight = true;
                            }
                            if (!fragment.IsDisposed)
                            {
                                MoveFragment(fragment, new Parameter(offsets.HighlightOffset()), true);
                                fragment.IncludeInNewBom = ChildBomMode;
                                fragment.Regenerate(true);
                                result.Add(new FragmentItem(fragment));
                            }
                        }
                    }
                    if (settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.BuildingElementPartDesignation().GetLabel()))
                    {
                        if (links.Link1 == null)
                        {
                            mainFragment = new Fragment3D(settings.BuildingElementPartDesignation().GetLabel(), document);
                            links.Link1 = mainFragment.FileLink;
                        }
                        else
                            mainFragment = new Fragment3D(links.Link1);
                        if (mainFragment != null)
                        {
                            mainFragment.Regenerate(false);
                            string connectorType = ResolveConnectorAlias(mainFragment);
                            mainFragment.FixByFragmentLCSToConnector(connectorType, lcs);
                            ApplyFragmentValue(mainFragment, new Parameter(baseValue), offset, settings.BuildingElementPartDesignation().GetPath(), settings.BuildingElementPartDesignation().GetTag(), settings.BuildingElementPartDesignation().GetOwner(), settings.BuildingElementPartDesignation().GetSource());
                            mainFragment.Regenerate(false);
                            if (!offsets.SnapToGrid)
                            {
                                offsets.SnapToGridValue(FragmentMath.LookupDatabaseValue(settings.BuildingElementPartDesignation().GetLabel(), settings.BuildingElementPartDesignation().GetTag(), settings.SheetThickness()));
                                // In reverse the main part lands past e and F: base + I + i.
                                offsets.SnapToGridOffset(0.0 - baseLength + offset.Value + offsets.AutoScaleValue() + offsets.HighlightValue());
                                offsets.SnapToGrid = true;
                            }
                            if (settings.IsMaterialGroupDetected() && !offsets.Flip)
                            {
                                offsets.FlipValue(FragmentMath.GetDatabaseValueByType(settings.BuildingElementPartDesignation().GetLabel(), settings.BuildingElementPartDesignation().GetTag(), settings.SheetThickness(), settings.BuildingElementPartDesignation().GetCategory()));
                                offsets.Flip = true;
                            }
                            if (!mainFragment.IsDisposed)
                            {
                                // With HighlightValue 3 added, the main part lands at 36 and is
                                // turned like the other parts on this side.
                                MoveFragment(mainFragment, new Parameter(offsets.SnapToGridOffset()), true);
                                mainFragment.IncludeInNewBom = ChildBomMode;
                                // As in the forward build, the regenerate with true waits for the
                                // anchor step below.
                                mainFragment.Regenerate(false);
                                result.Add(new FragmentItem(mainFragment));
                            }
                        }
                    }
                    if (mainFragment != null && !mainFragment.IsDisposed)
                    {
                        ApplyAnchor(mainFragment, settings, style, range, Anchor.TopEdge);
                        mainFragment.Regenerate(true);
                    }
                }
            }
            return new ReadOnlyCollection<SketchElement>(result);
        }

        /// <summary>
        /// Only TopEdge does anything; any other anchor is ignored.
        /// </summary>
        private static void ApplyAnchor(
          Fragment3D fragment,
          FragmentSettings settings,
          ItemStyle style,
          RangeSettings range,
          Anchor anchor)
        {
            // The switch has only the TopEdge case, so any other anchor falls through without
            // writing anything.
            switch (anchor)
            {
                case Anchor.TopEdge:
                    ApplyTopFragmentParameters(fragment, settings, style, range);
                    break;
            }
        }

        private static void ApplyTopFragmentParameters(
          Fragment3D fragment,
          FragmentSettings settings,
          ItemStyle style,
          RangeSettings range)
        {
            // Does nothing unless the main part is enabled and set.
            if (fragment == null || settings == null || !settings.HasBuildingElementPartFragment() || settings.BuildingElementPartDesignation() == null)
                return;
            // Group SS writes ProfileUnit as text and then sizes from the last specification
            // entry; groups Sq and Ss get range sizes instead; every other group gets nothing.
            if (settings.BuildingElementPartDesignation().GetKind() == ConnectorGroup.SS)
            {
                SetText(fragment, ResourceStrings.afi(), settings.ProfileUnit());
                if (settings.BuildingElementPartDesignation().GetCategory() == ConnectorType.SO)
                {
                    // Picks the entry numbered i, counting from 1; i must be at least 1 and no
                    // more than the count of f.
                    SetParameter(fragment, ResourceStrings.NM(), settings.SpecificationEntries()[settings.SpecificationEntryCount() - 1].Pressure);
                    SetParameter(fragment, ResourceStrings.afJ(), settings.SpecificationEntries()[settings.SpecificationEntryCount() - 1].Margin2);
                }
                else
                {
                    // In group SS, types other than SO and Sn get no extra sizes.
                    if (settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.Sn)
                        return;
                    // Sn reads Weight where SO reads Pressure, under the same NM name, so the two
                    // types differ only in that one value; both read Margin2 from the same entry.
                    SetParameter(fragment, ResourceStrings.NM(), settings.SpecificationEntries()[settings.SpecificationEntryCount() - 1].Weight);
                    SetParameter(fragment, ResourceStrings.afJ(), settings.SpecificationEntries()[settings.SpecificationEntryCount() - 1].Margin2);
                }
            }
            else
            {
                // Range sizes apply only to groups Sq and Ss.
                if (settings.BuildingElementPartDesignation().GetKind() != ConnectorGroup.Sq && settings.BuildingElementPartDesignation().GetKind() != ConnectorGroup.Ss)
                    return;
                // MaxValue goes under the designation's GetOwner() name and StepValue under afh,
                // which is the same name ApplyFragmentParameters uses for its offset parameter.
                ApplyRangeParameters(fragment, new Parameter(range.MaxValue), new Parameter(range.StepValue), settings.BuildingElementPartDesignation().GetOwner(), ResourceStrings.afh());
            }
        }

        /// <summary>
        /// Checks names in a fixed order and falls back to a default name when neither is found on
        /// the part.
        /// </summary>
        public static string ResolveConnectorName(Fragment3D fragment)
        {
            // afj wins over afK when a part has both names.
            if (VectorMath.FindLcs(fragment, ResourceStrings.afj()) != null)
                return ResourceStrings.afj();
            if (VectorMath.FindLcs(fragment, ResourceStrings.afK()) != null)
                return ResourceStrings.afK();
            // The fallback name is returned without checking that the part has an LCS by that
            // name.
            return ResourceStrings.CachedText004();
        }

        public static string ResolveAltConnectorName(Fragment3D fragment)
        {
            // The alternate order checks aAv and afk first, and then afK before afj, which is the
            // reverse of the order in ResolveConnectorName.
            if (VectorMath.FindLcs(fragment, ResourceStrings.aAv()) != null)
                return ResourceStrings.aAv();
            if (VectorMath.FindLcs(fragment, ResourceStrings.afk()) != null)
                return ResourceStrings.afk();
            if (VectorMath.FindLcs(fragment, ResourceStrings.afK()) != null)
                return ResourceStrings.afK();
            if (VectorMath.FindLcs(fragment, ResourceStrings.afj()) != null)
                return ResourceStrings.afj();
            return ResourceStrings.CachedText004();
        }

        /// <summary>
        /// This gives the same result as ResolveConnectorName in every case.
        /// </summary>
        public static string ResolveConnectorAlias(Fragment3D fragment)
        {
            return ResolveConnectorName(fragment);
        }

        /// <summary>
        /// Names that start with the marker prefix always take text. Any other name takes a number
        /// when the value parses, and text when it does not. A blank value is skipped, except under
        /// a prefixed name.
        /// </summary>
        private static void ApplyFragmentValue(
          Fragment3D fragment,
          Parameter length,
          Parameter offset,
          string value,
          string unit,
          string kind,
          string name)
        {
            if (fragment == null)
                return;
            // name must not be null, or StartsWith throws.
            if (!name.StartsWith(ResourceStrings.aBp()))
            {
                double result = 0.0;
                // In a culture that uses a point as decimal separator, 12.5 becomes the number
                // 12.5 and abc is tried as text; an empty or whitespace value writes nothing.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // TryParse uses the current culture, so the decimal separator follows the
                    // system settings.
                    if (double.TryParse(value, out result))
                    {
                        // A parsed number goes through the double overload, so it lands only on a
                        // real variable; the return keeps the text write below from also running.
                        SetParameter(fragment, name, result);
                        return;
                    }
                    // Text is tried only when parsing fails, and SetText drops it again if the
                    // variable holds a number, so such a value is not written anywhere.
                    SetText(fragment, name, value);
                }
            }
            else
                SetText(fragment, name, value);
        }

        private static void ApplyRangeParameters(
          Fragment3D fragment,
          Parameter maxValue,
          Parameter stepValue,
          string maxName,
          string stepName)
        {
            if (fragment == null)
                return;
            // The step is set before the maximum.
            SetParameter(fragment, stepName, stepValue);
            // Each write goes through SetParameter, so a missing name or a non-real variable is
            // skipped without stopping the other write.
            SetParameter(fragment, maxName, maxValue);
        }

        /// <summary>
        /// The two Full modes share one set of connector points; an unknown mode gives null, which
        /// callers treat as no points.
        /// </summary>
        public static List<LCS> GetLcsByFragmentType(Fragment3D fragment, ModeOption mode)
        {
            // mode must not be null, since GetMode is called on it before any check. Each known
            // kind reads the LCS list from a single name on the fragment.
            switch (mode.GetMode())
            {
                case ModeOption.ModeKind.Basic:
                    return VectorMath.FindLcsList(fragment, ResourceStrings.afL());
                case ModeOption.ModeKind.Extended:
                    return VectorMath.FindLcsList(fragment, ResourceStrings.afl());
                case ModeOption.ModeKind.ExtendedAlt:
                    return VectorMath.FindLcsList(fragment, ResourceStrings.afM());
                // Full and FullAlt fall through to the same name and so return the same points.
                case ModeOption.ModeKind.Full:
                case ModeOption.ModeKind.FullAlt:
                    return VectorMath.FindLcsList(fragment, ResourceStrings.afm());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds a new base transformation group on every call, so each call moves the part once
        /// more along X.
        /// </summary>
        private static void MoveFragment(
          Fragment3D fragment,
          Parameter distance,
          bool rotate)
        {
            // The part is regenerated both before the group is added and after, so the group is
            // added to a regenerated part and its effect is computed at once.
            fragment.Regenerate(false);
            TransformationGroup baseTransfGroup = fragment.Transformations.AddBaseTransfGroup();
            ((Object3D)fragment).Transformations.SourceCSType = DestinationCsType;
            // The move is along X by distance.Value, measured in the coordinate system type set on
            // the line above.
            baseTransfGroup.AddMoveTransf(TransformationCoordinate.X, distance);
            // The turn is 180 degrees about Z and is added after the move, in the same group.
            if (rotate)
                baseTransfGroup.AddRotateTransf(TransformationCoordinate.Z, new Parameter(180));
            fragment.Regenerate(false);
        }

        /// <summary>
        /// Returns an item only for a Dark match, which is a part the active source recognises; point
        /// is not used.
        /// </summary>
        public static IModelItem FindOperationResult(Operation operation, BasePoint3D point = null)
        {
            IModelItem item = null;
            Operation found = null;
            // Only a Dark match converts; White and Red matches return null here, even though
            // TryFindFragment found them.
            if (TryFindFragment(operation, out found) == FragmentMatchResult.Dark)
                item = ActiveSource.ConvertOperationResult(operation);
            return item;
        }

        /// <summary>
        /// Checks in order: the active source, then the marker attribute, then the marker
        /// parameter; the first check that matches wins.
        /// </summary>
        public static FragmentMatchResult TryFindFragment(Operation operation, out Operation fragment)
        {
            // A null operation returns None with fragment null, and ActiveSource is not called.
            if (operation == null)
            {
                fragment = null;
                return FragmentMatchResult.None;
            }
            Operation found = operation;
            FragmentMatchResult match = FragmentMatchResult.None;
            // ActiveSource is asked first, and its answer takes priority over both marker checks.
            if (ActiveSource.CanConvert(operation))
            {
                match = FragmentMatchResult.Dark;
                found = operation;
            }
            // None must be the default value of the enum, or this fallback would never run.
            if (match == default(FragmentMatchResult))
            {
                // The attribute check runs for any operation type, but the parameter check below
                // runs only for Fragment3D.
                Attributes attributes = operation.GetAttributes();
                // ActiveMarker must be set here, or ToString throws.
                if (attributes != null && attributes.GetTextAttribute(ResourceStrings.afP()) == ActiveMarker.ToString())
                {
                    match = FragmentMatchResult.White;
                    // The as-cast leaves fragment null when a White match is found on an operation
                    // that is not a Fragment3D, while White is still returned.
                    found = operation as Fragment3D;
                }
            }
            if (match == default(FragmentMatchResult) && operation is Fragment3D)
            {
                // This lookup passes false as its first flag, unlike the true passed by the
                // setters above.
                global::A.ParameterValue value = AttributeFinder.GetFragmentVariableValue(operation as Fragment3D, ResourceStrings.zs(), false, false, true);
                // The variable must be text and equal the marker exactly; string == compares
                // ordinally and is case-sensitive.
                if (value != null && value.IsText() && value.GetText() == ActiveMarker.ToString())
                {
                    match = FragmentMatchResult.Red;
                    found = operation as Fragment3D;
                }
            }
            // With no match, fragment is the operation itself, not null.
            fragment = found;
            // match stays None when no check passes, and the caller sees that value.
            return match;
        }
    }
}
