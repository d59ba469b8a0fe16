/*
 * Reads bend and railing settings from named variables of T-Flex documents and 3D fragments into
 * settings objects. FillFragmentSettings is the main path. It checks a fragment attribute, then
 * fills label metrics and integer frame flags. TransferToSettings derives enum kinds from those
 * flags, and margins, offsets and stage values follow. The Sync methods write the enum kinds back
 * as integer flags, so the two directions must stay matched when either changes.
 * FillFragmentSettings may only store a raw offset and raise OffsetSet; ApplyPendingOffset later
 * turns that into a max width and clears the flag. Other helpers rewrite linked-document paths,
 * lay out alternating step offsets and compute spacing between repeated items.
 */
using App.Fragments.Railings;
using System;
using System.Collections.Generic;
using a;
using App.Text.Railings;
using B;
using D;
using e;
using E;
using g;
using G;
using I;
using J;
using ParameterDialogs;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using VectorMath = App.Config.VectorMath;
using AngleHelper = Gui.AngleHelper;
using AppPaths = A.PostPaths;
using PathTemplateResolver = A.PathTemplateResolver;
using BendKind = Gui.BendKind;
// 006's own fragment helper (050's e.FragmentOps is another class).
using FragmentOps = a.FragmentOps;

namespace App.Fragments
{
	public static partial class BendLineBuilder
	{
		/// <summary>
		/// Marks the descriptor as BendKind.D, then copies document variables into it in a fixed
		/// order. Several reads use a fallback: when the first variable name is absent from the
		/// document, a second name is read instead. The same setter name takes different value
		/// types (text, number), so the order and the helper used for each value matter.
		/// </summary>
		public static void FillDocumentSettings(Document d, BendDescriptor e)
		{
			e.aYa = BendKind.D;
			e.aYC.A(DocumentHelper.GetVariableText(d, StringTable.GetString732()));
			e.aYC.A(DocumentHelper.C(d, StringTable.GetString733()));
			e.aYC.a((!DocumentHelper.HasVariable(d, StringTable.GetString734())) ? DocumentHelper.C(d, StringTable.GetString735()) : DocumentHelper.C(d, StringTable.GetString734()));
			e.aYC.b(DocumentHelper.C(d, StringTable.GetString736()));
			// Three-level fallback. The first name found is read as text; if neither of the first
			// two names exists, a numeric variable is read and turned into invariant-culture text
			// by AngleHelper.ToInvariantText.
			e.aYC.a((!DocumentHelper.HasVariable(d, StringTable.GetString737())) ? ((!DocumentHelper.HasVariable(d, StringTable.GetString738())) ? AngleHelper.ToInvariantText(DocumentHelper.C(d, StringTable.GetString739())) : DocumentHelper.GetVariableText(d, StringTable.GetString738())) : DocumentHelper.GetVariableText(d, StringTable.GetString737()));
			e.aYC.C(DocumentHelper.C(d, StringTable.GetString740()));
			e.aYC.c(DocumentHelper.C(d, StringTable.GetString741()));
			e.aYC.D(DocumentHelper.C(d, StringTable.GetString742()));
			e.aYC.d((!DocumentHelper.HasVariable(d, StringTable.GetString743())) ? DocumentHelper.C(d, StringTable.GetString744()) : DocumentHelper.C(d, StringTable.GetString743()));
			e.aYC.A(DocumentHelper.GetVariableNumber(d, StringTable.GetString745()));
			e.aYC.a(DocumentHelper.GetVariableNumber(d, StringTable.GetString746()));
			e.aYC.E(DocumentHelper.C(d, StringTable.GetString747()));
			e.aYC.e(DocumentHelper.C(d, StringTable.GetString748()));
			e.aYC.F((!DocumentHelper.HasVariable(d, StringTable.GetString749())) ? DocumentHelper.C(d, StringTable.GetString750()) : DocumentHelper.C(d, StringTable.GetString749()));
			e.aYC.f(DocumentHelper.C(d, StringTable.GetString751()));
			e.aYC.G(DocumentHelper.C(d, StringTable.GetString752()));
			e.aYC.h(DocumentHelper.C(d, StringTable.GetString753()));
			e.aYC.B(DocumentHelper.GetVariableNumber(d, StringTable.GetString160()));
			e.aYC.I(DocumentHelper.C(d, StringTable.GetString754()));
			e.aYC.i(DocumentHelper.C(d, StringTable.GetString755()));
			e.aYC.J(DocumentHelper.C(d, StringTable.GetString756()));
			e.aYC.H(DocumentHelper.C(d, StringTable.GetString757()));
			e.aYC.b(DocumentHelper.GetVariableNumber(d, StringTable.GetString162()));
		}

