/*
 * Builds the pattern and dimension parameter set that drives a fragment, both from its stored
 * attributes and from a document's variables or an ElementSettings object, turns that set into
 * caption text, and writes values back into fragment and document variables. The three create
 * paths share the private Parse helpers, which turn stored key texts into enums, and the write
 * path emits those same key texts, so each reader and its writer must stay in step. The text
 * builders and ExtractDimensionValues pick the characteristic length by Mode in the same way.
 * CreateTextCollection stacks text groups by running offsets from database lookups, and the
 * geometry helpers add move and rotate transforms to a fragment or LCS, regenerating them and
 * measuring along an axis through intersected faces.
 */
using Paths;
using System;
using System.Collections.Generic;
using System.Linq;
using a;
using App.Config;
using App.Dialogs;
using App.Model.Processing;
using App.Ranges;
using Geometry;
using Dialogs;
using Dimensioning;
using Fragments;
using Localization;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using FragmentParameterSet = Fragments.ParameterSet;
using InnerParameterSet = Dimensioning.ParameterSet;
using LayoutAlignment = Dimensioning.Alignment;
using ShapeKind = Dialogs.ShapeKind;
using GeometryExtensions = App.Model.Processing.GeometryExtensions;

namespace App.Placement
{
	// Inside namespace App, Geometry would name App.Geometry; the alias here names the host's geometry.
	using Geometry = global::TFlex.Model.Model3D.Geometry;
	/// <summary>
	/// Holds no instance state; every method works only on its arguments and on the static key
	/// fields below, so calls can come in any order.
	/// </summary>
	public static class DimensionBuilder
	{
		public enum ToggleState
		{
			Off = 0,
			On = 1
		}

		/// <summary>
		/// Unlike the keys further down, the three mode keys are not readonly, so any code can
		/// reassign them after the static initializer sets them from the resource strings.
		/// </summary>
		public static string SecondaryModeKey = ResourceStrings.ait();

		public static string TertiaryModeKey = ResourceStrings.aiU();

		public static string QuaternaryModeKey = ResourceStrings.aiu();

		public static readonly string SeventhOffsetKey = ResourceStrings.aiV();

		public static readonly string FirstSpanKey = ResourceStrings.aiv();

		public static readonly string SecondSpanKey = ResourceStrings.aiW();

		public static readonly string ThirdSpanKey = ResourceStrings.aiw();

		public static readonly string FourthSpanKey = ResourceStrings.aiX();

		public static readonly string FifthSpanKey = ResourceStrings.aix();

		/// <summary>
		/// Both CreateFragmentLayoutExtended and CreateDocumentLayout read this key straight from
		/// the attribute table as an integer and cast the result to ErrorLevel for the Alignment
		/// field.
		/// </summary>
		public static readonly string IntAttributeKey = ResourceStrings.aiY();

		public static readonly string SixthSpanKey = ResourceStrings.aiy();

		public static readonly string FlagValueKey = ResourceStrings.aiZ();

