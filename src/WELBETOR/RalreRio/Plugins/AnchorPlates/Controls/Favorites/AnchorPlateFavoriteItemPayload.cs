/*
 * Holds a snapshot of an anchor plate's settings as plain settable properties with fixed starting
 * values, so the settings can be stored as a favorite and read back. Update copies every setting
 * from an AnchorPlateData. Numeric settings are written into the Value of the ParameterReference
 * objects this instance already owns, while choice, text and flag settings are assigned directly.
 * The hole pattern goes to the nested HolePatternFavoriteItemPayload, which passes the hole
 * details on to its own nested payload, so one Update call refreshes the whole tree.
 */
using System.Reflection;
using AnchorPlate;
using Strings;

namespace WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class AnchorPlateFavoriteItemPayload
	{
		/// <summary>
		/// These initial values only matter for a newly constructed payload that has not been
		/// filled yet, because Update overwrites each of them.
		/// </summary>
		public FirstChoiceKind Grundform { get; set; } = FirstChoiceKind.Square;
		public ParameterReference Height { get; set; } = new ParameterReference(80.0);
		public ParameterReference Width1 { get; set; } = new ParameterReference(130.0);
		public ParameterReference Width2 { get; set; } = new ParameterReference(150.0);
		public ParameterReference Length { get; set; } = new ParameterReference(130.0);
		public ParameterReference Depth { get; set; } = new ParameterReference(130.0);
		public ParameterReference Materialstaerke { get; set; } = new ParameterReference(15.0);

		/// <summary>
		/// Without an initializer this starts at the enum's zero value until Update or a reader
		/// sets it. TopEdgeType, MiddleholeType and MiddleholeEdgeType behave the same way.
		/// </summary>
		public FlangeKind OuterEdgeType { get; set; }

		public ParameterReference OuterEdgeDist { get; set; } = new ParameterReference(5.0);

		public string Material { get; set; } = StringPool.LazyText230();
		public ThirdChoiceKind WpType { get; set; } = ThirdChoiceKind.Hotrolled;
		public ParameterReference BoreholeThread { get; set; } = new ParameterReference(12.0);

		public FlangeKind TopEdgeType { get; set; }

		public ParameterReference TopEdgeDist { get; set; } = new ParameterReference(3.0);

		public SecondaryCheckState InsertSecondAnchorplate { get; set; } = SecondaryCheckState.No;
		public PrimaryCheckState InsertCylinder { get; set; } = PrimaryCheckState.Cylinder;

		public ParameterReference CylinderLength { get; set; } = new ParameterReference(50.0);

		/// <summary>
		/// Created up front so that Update can call its Update directly; if the setter stores null
		/// here, Update throws.
		/// </summary>
		public HolePatternFavoriteItemPayload HolepatternVars { get; set; } = new HolePatternFavoriteItemPayload();

		public FourthChoiceKind MiddleholeType { get; set; }
		public FlangeKind MiddleholeEdgeType { get; set; }

		public ParameterReference MiddleholeEdgeDist { get; set; } = new ParameterReference(5.0);
		public ParameterReference MiddholeOffsetX { get; set; } = new ParameterReference(0.0);
		public ParameterReference MiddholeOffsetY { get; set; } = new ParameterReference(0.0);
		public ParameterReference MiddleholeWidth { get; set; } = new ParameterReference(30.0);
		public ParameterReference MiddleholeHeight { get; set; } = new ParameterReference(30.0);
		public ParameterReference MiddleholeDiameter { get; set; } = new ParameterReference(30.0);
		public ParameterReference MiddleholeLongholeDist { get; set; } = new ParameterReference(30.0);
		public ParameterReference MiddleholeRad { get; set; } = new ParameterReference(5.0);
		public ParameterReference MiddleholeRotW { get; set; } = new ParameterReference(0.0);
		public FifthChoiceKind BeamStickThrough { get; set; } = FifthChoiceKind.Yes;
		public bool InsertConnectingElementsParts { get; set; }

		/// <summary>
		/// Each ParameterReference property must be non-null when this runs, because only its Value
		/// is overwritten and the object itself is kept. For example, a source height of 120 turns
		/// Height.Value from 80 into 120 while Height stays the same instance.
		/// </summary>
		public void Update(AnchorPlateData vars)
		{
			Grundform = vars.GetGrundform();
			Height.Value = vars.GetHeight().Value;
			Width1.Value = vars.GetWidth1().Value;
			Width2.Value = vars.GetWidth2().Value;
			Length.Value = vars.GetLength().Value;
			Depth.Value = vars.GetDepth().Value;
			Materialstaerke.Value = vars.GetMaterialstaerke().Value;

			OuterEdgeType = vars.GetOuterEdgeType();

			OuterEdgeDist.Value = vars.GetOuterEdgeDist().Value;

			// Material and the other enum or bool members below are replaced outright rather than
			// written into.
			Material = vars.GetMaterial();
			WpType = vars.GetWpType();
			BoreholeThread.Value = vars.GetBoreholeThread().Value;

			TopEdgeType = vars.GetTopEdgeType();

			TopEdgeDist.Value = vars.GetTopEdgeDist().Value;

			InsertSecondAnchorplate = vars.GetInsertSecondAnchorplate();
			InsertCylinder = vars.GetInsertCylinder();
			CylinderLength.Value = vars.GetCylinderLength().Value;
			// The nested payload replaces its distance lists instead of editing them, unlike the
			// in-place writes in this method.
			HolepatternVars.Update(vars.GetHolepatternVars());

			MiddleholeType = vars.GetMiddleholeType();
			MiddleholeEdgeType = vars.GetMiddleholeEdgeType();

			MiddleholeEdgeDist.Value = vars.GetMiddleholeEdgeDist().Value;
			MiddholeOffsetX.Value = vars.GetMiddholeOffsetX().Value;
			MiddholeOffsetY.Value = vars.GetMiddholeOffsetY().Value;
			MiddleholeWidth.Value = vars.GetMiddleholeWidth().Value;
			MiddleholeHeight.Value = vars.GetMiddleholeHeight().Value;
			MiddleholeDiameter.Value = vars.GetMiddleholeDiameter().Value;
			MiddleholeLongholeDist.Value = vars.GetMiddleholeLongholeDist().Value;
			MiddleholeRad.Value = vars.GetMiddleholeRad().Value;
			MiddleholeRotW.Value = vars.GetMiddleholeRotW().Value;
			BeamStickThrough = vars.GetBeamStickThrough();
			InsertConnectingElementsParts = vars.GetInsertConnectingElementsParts();
		}
	}
}