		/// <summary>
		/// Returns true only when the descriptor holds a non-blank path, the path resolves to an
		/// existing file, and the document opens. In those cases the settings are read and the
		/// document is closed again. A null descriptor, blank path, unresolved path or failed open
		/// returns false.
		/// </summary>
		public static bool ReadLinkedDocument(BendDescriptor d)
		{
			if ((object)d == null)
			{
				return false;
			}
			string aYB = d.aYB;
			if (!string.IsNullOrWhiteSpace(aYB))
			{
				// The global link auto-refresh mode is saved and switched to mode 3 only for the
				// open call. It is restored right after, whether or not a file was found, so the
				// application setting is not left changed.
				Application.FileLinksRefreshMode fileLinksAutoRefresh = Application.FileLinksAutoRefresh;
				Application.FileLinksAutoRefresh = (Application.FileLinksRefreshMode)3;
				string text = FilePathResolver.ResolveExistingFile(aYB);
				Document document = null;
				if (!string.IsNullOrEmpty(text))
				{
					document = Application.OpenDocument(text, false, true);
				}
				Application.FileLinksAutoRefresh = fileLinksAutoRefresh;
				if ((object)document != null)
				{
					FillDocumentSettings(document, d);
					// The document is opened only to read variables, so it is closed as soon as
					// FillDocumentSettings returns.
					document.Close();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Fills a ViewSettings from a fragment's parameters. Order matters: the integer frame
		/// flags must be read before TransferToSettings copies them into the profile, and the
		/// margin and stage reads that follow depend on the resulting origin and mode. A null
		/// fragment does nothing.
		/// </summary>
		internal static void FillFragmentSettings(Fragment3D d, ViewSettings e, bool f, DisplaySettings g)
		{
			if ((object)d == null)
			{
				return;
			}
			// A null e is replaced by a new local instance so the reads below have a target.
			if (e == null)
			{
				e = new ViewSettings();
			}
			string textAttribute = d.GetAttributes().GetTextAttribute(BendConstants.aeQ);
			// When the attribute matches this constant, only the legend is read and the mode is
			// set to ModeKind.B. Every other read in this method is skipped.
			if (!string.IsNullOrWhiteSpace(textAttribute) && textAttribute == BendConstants.aeq)
			{
				ApplyFragmentToDocument(d, e.GetLegend());
				e.GetFrame().D().A(BendConstants.ModeKind.B);
				return;
			}
			e.GetLegend().aYa = BendKind.C;
			FillFragmentMetrics(d, e, g);
			// A zero repeat count from the fragment keeps the earlier value. For example, a
			// previous value of 4 and a parameter of 0 leaves Repeat at 4, while a parameter of 3
			// gives 3.
			int num = e.Repeat;
			e.Repeat = FragmentOps.GetWholeNumber(d, StringTable.GetString180());
			if (e.Repeat == 0)
			{
				e.Repeat = num;
			}
			e.MaxYaw = FragmentOps.GetNumber(d, StringTable.GetString698(), defaultValueIfParametersNotExist: false);
			e.MaxPitch = FragmentOps.GetNumber(d, StringTable.GetString698(), defaultValueIfParametersNotExist: false);
			e.FirstIndex = FragmentOps.GetWholeNumber(d, StringTable.GetString181());
			e.LastIndex = FragmentOps.GetWholeNumber(d, StringTable.GetString182());
			// If either index is 1, both are forced to 1. For example, FirstIndex 1 with LastIndex
			// 3 becomes 1 and 1.
			if (e.FirstIndex == 1 || e.LastIndex == 1)
			{
				e.FirstIndex = (e.LastIndex = 1);
			}
			e.GetFrame().A().SetPitch(FragmentOps.GetWholeNumber(d, StringTable.GetString141()));
			e.GetFrame().A().SetOffsetX(FragmentOps.GetWholeNumber(d, StringTable.GetString142()));
			e.GetFrame().A().SetScale(FragmentOps.GetWholeNumber(d, StringTable.GetString143()));
			e.GetFrame().A().SetOffsetY(FragmentOps.GetWholeNumber(d, StringTable.GetString144()));
			e.GetFrame().A().SetAngle(FragmentOps.GetWholeNumber(d, StringTable.GetString145()));
			e.GetFrame().A().SetDepth(FragmentOps.GetWholeNumber(d, StringTable.GetString168()));
			e.GetFrame().A().SetCount(FragmentOps.GetWholeNumber(d, StringTable.GetString147()));
			e.GetFrame().A().SetWidth(FragmentOps.GetWholeNumber(d, StringTable.GetString148()));
			e.GetFrame().A().SetHeight(FragmentOps.GetWholeNumber(d, StringTable.GetString162()));
			// The origin is derived from the pitch and offset-X flags just read, with offset-X
			// taking priority. This must come after those two setters and before
			// TransferToSettings, which copies the origin into the profile's horizontal alignment.
			e.GetFrame().A().SetOrigin(CombineStateFlags(e.GetFrame().A().GetPitch(), e.GetFrame().A().GetOffsetX()));
			TransferToSettings(e.GetFrame().B(), e.GetFrame().A());
			// The same two parameters are read in swapped roles. Under HorizontalAlign.C the first
			// one becomes the top margin; under any other origin it becomes the left margin.
			if (e.GetFrame().A().GetOrigin() == BendConstants.HorizontalAlign.C)
			{
				e.GetFrame().B().SetTopMargin(FragmentOps.GetNumber(d, StringTable.GetString149(), defaultValueIfParametersNotExist: false));
				e.GetFrame().B().SetLeftMargin(FragmentOps.GetNumber(d, StringTable.GetString150(), defaultValueIfParametersNotExist: false));
			}
			else
			{
				e.GetFrame().B().SetLeftMargin(FragmentOps.GetNumber(d, StringTable.GetString149(), defaultValueIfParametersNotExist: false));
				e.GetFrame().B().SetTopMargin(FragmentOps.GetNumber(d, StringTable.GetString150(), defaultValueIfParametersNotExist: false));
			}
			// Origins F and G each override one extra value read above or add one, after the
			// shared margin reads.
			if (e.GetFrame().A().GetOrigin() == BendConstants.HorizontalAlign.F)
			{
				e.GetFrame().B().SetTopMargin(FragmentOps.GetNumber(d, StringTable.GetString155(), defaultValueIfParametersNotExist: false));
			}
			if (e.GetFrame().A().GetOrigin() == BendConstants.HorizontalAlign.G)
			{
				e.GetFrame().B().SetMaxHeight(FragmentOps.GetNumber(d, StringTable.GetString173(), defaultValueIfParametersNotExist: false));
			}
			e.GetFrame().B().SetRightMargin(FragmentOps.GetNumber(d, StringTable.GetString169(), defaultValueIfParametersNotExist: false));
			e.GetFrame().B().SetBottomMargin(FragmentOps.GetNumber(d, StringTable.GetString170(), defaultValueIfParametersNotExist: false));
			e.GetFrame().B().SetMinWidth(FragmentOps.GetNumber(d, StringTable.GetString172(), defaultValueIfParametersNotExist: false));
			e.GetFrame().B().SetPadding(FragmentOps.GetNumber(d, StringTable.GetString174(), defaultValueIfParametersNotExist: false));
			e.GetFrame().B().SetSpacing(FragmentOps.GetNumber(d, StringTable.GetString175(), defaultValueIfParametersNotExist: false));
			e.GetFrame().B().SetGap(FragmentOps.GetNumber(d, StringTable.GetString176(), defaultValueIfParametersNotExist: false));
			e.GetFrame().B().SetIndent(FragmentOps.GetNumber(d, StringTable.GetString177(), defaultValueIfParametersNotExist: false));
			e.GetFrame().B().SetGap(FragmentOps.GetNumber(d, StringTable.GetString178(), defaultValueIfParametersNotExist: false));
			// When the offset variable is set and the max-width variable is not, the raw offset is
			// stored and flagged instead of a max width. ApplyPendingOffset later converts it into
			// a max width. Otherwise the max width is read directly.
			if (FragmentOps.IsVariableSet(d, StringTable.GetString758()) && !FragmentOps.IsVariableSet(d, StringTable.GetString171()))
			{
				e.GetFrame().B().Offset = FragmentOps.GetNumber(d, StringTable.GetString758(), defaultValueIfParametersNotExist: false);
				e.GetFrame().B().OffsetSet = true;
			}
			else
			{
				e.GetFrame().B().SetMaxWidth(FragmentOps.GetNumber(d, StringTable.GetString171(), defaultValueIfParametersNotExist: false));
			}
			e.GetFrame().b().A(FragmentOps.GetNumber(d, StringTable.GetString187(), defaultValueIfParametersNotExist: false));
			e.GetFrame().b().a(FragmentOps.GetNumber(d, StringTable.GetString188(), defaultValueIfParametersNotExist: false));
			e.GetFrame().b().B(FragmentOps.GetNumber(d, StringTable.GetString189(), defaultValueIfParametersNotExist: false));
			e.GetFrame().b().b(FragmentOps.GetNumber(d, StringTable.GetString190(), defaultValueIfParametersNotExist: false));
			// Passes 1 when C() is nonzero and 0 otherwise, using the value read just before.
			e.GetFrame().b().B((e.GetFrame().b().C() != 0.0) ? 1 : 0);
			e.GetFrame().b().A(FragmentOps.GetWholeNumber(d, StringTable.GetString153()));
			e.GetFrame().b().a(FragmentOps.GetWholeNumber(d, StringTable.GetString154()));
			// Turns the whole-number flags read on the two previous lines into surface and edge
			// kinds, so it must follow them.
			NormalizeStateFlags(e.GetFrame().b());
			e.GetFrame().c().A(FragmentOps.GetWholeNumber(d, StringTable.GetString186()));
			e.GetFrame().D().A((BendConstants.ModeKind)FragmentOps.GetWholeNumber(d, StringTable.GetString191()));
			// Mode G reads an item count into clw and forces CheckMode.G with DimensionSettings.E,
			// the same pairing FillFragmentClassification uses for a matching file path.
			if (e.GetFrame().D().A() == BendConstants.ModeKind.G)
			{
				e.GetFrame().d().clw = (int)FragmentOps.GetNumber(d, StringTable.GetString194(), defaultValueIfParametersNotExist: false);
				e.GetFrame().d().A(BendConstants.CheckMode.G);
				e.GetFrame().d().A(BendConstants.DimensionSettings.E);
			}
			e.GetFrame().D().A((BendConstants.StageKind)FragmentOps.GetWholeNumber(d, StringTable.GetString192()));
			e.GetFrame().D().A(FragmentOps.GetNumber(d, StringTable.GetString193(), defaultValueIfParametersNotExist: false));
			e.GetFrame().D().a(FragmentOps.GetNumber(d, StringTable.GetString198(), defaultValueIfParametersNotExist: false));
			e.GetFrame().D().b(FragmentOps.GetNumber(d, StringTable.GetString199(), defaultValueIfParametersNotExist: false));
			e.GetFrame().D().B(FragmentOps.GetNumber(d, StringTable.GetString200(), defaultValueIfParametersNotExist: false));
			// The mode is checked again here because these calls take D() as input. D() is only
			// complete once the stage and the four numbers above have been read.
			if (e.GetFrame().D().A() == BendConstants.ModeKind.G)
			{
				e.GetFrame().d().D(FragmentOps.GetNumber(d, StringTable.GetString195(), defaultValueIfParametersNotExist: false));
				e.GetFrame().d().B(AddHalfOffset(e.GetFrame().d(), e.GetFrame().D(), FragmentOps.GetNumber(d, StringTable.GetString196(), defaultValueIfParametersNotExist: false)));
				e.GetFrame().d().a(AddHalfOffsetAlt(e.GetFrame().d(), e.GetFrame().D(), FragmentOps.GetNumber(d, StringTable.GetString197(), defaultValueIfParametersNotExist: false)));
			}
		}

		/// <summary>
		/// Writes the two origin flags from the origin kind. G gives pitch 1 and offset-X 0, C
		/// gives pitch 0 and offset-X 1, and any other kind gives 0 and 0. CombineStateFlags maps
		/// these pairs back to the same kinds.
		/// </summary>
		internal static void ApplyFlipState(ModelSettings d)
		{
			d.SetPitch((d.GetOrigin() == BendConstants.HorizontalAlign.G) ? 1 : 0);
			if (d.GetOrigin() == BendConstants.HorizontalAlign.C)
			{
				d.SetOffsetX(1);
			}
			else
			{
				d.SetOffsetX(0);
			}
		}

		/// <summary>
		/// Maps two 0/1 flags to an origin: (0,0) gives F, (1,0) gives G, and any pair with e == 1
		/// gives C, because e is checked last. Values other than 1 count as off. So (1,1) yields C,
		/// which ApplyFlipState writes back as (0,1).
		/// </summary>
		internal static BendConstants.HorizontalAlign CombineStateFlags(int d, int e)
		{
			BendConstants.HorizontalAlign result = BendConstants.HorizontalAlign.F;
			if (d == 1)
			{
				result = BendConstants.HorizontalAlign.G;
			}
			if (e == 1)
			{
				result = BendConstants.HorizontalAlign.C;
			}
			return result;
		}

		/// <summary>
		/// A flag of 0 maps to ProfileKind.C and any other value to B. SyncSecondaryFlag reverses
		/// this: B writes 1 and C writes 0, so 5 becomes B and comes back as 1.
		/// </summary>
		internal static BendConstants.ProfileKind InvertToggle(int d)
		{
			if (d == 0)
			{
				return BendConstants.ProfileKind.C;
			}
			return BendConstants.ProfileKind.B;
		}

		/// <summary>
		/// d = 0 gives LineKind.B, and d = 1 with e = 0 gives C. Every other pair gives G, for
		/// example (1,1) or (2,0). SyncCornerMode writes B as (0,0), C as (1,0) and G as (1,1).
		/// </summary>
		internal static BendConstants.LineKind MapCornerType(int d, int e)
		{
			switch (d)
			{
			case 0:
				return BendConstants.LineKind.B;
			case 1:
				if (e == 0)
				{
					return BendConstants.LineKind.C;
				}
				break;
			}
			return BendConstants.LineKind.G;
		}

		/// <summary>
		/// d = 0 gives ArcKind.G, and d = 1 with e = 1 gives B. Every other pair gives C.
		/// SyncEdgeMode writes angle and depth back as B = (1,1), C = (1,2) and G = (0,0), and
		/// (1,2) maps back to C here.
		/// </summary>
		internal static BendConstants.ArcKind MapEdgeType(int d, int e)
		{
			switch (d)
			{
			case 0:
				return BendConstants.ArcKind.G;
			case 1:
				if (e == 1)
				{
					return BendConstants.ArcKind.B;
				}
				break;
			}
			return BendConstants.ArcKind.C;
		}

		/// <summary>
		/// Converts the model's integer flags into the profile's enum kinds. This is the forward
		/// direction of SyncAllFlags. The edge kind takes angle before depth, and the border kind
		/// is a direct cast of the count.
		/// </summary>
		internal static void TransferToSettings(SettingsProfile d, ModelSettings e)
		{
			d.SetFillKind(MapEdgeType(e.GetAngle(), e.GetDepth()));
			d.SetLineKind(MapCornerType(e.GetOffsetY(), e.GetWidth()));
			d.SetBorderKind((BendConstants.BorderKind)e.GetCount());
			d.SetVerticalAlign(InvertToggle(e.GetScale()));
			d.SetHorizontalAlign(e.GetOrigin());
		}

		/// <summary>
		/// A null tail is ignored. Otherwise 1 is written when the surface kind read back is
		/// SurfaceKind.B, else 0.
		/// </summary>
		public static void ToggleHalfState(BendTail d)
		{
			if (d != null)
			{
				d.B((d.e() == BendConstants.SurfaceKind.B) ? 1 : 0);
			}
		}

		/// <summary>
		/// Copies the horizontal alignment into the origin. ApplyFlipState then rewrites the pitch
		/// and offset-X flags to match it.
		/// </summary>
		public static void SyncPrimaryFlag(SettingsProfile d, ModelSettings e)
		{
			if (d != null && e != null)
			{
				e.SetOrigin(d.GetHorizontalAlign());
				ApplyFlipState(e);
			}
		}

		public static void SyncSecondaryFlag(SettingsProfile d, ModelSettings e)
		{
			if (d != null && e != null)
			{
				e.SetScale((d.GetVerticalAlign() == BendConstants.ProfileKind.B) ? 1 : 0);
			}
		}

		public static void SyncRoundingFlag(SettingsProfile d, ModelSettings e)
		{
			if (d != null && e != null)
			{
				// Any nonzero border kind becomes 1. A count of 2 cast to a border kind therefore
				// comes back as 1, not 2.
				e.SetCount(((uint)d.GetBorderKind() > 0u) ? 1 : 0);
			}
		}

		public static void SyncCornerMode(SettingsProfile d, ModelSettings e)
		{
			if (d == null || e == null)
			{
				return;
			}
			// Kinds other than the three listed leave both flags untouched.
			switch (d.GetLineKind())
			{
			case BendConstants.LineKind.B:
				e.SetOffsetY(0);
				e.SetWidth(0);
				break;
			case BendConstants.LineKind.C:
				e.SetOffsetY(1);
				e.SetWidth(0);
				break;
			case BendConstants.LineKind.G:
				e.SetOffsetY(1);
				e.SetWidth(1);
				break;
			}
		}

		public static void SyncEdgeMode(SettingsProfile d, ModelSettings e)
		{
			if (d == null || e == null)
			{
				return;
			}
			// Fill kinds other than the three listed leave depth and angle untouched.
			switch (d.GetFillKind())
			{
			case BendConstants.ArcKind.B:
				e.SetDepth(1);
				e.SetAngle(1);
				break;
			case BendConstants.ArcKind.C:
				e.SetDepth(2);
				e.SetAngle(1);
				break;
			case BendConstants.ArcKind.G:
				e.SetDepth(0);
				e.SetAngle(0);
				break;
			}
		}

		/// <summary>
		/// Reverses TransferToSettings, writing every profile kind back as model flags. Each step
		/// repeats its own null check, so the steps can also be called alone.
		/// </summary>
		public static void SyncAllFlags(SettingsProfile d, ModelSettings e)
		{
			if (d != null && e != null)
			{
				SyncPrimaryFlag(d, e);
				SyncSecondaryFlag(d, e);
				SyncRoundingFlag(d, e);
				SyncCornerMode(d, e);
				SyncEdgeMode(d, e);
			}
		}

		private static void ApplyFragmentToDocument(Fragment3D d, BendDescriptor e)
		{
			AngleHelper.ReadLegend(d, e);
		}

		/// <summary>
		/// Chooses the offset or span builder for the label's operation. The offset builder is used
		/// only when the fragment has the variable checked below set. num is 0.0 and is handed to
		/// each lookup and setter.
		/// </summary>
		private static void FillFragmentMetrics(Fragment3D d, ViewSettings e, DisplaySettings f)
		{
			bool flag = true;
			if (FragmentOps.IsVariableSet(d, StringTable.GetString112()))
			{
				flag = false;
			}
			double num = 0.0;
			e.GetLabel().cMW = ConnectorLookup.FindProfile(d, StringTable.GetString16(), num, f);
			e.GetLabel().A(FragmentOps.GetNumber(d, StringTable.GetString124(), defaultValueIfParametersNotExist: false));
			e.GetLabel().A(FragmentOps.GetText(d, StringTable.GetString130()));
			e.GetLabel().cMw = ConnectorLookup.FindProfile(d, StringTable.GetString136(), num, f);
			e.GetLabel().a(num);
			e.GetLabel().a(FragmentOps.GetText(d, StringTable.GetString135()));
			e.GetLabel().cMX = ConnectorLookup.FindProfile(d, StringTable.GetString133(), num, f);
			e.GetLabel().B(num);
			e.GetLabel().B(FragmentOps.GetText(d, StringTable.GetString132()));
			e.GetLabel().A((!flag) ? BuildFragmentOffset(d, num) : BuildFragmentSpan(d, num));
			e.GetLabel().b(num);
			e.GetLabel().b(FragmentOps.GetText(d, StringTable.GetString41()));
			// Unlike the document counterpart, this version ends with a copy between two label
			// members after the operation has been set.
			e.GetLabel().f().A(e.GetLabel().d());
		}

		/// <summary>
		/// Document counterpart of FillFragmentMetrics. It uses the same keys and builder choice
		/// but reads through DocumentHelper, and it has no final copy step.
		/// </summary>
		private static void FillDocumentMetrics(Document d, ViewSettings e, DisplaySettings f)
		{
			bool flag = true;
			if (DocumentHelper.HasVariable(d, StringTable.GetString112()))
			{
				flag = false;
			}
			double num = 0.0;
			e.GetLabel().cMW = ConnectorLookup.FindProfile(d, StringTable.GetString16(), num, f);
			e.GetLabel().A(DocumentHelper.C(d, StringTable.GetString124()));
			e.GetLabel().A(DocumentHelper.GetVariableText(d, StringTable.GetString130()));
			e.GetLabel().cMw = ConnectorLookup.FindProfile(d, StringTable.GetString136(), num, f);
			e.GetLabel().a(num);
			e.GetLabel().a(DocumentHelper.GetVariableText(d, StringTable.GetString135()));
			e.GetLabel().cMX = ConnectorLookup.FindProfile(d, StringTable.GetString133(), num, f);
			e.GetLabel().B(num);
			e.GetLabel().B(DocumentHelper.GetVariableText(d, StringTable.GetString132()));
			e.GetLabel().A((!flag) ? BuildDocumentOffset(d, num) : BuildDocumentSpan(d, num));
			e.GetLabel().b(num);
			e.GetLabel().b(DocumentHelper.GetVariableText(d, StringTable.GetString41()));
		}

		/// <summary>
		/// Classifies the fragment by its file path, then reads only the fitting and profile values
		/// that apply to the chosen check mode. A null fragment does nothing.
		/// </summary>
		internal static void FillFragmentClassification(Fragment3D d, PostSettings e, bool f, DisplaySettings g)
		{
			if ((object)d == null)
			{
				return;
			}
			// Defaults apply when no key below matches. Keys are tested in order and the first
			// substring found in the path wins, so a path containing two keys takes the earlier
			// branch.
			e.Profile().A(BendConstants.CheckMode.B);
			e.Profile().A(BendConstants.DimensionSettings.B);
			if (d.FilePath.Contains(StringTable.GetString727()))
			{
				e.Profile().A(BendConstants.CheckMode.F);
				e.Profile().A(BendConstants.DimensionSettings.F);
			}
			else if (d.FilePath.Contains(StringTable.GetString728()))
			{
				e.Profile().A(BendConstants.CheckMode.C);
				e.Profile().A(BendConstants.DimensionSettings.C);
			}
			else if (d.FilePath.Contains(StringTable.GetString729()))
			{
				e.Profile().A(BendConstants.CheckMode.D);
				e.Profile().A(BendConstants.DimensionSettings.D);
			}
			else if (d.FilePath.Contains(StringTable.GetString730()))
			{
				e.Profile().A(BendConstants.CheckMode.E);
				e.Profile().A(BendConstants.DimensionSettings.G);
			}
			else if (d.FilePath.Contains(StringTable.GetString731()))
			{
				e.Profile().A(BendConstants.CheckMode.G);
				e.Profile().A(BendConstants.DimensionSettings.E);
			}
			double num = 0.0;
			// Fitting reads are grouped by mode: C, D and E share one lookup, C adds two more, D
			// adds one, D and E share another, and G has its own. A mode such as B or F reads no
			// fittings.
			if (e.Profile().J() == BendConstants.CheckMode.C || e.Profile().J() == BendConstants.CheckMode.D || e.Profile().J() == BendConstants.CheckMode.E)
			{
				e.Fittings().cMe = ConnectorLookup.FindProfile(d, StringTable.GetString553(), num, g);
				e.Fittings().a(num);
				e.Fittings().a(FragmentOps.GetText(d, StringTable.GetString552()));
			}
			if (e.Profile().J() == BendConstants.CheckMode.C)
			{
				e.Fittings().cMF = ConnectorLookup.FindProfile(d, StringTable.GetString550(), num, g);
				e.Fittings().B(num);
				e.Fittings().B(FragmentOps.GetText(d, StringTable.GetString549()));
				e.Fittings().cME = ConnectorLookup.FindProfile(d, StringTable.GetString547(), num, g);
				e.Fittings().A(num);
				e.Fittings().A(FragmentOps.GetText(d, StringTable.GetString546()));
			}
			if (e.Profile().J() == BendConstants.CheckMode.D)
			{
				e.Fittings().cMf = ConnectorLookup.FindProfile(d, StringTable.GetString556(), num, g);
				e.Fittings().b(num);
				e.Fittings().b(FragmentOps.GetText(d, StringTable.GetString555()));
			}
			if (e.Profile().J() == BendConstants.CheckMode.D || e.Profile().J() == BendConstants.CheckMode.E)
			{
				e.Fittings().cMG = ConnectorLookup.FindProfile(d, StringTable.GetString559(), num, g);
				e.Fittings().C(num);
				e.Fittings().C(FragmentOps.GetText(d, StringTable.GetString558()));
			}
			if (e.Profile().J() == BendConstants.CheckMode.G)
			{
				e.Fittings().cMg = ConnectorLookup.FindProfile(d, StringTable.GetString553(), num, g);
				// Reads the number under the first name, or under the alternate names given when
				// that parameter is missing.
				double num2 = FragmentOps.GetNumber(d, StringTable.GetString759(), defaultValueIfParametersNotExist: false, StringTable.GetString760(), ConnectorConstants.rT + StringTable.GetString761());
				e.Fittings().c(num2);
				e.Fittings().c(FragmentOps.GetText(d, StringTable.GetString561()));
			}
			if (e.Profile().J() == BendConstants.CheckMode.G)
			{
				e.Finish().A((BendConstants.ModeKind)FragmentOps.GetWholeNumber(d, StringTable.GetString191()));
				e.Profile().clw = (int)FragmentOps.GetNumber(d, StringTable.GetString194(), defaultValueIfParametersNotExist: false);
				e.Finish().A((BendConstants.StageKind)FragmentOps.GetWholeNumber(d, StringTable.GetString192()));
				e.Finish().A(FragmentOps.GetNumber(d, StringTable.GetString193(), defaultValueIfParametersNotExist: false));
				e.Finish().a(FragmentOps.GetNumber(d, StringTable.GetString198(), defaultValueIfParametersNotExist: false));
				e.Finish().b(FragmentOps.GetNumber(d, StringTable.GetString199(), defaultValueIfParametersNotExist: false));
				e.Finish().B(FragmentOps.GetNumber(d, StringTable.GetString200(), defaultValueIfParametersNotExist: false));
			}
			// These run for every mode. For mode G they come after Finish has just been filled;
			// for other modes they use whatever Finish already holds.
			e.Profile().a(AddHalfOffsetAlt(e.Profile(), e.Finish(), FragmentOps.GetNumber(d, StringTable.GetString197(), defaultValueIfParametersNotExist: false)));
			e.Profile().B(AddHalfOffset(e.Profile(), e.Finish(), FragmentOps.GetNumber(d, StringTable.GetString196(), defaultValueIfParametersNotExist: false)));
			// Mode F reads its three dimensions from a different set of keys than every other
			// mode.
			if (e.Profile().J() == BendConstants.CheckMode.F)
			{
				e.Profile().b(FragmentOps.GetNumber(d, StringTable.GetString524(), defaultValueIfParametersNotExist: false));
				e.Profile().C(FragmentOps.GetNumber(d, StringTable.GetString526(), defaultValueIfParametersNotExist: false));
				e.Profile().c(FragmentOps.GetNumber(d, StringTable.GetString529(), defaultValueIfParametersNotExist: false));
			}
			else
			{
				e.Profile().b(FragmentOps.GetNumber(d, StringTable.GetString525(), defaultValueIfParametersNotExist: false));
				e.Profile().C(FragmentOps.GetNumber(d, StringTable.GetString527(), defaultValueIfParametersNotExist: false));
				e.Profile().c(FragmentOps.GetNumber(d, StringTable.GetString528(), defaultValueIfParametersNotExist: false));
			}
			e.Profile().D(FragmentOps.GetNumber(d, StringTable.GetString195(), defaultValueIfParametersNotExist: false));
			e.Profile().A(FragmentOps.GetWholeNumber(d, StringTable.GetString533()));
			// Layout code 1 gives LayoutKind.B and 2 gives C. Every other value, including 0 and
			// missing, gives G.
			switch (FragmentOps.GetWholeNumber(d, StringTable.GetString534()))
			{
			case 1:
				e.Profile().A(BendConstants.LayoutKind.B);
				break;
			case 2:
				e.Profile().A(BendConstants.LayoutKind.C);
				break;
			default:
				e.Profile().A(BendConstants.LayoutKind.G);
				break;
			}
			e.Profile().A(FragmentOps.GetText(d, StringTable.GetString115()));
			// The text is matched against seven values in turn. Text that matches none of them
			// leaves the align mode as it was.
			if (e.Profile().j() == BendConstants.aeb)
			{
				e.Profile().A(BendConstants.AlignMode.B);
			}
			else if (e.Profile().j() == StringTable.GetString273())
			{
				e.Profile().A(BendConstants.AlignMode.C);
			}
			else if (e.Profile().j() == StringTable.GetString762())
			{
				e.Profile().A(BendConstants.AlignMode.G);
			}
			else if (e.Profile().j() == StringTable.GetString600())
			{
				e.Profile().A(BendConstants.AlignMode.D);
			}
			else if (e.Profile().j() == StringTable.GetString763())
			{
				e.Profile().A(BendConstants.AlignMode.E);
			}
			else if (e.Profile().j() == StringTable.GetString482())
			{
				e.Profile().A(BendConstants.AlignMode.F);
			}
			else if (e.Profile().j() == StringTable.GetString764())
			{
				e.Profile().A(BendConstants.AlignMode.H);
			}
			e.Profile().B(FragmentOps.GetText(d, StringTable.GetString535()));
			// Only an exact match picks the first pairing; every other text, empty included, gets
			// the second pairing and DirectionKind.C.
			if (e.Profile().k() == BendConstants.ael)
			{
				e.Profile().a(BendConstants.aeh);
				e.Profile().A(BendConstants.DirectionKind.B);
			}
			else
			{
				e.Profile().a(BendConstants.aeI);
				e.Profile().A(BendConstants.DirectionKind.C);
			}
			e.Bracket().A().a(FragmentOps.GetNumber(d, StringTable.GetString531(), defaultValueIfParametersNotExist: false));
			e.Bracket().A().A(FragmentOps.GetNumber(d, StringTable.GetString532(), defaultValueIfParametersNotExist: false));
			e.Bracket().B().a(FragmentOps.GetWholeNumber(d, StringTable.GetString536()));
			e.Bracket().B().b(FragmentOps.GetWholeNumber(d, StringTable.GetString537()));
			e.Bracket().B().A(FragmentOps.GetWholeNumber(d, StringTable.GetString538()));
			e.Bracket().B().B(FragmentOps.GetWholeNumber(d, StringTable.GetString765()));
			e.Profile().E(FragmentOps.GetNumber(d, StringTable.GetString530(), defaultValueIfParametersNotExist: false));
		}

		/// <summary>
		/// Surface kind is B when d() is 1, else C. The edge kind follows two flags: (1,1) gives
		/// EdgeKind.B, (0,1) gives C and (0,0) gives G. The pair (1,0) leaves the edge kind as it
		/// was.
		/// </summary>
		private static void NormalizeStateFlags(BendTail d)
		{
			d.A((d.d() == 1) ? BendConstants.SurfaceKind.B : BendConstants.SurfaceKind.C);
			if (d.A() == 1 && d.B() == 1)
			{
				d.A(BendConstants.EdgeKind.B);
			}
			else if (d.A() == 0 && d.B() == 1)
			{
				d.A(BendConstants.EdgeKind.C);
			}
			else if (d.A() == 0 && d.B() == 0)
			{
				d.A(BendConstants.EdgeKind.G);
			}
		}

		/// <summary>
		/// Builds the operation through ModelFactory.a and sets its text from the parameter named
		/// by joining two table strings. The span variant differs only in creating the operation
		/// with ModelFactory.ReadPlate.
		/// </summary>
		public static BendOperation BuildFragmentOffset(Fragment3D d, double e)
		{
			BendOperation jM = ModelFactory.a(d);
			string text = StringTable.GetString766();
			jM.A(FragmentOps.GetText(d, StringTable.GetString767() + text));
			e = FragmentOps.GetNumber(d, StringTable.GetString768() + text, defaultValueIfParametersNotExist: false, StringTable.GetString769() + text, ConnectorConstants.rT + text);
			return jM;
		}

		public static BendOperation BuildDocumentOffset(Document d, double e)
		{
			BendOperation jM = ModelFactory.ReadPlate(d);
			string text = StringTable.GetString766();
			jM.A(DocumentHelper.GetVariableText(d, StringTable.GetString767() + text));
			e = DocumentHelper.C(d, StringTable.GetString768() + text);
			return jM;
		}

		public static BendOperation BuildFragmentSpan(Fragment3D d, double e)
		{
			BendOperation jM = ModelFactory.ReadPlate(d);
			string text = StringTable.GetString766();
			jM.A(FragmentOps.GetText(d, StringTable.GetString767() + text));
			e = FragmentOps.GetNumber(d, StringTable.GetString768() + text, defaultValueIfParametersNotExist: false, StringTable.GetString769() + text, ConnectorConstants.rT + text);
			return jM;
		}

		/// <summary>
		/// Creates the operation through DocumentWrapper.ReadPlate and ModelFactory.A, unlike the
		/// document offset variant, which calls ModelFactory.ReadPlate directly.
		/// </summary>
		public static BendOperation BuildDocumentSpan(Document d, double e)
		{
			BendOperation jM = ModelFactory.A(DocumentWrapper.ReadPlate(d));
			string text = StringTable.GetString766();
			jM.A(DocumentHelper.GetVariableText(d, StringTable.GetString767() + text));
			e = DocumentHelper.C(d, StringTable.GetString768() + text);
			return jM;
		}

		/// <summary>
		/// Returns the stored max width unless an offset is pending. With an offset and alignment F
		/// or G, a G line kind gives offset + top + bottom + half the value from GetValueOrZero,
		/// and a C line kind gives offset + top + half. For example, offset 100, top 10, bottom 5
		/// and value 40 give 135 for G and 130 for C. Any other case returns the max width
		/// unchanged.
		/// </summary>
		public static double ComputeAdjustedValue(SettingsProfile d, BendOperation e)
		{
			double num = d.GetMaxWidth();
			if (d.OffsetSet)
			{
				double num2 = GetValueOrZero(e);
				double num3 = d.Offset;
				if (d.GetHorizontalAlign() == BendConstants.HorizontalAlign.F || d.GetHorizontalAlign() == BendConstants.HorizontalAlign.G)
				{
					if (d.GetLineKind() == BendConstants.LineKind.G)
					{
						num = num3 + (d.GetTopMargin() + d.GetBottomMargin() + num2 / 2.0);
					}
					else if (d.GetLineKind() == BendConstants.LineKind.C)
					{
						num = num3 + (d.GetTopMargin() + num2 / 2.0);
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Converts a pending offset into a max width once, using the BendOperation from the
		/// label's f(). Clearing the flag afterwards means a second call does nothing.
		/// </summary>
		public static void ApplyPendingOffset(FragmentBuilder d)
		{
			if (d.GetSettings().GetFrame().B().OffsetSet)
			{
				d.GetSettings().GetFrame().B().SetMaxWidth(ComputeAdjustedValue(d.GetSettings().GetFrame().B(), d.GetSettings().GetLabel().f()));
				d.GetSettings().GetFrame().B().OffsetSet = false;
			}
		}

		/// <summary>
		/// When the legend has a document, an empty path is set to the resolved default path, and a
		/// path containing the placeholder has it replaced by that resolved path. In every case the
		/// path is then resolved again and aYb is recomputed from it.
		/// </summary>
		public static void UpdateDocumentPath(FragmentBuilder d)
		{
			if (d.GetSettings().GetLegend().HasDocument())
			{
				if (string.IsNullOrEmpty(d.GetSettings().GetLegend().aYB))
				{
					d.GetSettings().GetLegend().aYB = PathTemplateResolver.Resolve(AppPaths.h());
					d.GetSettings().GetLegend().aYb = AngleHelper.ResolveDocumentPath(d.GetSettings().GetLegend());
				}
				else if (d.GetSettings().GetLegend().aYB.Contains(BendConstants.adB))
				{
					d.GetSettings().GetLegend().aYB = d.GetSettings().GetLegend().aYB.Replace(BendConstants.adB, PathTemplateResolver.Resolve(AppPaths.h()));
					d.GetSettings().GetLegend().aYb = AngleHelper.ResolveDocumentPath(d.GetSettings().GetLegend());
				}
			}
			d.GetSettings().GetLegend().aYB = PathTemplateResolver.Resolve(d.GetSettings().GetLegend().aYB);
			d.GetSettings().GetLegend().aYb = AngleHelper.ResolveDocumentPath(d.GetSettings().GetLegend());
		}

		/// <summary>
		/// Reverses UpdateDocumentPath's root substitution, putting the unresolved template root
		/// back in both aYB and aYb. Nothing changes unless aYB contains the resolved root; aYb is
		/// replaced under that same test.
		/// </summary>
		public static void RestoreDocumentPath(FragmentBuilder d)
		{
			string oldValue = PathTemplateResolver.Resolve(AppPaths.h());
			string text = AppPaths.h();
			if (d.GetSettings().GetLegend().aYB.Contains(oldValue))
			{
				d.GetSettings().GetLegend().aYB = d.GetSettings().GetLegend().aYB.Replace(oldValue, text);
				d.GetSettings().GetLegend().aYb = d.GetSettings().GetLegend().aYb.Replace(oldValue, text);
			}
		}

		/// <summary>
		/// Under origin F the top margin is subtracted first. For example, 500 with a top margin of
		/// 20 stores 480; other origins store 500.
		/// </summary>
		public static void SetRemainingLength(double d, ViewSettings e)
		{
			double num = d;
			if (e.GetFrame().A().GetOrigin() == BendConstants.HorizontalAlign.F)
			{
				num -= e.GetFrame().B().GetTopMargin();
			}
			e.GetFrame().C().A(num);
		}

		/// <summary>
		/// Opens a change block only if the document is not already inside one, and ends only the
		/// block it opened. A caller's own open block is therefore left running.
		/// </summary>
		internal static List<Path3D> GetFilteredPaths(Path3D d, bool e, Document f)
		{
			bool flag = false;
			if (!f.IsChanging())
			{
				f.BeginChanges(BendConstants.adf);
				flag = true;
			}
			List<Path3D> list = ConnectorLookup.A(d, f, clearOldObjects: false, includeNestedModels: false);
			if (flag)
			{
				f.EndChanges();
			}
			// With filtering on, only paths for which HasValidEdgeDirection is false are kept. The
			// result is a new list and the unfiltered list is not changed.
			if (!e)
			{
				return list;
			}
			List<Path3D> list2 = new List<Path3D>();
			{
				foreach (Path3D item in list)
				{
					if (!HasValidEdgeDirection(item))
					{
						list2.Add(item);
					}
				}
				return list2;
			}
		}

		/// <summary>
		/// Returns an empty list for a null path, missing contour, no bodies, or a first body
		/// without edges. Each edge of the first body is converted with its index; null results are
		/// dropped, and with e true so are segments whose i() is true.
		/// </summary>
		internal static List<CurveSegment> GetPathEdges(Path3D d, bool e)
		{
			List<CurveSegment> list = new List<CurveSegment>();
			if ((object)d != null && (object)d.Geometry.Contour != null && ((ModelBodies)d.Geometry.Contour).Length > 0 && (object)((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges != null && ((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges.Length > 0)
			{
				for (int i = 0; i < ((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges.Length; i++)
				{
					CurveSegment im = EdgeDirectionHelper.A(((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges[i], i);
					if ((object)im != null && (!e || !im.i()))
					{
						list.Add(im);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Takes the vector from the second vertex to the first vertex of the first edge, passes it
		/// through VectorMath.A, and tests it with ConnectorLookup.a. Returns false when there are
		/// no edges or the edge has fewer than two vertices.
		/// </summary>
		private static bool HasValidEdgeDirection(Path3D d)
		{
			return ((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges.Length > 0 && (object)((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges[0].Vertices != null && ((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges[0].Vertices.Length > 1 && ConnectorLookup.a(VectorMath.A(((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges[0].Vertices[0].Point - ((BaseBody)((ModelBodies)d.Geometry.Contour)[0]).Edges[0].Vertices[1].Point));
		}

		/// <summary>
		/// With no items nothing changes. A single item gets offset and zoom equal to its label
		/// base value. With two or more items, even indices use sign +1 and odd indices −1.
		/// </summary>
		public static void ApplyStepLayout(List<PostModel> d)
		{
			if (CountItems(d) == 0)
			{
				return;
			}
			if (CountItems(d) == 1)
			{
				d[0].Core().GetSettings().SetOffset(d[0].Core().GetSettings().GetLabel().G());
				d[0].Core().GetSettings().SetZoom(d[0].Core().GetSettings().GetLabel().G());
				return;
			}
			for (int i = 0; i < CountItems(d); i++)
			{
				int num = 1;
				if (i % 2 != 0)
				{
					num = -1;
				}
				// When the flag is 1 and MaxYaw is not a multiple of 180, the offset is (MaxYaw /
				// 2 − 90) × sign + base. For example, MaxYaw 120 and base 10 give −20 at index 0
				// and 40 at index 1. MaxYaw 180 leaves the base. The zoom on the next line works
				// the same way with MaxPitch.
				d[i].Core().GetSettings().SetOffset((d[i].Frame.cmj.A() != 1 || d[i].Core().GetSettings().MaxYaw % 180.0 == 0.0) ? d[i].Core().GetSettings().GetLabel().G() : (d[i].Core().GetSettings().MaxYaw * 0.5 - 90.0) * (double)num + d[i].Core().GetSettings().GetLabel().G());
				d[i].Core().GetSettings().SetZoom((d[i].Frame.cmK.A() != 1 || d[i].Core().GetSettings().MaxPitch % 180.0 == 0.0) ? d[i].Core().GetSettings().GetLabel().G() : (d[i].Core().GetSettings().MaxPitch * 0.5 - 90.0) * (double)num + d[i].Core().GetSettings().GetLabel().G());
			}
		}

		public static int CountItems(List<PostModel> d)
		{
			return d.Count;
		}

		/// <summary>
		/// Wraps the dimension's value as the upper threshold, the only field set, and delegates to
		/// ComputeSpacingWithState.
		/// </summary>
		public static double ComputeSpacing(BendParameters d, LinearDimension e, BendFlangeInfo f, double g, bool h)
		{
			BendParameters d2 = d;
			ThresholdSetting tj = new ThresholdSetting();
			tj.SetUpper(e.B());
			return ComputeSpacingWithState(d2, tj, f, g, h);
		}

		/// <summary>
		/// Returns 0 for null parameters or flange info. Stages B and G use ComputeDistance and
		/// stage C uses ComputeSpacingFromBase; any other stage returns d.h() unchanged.
		/// </summary>
		public static double ComputeSpacingWithState(BendParameters d, ThresholdSetting e, BendFlangeInfo f, double g, bool h)
		{
			if (d == null || f == null)
			{
				return 0.0;
			}
			double num = d.h();
			switch (f.b())
			{
			case BendConstants.StageKind.B:
			case BendConstants.StageKind.G:
				num = ComputeDistance(d, e, f, h);
				break;
			case BendConstants.StageKind.C:
				num = ComputeSpacingFromBase(d, e, f, g, h);
				break;
			}
			return num;
		}

		private static double ComputeSpacingFromBase(BendParameters d, ThresholdSetting e, BendFlangeInfo f, double g, bool h)
		{
			// An angle within 1e-5 of 90 is treated as 0, so no cosine division happens for it.
			// Dividing by cos of 90 would otherwise give a value near zero as the divisor.
			double num = g;
			if (Math.Abs(num - 90.0) < 1E-05)
			{
				num = 0.0;
			}
			double num2 = 0.0;
			// The flange width comes from the parameters' profile when one is present, and
			// otherwise from the flange info.
			if (d.cMC != null && (object)d.cMC.cMg != null)
			{
				num2 = AngleHelper.a(d.cMC.cMg, d.cMC.M());
			}
			else if (f != null)
			{
				num2 = f.e();
			}
			// For a nonzero angle, both the flange width and the end value are divided by the
			// cosine of the angle as converted by AngleConverter.A.
			if (Math.Abs(num) > 1E-05)
			{
				num2 /= Math.Cos(AngleConverter.A(num));
			}
			double num3 = (!h) ? e.GetUpper() : AngleHelper.a(d.cMc.cMT, d.cMc.B());
			if (Math.Abs(num) > 1E-05)
			{
				num3 /= Math.Cos(AngleConverter.A(num));
			}
			// Result is (A − end + flange) / (clw + 1) − flange, rounded to 3 decimals. For
			// example, A = 1000, end = 50, flange = 40 and clw = 4 give 990 / 5 − 40 = 158.
			return Math.Round((d.A() - num3 + 1.0 * num2) / ((double)d.clw + 1.0) - num2, 3);
		}

		public static double ComputeDistance(BendParameters d, ThresholdSetting e, BendFlangeInfo f, bool g)
		{
			if (d == null || f == null)
			{
				return 0.0;
			}
			double num = 0.0;
			if (d.cMC != null && (object)d.cMC.cMg != null)
			{
				num = AngleHelper.a(d.cMC.cMg, d.cMC.M());
			}
			else if (f != null)
			{
				num = f.e();
			}
			double num2 = (!g) ? e.GetUpper() : AngleHelper.a(d.cMc.cMT, d.cMc.B());
			// Result is (A − end − b − c − flange) / (clw − 1) − flange, rounded up to 2 decimals.
			// For example, A = 1000, end = 50, b = 20, c = 30, flange = 40 and clw = 5 give 860 /
			// 4 − 40 = 175.
			return RoundUp((d.A() - num2 - d.b() - d.c() - 1.0 * num) / ((double)d.clw - 2.0 + 1.0) - num, 2);
		}

		/// <summary>
		/// Rounds toward positive infinity at e decimals. For example, 3.141 at 2 gives 314.1, then
		/// 315, then 3.15, and −3.141 gives −3.14.
		/// </summary>
		public static double RoundUp(double d, int e)
		{
			double num = d;
			double num2 = Math.Pow(10.0, e);
			return Math.Ceiling(num * num2) / num2;
		}

		/// <summary>
		/// Rounds toward negative infinity at e decimals. For example, 3.149 at 2 gives 3.14, and
		/// −3.141 gives −3.15.
		/// </summary>
		public static double RoundDown(double d, int e)
		{
			double num = d;
			double num2 = Math.Pow(10.0, e);
			return Math.Floor(num * num2) / num2;
		}

		/// <summary>
		/// Builds the same single upper threshold as ComputeSpacing and passes it to
		/// CalculateRowCount.
		/// </summary>
		public static int ComputeCount(BendParameters d, LinearDimension e, BendFlangeInfo f, bool g)
		{
			BendParameters d2 = d;
			ThresholdSetting tj = new ThresholdSetting();
			tj.SetUpper(e.B());
			return CalculateRowCount(d2, tj, f, g);
		}
	}
}