		/// <summary>
		/// Reads the compact form of the stored settings from a fragment: lengths, a hole count and
		/// two pattern values. From these it derives the pattern kind, grid, side mode, arrow shape
		/// and justification. Fields that this form does not store get fixed values near the end.
		/// Spacing and the minimum and maximum values are stored negated.
		/// </summary>
		public static FragmentParameterSet CreateFragmentLayout(Fragment3D fragment)
		{
			// Starts from the constructor defaults of the parameter set, so any field or section
			// value not assigned below keeps whatever the constructor gave it.
			FragmentParameterSet parameters = new FragmentParameterSet();
			parameters.Label = AttributeChecker.GetTextValue(fragment, ResourceStrings.zv());
			parameters.Mode = ParseAlignment(AttributeChecker.GetTextValue(fragment, ResourceStrings.ahL()));
			parameters.LengthOne = AttributeChecker.GetVariableValue(fragment, ResourceStrings.Mt(), false, Array.Empty<string>());
			parameters.LengthFive = AttributeChecker.GetVariableValue(fragment, ResourceStrings.jb(), false, Array.Empty<string>());
			parameters.LengthTwo = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIl(), false, Array.Empty<string>());
			parameters.LengthThree = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIM(), false, Array.Empty<string>());
			parameters.LengthFour = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIm(), false, Array.Empty<string>());
			parameters.Spacing = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aFu(), false, Array.Empty<string>());
			parameters.Section.SetKind(PatternKind.Linear);
			parameters.Section.SetMode(MarkerStyle.FromPlaneReverse);
			// The stored count is a double, and the cast truncates it toward zero: 8.0 gives 8 and
			// 7.9 gives 7. Only the exact integers tested below change the kind or the grid.
			int num = (int)AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIo(), false, Array.Empty<string>());
			// Alignment Circle always gives a circular pattern whose layers equal the count. The two
			// checks after it can replace the kind only for their own alignments.
			if (parameters.Mode == Alignment.Circle)
			{
				// Example: Mode Circle with a stored count of 6 gives a circular kind with 6
				// layers. The grid step below is then skipped because the kind is Circular.
				parameters.Section.SetKind(PatternKind.Circular);
				parameters.Section.SetLayers(num);
			}
			// Rectangle with 8 holes switches to LinearAround. Since that kind is not Circular,
			// the grid step below then sets 3 columns by 3 rows.
			if (parameters.Mode == Alignment.Rectangle && num == 8)
			{
				parameters.Section.SetKind(PatternKind.LinearAround);
			}
			// Trapezoid with 3 holes switches to DisplacedThreeHoles. The grid step then gives it
			// 2 columns by 2 rows, the same grid as a count of 4.
			if (parameters.Mode == Alignment.Trapezoid && num == 3)
			{
				parameters.Section.SetKind(PatternKind.DisplacedThreeHoles);
			}
			// Circular patterns keep the grid set by the section defaults. For other kinds the
			// count maps to a fixed grid: 8 gives 3x3, 6 gives 3x2, 4 gives 2x2, 2 gives 2x1, 3
			// gives 2x2. Any other count leaves the grid unchanged.
			if (parameters.Section.GetKind() != PatternKind.Circular)
			{
				// This test stands apart from the else-if chain that follows. Because 8 matches
				// none of the later counts, the result is the same as if it were part of the
				// chain.
				if (num == 8)
				{
					parameters.Section.SetColumns(3.0);
					parameters.Section.SetRows(3.0);
				}
				if (num == 6)
				{
					parameters.Section.SetColumns(3.0);
					parameters.Section.SetRows(2.0);
				}
				else if (num == 4)
				{
					parameters.Section.SetColumns(2.0);
					parameters.Section.SetRows(2.0);
				}
				else if (num == 2)
				{
					parameters.Section.SetColumns(2.0);
					parameters.Section.SetRows(1.0);
				}
				else if (num == 3)
				{
					parameters.Section.SetColumns(2.0);
					parameters.Section.SetRows(2.0);
				}
			}
			// The two values read here are copied into every primary entry and every secondary
			// entry, so each list holds a single repeated value. The alignments below are then
			// fixed rather than computed with AllEqual as in the extended reader.
			double num2 = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIN(), false, Array.Empty<string>());
			double num3 = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIn(), false, Array.Empty<string>());
			// Assigning Value through the loop variable compiles only because Parameter is a
			// reference type, so the change lands on the objects the section holds.
			foreach (Parameter item in parameters.Section.GetPrimaryValues())
			{
				item.Value = num2;
			}
			foreach (Parameter item2 in parameters.Section.GetSecondaryValues())
			{
				item2.Value = num3;
			}
			parameters.Section.SetAlignment(LayoutAlignment.aKj);
			parameters.Section.SetSecondAlignment(LayoutAlignment.aKj);
			// Pitch and Gap come from separate keys. Thickness is read next and then checked for
			// zero.
			parameters.Section.GetInnerSettings().SetPitch(AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIO(), false, Array.Empty<string>()));
			parameters.Gap = AttributeChecker.GetVariableValue(fragment, ResourceStrings.afI(), false, Array.Empty<string>());
			parameters.Section.GetInnerSettings().SetThickness(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afA(), false, Array.Empty<string>()));
			// A thickness of exactly 0 is replaced with 20, while negative values are kept as
			// read. CreateFromSource instead leaves the default in place when its value is not
			// positive.
			if (parameters.Section.GetInnerSettings().GetThickness().Value == 0.0)
			{
				parameters.Section.GetInnerSettings().SetThickness(20.0);
			}
			// OffsetY is set before OffsetX here; the two setters are independent, so the order
			// has no effect.
			parameters.Section.SetOffsetY(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afF(), false, Array.Empty<string>()));
			parameters.Section.SetOffsetX(AttributeChecker.GetVariableValue(fragment, ResourceStrings.aff(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetClearance(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afG(), false, Array.Empty<string>()));
			// A clearance of exactly 0 also becomes 20, in the same way as the thickness above.
			if (parameters.Section.GetInnerSettings().GetClearance().Value == 0.0)
			{
				parameters.Section.GetInnerSettings().SetClearance(20.0);
			}
			// The side mode is stored as a number. It is truncated to int and cast to SideKind
			// without a range check, so any integer becomes a SideKind value.
			parameters.Section.GetInnerSettings().SetMode((SideKind)(int)AttributeChecker.GetVariableValue(fragment, ResourceStrings.ahU(), false, Array.Empty<string>()));
			// A side mode of 0 clears the pattern kind to None. This runs after the kind was
			// chosen, so it overrides Circular, LinearAround and DisplacedThreeHoles alike; grid
			// values set earlier stay as they were.
			if ((int)parameters.Section.GetInnerSettings().GetMode() == 0)
			{
				parameters.Section.SetKind(PatternKind.None);
			}
			// An unmatched or empty arrow text maps to Line in ParseArrowPlacement, so the first
			// case is also the default. Only Cross and Square set a bias, 0 and 90.
			switch (ParseArrowPlacement(AttributeChecker.GetTextValue(fragment, ResourceStrings.aIP())))
			{
			case ArrowPlacement.Line:
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.ToBase);
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToBase);
				break;
			case ArrowPlacement.Circle:
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToPlaneForward);
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.ToPlaneForward);
				break;
			case ArrowPlacement.Cross:
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.ToPlaneForward);
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToPlaneReverse);
				parameters.Section.GetInnerSettings().SetBias(0.0);
				break;
			case ArrowPlacement.Square:
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.ToPlaneForward);
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToPlaneReverse);
				parameters.Section.GetInnerSettings().SetBias(90.0);
				break;
			case ArrowPlacement.Dots:
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.BySlots);
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToPlaneForward);
				break;
			}
			// The three extents come from their own keys and do not depend on Mode or the count.
			parameters.ExtentTwo = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIp(), false, Array.Empty<string>());
			parameters.ExtentOne = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIQ(), false, Array.Empty<string>());
			parameters.ExtentThree = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIq(), false, Array.Empty<string>());
			// The afr integer is the count that ParseJustification takes: 1 parses the text, 0
			// gives None, and any other value gives Unknown. The same key is read again just
			// below.
			parameters.Justify = ParseJustification(AttributeChecker.GetTextValue(fragment, ResourceStrings.aIR()), AttributeChecker.GetInteger(fragment, ResourceStrings.afr(), false));
			// A level of zero forces justification None. ParseJustification already returns None for
			// a zero count.
			if (AttributeChecker.GetInteger(fragment, ResourceStrings.afr(), false) == 0)
			{
				parameters.Justify = Justification.None;
			}
			// The compact form has no storage for these fields, so they always get fixed values:
			// the third axis off, thickness, clearance and reserve 0, ExtentFour 30 and placement
			// aJg. CreateFromSource uses the same constants.
			parameters.ThirdAxis = AxisMode.Disabled;
			parameters.Thickness = 0.0;
			parameters.ExtentFour = 30.0;
			parameters.Clearance = 0.0;
			parameters.Reserve = 0.0;
			parameters.Placement = Layout.aJg;
			// Spacing and the minimum and maximum values are stored with the opposite sign. For
			// example, a stored 5 becomes -5 in the set. The extended and document readers take
			// the same keys without negating them.
			parameters.Section.SetSpacingX(0.0 - AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIt(), false, Array.Empty<string>()));
			parameters.Section.SetSpacingY(0.0 - AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIU(), false, Array.Empty<string>()));
			parameters.MinimumValue = 0.0 - AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIu(), false, Array.Empty<string>());
			parameters.MaximumValue = 0.0 - AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIV(), false, Array.Empty<string>());
			// Axis, SecondAxis, Margin, Offset, Classification, Alignment, Edge and Depth are
			// never assigned in this method, so they keep the constructor defaults.
			return parameters;
		}

		/// <summary>
		/// Reads the full form of the stored settings. Each field has its own key, and the section
		/// gets seven primary and seven secondary values by index. The grid, pattern kind and flags
		/// are read explicitly rather than derived from a hole count. CreateDocumentLayout is the
		/// same mapping with document variables as the source.
		/// </summary>
		public static FragmentParameterSet CreateFragmentLayoutExtended(Fragment3D fragment)
		{
			FragmentParameterSet parameters = new FragmentParameterSet();
			parameters.Mode = ParseAlignment(AttributeChecker.GetTextValue(fragment, ResourceStrings.ahL()));
			parameters.LengthOne = AttributeChecker.GetVariableValue(fragment, ResourceStrings.Mt(), false, Array.Empty<string>());
			parameters.LengthTwo = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIl(), false, Array.Empty<string>());
			parameters.LengthThree = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIM(), false, Array.Empty<string>());
			parameters.LengthFour = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIm(), false, Array.Empty<string>());
			parameters.LengthFive = AttributeChecker.GetVariableValue(fragment, ResourceStrings.jb(), false, Array.Empty<string>());
			parameters.Spacing = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aFu(), false, Array.Empty<string>());
			parameters.Axis = ParseAxisMode(AttributeChecker.GetTextValue(fragment, ResourceStrings.aIx()));
			parameters.Margin = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIY(), false, Array.Empty<string>());
			parameters.Label = AttributeChecker.GetTextValue(fragment, ResourceStrings.zv());
			parameters.Classification = ParseCategory(AttributeChecker.GetTextValue(fragment, ResourceStrings.aIy()));
			parameters.Gap = AttributeChecker.GetVariableValue(fragment, ResourceStrings.afI(), false, Array.Empty<string>());
			parameters.SecondAxis = ParseAxisMode(AttributeChecker.GetTextValue(fragment, ResourceStrings.aIZ()));
			parameters.Offset = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIz(), false, Array.Empty<string>());
			// Columns, rows and layers are read before the kind because ParsePatternKind needs
			// columns and rows to tell the two displaced kinds apart.
			double num = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aFT(), false, Array.Empty<string>());
			double num2 = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aFt(), false, Array.Empty<string>());
			double num3 = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aFU(), false, Array.Empty<string>());
			// Example: the afW key text with 1 column and 2 rows gives DisplacedTwoHoles; with 2
			// and 2 it gives DisplacedThreeHoles; any other grid gives Undefined.
			parameters.Section.SetKind(ParsePatternKind(AttributeChecker.GetTextValue(fragment, ResourceStrings.aFs()), num, num2));
			// The aia integer is the flag that ParseMarkerStyle uses to choose between the two
			// variants of the parsed style.
			parameters.Section.SetMode(ParseMarkerStyle(AttributeChecker.GetTextValue(fragment, ResourceStrings.aiA()), AttributeChecker.GetInteger(fragment, ResourceStrings.aia(), false)));
			// Indexes 0 to 6 require the section to hold at least seven primary entries and seven
			// secondary entries. Each double read is converted to the list's element type when it
			// is assigned.
			parameters.Section.GetPrimaryValues()[0] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiB(), false, Array.Empty<string>());
			parameters.Section.GetPrimaryValues()[1] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aib(), false, Array.Empty<string>());
			parameters.Section.GetPrimaryValues()[2] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiC(), false, Array.Empty<string>());
			parameters.Section.GetPrimaryValues()[3] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aic(), false, Array.Empty<string>());
			parameters.Section.GetPrimaryValues()[4] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiD(), false, Array.Empty<string>());
			parameters.Section.GetPrimaryValues()[5] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aid(), false, Array.Empty<string>());
			parameters.Section.GetPrimaryValues()[6] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiE(), false, Array.Empty<string>());
			parameters.Section.GetSecondaryValues()[0] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aie(), false, Array.Empty<string>());
			parameters.Section.GetSecondaryValues()[1] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiF(), false, Array.Empty<string>());
			parameters.Section.GetSecondaryValues()[2] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aif(), false, Array.Empty<string>());
			parameters.Section.GetSecondaryValues()[3] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiG(), false, Array.Empty<string>());
			parameters.Section.GetSecondaryValues()[4] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aig(), false, Array.Empty<string>());
			parameters.Section.GetSecondaryValues()[5] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiH(), false, Array.Empty<string>());
			parameters.Section.GetSecondaryValues()[6] = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aih(), false, Array.Empty<string>());
			// The leader category is parsed from the same key texts that WriteAnchorData writes
			// for each ItemFormat. ComputeSourceValue later switches on this category.
			parameters.Section.GetInnerSettings().SetCategory(ParseLeaderKey(AttributeChecker.GetTextValue(fragment, ResourceStrings.afb())));
			parameters.Section.GetInnerSettings().SetLength(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afc(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetOffset(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afD(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetAngle(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afd(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetDepth(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afE(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetRadius(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afB(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetThickness(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afA(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetPitch(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afa(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetBias(AttributeChecker.GetVariableValue(fragment, ResourceStrings.aFZ(), false, Array.Empty<string>()));
			parameters.Section.GetInnerSettings().SetClearance(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afG(), false, Array.Empty<string>()));
			// A stored integer of 1 gives ShapeKind value 3, and anything else gives value 1.
			// WriteMeasurementData writes 0 or 1 to this same key, depending on the shape.
			parameters.Section.GetInnerSettings().SetShape((ShapeKind)((AttributeChecker.GetInteger(fragment, ResourceStrings.aFz(), false) == 1) ? 3 : 1));
			// A flag of exactly 1 gives side mode Forward. Any other value gives Neutral and also
			// clears the pattern kind to None, overriding the kind parsed above.
			if (AttributeChecker.GetInteger(fragment, ResourceStrings.aiI(), false) == 1)
			{
				parameters.Section.GetInnerSettings().SetMode(SideKind.Forward);
			}
			else
			{
				parameters.Section.GetInnerSettings().SetMode(SideKind.Neutral);
				parameters.Section.SetKind(PatternKind.None);
			}
			// The side flag maps 1 to ShapeKind value 2 and everything else to value 1.
			// WriteMeasurementData writes 1 for ToPlaneReverse and 0 for ToPlaneForward.
			parameters.Section.GetInnerSettings().SetSide((ShapeKind)((AttributeChecker.GetInteger(fragment, ResourceStrings.aFy(), false) == 1) ? 2 : 1));
			// The grid values are stored as read, with no truncation or count mapping, unlike the
			// compact reader.
			parameters.Section.SetColumns(num);
			parameters.Section.SetRows(num2);
			parameters.Section.SetLayers(num3);
			// The alignment is 1 when all primary values are equal and 2 otherwise. For example,
			// seven entries of 10 give 1, while one entry of 12 among them gives 2. The secondary
			// list is judged the same way on the next line.
			parameters.Section.SetAlignment((LayoutAlignment)(GeometryExtensions.AllEqual<Parameter>(parameters.Section.GetPrimaryValues()) ? 1 : 2));
			parameters.Section.SetSecondAlignment((LayoutAlignment)(GeometryExtensions.AllEqual<Parameter>(parameters.Section.GetSecondaryValues()) ? 1 : 2));
			// Offsets and spacings are taken with their stored sign here, while the compact reader
			// negates the spacing.
			parameters.Section.SetOffsetX(AttributeChecker.GetVariableValue(fragment, ResourceStrings.aff(), false, Array.Empty<string>()));
			parameters.Section.SetOffsetY(AttributeChecker.GetVariableValue(fragment, ResourceStrings.afF(), false, Array.Empty<string>()));
			parameters.Section.SetSpacingX(AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIt(), false, Array.Empty<string>()));
			parameters.Section.SetSpacingY(AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIU(), false, Array.Empty<string>()));
			// The justification count comes from the aii key, not afr as in the compact reader.
			// There is no extra zero check, because ParseJustification already returns None for a
			// count of 0.
			parameters.Justify = ParseJustification(AttributeChecker.GetTextValue(fragment, ResourceStrings.aIR()), AttributeChecker.GetInteger(fragment, ResourceStrings.aii(), false));
			parameters.ThirdAxis = ParseAxisMode(AttributeChecker.GetTextValue(fragment, ResourceStrings.aiJ()));
			parameters.Thickness = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aij(), false, Array.Empty<string>());
			parameters.MinimumValue = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIu(), false, Array.Empty<string>());
			parameters.MaximumValue = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIV(), false, Array.Empty<string>());
			parameters.ExtentOne = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIQ(), false, Array.Empty<string>());
			parameters.ExtentTwo = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIp(), false, Array.Empty<string>());
			parameters.ExtentThree = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aIq(), false, Array.Empty<string>());
			parameters.ExtentFour = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiK(), false, Array.Empty<string>());
			parameters.Clearance = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aik(), false, Array.Empty<string>());
			parameters.Reserve = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiL(), false, Array.Empty<string>());
			// This value is read from the attribute table directly instead of through
			// AttributeChecker, and it is cast to ErrorLevel without a range check.
			int intAttribute = ((ModelObject)fragment).GetAttributes().GetIntAttribute(IntAttributeKey);
			parameters.Alignment = (ErrorLevel)intAttribute;
			// Placement and Edge are stored integers cast straight to their enums.
			// WriteMeasurementData always writes 1 to the aFS key read for Edge.
			parameters.Placement = (Layout)AttributeChecker.GetInteger(fragment, ResourceStrings.ail(), false);
			parameters.Edge = (Orientation2)AttributeChecker.GetInteger(fragment, ResourceStrings.aFS(), false);
			parameters.Depth = AttributeChecker.GetVariableValue(fragment, ResourceStrings.aiM(), false, Array.Empty<string>());
			return parameters;
		}

		/// <summary>
		/// Reads the same full set of fields as CreateFragmentLayoutExtended, with the same keys
		/// and rules, but from document variables through UnitScale. Fields that hold a Parameter
		/// come from GetParameter, while counts and flags come from GetVariableValue as doubles.
		/// Any change to the key mapping must be made in both readers.
		/// </summary>
		public static FragmentParameterSet CreateDocumentLayout(Document document)
		{
			FragmentParameterSet parameters = new FragmentParameterSet();
			parameters.Mode = ParseAlignment(UnitScale.GetTextValue(document, ResourceStrings.ahL()));
			parameters.LengthOne = UnitScale.GetParameter(document, ResourceStrings.Mt());
			parameters.LengthTwo = UnitScale.GetParameter(document, ResourceStrings.aIl());
			parameters.LengthThree = UnitScale.GetParameter(document, ResourceStrings.aIM());
			parameters.LengthFour = UnitScale.GetParameter(document, ResourceStrings.aIm());
			parameters.LengthFive = UnitScale.GetParameter(document, ResourceStrings.jb());
			parameters.Spacing = UnitScale.GetParameter(document, ResourceStrings.aFu());
			parameters.Axis = ParseAxisMode(UnitScale.GetTextValue(document, ResourceStrings.aIx()));
			parameters.Margin = UnitScale.GetParameter(document, ResourceStrings.aIY());
			parameters.Label = UnitScale.GetTextValue(document, ResourceStrings.zv());
			parameters.Classification = ParseCategory(UnitScale.GetTextValue(document, ResourceStrings.aIy()));
			parameters.Gap = UnitScale.GetParameter(document, ResourceStrings.afI());
			parameters.SecondAxis = ParseAxisMode(UnitScale.GetTextValue(document, ResourceStrings.aIZ()));
			parameters.Offset = UnitScale.GetParameter(document, ResourceStrings.aIz());
			// Columns, rows and layers are read as doubles before the kind because
			// ParsePatternKind compares them with exact values such as 1.0 and 2.0.
			double num = UnitScale.GetVariableValue(document, ResourceStrings.aFT());
			double num2 = UnitScale.GetVariableValue(document, ResourceStrings.aFt());
			double num3 = UnitScale.GetVariableValue(document, ResourceStrings.aFU());
			parameters.Section.SetKind(ParsePatternKind(UnitScale.GetTextValue(document, ResourceStrings.aFs()), num, num2));
			parameters.Section.SetMode(ParseMarkerStyle(UnitScale.GetTextValue(document, ResourceStrings.aiA()), UnitScale.GetInteger(document, ResourceStrings.aia())));
			parameters.Section.GetPrimaryValues()[0] = UnitScale.GetParameter(document, ResourceStrings.aiB());
			parameters.Section.GetPrimaryValues()[1] = UnitScale.GetParameter(document, ResourceStrings.aib());
			parameters.Section.GetPrimaryValues()[2] = UnitScale.GetParameter(document, ResourceStrings.aiC());
			parameters.Section.GetPrimaryValues()[3] = UnitScale.GetParameter(document, ResourceStrings.aic());
			parameters.Section.GetPrimaryValues()[4] = UnitScale.GetParameter(document, ResourceStrings.aiD());
			parameters.Section.GetPrimaryValues()[5] = UnitScale.GetParameter(document, ResourceStrings.aid());
			parameters.Section.GetPrimaryValues()[6] = UnitScale.GetParameter(document, ResourceStrings.aiE());
			parameters.Section.GetSecondaryValues()[0] = UnitScale.GetParameter(document, ResourceStrings.aie());
			parameters.Section.GetSecondaryValues()[1] = UnitScale.GetParameter(document, ResourceStrings.aiF());
			parameters.Section.GetSecondaryValues()[2] = UnitScale.GetParameter(document, ResourceStrings.aif());
			parameters.Section.GetSecondaryValues()[3] = UnitScale.GetParameter(document, ResourceStrings.aiG());
			parameters.Section.GetSecondaryValues()[4] = UnitScale.GetParameter(document, ResourceStrings.aig());
			parameters.Section.GetSecondaryValues()[5] = UnitScale.GetParameter(document, ResourceStrings.aiH());
			parameters.Section.GetSecondaryValues()[6] = UnitScale.GetParameter(document, ResourceStrings.aih());
			parameters.Section.GetInnerSettings().SetCategory(ParseLeaderKey(UnitScale.GetTextValue(document, ResourceStrings.afb())));
			parameters.Section.GetInnerSettings().SetLength(UnitScale.GetParameter(document, ResourceStrings.afc()));
			parameters.Section.GetInnerSettings().SetOffset(UnitScale.GetParameter(document, ResourceStrings.afD()));
			parameters.Section.GetInnerSettings().SetAngle(UnitScale.GetParameter(document, ResourceStrings.afd()));
			parameters.Section.GetInnerSettings().SetDepth(UnitScale.GetParameter(document, ResourceStrings.afE()));
			parameters.Section.GetInnerSettings().SetRadius(UnitScale.GetParameter(document, ResourceStrings.afB()));
			parameters.Section.GetInnerSettings().SetThickness(UnitScale.GetParameter(document, ResourceStrings.afA()));
			parameters.Section.GetInnerSettings().SetPitch(UnitScale.GetParameter(document, ResourceStrings.afa()));
			parameters.Section.GetInnerSettings().SetBias(UnitScale.GetParameter(document, ResourceStrings.aFZ()));
			parameters.Section.GetInnerSettings().SetClearance(UnitScale.GetParameter(document, ResourceStrings.afG()));
			// Here the flags are doubles compared with 1, so only an exact 1.0 selects the first
			// branch. A value such as 0.999 counts as not set.
			parameters.Section.GetInnerSettings().SetShape((ShapeKind)((UnitScale.GetVariableValue(document, ResourceStrings.aFz()) == 1) ? 3 : 1));
			if (UnitScale.GetVariableValue(document, ResourceStrings.aiI()) == 1)
			{
				parameters.Section.GetInnerSettings().SetMode(SideKind.Forward);
			}
			else
			{
				parameters.Section.GetInnerSettings().SetMode(SideKind.Neutral);
				parameters.Section.SetKind(PatternKind.None);
			}
			parameters.Section.GetInnerSettings().SetSide((ShapeKind)((UnitScale.GetVariableValue(document, ResourceStrings.aFy()) == 1) ? 2 : 1));
			parameters.Section.SetColumns(num);
			parameters.Section.SetRows(num2);
			parameters.Section.SetLayers(num3);
			parameters.Section.SetAlignment((LayoutAlignment)(GeometryExtensions.AllEqual<Parameter>(parameters.Section.GetPrimaryValues()) ? 1 : 2));
			parameters.Section.SetSecondAlignment((LayoutAlignment)(GeometryExtensions.AllEqual<Parameter>(parameters.Section.GetSecondaryValues()) ? 1 : 2));
			parameters.Section.SetOffsetX(UnitScale.GetParameter(document, ResourceStrings.aff()));
			parameters.Section.SetOffsetY(UnitScale.GetParameter(document, ResourceStrings.afF()));
			parameters.Section.SetSpacingX(UnitScale.GetParameter(document, ResourceStrings.aIt()));
			parameters.Section.SetSpacingY(UnitScale.GetParameter(document, ResourceStrings.aIU()));
			parameters.Justify = ParseJustification(UnitScale.GetTextValue(document, ResourceStrings.aIR()), UnitScale.GetInteger(document, ResourceStrings.aii()));
			parameters.ThirdAxis = ParseAxisMode(UnitScale.GetTextValue(document, ResourceStrings.aiJ()));
			parameters.Thickness = UnitScale.GetParameter(document, ResourceStrings.aij());
			parameters.MinimumValue = UnitScale.GetParameter(document, ResourceStrings.aIu());
			parameters.MaximumValue = UnitScale.GetParameter(document, ResourceStrings.aIV());
			parameters.ExtentOne = UnitScale.GetParameter(document, ResourceStrings.aIQ());
			parameters.ExtentTwo = UnitScale.GetParameter(document, ResourceStrings.aIp());
			parameters.ExtentThree = UnitScale.GetParameter(document, ResourceStrings.aIq());
			parameters.ExtentFour = UnitScale.GetParameter(document, ResourceStrings.aiK());
			parameters.Clearance = UnitScale.GetParameter(document, ResourceStrings.aik());
			parameters.Reserve = UnitScale.GetParameter(document, ResourceStrings.aiL());
			int intAttribute = document.GetAttributes().GetIntAttribute(IntAttributeKey);
			parameters.Alignment = (ErrorLevel)intAttribute;
			// Casting a double to an enum converts it to the underlying integer type first,
			// dropping the fraction, so 2.7 is read as 2.
			parameters.Placement = (Layout)UnitScale.GetVariableValue(document, ResourceStrings.ail());
			parameters.Edge = (Orientation2)UnitScale.GetVariableValue(document, ResourceStrings.aFS());
			parameters.Depth = UnitScale.GetParameter(document, ResourceStrings.aiM());
			return parameters;
		}

		/// <summary>
		/// Builds the compact form from an ElementSettings object rather than from stored
		/// attributes, and follows the same derivation as CreateFragmentLayout. The differences are
		/// that Classification is forced to Primary, thickness and clearance are set only when
		/// positive, and arrow placement and justification fall back to the localized captions. It
		/// also sets Edge, Depth and Alignment from the source.
		/// </summary>
		public static FragmentParameterSet CreateFromSource(ElementSettings source)
		{
			FragmentParameterSet parameters = new FragmentParameterSet();
			parameters.Label = source.Title;
			parameters.Mode = ParseAlignment(source.Subtitle);
			parameters.LengthOne = source.Width;
			parameters.LengthFive = source.Margin;
			parameters.LengthTwo = source.Height;
			parameters.LengthThree = source.Depth;
			parameters.LengthFour = source.Spacing;
			parameters.Spacing = source.Padding;
			parameters.Section.SetKind(PatternKind.Linear);
			parameters.Section.SetMode(MarkerStyle.FromPlaneReverse);
			// Classification is always Primary on this path, so the text builders use the form
			// that starts with ResourceText189.
			parameters.Classification = Category2.Primary;
			// Columns supplies the hole count that the compact reader takes from a variable. Since
			// it is already an int, no truncation is involved.
			int num = source.Columns;
			if (parameters.Mode == Alignment.Circle)
			{
				parameters.Section.SetKind(PatternKind.Circular);
				parameters.Section.SetLayers(num);
			}
			if (parameters.Mode == Alignment.Rectangle && num == 8)
			{
				parameters.Section.SetKind(PatternKind.LinearAround);
			}
			if (parameters.Mode == Alignment.Trapezoid && num == 3)
			{
				parameters.Section.SetKind(PatternKind.DisplacedThreeHoles);
			}
			if (parameters.Section.GetKind() != PatternKind.Circular)
			{
				// The count-to-grid map is the same as in CreateFragmentLayout. Counts not listed
				// leave the grid as it is.
				switch (num)
				{
				case 8:
					parameters.Section.SetColumns(3.0);
					parameters.Section.SetRows(3.0);
					break;
				case 6:
					parameters.Section.SetColumns(3.0);
					parameters.Section.SetRows(2.0);
					break;
				case 4:
					parameters.Section.SetColumns(2.0);
					parameters.Section.SetRows(2.0);
					break;
				case 3:
					parameters.Section.SetColumns(2.0);
					parameters.Section.SetRows(2.0);
					break;
				case 2:
					parameters.Section.SetColumns(2.0);
					parameters.Section.SetRows(1.0);
					break;
				}
			}
			double num2 = source.Angle;
			double num3 = source.Thickness;
			foreach (Parameter item in parameters.Section.GetPrimaryValues())
			{
				item.Value = num2;
			}
			foreach (Parameter item2 in parameters.Section.GetSecondaryValues())
			{
				item2.Value = num3;
			}
			parameters.Section.SetAlignment(LayoutAlignment.aKj);
			parameters.Section.SetSecondAlignment(LayoutAlignment.aKj);
			parameters.Section.GetInnerSettings().SetPitch(source.Scale);
			parameters.Gap = source.FontSize;
			// Only a positive Opacity replaces the inner thickness. For 0 or negative values the
			// section keeps its default, whereas the compact reader substitutes 20 for a zero.
			if (source.Opacity > 0.0)
			{
				parameters.Section.GetInnerSettings().SetThickness(source.Opacity);
			}
			parameters.Section.SetOffsetY(source.Tilt);
			parameters.Section.SetOffsetX(source.Shift);
			// Only a positive Gap replaces the clearance. Otherwise the clearance keeps its
			// default.
			if (source.Gap > 0.0)
			{
				parameters.Section.GetInnerSettings().SetClearance(source.Gap);
			}
			// Rows is cast to SideKind. A value of 0 then clears the pattern kind to None, as in
			// the compact reader.
			parameters.Section.GetInnerSettings().SetMode((SideKind)source.Rows);
			if ((int)parameters.Section.GetInnerSettings().GetMode() == 0)
			{
				parameters.Section.SetKind(PatternKind.None);
			}
			// Prefix is the source for the arrow placement and is also the first text tried for
			// the justification below.
			ArrowPlacement placement = ParseArrowPlacement(source.Prefix);
			// A placement of 0 means the prefix matched none of the key strings. The same text is
			// then matched against the localized captions. Because ParseArrowPlacement returns Line
			// when nothing matches, this fallback runs only if Line is 0.
			if ((int)placement == 0)
			{
				placement = ParseLocalizedArrowPlacement(source.Prefix);
			}
			// This switch follows the same shape and side rules as the compact reader. Cross and
			// Square differ only in the bias they set, 0 or 90.
			switch (placement)
			{
			case ArrowPlacement.Line:
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.ToBase);
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToBase);
				break;
			case ArrowPlacement.Circle:
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToPlaneForward);
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.ToPlaneForward);
				break;
			case ArrowPlacement.Cross:
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.ToPlaneForward);
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToPlaneReverse);
				parameters.Section.GetInnerSettings().SetBias(0.0);
				break;
			case ArrowPlacement.Square:
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.ToPlaneForward);
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToPlaneReverse);
				parameters.Section.GetInnerSettings().SetBias(90.0);
				break;
			case ArrowPlacement.Dots:
				parameters.Section.GetInnerSettings().SetShape(ShapeKind.BySlots);
				parameters.Section.GetInnerSettings().SetSide(ShapeKind.ToPlaneForward);
				break;
			}
			// As in the compact reader, the spacings and the minimum and maximum values are stored
			// with their sign reversed.
			parameters.Section.SetSpacingX(0.0 - source.Bias);
			parameters.Section.SetSpacingY(0.0 - source.Weight);
			parameters.ExtentTwo = source.LeftInset;
			parameters.ExtentOne = source.RightInset;
			parameters.ExtentThree = source.TopInset;
			// A level of 0 takes the None branch without parsing any text.
			if (source.Level == 0)
			{
				parameters.Justify = Justification.None;
			}
			else
			{
				// Example: a Prefix equal to the aHQ key text at level 1 gives Round. The same
				// text gave Circle for the arrow placement above.
				Justification justification = ParseJustification(source.Prefix, source.Level);
				// Unknown is the result when nothing matched or the level is not 0 or 1. The second
				// attempt uses the suffix text, not the prefix.
				if (justification == Justification.Unknown)
				{
					justification = ParseLocalizedJustification(source.Suffix, source.Level);
				}
				parameters.Justify = justification;
			}
			// These are the same fixed values the compact reader assigns for fields this form does
			// not carry.
			parameters.ThirdAxis = AxisMode.Disabled;
			parameters.Thickness = 0.0;
			parameters.ExtentFour = 30.0;
			parameters.Clearance = 0.0;
			parameters.Reserve = 0.0;
			parameters.Placement = Layout.aJg;
			parameters.MinimumValue = 0.0 - source.Skew;
			parameters.MaximumValue = 0.0 - source.Drift;
			// A nonzero Sequence gives Orientation2 value 0, and a Sequence of 0 gives value 1.
			parameters.Edge = (Orientation2)((source.Sequence != 0) ? 0 : 1);
			parameters.Depth = source.MaxValue;
			// An Index of 1 gives ErrorLevel value 0, and any other Index gives value 1.
			parameters.Alignment = (ErrorLevel)((source.Index == 1) ? 0 : 1);
			return parameters;
		}

		/// <summary>
		/// Maps the stored alignment key text to the enum. Text that matches no key, including
		/// null, gives Undefined. GetDimensionKeyName is the inverse for the five named values.
		/// </summary>
		private static Alignment ParseAlignment(string value)
		{
			// The == operator on strings compares them ordinally and case-sensitively, so text
			// that differs from a key only in case or in surrounding spaces gives Undefined.
			if (!(value == ResourceStrings.aim()))
			{
				if (!(value == ResourceStrings.aiN()))
				{
					if (!(value == ResourceStrings.ain()))
					{
						if (!(value == ResourceStrings.aiO()))
						{
							if (!(value == ResourceStrings.aio()))
							{
								return Alignment.Undefined;
							}
							return Alignment.Trapezoid;
						}
						return Alignment.Circle;
					}
					return Alignment.Rectangle;
				}
				return Alignment.Lug;
			}
			return Alignment.Ellipse;
		}

		/// <summary>
		/// Returns the stored key text for an alignment, so the value ParseAlignment reads back is
		/// the same alignment for each of the five named values.
		/// </summary>
		public static string GetDimensionKeyName(Alignment alignment)
		{
			switch (alignment)
			{
			case Alignment.Ellipse:
				return ResourceStrings.aim();
			case Alignment.Lug:
				return ResourceStrings.aiN();
			case Alignment.Rectangle:
				return ResourceStrings.ain();
			case Alignment.Circle:
				return ResourceStrings.aiO();
			case Alignment.Trapezoid:
				return ResourceStrings.aio();
			// Undefined and any other value map to the agG key, which ParseAlignment does not recognise.
			// A round trip through these two methods therefore gives Undefined.
			default:
				return ResourceStrings.agG();
			}
		}

		/// <summary>
		/// Unmatched text, null included, gives Line. The aHQ key text maps to Circle here, while
		/// ParseJustification maps the same text to Round.
		/// </summary>
		private static ArrowPlacement ParseArrowPlacement(string value)
		{
			if (!(value == ResourceStrings.aHQ()))
			{
				if (!(value == ResourceStrings.aIv()))
				{
					if (!(value == ResourceStrings.aIW()))
					{
						if (!(value == ResourceStrings.aIw()))
						{
							return ArrowPlacement.Line;
						}
						return ArrowPlacement.Dots;
					}
					return ArrowPlacement.Cross;
				}
				return ArrowPlacement.Square;
			}
			return ArrowPlacement.Circle;
		}

		/// <summary>
		/// The text is parsed only when count is 1. Count 0 gives None, and every other count
		/// (negative or above 1) gives Unknown whatever the text is.
		/// </summary>
		private static Justification ParseJustification(string value, int count)
		{
			switch (count)
			{
			case 0:
				return Justification.None;
			case 1:
				// Only count 1 parses the text. The aHQ, aIX and aiP key texts give Round, Square
				// and Longhole.
				if (!(value == ResourceStrings.aHQ()))
				{
					if (!(value == ResourceStrings.aIX()))
					{
						if (!(value == ResourceStrings.aiP()))
						{
							// With count 1 and text matching none of the three keys, the break
							// leads to the Unknown return below.
							break;
						}
						return Justification.Longhole;
					}
					return Justification.Square;
				}
				return Justification.Round;
			}
			return Justification.Unknown;
		}

		/// <summary>
		/// Parses the Axis, SecondAxis and ThirdAxis fields. Only the aip and aiQ key texts give a
		/// mode other than Disabled.
		/// </summary>
		private static AxisMode ParseAxisMode(string value)
		{
			// The nb key and unknown text both give Disabled, so Disabled is also the default.
			if (!(value == ResourceStrings.nb()))
			{
				if (!(value == ResourceStrings.aip()))
				{
					if (!(value == ResourceStrings.aiQ()))
					{
						return AxisMode.Disabled;
					}
					return AxisMode.Rounded;
				}
				return AxisMode.Chamfered;
			}
			return AxisMode.Disabled;
		}

		/// <summary>
		/// The result feeds Classification, which BuildAlignedText and BuildCompositeText test only
		/// as zero or nonzero.
		/// </summary>
		private static Category2 ParseCategory(string value)
		{
			// The aiq key and unknown text both give Primary. Only the aiR key gives Secondary.
			if (!(value == ResourceStrings.aiq()))
			{
				if (!(value == ResourceStrings.aiR()))
				{
					return Category2.Primary;
				}
				return Category2.Secondary;
			}
			return Category2.Primary;
		}

		/// <summary>
		/// Public because the category it returns decides the branch in ComputeSourceValue.
		/// Compact, Full and Custom use the stored offset there, and Extended uses the cone depth.
		/// </summary>
		public static ItemFormat ParseLeaderKey(string value)
		{
			// The nb key and unknown text both give Default. WriteAnchorData writes these same keys
			// back for each format, so the two maps must match.
			if (!(value == ResourceStrings.nb()))
			{
				if (!(value == ResourceStrings.afX()))
				{
					if (!(value == ResourceStrings.afx()))
					{
						if (!(value == ResourceStrings.afY()))
						{
							if (!(value == ResourceStrings.afy()))
							{
								return ItemFormat.Default;
							}
							return ItemFormat.Custom;
						}
						return ItemFormat.Full;
					}
					return ItemFormat.Extended;
				}
				return ItemFormat.Compact;
			}
			return ItemFormat.Default;
		}

		/// <summary>
		/// The afu, afV and afv key texts give Linear, Circular and LinearAround whatever the grid.
		/// Only the afW key text depends on the grid, and there both values must match exactly.
		/// </summary>
		private static PatternKind ParsePatternKind(string value, double columns, double rows)
		{
			if (!(value == ResourceStrings.afu()))
			{
				if (!(value == ResourceStrings.afV()))
				{
					if (!(value == ResourceStrings.afv()))
					{
						if (!(value == ResourceStrings.afW()))
						{
							return PatternKind.Undefined;
						}
						if (columns == 1.0 && rows == 2.0)
						{
							return PatternKind.DisplacedTwoHoles;
						}
						// Example: afW text with 2 columns and 1 row fails the 1x2 test and also
						// fails this 2x2 test, so it gives Undefined.
						if (columns != 2.0 || rows != 2.0)
						{
							return PatternKind.Undefined;
						}
						return PatternKind.DisplacedThreeHoles;
					}
					return PatternKind.LinearAround;
				}
				return PatternKind.Circular;
			}
			return PatternKind.Linear;
		}

		/// <summary>
		/// The flag picks between the two variants of each of the two known styles. Unknown text
		/// gives ToLcsBase whatever the flag is.
		/// </summary>
		private static MarkerStyle ParseMarkerStyle(string value, int flag)
		{
			if (!(value == ResourceStrings.air()))
			{
				if (!(value == ResourceStrings.aiS()))
				{
					return MarkerStyle.ToLcsBase;
				}
				if (flag != 0)
				{
					return MarkerStyle.FromPlaneToFaceForward;
				}
				return MarkerStyle.FromPlaneReverse;
			}
			if (flag != 0)
			{
				return MarkerStyle.FromPlaneToFaceReverse;
			}
			return MarkerStyle.ToFirstExtrusionFace;
		}

		/// <summary>
		/// Compares the text with the localized captions in the order Square, Cross, Circle, Dots.
		/// Text that matches none of them gives Line, the same default as ParseArrowPlacement.
		/// </summary>
		private static ArrowPlacement ParseLocalizedArrowPlacement(string value)
		{
			if (value == ResourceStrings2.Qf())
			{
				return ArrowPlacement.Square;
			}
			if (value == ResourceStrings2.QG())
			{
				return ArrowPlacement.Cross;
			}
			if (value == ResourceStrings2.Qj())
			{
				return ArrowPlacement.Circle;
			}
			if (value == ResourceStrings2.pX())
			{
				return ArrowPlacement.Dots;
			}
			return ArrowPlacement.Line;
		}

		/// <summary>
		/// Only Round and Square have localized captions here, so Longhole can never come from this
		/// fallback. With count 1 and no match the result is still Unknown.
		/// </summary>
		private static Justification ParseLocalizedJustification(string value, int count)
		{
			switch (count)
			{
			case 0:
				return Justification.None;
			case 1:
				if (value == ResourceStrings2.ResourceText043())
				{
					return Justification.Round;
				}
				if (value == ResourceStrings2.ResourceText0423())
				{
					return Justification.Square;
				}
				break;
			}
			return Justification.Unknown;
		}

		/// <summary>
		/// Replaces Gap with the sheet thickness from the settings. When called after a create
		/// method, it overwrites the Gap that method read from storage.
		/// </summary>
		public static void ApplyBoundValue(FragmentSettings settings, FragmentParameterSet parameters)
		{
			parameters.Gap = settings.SheetThickness();
		}

		/// <summary>
		/// Caption as prefix, value, LengthOne and Spacing. The value is LengthTwo by default,
		/// LengthFour for Lug, LengthFive for Circle, and the larger of LengthTwo and LengthThree for
		/// Trapezoid. For Trapezoid, LengthTwo 40 and LengthThree 60 give 60. For Circle, LengthFive also takes
		/// LengthOne's place. A null set returns the CachedText004 text. The numbers are joined
		/// with the current culture format.
		/// </summary>
		public static string BuildDimensionText(FragmentParameterSet parameters)
		{
			// CachedText004 is the result for a null set. GetDimensionPrefix also returns it for
			// an unknown Mode.
			string result = ResourceStrings.CachedText004();
			if (parameters != null)
			{
				// This choice of value by Mode is repeated in ExtractDimensionValues and
				// BuildCompositeText, and the three must stay in step for the captions to agree.
				double value = parameters.LengthTwo.Value;
				switch (parameters.Mode)
				{
				case Alignment.Lug:
					value = parameters.LengthFour.Value;
					break;
				case Alignment.Circle:
					value = parameters.LengthFive.Value;
					break;
				case Alignment.Trapezoid:
					if (parameters.LengthThree.Value > value)
					{
						value = parameters.LengthThree.Value;
					}
					break;
				}
				// For Circle, LengthFive appears twice, once as the chosen value and once in
				// LengthOne's place. Example: LengthFive 50 and Spacing 3 give prefix, abO, 50,
				// separator, 50, separator, 3.
				result = ((parameters.Mode != Alignment.Circle) ? (GetDimensionPrefix(parameters) + ResourceStrings.abO() + value + ResourceStrings.CachedText029() + parameters.LengthOne.Value + ResourceStrings.CachedText029() + parameters.Spacing.Value) : (GetDimensionPrefix(parameters) + ResourceStrings.abO() + value + ResourceStrings.CachedText029() + parameters.LengthFive.Value + ResourceStrings.CachedText029() + parameters.Spacing.Value));
			}
			return result;
		}

		/// <summary>
		/// Joins the mode prefix, the aDY text and BuildCompositeText. BuildCompositeText cannot
		/// return its null default here because the set has already been checked for null.
		/// </summary>
		public static string BuildDimensionLabel(FragmentParameterSet parameters)
		{
			string result = ResourceStrings.CachedText004();
			if (parameters != null)
			{
				result = GetDimensionPrefix(parameters) + ResourceStrings.aDY() + BuildCompositeText(parameters);
			}
			return result;
		}

		/// <summary>
		/// Reads Mode without a null check. BuildDimensionText and BuildDimensionLabel call it only
		/// after their own null check. Undefined and unnamed modes give CachedText004.
		/// </summary>
		public static string GetDimensionPrefix(FragmentParameterSet parameters)
		{
			switch (parameters.Mode)
			{
			case Alignment.Ellipse:
				return ResourceStrings2.ResourceText0203();
			case Alignment.Lug:
				return ResourceStrings2.ResourceText0223();
			case Alignment.Rectangle:
				return ResourceStrings2.ResourceText0233();
			case Alignment.Circle:
				return ResourceStrings2.ResourceText0213();
			case Alignment.Trapezoid:
				return ResourceStrings2.ResourceText0243();
			default:
				return ResourceStrings.CachedText004();
			}
		}

		/// <summary>
		/// Returns first as LengthOne (LengthFive for Circle), second as Spacing and third by the same
		/// rule as BuildDimensionText. Values go through ParameterUtil.B, not .Value. A null set
		/// leaves all three ref arguments unchanged, so callers should set them first.
		/// </summary>
		public static void ExtractDimensionValues(FragmentParameterSet parameters, ref double first, ref double second, ref double third)
		{
			if (parameters == null)
			{
				return;
			}
			// The value defaults to LengthTwo and is then replaced by Mode in the same way as in
			// BuildDimensionText.
			double num = ParameterUtil.ToDouble(parameters.LengthTwo);
			double num2 = ParameterUtil.ToDouble(parameters.Spacing);
			double result = ParameterUtil.ToDouble(parameters.LengthOne);
			switch (parameters.Mode)
			{
			case Alignment.Lug:
				num = ParameterUtil.ToDouble(parameters.LengthFour);
				break;
			case Alignment.Circle:
				num = ParameterUtil.ToDouble(parameters.LengthFive);
				break;
			case Alignment.Trapezoid:
				if (ParameterUtil.ToDouble(parameters.LengthThree) > num)
				{
					num = ParameterUtil.ToDouble(parameters.LengthThree);
				}
				break;
			}
			// For Circle both first and third come from LengthFive. Example: LengthFive 40 and
			// Spacing 2 give first 40, second 2 and third 40.
			if (parameters.Mode == Alignment.Circle)
			{
				result = ParameterUtil.ToDouble(parameters.LengthFive);
			}
			// The ref arguments are assigned only here at the end. If a conversion above throws,
			// the caller's values are left untouched.
			first = result;
			second = num2;
			third = num;
		}

		/// <summary>
		/// Builds the caption from ExtractDimensionValues. Classification 0 lists first, second and
		/// third, with ais before the last. Any other classification starts with a different
		/// caption and lists second, first and third, all separated by CachedText029.
		/// </summary>
		public static string BuildAlignedText(FragmentParameterSet parameters)
		{
			string result = ResourceStrings.CachedText004();
			if (parameters != null)
			{
				// The zero starting values are always overwritten, because ExtractDimensionValues
				// returns early only for a null set, which has been ruled out here.
				double first = 0.0;
				double second = 0.0;
				double third = 0.0;
				ExtractDimensionValues(parameters, ref first, ref second, ref third);
				// Example with Classification 0, LengthOne 100, Spacing 4 and LengthTwo 20:
				// ResourceText189, abO, 100, separator, 4, ais, 20.
				result = (((int)parameters.Classification == 0) ? (ResourceStrings2.ResourceText189() + ResourceStrings.abO() + first + ResourceStrings.CachedText029() + second + ResourceStrings.ais() + third) : (ResourceStrings2.LocalizedString1652() + ResourceStrings.abO() + second + ResourceStrings.CachedText029() + first + ResourceStrings.CachedText029() + third));
			}
			return result;
		}

		/// <summary>
		/// Builds the same ordering as BuildAlignedText, but it reads each Parameter's Value
		/// directly instead of converting it through ParameterUtil. For Circle, LengthFive replaces
		/// LengthOne in the caption.
		/// </summary>
		public static string BuildCompositeText(FragmentParameterSet parameters)
		{
			string result = ResourceStrings.CachedText004();
			if (parameters != null)
			{
				double value = parameters.LengthTwo.Value;
				switch (parameters.Mode)
				{
				case Alignment.Lug:
					value = parameters.LengthFour.Value;
					break;
				case Alignment.Circle:
					value = parameters.LengthFive.Value;
					break;
				case Alignment.Trapezoid:
					if (parameters.LengthThree.Value > value)
					{
						value = parameters.LengthThree.Value;
					}
					break;
				}
				// The choice is made by Circle or not Circle and by whether Classification is 0.
				// Only the first slot, LengthOne or LengthFive, depends on Circle.
				result = ((parameters.Mode != Alignment.Circle) ? (((int)parameters.Classification != 0) ? (ResourceStrings2.LocalizedString1652() + ResourceStrings.abO() + parameters.Spacing.Value + ResourceStrings.CachedText029() + parameters.LengthOne.Value + ResourceStrings.CachedText029() + value) : (ResourceStrings2.ResourceText189() + ResourceStrings.abO() + parameters.LengthOne.Value + ResourceStrings.CachedText029() + parameters.Spacing.Value + ResourceStrings.ais() + value)) : (((int)parameters.Classification != 0) ? (ResourceStrings2.LocalizedString1652() + ResourceStrings.abO() + parameters.Spacing.Value + ResourceStrings.CachedText029() + parameters.LengthFive.Value + ResourceStrings.CachedText029() + value) : (ResourceStrings2.ResourceText189() + ResourceStrings.abO() + parameters.LengthFive.Value + ResourceStrings.CachedText029() + parameters.Spacing.Value + ResourceStrings.ais() + value)));
			}
			return result;
		}

		/// <summary>
		/// Does nothing unless the fragment and settings are present, the main part flag (HasBuildingElementPartFragment) is set and its designation is
		/// not null. Only groups SS, Sq and Ss write anything.
		/// </summary>
		public static void WriteFragmentProperties(Fragment3D fragment, FragmentSettings settings, ItemStyle style, Parameter first, Parameter second)
		{
			if (fragment == null || settings == null || !settings.HasBuildingElementPartFragment() || settings.BuildingElementPartDesignation() == null)
			{
				return;
			}
			// Group SS writes the profile unit text and, for categories SO and Sn, two numbers
			// from the specification entry picked by the count. It then writes the designation's
			// path as text and number into the variable named by its source.
			if (settings.BuildingElementPartDesignation().GetKind() == ConnectorGroup.SS)
			{
				// ProfileUnit is cast to TextParameter and set as the source of the afi variable.
				TFlexExtensions.SetVariableSource(fragment, ResourceStrings.afi(), (TextParameter)settings.ProfileUnit());
				if (settings.BuildingElementPartDesignation().GetCategory() == ConnectorType.SO)
				{
					// SpecificationEntryCount() is treated as one-based: it less 1 indexes SpecificationEntries(). A count of 0 or above the
					// length of SpecificationEntries() would go out of range.
					TFlexExtensions.SetParameter(fragment, ResourceStrings.NM(), settings.SpecificationEntries()[settings.SpecificationEntryCount() - 1].Pressure);
					TFlexExtensions.SetParameter(fragment, ResourceStrings.afJ(), settings.SpecificationEntries()[settings.SpecificationEntryCount() - 1].Margin2);
				}
				else if (settings.BuildingElementPartDesignation().GetCategory() == ConnectorType.Sn)
				{
					// Category Sn writes Weight to the NM key where SO writes Pressure. Both write
					// Margin2 to afJ.
					TFlexExtensions.SetParameter(fragment, ResourceStrings.NM(), settings.SpecificationEntries()[settings.SpecificationEntryCount() - 1].Weight);
					TFlexExtensions.SetParameter(fragment, ResourceStrings.afJ(), settings.SpecificationEntries()[settings.SpecificationEntryCount() - 1].Margin2);
				}
				// The path text goes into the variable whose name comes from GetSource.
				// WriteTextValue stores it both as the text source and as a parsed number.
				WriteTextValue(fragment, settings.BuildingElementPartDesignation().GetPath(), settings.BuildingElementPartDesignation().GetSource());
			}
			else if (settings.BuildingElementPartDesignation().GetKind() == ConnectorGroup.Sq || settings.BuildingElementPartDesignation().GetKind() == ConnectorGroup.Ss)
			{
				// The caller's first parameter goes to the variable named by GetOwner, and the
				// second goes to afh. WriteParameterPair writes the second one first.
				WriteParameterPair(fragment, first, second, settings.BuildingElementPartDesignation().GetOwner(), ResourceStrings.afh());
				WriteTextValue(fragment, settings.BuildingElementPartDesignation().GetPath(), settings.BuildingElementPartDesignation().GetSource());
			}
		}

		/// <summary>
		/// Stores the text as the variable's source and its numeric reading as the value. Parsing
		/// uses the current culture, and text that is null, blank or not a number gives 0.
		/// </summary>
		private static void WriteTextValue(Fragment3D fragment, string text, string variableName)
		{
			double value = 0.0;
			if (!string.IsNullOrWhiteSpace(text))
			{
				// The return value is not needed, because a failed TryParse sets value to 0, the
				// same result as the blank case.
				double.TryParse(text, out value);
			}
			TFlexExtensions.SetVariableSource(fragment, variableName, (TextParameter)text);
			TFlexExtensions.SetParameter(fragment, variableName, value);
		}

		/// <summary>
		/// Writes second before first. A null fragment writes nothing.
		/// </summary>
		private static void WriteParameterPair(Fragment3D fragment, Parameter first, Parameter second, string firstName, string secondName)
		{
			if (fragment != null)
			{
				TFlexExtensions.SetParameter(fragment, secondName, second);
				TFlexExtensions.SetParameter(fragment, firstName, first);
			}
		}

		/// <summary>
		/// Writes the text and its parsed number to the variable named variableName, as
		/// WriteTextValue does, and does nothing for a null fragment.
		/// </summary>
		public static void WriteTextPair(Fragment3D fragment, Parameter first, Parameter second, string text, string firstName, string secondName, string variableName)
		{
			if (fragment != null)
			{
				double value = 0.0;
				if (!string.IsNullOrWhiteSpace(text))
				{
					double.TryParse(text, out value);
				}
				TFlexExtensions.SetVariableSource(fragment, variableName, (TextParameter)text);
				TFlexExtensions.SetParameter(fragment, variableName, value);
			}
		}

		/// <summary>
		/// The document version of the same write: the text goes into a text variable and its
		/// parsed number into a real variable, both with the same name. Blank or unparsable text
		/// gives 0.
		/// </summary>
		public static void WriteDocumentText(Document document, string text, string firstName, string secondName, string variableName)
		{
			if (document != null)
			{
				double value = 0.0;
				if (!string.IsNullOrWhiteSpace(text))
				{
					double.TryParse(text, out value);
				}
				TFlexExtensions.SetTextVariable(document, variableName, text);
				TFlexExtensions.SetRealVariable(document, variableName, value);
			}
		}

		/// <summary>
		/// Picks the stacking order of the text groups. Both orders return a new DrawingOptions and
		/// write nothing to the document.
		/// </summary>
		public static DrawingOptions CreateTextCollection(Document document, FragmentSettings settings, Parameter baseLength, double scale, InnerParameterSet inner, bool reversed)
		{
			if (reversed)
			{
				return CreateTextCollectionReversed(document, settings, baseLength, scale, inner);
			}
			return CreateTextCollectionForward(document, settings, baseLength, scale, inner);
		}

		/// <summary>
		/// Places up to seven text groups. The structural, component and building-element groups
		/// stack below zero, each offset by the negated sum of the earlier values. The assembly,
		/// subassembly, part and workshop groups stack upward from baseLength minus the source
		/// value. Example: AutoScale 10 and Highlight 6 give offsets 0, -10 and -16. With
		/// baseLength 100, source 5 and Mirror 8, the offsets are 95 for Mirror and 103 for Lock.
		/// </summary>
		private static DrawingOptions CreateTextCollectionForward(Document document, FragmentSettings settings, Parameter baseLength, double scale, InnerParameterSet inner)
		{
			DrawingOptions options = new DrawingOptions();
			double num = 0.0;
			// The source value is nonzero only when a building-element part is present and its
			// category is none of SA, SC or Sd. Otherwise the upward group starts exactly at
			// baseLength.
			if (settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.SA && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.SC && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.Sd)
			{
				num = ComputeSourceValue(inner);
			}
			if (settings.HasStructuralElementPartFragment() && settings.StructuralElementPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.StructuralElementPartDesignation().GetLabel()) && !options.AutoScale)
			{
				options.AutoScaleValue(FragmentMath.GetDistanceFromDocument(settings.StructuralElementPartDesignation().GetLabel(), settings.StructuralElementPartDesignation().GetTag(), settings.SheetThickness()));
				options.AutoScaleOffset(0.0);
				options.AutoScale = true;
			}
			if (settings.HasComponentFragment() && settings.ComponentDesignation() != null && !string.IsNullOrWhiteSpace(settings.ComponentDesignation().GetLabel()) && !options.Highlight)
			{
				options.HighlightValue(FragmentMath.GetDistanceFromDocument(settings.ComponentDesignation().GetLabel(), settings.ComponentDesignation().GetTag(), settings.SheetThickness()));
				options.HighlightOffset(0.0 - options.AutoScaleValue());
				options.Highlight = true;
			}
			if (settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.BuildingElementPartDesignation().GetLabel()))
			{
				// SnapToGrid uses LookupDatabaseValue, while Flip below uses
				// GetDatabaseValueByType, which also takes the designation's category.
				if (!options.SnapToGrid)
				{
					options.SnapToGridValue(FragmentMath.LookupDatabaseValue(settings.BuildingElementPartDesignation().GetLabel(), settings.BuildingElementPartDesignation().GetTag(), settings.SheetThickness()));
					options.SnapToGridOffset(0.0 - options.AutoScaleValue() - options.HighlightValue());
					options.SnapToGrid = true;
				}
				// When a material group is detected, Flip comes from the building-element
				// designation here. The part branch below excludes that case, so Flip is filled by
				// at most one of the two branches.
				if (settings.IsMaterialGroupDetected() && !options.Flip)
				{
					options.FlipValue(FragmentMath.GetDatabaseValueByType(settings.BuildingElementPartDesignation().GetLabel(), settings.BuildingElementPartDesignation().GetTag(), settings.SheetThickness(), settings.BuildingElementPartDesignation().GetCategory()));
					options.Flip = true;
				}
			}
			if (settings.HasAssemblyFragment() && settings.AssemblyDesignation() != null && !string.IsNullOrWhiteSpace(settings.AssemblyDesignation().GetLabel()) && !options.Mirror)
			{
				options.MirrorValue(FragmentMath.GetDistanceFromDocument(settings.AssemblyDesignation().GetLabel(), settings.AssemblyDesignation().GetTag(), settings.SheetThickness()));
				// Every later offset in this group adds the stored values of the groups before it,
				// read from options whether or not those groups were filled.
				options.MirrorOffset(0.0 - num + baseLength.Value);
				options.Mirror = true;
			}
			if (settings.HasSubassemblyFragment() && settings.SubassemblyDesignation() != null && !string.IsNullOrWhiteSpace(settings.SubassemblyDesignation().GetLabel()) && !options.Lock)
			{
				options.LockValue(FragmentMath.GetDistanceFromDocument(settings.SubassemblyDesignation().GetLabel(), settings.SubassemblyDesignation().GetTag(), settings.SheetThickness()));
				options.LockOffset(0.0 - num + baseLength.Value + options.MirrorValue());
				options.Lock = true;
			}
			if (settings.HasPartFragment() && settings.PartDesignation() != null && !string.IsNullOrWhiteSpace(settings.PartDesignation().GetLabel()) && !settings.IsMaterialGroupDetected() && !options.Flip)
			{
				options.FlipValue(FragmentMath.GetDatabaseValueByType(settings.PartDesignation().GetLabel(), settings.PartDesignation().GetTag(), settings.SheetThickness(), settings.PartDesignation().GetCategory()));
				options.FlipOffset(0.0 - num + baseLength.Value + options.MirrorValue() + options.LockValue());
				options.Flip = true;
			}
			if (settings.HasWorkshopPartFragment() && settings.WorkshopPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.WorkshopPartDesignation().GetLabel()) && !options.Rounded)
			{
				options.RoundedValue(FragmentMath.GetDatabaseValueByType(settings.WorkshopPartDesignation().GetLabel(), settings.WorkshopPartDesignation().GetTag(), settings.SheetThickness(), settings.WorkshopPartDesignation().GetCategory()));
				options.RoundedOffset(0.0 - num + baseLength.Value + options.MirrorValue() + options.LockValue() + options.FlipValue());
				options.Rounded = true;
			}
			return options;
		}

		/// <summary>
		/// Reverses the stacking. Assembly, subassembly, part and workshop now stack downward from
		/// 0, and structural, component and building-element stack upward from baseLength minus the
		/// source value. Example: Mirror 8 and Lock 4 give offsets 0, -8 and -12. With baseLength
		/// 100, source 5 and AutoScale 10, the offsets are 95 for AutoScale and 105 for Highlight.
		/// </summary>
		private static DrawingOptions CreateTextCollectionReversed(Document document, FragmentSettings settings, Parameter baseLength, double scale, InnerParameterSet inner)
		{
			DrawingOptions options = new DrawingOptions();
			double num = 0.0;
			if (settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.SA && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.SC && settings.BuildingElementPartDesignation().GetCategory() != ConnectorType.Sd)
			{
				num = ComputeSourceValue(inner);
			}
			if (settings.HasAssemblyFragment() && settings.AssemblyDesignation() != null && !string.IsNullOrWhiteSpace(settings.AssemblyDesignation().GetLabel()) && !options.Mirror)
			{
				options.MirrorValue(FragmentMath.GetDistanceFromDocument(settings.AssemblyDesignation().GetLabel(), settings.AssemblyDesignation().GetTag(), settings.SheetThickness()));
				options.MirrorOffset(0.0);
				options.Mirror = true;
			}
			if (settings.HasSubassemblyFragment() && settings.SubassemblyDesignation() != null && !string.IsNullOrWhiteSpace(settings.SubassemblyDesignation().GetLabel()) && !options.Lock)
			{
				options.LockValue(FragmentMath.GetDistanceFromDocument(settings.SubassemblyDesignation().GetLabel(), settings.SubassemblyDesignation().GetTag(), settings.SheetThickness()));
				options.LockOffset(0.0 - options.MirrorValue());
				options.Lock = true;
			}
			// Here the part branch runs before the building-element branch. When no material group
			// is detected, Flip gets its offset from the running downward sum.
			if (settings.HasPartFragment() && settings.PartDesignation() != null && !string.IsNullOrWhiteSpace(settings.PartDesignation().GetLabel()) && !settings.IsMaterialGroupDetected() && !options.Flip)
			{
				options.FlipValue(FragmentMath.GetDatabaseValueByType(settings.PartDesignation().GetLabel(), settings.PartDesignation().GetTag(), settings.SheetThickness(), settings.PartDesignation().GetCategory()));
				options.FlipOffset(0.0 - options.MirrorValue() - options.LockValue());
				options.Flip = true;
			}
			if (settings.HasWorkshopPartFragment() && settings.WorkshopPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.WorkshopPartDesignation().GetLabel()) && !options.Rounded)
			{
				options.RoundedValue(FragmentMath.GetDatabaseValueByType(settings.WorkshopPartDesignation().GetLabel(), settings.WorkshopPartDesignation().GetTag(), settings.SheetThickness(), settings.WorkshopPartDesignation().GetCategory()));
				options.RoundedOffset(0.0 - options.MirrorValue() - options.LockValue() - options.FlipValue());
				options.Rounded = true;
			}
			if (settings.HasStructuralElementPartFragment() && settings.StructuralElementPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.StructuralElementPartDesignation().GetLabel()) && !options.AutoScale)
			{
				options.AutoScaleValue(FragmentMath.GetDistanceFromDocument(settings.StructuralElementPartDesignation().GetLabel(), settings.StructuralElementPartDesignation().GetTag(), settings.SheetThickness()));
				options.AutoScaleOffset(0.0 - num + baseLength.Value);
				options.AutoScale = true;
			}
			if (settings.HasComponentFragment() && settings.ComponentDesignation() != null && !string.IsNullOrWhiteSpace(settings.ComponentDesignation().GetLabel()) && !options.Highlight)
			{
				options.HighlightValue(FragmentMath.GetDistanceFromDocument(settings.ComponentDesignation().GetLabel(), settings.ComponentDesignation().GetTag(), settings.SheetThickness()));
				options.HighlightOffset(0.0 - num + baseLength.Value + options.AutoScaleValue());
				options.Highlight = true;
			}
			if (settings.HasBuildingElementPartFragment() && settings.BuildingElementPartDesignation() != null && !string.IsNullOrWhiteSpace(settings.BuildingElementPartDesignation().GetLabel()))
			{
				if (!options.SnapToGrid)
				{
					options.SnapToGridValue(FragmentMath.LookupDatabaseValue(settings.BuildingElementPartDesignation().GetLabel(), settings.BuildingElementPartDesignation().GetTag(), settings.SheetThickness()));
					options.SnapToGridOffset(0.0 - num + baseLength.Value + options.AutoScaleValue() + options.HighlightValue());
					options.SnapToGrid = true;
				}
				// With a material group detected, Flip is filled at the end of this order from the
				// building-element designation, and no Flip offset is assigned to it here.
				if (settings.IsMaterialGroupDetected() && !options.Flip)
				{
					options.FlipValue(FragmentMath.GetDatabaseValueByType(settings.BuildingElementPartDesignation().GetLabel(), settings.BuildingElementPartDesignation().GetTag(), settings.SheetThickness(), settings.BuildingElementPartDesignation().GetCategory()));
					options.Flip = true;
				}
			}
			return options;
		}

		/// <summary>
		/// Source offset used to shift the second group of texts. Formats Compact, Full and Custom use the
		/// stored offset, Extended uses the cone depth, and Default and any other format give 0.
		/// </summary>
		public static double ComputeSourceValue(InnerParameterSet inner)
		{
			double result = 0.0;
			switch (inner.GetCategory())
			{
			case ItemFormat.Compact:
			case ItemFormat.Full:
			case ItemFormat.Custom:
				result = inner.GetOffset().Value;
				break;
			case ItemFormat.Extended:
				// Extended uses the cone depth, computed from the stored length as the outer size,
				// the pitch as the inner size, and the angle.
				result = ComputeConeDepth(inner.GetLength().Value, inner.GetPitch().Value, inner.GetAngle().Value);
				break;
			}
			return result;
		}

		/// <summary>
		/// Half the difference between the outer and inner sizes, divided by the tangent of half
		/// the angle. Example: outer 20, inner 10 and an angle of 90 degrees give 5 divided by tan
		/// 45, which is 5. An angle of 0 makes the tangent 0, so the result is infinite, or NaN
		/// when the two sizes are equal.
		/// </summary>
		private static double ComputeConeDepth(double outer, double inner, double angle)
		{
			double radians = AngleMath.ToRadians(angle);
			return (outer - inner) * 0.5 / Math.Tan(radians * 0.5);
		}

		/// <summary>
		/// Regenerates the fragment so its state is current, then adds a new base transformation
		/// group that moves it along X by offset and, if rotate is set, turns it 180 about Z. It
		/// regenerates again afterwards. Each call adds another group, so repeated calls pile up
		/// moves.
		/// </summary>
		public static void ApplyTranslation(Fragment3D fragment, Parameter offset, bool rotate)
		{
			((ModelObject)fragment).Regenerate(false);
			// The new group is added before SourceCSType is changed to value 1 and before the
			// moves are added to it.
			TransformationGroup transformationGroup = ((Object3D)fragment).Transformations.AddBaseTransfGroup();
			((Object3D)fragment).Transformations.SourceCSType = (TransformationLCSType)1;
			((TransformationGroupBase)transformationGroup).AddMoveTransf(TransformationCoordinate.X, offset);
			// The rotation is added after the move in the same group, so it follows the
			// translation in that group's sequence.
			if (rotate)
			{
				((TransformationGroupBase)transformationGroup).AddRotateTransf(TransformationCoordinate.Z, new Parameter(180.0));
			}
			((ModelObject)fragment).Regenerate(false);
		}

		/// <summary>
		/// With no point, result is the source LCS itself. Otherwise a new PointsLCS is built on
		/// the source origin and axes, regenerated, and then moved by the vector from the source
		/// origin to the point.
		/// </summary>
		public static void ComputeLocalCoordinateSystem(out LCS result, Operation operation, LCS source, Geometry.Point3D point, Geometry.ModelFace face)
		{
			Document document = ((ModelObject)operation).Document;
			LCS lCS = source;
			if (point != null)
			{
				double num = UnitScale.GetUnitToMeter(document);
				// Dividing the origin by the unit-to-meter factor puts it in document units before
				// subtracting it from the point. Example: factor 0.001 and origin X 0.05 give 50.
				Geometry.Direction direction = point - new Geometry.Point3D(source.Geometry.Origin.X / num, source.Geometry.Origin.Y / num, source.Geometry.Origin.Z / num);
				// The new LCS copies the source origin and its X and Y directions unchanged. Only
				// the move added afterwards shifts it.
				lCS = new PointsLCS(document);
				(lCS as PointsLCS).PointToOrigin = source.Geometry.Origin;
				(lCS as PointsLCS).DirectionToAxisX = source.Geometry.DirectionX;
				(lCS as PointsLCS).DirectionToAxisY = source.Geometry.DirectionY;
				((ModelObject)lCS).Regenerate(true);
				// The move has to come after the regeneration above, so that the transform group
				// is added to an LCS whose geometry is already built.
				ApplyDirectionTransforms(lCS, direction, face, source.Geometry.DirectionX);
			}
			result = lCS;
		}

		/// <summary>
		/// Reuses the first base transformation group when one exists and adds one otherwise, so
		/// moves from repeated calls accumulate in the same group. A null lcs or direction returns
		/// without regenerating.
		/// </summary>
		public static void ApplyDirectionTransforms(LCS lcs, Geometry.Direction direction, Geometry.ModelFace face, Geometry.ModelDirection axis)
		{
			if (lcs == null || direction == null)
			{
				return;
			}
			// When the count is 0, a group is added. Otherwise the group at index 0 gets the
			// moves, even if the LCS has several groups.
			TransformationGroupBase transformationGroup = ((((Object3D)lcs).Transformations.GetBaseTransfCount() <= 0) ? ((Object3D)lcs).Transformations.AddBaseTransfGroup() : ((Object3D)lcs).Transformations.GetBaseTransfGroupAt(0));
			// A direction shorter than 1E-05 adds no moves, but the regeneration below still runs.
			if (transformationGroup != null && direction != null && direction.Magnitude > 1E-05)
			{
				((TransformationGroupBase)transformationGroup).AddMoveTransf(TransformationCoordinate.X, direction.X);
				((TransformationGroupBase)transformationGroup).AddMoveTransf(TransformationCoordinate.Y, direction.Y);
				((TransformationGroupBase)transformationGroup).AddMoveTransf(TransformationCoordinate.Z, direction.Z);
			}
			((ModelObject)lcs).Regenerate(true);
		}

		/// <summary>
		/// Intersects the axis with every face of the bodies found for face and tracks the hits
		/// farthest from and nearest to the LCS origin. The result is the span between those two
		/// hits, or the distance from the given face's first hit to the nearest hit, in document
		/// units. With no hits the outputs are 0, null and null.
		/// </summary>
		public static void FindIntersectionDistance(out double distance, out Geometry.Point3D nearestPoint, Operation operation, Geometry.ModelAxis axis, LCS lcs, Geometry.ModelFace face, out Geometry.ModelFace nearestFace)
		{
			Document document = ((ModelObject)operation).Document;
			double num = 0.0;
			Geometry.Point3D result = null;
			Geometry.ModelFace modelFace = null;
			List<Geometry.IntersectCurveSurfaceData> list = new List<Geometry.IntersectCurveSurfaceData>();
			List<Geometry.ModelFace> list2 = new List<Geometry.ModelFace>();
			List<Geometry.ModelBody> list3 = FragmentMath.FindBodiesContainingFaces(operation, face, null);
			// Hit coordinates are in the geometry's units. Dividing by this factor converts both
			// the distances and the returned point into document units.
			double num2 = UnitScale.GetUnitToMeter(document);
			foreach (Geometry.ModelBody item in list3)
			{
				foreach (Geometry.ModelFace bodyFace in item.Faces)
				{
					if (bodyFace.Geometry.Surface != null)
					{
						// The interval from 0 to double.MaxValue keeps only hits on the positive
						// side of the line's parameter. A face is recorded only when the call
						// returns data, keeping each result paired by index with its face.
						Geometry.IntersectCurveSurfaceData intersectCurveSurfaceData = bodyFace.Geometry.Surface.IntersectCurve(new Geometry.LineCurve(axis), new Geometry.Interval(0.0, double.MaxValue), false, null);
						if (intersectCurveSurfaceData != null)
						{
							list.Add(intersectCurveSurfaceData);
							list2.Add(bodyFace);
						}
					}
				}
			}
			if (list.Count > 0)
			{
				// The farthest and nearest trackers both start from the first intersection of the
				// first recorded face, and every hit is then compared against them.
				double item2 = list[0][0u].Coord.Distance(lcs.Geometry.Origin);
				Tuple<Geometry.Point3D, double, Geometry.ModelFace> tuple = Tuple.Create(new Geometry.Point3D(list[0][0u].Coord), item2, list2[0]);
				Tuple<Geometry.Point3D, double, Geometry.ModelFace> tuple2 = Tuple.Create(new Geometry.Point3D(list[0][0u].Coord), item2, list2[0]);
				for (int i = 0; i < list.Count; i++)
				{
					foreach (Geometry.IntersectCurveSurfaceData.Intersection item3 in list[i])
					{
						double num3 = item3.Coord.Distance(lcs.Geometry.Origin);
						// The comparisons are strict, so a hit at the same distance as the current
						// extreme does not replace it, and the earliest such hit is kept.
						if (num3 > tuple.Item2)
						{
							tuple = Tuple.Create(new Geometry.Point3D(item3.Coord), num3, list2[i]);
						}
						if (num3 < tuple2.Item2)
						{
							tuple2 = Tuple.Create(new Geometry.Point3D(item3.Coord), num3, list2[i]);
						}
					}
				}
				if (face == null)
				{
					// With no face given, the result is the span between the farthest and nearest
					// hits. Example: 0.08 and 0.03 with factor 0.001 give 50.
					num = Math.Abs(tuple.Item2 - tuple2.Item2) / num2;
				}
				else if (face.Geometry.Surface != null)
				{
					Geometry.IntersectCurveSurfaceData intersectCurveSurfaceData2 = face.Geometry.Surface.IntersectCurve(new Geometry.LineCurve(axis), new Geometry.Interval(0.0, double.MaxValue), false, null);
					// When the given face is hit, the first of its intersections is measured to
					// the nearest hit. Otherwise the result falls back to the far-near span.
					num = ((intersectCurveSurfaceData2 != null && intersectCurveSurfaceData2.Length > 0) ? (intersectCurveSurfaceData2[0u].Coord.Distance(tuple2.Item1) / num2) : (Math.Abs(tuple.Item2 - tuple2.Item2) / num2));
				}
				// The nearest point is returned in document units, and the face is the one that
				// produced the nearest hit.
				result = new Geometry.Point3D(tuple2.Item1.X / num2, tuple2.Item1.Y / num2, tuple2.Item1.Z / num2);
				modelFace = tuple2.Item3;
			}
			distance = num;
			nearestFace = modelFace;
			nearestPoint = result;
		}

		/// <summary>
		/// Writes a layout back into fragment variables. Many keys are the ones
		/// CreateFragmentLayoutExtended reads: aFS, aFs, aFT, aFt, aFU, aFz, aFy, aFZ, afA, afF,
		/// aff, afG and afI. The pattern values go to keys numbered from 1, and the gap goes to the
		/// key the readers take as Gap.
		/// </summary>
		public static void WriteMeasurementData(Fragment3D fragment, LayoutSettings layout, ItemStyle style, Parameter first, Parameter second, Parameter third, double gap)
		{
			// aFS is always written as 1, and the extended reader casts this key to Orientation2
			// for Edge.
			TFlexExtensions.SetParameter(fragment, ResourceStrings.aFS(), new Parameter(1.0));
			// The kind goes in as the label text from GetValueLabel, which ParsePatternKind
			// compares with its key texts when the value is read back.
			TFlexExtensions.SetVariableSource(fragment, ResourceStrings.aFs(), (TextParameter)TFlexExtensions.GetValueLabel(layout.GetKind()));
			TFlexExtensions.SetParameter(fragment, ResourceStrings.aFT(), layout.GetColumns());
			TFlexExtensions.SetParameter(fragment, ResourceStrings.aFt(), layout.GetRows());
			TFlexExtensions.SetParameter(fragment, ResourceStrings.aFU(), layout.GetLayers());
			// first is passed as the anchor length and third as the offset. WriteAnchorData ends
			// with a regeneration, which therefore happens before the pattern values below are
			// written.
			WriteAnchorData(fragment, style, first, third);
			// Each key is the aFx text followed by the one-based index, so the first entry goes to
			// the aFx text plus 1. The count is taken from the list itself, not fixed at seven.
			for (int i = 0; i < Enumerable.Count(layout.GetPrimaryValues()); i++)
			{
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFx() + (i + 1), layout.GetPrimaryValues()[i]);
			}
			for (int j = 0; j < Enumerable.Count(layout.GetSecondaryValues()); j++)
			{
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFY() + (j + 1), layout.GetSecondaryValues()[j]);
			}
			// ToPlaneForward writes 0 and BySlots writes 1. Any other shape writes nothing, so the
			// variable keeps its previous value.
			switch (layout.GetInnerSettings().GetShape())
			{
			case ShapeKind.ToPlaneForward:
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFz(), 0.0);
				break;
			case ShapeKind.BySlots:
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFz(), 1.0);
				break;
			}
			// ToPlaneForward writes 0 and ToPlaneReverse writes 1, the value the extended reader
			// maps back to ShapeKind value 2. Other sides write nothing.
			switch (layout.GetInnerSettings().GetSide())
			{
			case ShapeKind.ToPlaneForward:
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFy(), 0.0);
				break;
			case ShapeKind.ToPlaneReverse:
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFy(), 1.0);
				break;
			}
			TFlexExtensions.SetParameter(fragment, ResourceStrings.aFZ(), layout.GetInnerSettings().GetBias());
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afA(), layout.GetInnerSettings().GetThickness());
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afF(), layout.GetOffsetY());
			TFlexExtensions.SetParameter(fragment, ResourceStrings.aff(), layout.GetOffsetX());
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afG(), layout.GetInnerSettings().GetClearance());
			// Each alignment is written as 1 when it equals aKj and as 0 otherwise.
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afg(), (layout.GetAlignment() == LayoutAlignment.aKj) ? new Parameter(1.0) : new Parameter(0.0));
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afH(), (layout.GetSecondAlignment() == LayoutAlignment.aKj) ? new Parameter(1.0) : new Parameter(0.0));
			// second goes to afh, the same key that WriteFragmentProperties fills through
			// WriteParameterPair for groups Sq and Ss.
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afh(), second);
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afI(), gap);
		}

		/// <summary>
		/// Writes the anchor style. The kind name goes in as text. Kind 0 and Secondary each write
		/// their own set of anchor keys, and any other kind skips them. The format goes in as the
		/// key text that ParseLeaderKey reads back. Common style values follow, and the fragment is
		/// then regenerated.
		/// </summary>
		public static void WriteAnchorData(Fragment3D fragment, ItemStyle style, Parameter length, Parameter offset)
		{
			// Enum ToString gives the member name, or the number for a value with no named member.
			TFlexExtensions.SetVariableSource(fragment, ResourceStrings.afC(), (TextParameter)style.Kind.ToString());
			if ((int)style.Kind == 0)
			{
				// Kind 0 writes length to both aFu and aFv, offset to aFV, and 0 to aFW.
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFu(), length);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFV(), offset);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFv(), length);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFW(), 0.0);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFw(), style.Weight);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFX(), style.Margin2);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aGd(), style.Pressure);
			}
			else if (style.Kind == FragmentKind.Secondary)
			{
				// Secondary takes Limit and OffsetB from the style instead of the passed
				// parameters, with 0 for aFV and 30 for aFW.
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFu(), style.Limit);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFV(), 0.0);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFv(), style.OffsetB);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFW(), 30.0);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFw(), style.Weight);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aFX(), style.Margin2);
				TFlexExtensions.SetParameter(fragment, ResourceStrings.aGd(), style.Pressure);
			}
			// Each format writes the key text that ParseLeaderKey maps back to it. A format not
			// listed here writes nothing to aiT.
			switch (style.Format)
			{
			case ItemFormat.Default:
				TFlexExtensions.SetVariableSource(fragment, ResourceStrings.aiT(), (TextParameter)ResourceStrings.nb());
				break;
			case ItemFormat.Compact:
				TFlexExtensions.SetVariableSource(fragment, ResourceStrings.aiT(), (TextParameter)ResourceStrings.afX());
				break;
			case ItemFormat.Extended:
				TFlexExtensions.SetVariableSource(fragment, ResourceStrings.aiT(), (TextParameter)ResourceStrings.afx());
				break;
			case ItemFormat.Full:
				TFlexExtensions.SetVariableSource(fragment, ResourceStrings.aiT(), (TextParameter)ResourceStrings.afY());
				break;
			case ItemFormat.Custom:
				TFlexExtensions.SetVariableSource(fragment, ResourceStrings.aiT(), (TextParameter)ResourceStrings.afy());
				break;
			}
			// These style values go to the same keys that the extended reader passes to SetPitch,
			// SetRadius, SetLength, SetOffset, SetAngle and SetDepth.
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afa(), style.Length);
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afB(), style.OffsetA);
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afc(), style.Duration);
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afD(), style.Delay);
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afd(), style.Rate);
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afE(), style.GapA);
			// Inverted is stored as 1 or 0, and the fragment is regenerated once all the values
			// are in place.
			TFlexExtensions.SetParameter(fragment, ResourceStrings.afe(), style.Inverted ? 1.0 : 0.0);
			((ModelObject)fragment).Regenerate(true);
		}
	}
}
