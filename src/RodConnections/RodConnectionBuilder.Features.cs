/*
 * Copies rod-connection view-model values into a 3D fragment's named parameters, and cuts
 * connection profiles out of a solid. The Write*Properties methods push each field through
 * ParameterWriter.SetText under a StringTable key, and most calls pass the same trailing text
 * argument. ApplyFeatureOperation switches on the model's AlignMode category to an Apply* method.
 * That method checks the model's flags to decide whether ThickenSolids runs, and ThickenSolids
 * chains one boolean operation per cutter onto the running solid. ApplyFeature switches on the
 * same categories to the Write*Details methods, which compute a size string, a rounded extent and
 * a base value and hand them to CreateFragmentsFromLcs together with the caller's fragment
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using a;
using App.Strings;
using c;
using e;
using E;
using g;
using j;
using J;
using ParameterDialogs;
using RodConnectionCommands;
using TFlex.Model;
using TFlex.Model.Model3D;
using AlignMode = Kernel.AlignMode;
using ResourceStrings = E.ResourceStrings;
using FragmentOps = e.FragmentOps;

namespace RodConnections
{
	public partial class RodConnectionBuilder
	{
		/// <summary>
		/// Writes the feature model's fields into the fragment in a fixed order, one SetText call
		/// per parameter key. A null model returns before anything is written, so the fragment
		/// keeps whatever values it had.
		/// </summary>
		private void WriteFeatureProperties(Fragment3D fragment, RodConnectionViewModel model, int index)
		{
			if (model == null)
			{
				return;
			}
			// The title and abbreviation go through the overload without the trailing text
			// argument, as do the profile name and standard further down.
			ParameterWriter.SetText(fragment, StringTable.GetString167(), model.GetTitle);
			ParameterWriter.SetText(fragment, StringTable.GetString72(), model.BoreDepth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString67(), model.GetCapWidthValue, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString208(), model.RodCount, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString209(), model.SealHeight, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString210(), model.ThreadDiameter, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString211(), model.ThreadLength, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString212(), model.SealWidth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString62(), model.Clearance, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString71(), model.GetGuid(), StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString69(), model.OffsetWidth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString65(), model.OffsetLength, StringTable.GetString86());
			// The selected abbreviation is written here and again under a second key further down,
			// so both keys carry the same text.
			ParameterWriter.SetText(fragment, StringTable.GetString124(), model.GetSelectedAbbreviation);
			ParameterWriter.SetText(fragment, StringTable.GetString213(), model.GetCapHeightValue, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString214(), model.GetNeckWidthValue, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString215(), model.SecondProfileHeadDiameter, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString105(), model.SecondProfileShankLength, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString216(), model.SecondProfileShankDiameter, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString217(), model.SecondProfileHeadHeight, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString218(), model.SecondProfileThreadDepth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString219(), model.SecondProfileThreadPitch, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString220(), model.SecondProfileRootDiameter, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString221(), model.SecondProfileRootLength, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString222(), model.FirstProfileHeadDiameter, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString223(), model.FirstProfileShankLength, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString224(), model.FirstProfileShankDiameter, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString225(), model.FirstProfileHeadHeight, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString226(), model.FirstProfileThreadDepth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString227(), model.FirstProfileThreadPitch, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString228(), model.FirstProfileRootDiameter, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString229(), model.FirstProfileRootLength, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString64(), model.SelectedProfileGauge, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString66(), model.SelectedProfileWeight, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString85(), model.SelectedProfileRadius, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString111(), model.SelectedProfileSpan, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString112(), model.SelectedProfileArea, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString82(), model.SelectedProfileDensity, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString83(), model.SelectedProfileCoating, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString126(), model.SelectedProfileMass, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString180(), model.GetSelectedAbbreviation);
			ParameterWriter.SetText(fragment, StringTable.GetString181(), model.SelectedProfileName);
			ParameterWriter.SetText(fragment, StringTable.GetString182(), model.SelectedProfileStandard);
			ParameterWriter.SetText(fragment, StringTable.GetString230(), model.FirstRodActive, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString231(), model.FirstRodLength, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString232(), model.FirstRodDepth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString233(), model.FirstRodOffset, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString234(), model.FirstRodWidth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString235(), model.FirstRodHeight, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString236(), model.SecondRodActive, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString237(), model.SecondRodLength, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString238(), model.SecondRodDepth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString239(), model.SecondRodOffset, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString240(), model.SecondRodWidth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString241(), model.SecondRodHeight, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString242(), model.ThirdRodActive, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString243(), model.ThirdRodLength, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString244(), model.ThirdRodDepth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString245(), model.ThirdRodOffset, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString246(), model.ThirdRodWidth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString247(), model.ThirdRodHeight, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString248(), model.Angle, StringTable.GetString86());
			// Direction is cast to int, so the parameter receives the enum's numeric value rather
			// than its name.
			ParameterWriter.SetText(fragment, StringTable.GetString249(), (int)model.Direction, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString250(), model.Aliases, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString251(), model.Keywords, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString252(), model.SelectedRecords, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString253(), model.Records, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString254(), model.Layout, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString255(), model.Info, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString256(), model.Synonyms, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString257(), model.HasPlainConnection, StringTable.GetString86());
		}

		/// <summary>
		/// Takes the dimension values from the display model that SelectedRecords returns, reading
		/// it once before the writes. Catalog fields are added only when the model's Info has an
		/// item. A null model writes nothing.
		/// </summary>
		private void WriteDimensionProperties(Fragment3D fragment, ConnectionViewModel model, int index)
		{
			if (model == null)
			{
				return;
			}
			DisplayModel display = model.SelectedRecords();
			ParameterWriter.SetText(fragment, StringTable.GetString167(), model.Caption());
			// Picks the kind text by checking the layout against the standard kind first, then the
			// alternate kind. A layout that matches neither is written as its own ToString text.
			string kind = ConnectionViewModel.IsStandardKind(model.Layout()) ? StringTable.GetString259() : (ConnectionViewModel.IsAlternateKind(model.Layout()) ? StringTable.GetString258() : model.Layout().ToString());
			ParameterWriter.SetText(fragment, StringTable.GetString260(), kind);
			// The width is written as text produced by TextFormatter.Format<Category>, not as a
			// number with the trailing text argument.
			ParameterWriter.SetText(fragment, StringTable.GetString125(), TextFormatter.Format<Category>(model.Width()));
			ParameterWriter.SetText(fragment, StringTable.GetString111(), display.Radius, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString64(), display.Spacing, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString66(), display.Margin, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString68(), display.Span, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString69(), display.Inset, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString70(), display.Extent, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString71(), display.Gap, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString72(), display.Limit, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString261(), display.Bias, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString67(), display.Offset, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString104(), model.Height(), StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString62(), display.Width, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString85(), display.ProfileRadius, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString126(), display.ProfileMass, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString82(), display.ProfileDensity, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString83(), display.ProfileCoating, StringTable.GetString86());
			// All catalog-derived keys below are skipped when the item is null, and those
			// parameters keep their previous values.
			CatalogItem item = model.Info().GetItem();
			if (item != null)
			{
				// If Description is null, the abbreviation and the standard both fall back to the
				// GetString86 value instead of failing.
				string abbreviation = item.Description?.Abbreviation ?? StringTable.GetString86();
				string standard = item.Description?.Standard ?? StringTable.GetString86();
				// For a standard-kind description, the abbreviation goes to the first key and the
				// second key receives the fallback. The alternate kind swaps them. A description
				// of any other kind, or a null one, writes neither key.
				if (item.Description != null && ConnectionViewModel.IsStandardKind(item.Description.Type))
				{
					ParameterWriter.SetText(fragment, StringTable.GetString262(), abbreviation);
					ParameterWriter.SetText(fragment, StringTable.GetString263(), StringTable.GetString86());
				}
				else if (item.Description != null && ConnectionViewModel.IsAlternateKind(item.Description.Type))
				{
					ParameterWriter.SetText(fragment, StringTable.GetString262(), StringTable.GetString86());
					ParameterWriter.SetText(fragment, StringTable.GetString263(), abbreviation);
				}
				// This key gets the abbreviation in every branch, including the fallback text when
				// Description is null.
				ParameterWriter.SetText(fragment, StringTable.GetString180(), abbreviation);
				ParameterWriter.SetText(fragment, StringTable.GetString181(), item.Description?.Name ?? StringTable.GetString86());
				ParameterWriter.SetText(fragment, StringTable.GetString182(), standard);
			}
			// The default-state flag is stored as 1 or 0.
			ParameterWriter.SetText(fragment, StringTable.GetString172(), model.IsDefaultState() ? 1 : 0, StringTable.GetString86());
		}

		/// <summary>
		/// Reads all geometry values from the ViewSettings that model.Height() returns, and adds
		/// the enabled flag and an index-based marker.
		/// </summary>
		private void WriteHoleProperties(Fragment3D fragment, SectionViewModel model, int index)
		{
			ViewSettings settings = model.Height();
			// The layout is written as formatted text without the trailing text argument.
			ParameterWriter.SetText(fragment, StringTable.GetString264(), TextFormatter.Format<Category>(settings.Layout));
			ParameterWriter.SetText(fragment, StringTable.GetString167(), model.Caption());
			ParameterWriter.SetText(fragment, StringTable.GetString66(), settings.Depth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString69(), settings.StartOffset, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString265(), settings.EndOffset, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString100(), settings.Spacing, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString266(), settings.Clearance, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString72(), settings.Pitch, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString73(), settings.Tolerance, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString67(), settings.Radius, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString62(), settings.Width, StringTable.GetString86());
			// Stores the enabled state as 1 or 0 under the same key that the dimension writer uses
			// for its default-state flag.
			if (model.IsEnabled())
			{
				ParameterWriter.SetText(fragment, StringTable.GetString172(), 1, StringTable.GetString86());
			}
			else
			{
				ParameterWriter.SetText(fragment, StringTable.GetString172(), 0, StringTable.GetString86());
			}
			// Only index 0 or 1 is written to this key, as that same number. Any other index logs
			// a message, and the key is left unchanged.
			switch (index)
			{
			case 0:
				ParameterWriter.SetText(fragment, StringTable.GetString267(), 0, StringTable.GetString86());
				return;
			case 1:
				ParameterWriter.SetText(fragment, StringTable.GetString267(), 1, StringTable.GetString86());
				return;
			default:
				Logger.Log(StringTable.GetString127());
				return;
			}
		}

		/// <summary>
		/// Writes the surface model's fields, two label texts chosen by the hole shape and the
		/// finish, and finally the index passed in by the caller.
		/// </summary>
		private void WriteSurfaceProperties(Fragment3D fragment, RodConnectionModel model, int index)
		{
			ParameterWriter.SetText(fragment, StringTable.GetString167(), model.Caption());
			// The value written here is the sum of model.Height() and model.IsDefaultState.
			ParameterWriter.SetText(fragment, StringTable.GetString268(), model.Height() + model.IsDefaultState, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString269(), model.ClearanceX, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString270(), model.Angle, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString271(), model.PlateHeight, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString272(), model.PlateWidth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString273(), model.BoltOffset, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString274(), model.EdgeDistance, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString275(), model.BoltSpacing, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString276(), model.Label, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString172(), model.TopFlangeFlag, StringTable.GetString86());
			// The hole shape from IsVisible() is turned into label text by GetOrientationLabel.
			// Shapes that switch does not list give an empty string.
			ParameterWriter.SetText(fragment, StringTable.GetString277(), this.GetOrientationLabel(model.IsVisible()));
			ParameterWriter.SetText(fragment, StringTable.GetString278(), model.GetGuid(), StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString279(), model.SpacingX, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString280(), model.SpacingY, StringTable.GetString86());
			// A round hole writes 0 for this key. Every other shape writes CoverHeight. For
			// example, a horizontal slot with CoverHeight 12 stores 12.
			if (model.IsVisible() == HoleShape.RoundHole)
			{
				ParameterWriter.SetText(fragment, StringTable.GetString281(), 0, StringTable.GetString86());
			}
			else
			{
				ParameterWriter.SetText(fragment, StringTable.GetString281(), model.CoverHeight, StringTable.GetString86());
			}
			ParameterWriter.SetText(fragment, StringTable.GetString282(), model.PlacementText);
			ParameterWriter.SetText(fragment, StringTable.GetString66(), model.Synonyms, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString64(), model.Aliases, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString111(), model.Keywords, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString67(), model.Layout, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString283(), model.Info, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString284(), model.Records, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString285(), model.SelectedRecords, StringTable.GetString86());
			// The finish from State() becomes label text through GetDirectionLabel. Finishes that
			// switch does not list fall back to the Raw label.
			ParameterWriter.SetText(fragment, StringTable.GetString286(), this.GetDirectionLabel(model.State()));
			ParameterWriter.SetText(fragment, StringTable.GetString62(), model.GapWidth, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString287(), model.BottomFlangeFlag, StringTable.GetString86());
			ParameterWriter.SetText(fragment, StringTable.GetString288(), model.SideFlangeFlag, StringTable.GetString86());
			// The caller's index is stored as a number, so each written fragment keeps its
			// position.
			ParameterWriter.SetText(fragment, StringTable.GetString289(), index, StringTable.GetString86());
		}

		/// <summary>
		/// Compares the shape text against the three ResourceStrings shape names and returns the
		/// matching label. Any other text, including null, returns the GetString86 value. The
		/// labels are the same ones GetOrientationLabel gives for the enum shapes.
		/// </summary>
		private string GetUnitsLabel(string shape)
		{
			if (shape == ResourceStrings.RoundHole())
			{
				return StringTable.GetString290();
			}
			if (shape == ResourceStrings.HorizontalSlot())
			{
				return StringTable.GetString291();
			}
			if (shape == ResourceStrings.VerticalSlot())
			{
				return StringTable.GetString292();
			}
			return StringTable.GetString86();
		}

		/// <summary>
		/// Maps each listed finish to its own label. Raw and any value not listed both return the
		/// GetString293 text.
		/// </summary>
		private string GetDirectionLabel(Finish finish)
		{
			switch (finish)
			{
			case Finish.Raw:
				return StringTable.GetString293();
			case Finish.Polished:
				return StringTable.GetString294();
			case Finish.Coated:
				return StringTable.GetString295();
			case Finish.Anodized:
				return StringTable.GetString296();
			default:
				return StringTable.GetString293();
			}
		}

		/// <summary>
		/// Maps each listed hole shape to its label, and BananaHole gets one of its own. Any other
		/// value returns string.Empty, which differs from GetUnitsLabel's GetString86 fallback.
		/// </summary>
		private string GetOrientationLabel(HoleShape shape)
		{
			switch (shape)
			{
			case HoleShape.RoundHole:
				return StringTable.GetString290();
			case HoleShape.HorizontalSlot:
				return StringTable.GetString291();
			case HoleShape.VerticalSlot:
				return StringTable.GetString292();
			case HoleShape.BananaHole:
				return StringTable.GetString297();
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Copies eight numeric parameters from the linked rod's fragment into this fragment under
		/// the matching ParameterKeys. Each value gets a description naming the source fragment and
		/// the parameter. A null link writes nothing.
		/// </summary>
		private void WriteAssociationProperties(Fragment3D fragment, AssociationLink link)
		{
			if (link == null)
			{
				return;
			}
			// The source fragment is reached through target, then rod, then fragment. Only the
			// link itself is checked for null.
			Fragment3D source = link.GetTarget().GetRod().GetFragment();
			// This local function captures source. Each description joins the source fragment's
			// name and the parameter name between StringTable pieces.
			string Describe(string parameter)
			{
				return StringTable.GetString298() + source.Name + StringTable.GetString299() + parameter + StringTable.GetString300();
			}
			// Each value is read from the source with the final flag false and written as a
			// number, so the two fragments stay matched key by key.
			ParameterWriter.SetText(fragment, ParameterKeys.Length, ParameterWriter.GetNumber(source, ParameterNames.Length, false), Describe(ParameterNames.Length));
			ParameterWriter.SetText(fragment, ParameterKeys.Thickness, ParameterWriter.GetNumber(source, ParameterNames.Thickness, false), Describe(ParameterNames.Thickness));
			ParameterWriter.SetText(fragment, ParameterKeys.Height, ParameterWriter.GetNumber(source, ParameterNames.Height, false), Describe(ParameterNames.Height));
			ParameterWriter.SetText(fragment, ParameterKeys.Width, ParameterWriter.GetNumber(source, ParameterNames.Width, false), Describe(ParameterNames.Width));
			ParameterWriter.SetText(fragment, ParameterKeys.OffsetX, ParameterWriter.GetNumber(source, ParameterNames.OffsetX, false), Describe(ParameterNames.OffsetX));
			ParameterWriter.SetText(fragment, ParameterKeys.OffsetY, ParameterWriter.GetNumber(source, ParameterNames.OffsetY, false), Describe(ParameterNames.OffsetY));
			ParameterWriter.SetText(fragment, ParameterKeys.OffsetZ, ParameterWriter.GetNumber(source, ParameterNames.OffsetZ, false), Describe(ParameterNames.OffsetZ));
			ParameterWriter.SetText(fragment, ParameterKeys.Rotation, ParameterWriter.GetNumber(source, ParameterNames.Rotation, false), Describe(ParameterNames.Rotation));
		}

		/// <summary>
		/// Writes the same eight keys as WriteAssociationProperties, but takes the values from the
		/// end's DesignResult instead of reading another fragment's parameters. It returns early
		/// when the end or its design result is null.
		/// </summary>
		private void WriteLinkProperties(Fragment3D fragment, ConnectionEnd end)
		{
			if (end == null)
			{
				return;
			}
			DesignResult result = end.GetDesignResult();
			if (result == null)
			{
				return;
			}
			string Describe(string parameter)
			{
				// Unlike the association version, the name comes from the end's model object, read
				// again each time the description is built.
				return StringTable.GetString298() + end.GetModelObject().Name + StringTable.GetString299() + parameter + StringTable.GetString300();
			}
			ParameterWriter.SetText(fragment, ParameterKeys.Length, result.Length, Describe(ParameterNames.Length));
			ParameterWriter.SetText(fragment, ParameterKeys.Thickness, result.Thickness, Describe(ParameterNames.Thickness));
			ParameterWriter.SetText(fragment, ParameterKeys.Height, result.Height, Describe(ParameterNames.Height));
			ParameterWriter.SetText(fragment, ParameterKeys.Width, result.Width, Describe(ParameterNames.Width));
			ParameterWriter.SetText(fragment, ParameterKeys.OffsetX, result.OffsetX, Describe(ParameterNames.OffsetX));
			ParameterWriter.SetText(fragment, ParameterKeys.OffsetY, result.OffsetY, Describe(ParameterNames.OffsetY));
			ParameterWriter.SetText(fragment, ParameterKeys.OffsetZ, result.OffsetZ, Describe(ParameterNames.OffsetZ));
			ParameterWriter.SetText(fragment, ParameterKeys.Rotation, result.Rotation, Describe(ParameterNames.Rotation));
		}

		/// <summary>
		/// Cuts using the linked rod's fragment. ThickenSolids reads that fragment's Width and
		/// Height to size the extrusion.
		/// </summary>
		private ModelObject ApplyAssociation(ModelObject result, AssociationLink link, RodViewModelBase model, List<Fragment3D> cutters, bool hole)
		{
			return this.ApplyFeatureOperation(result, link.GetTarget().GetRod().GetFragment(), model, cutters, hole);
		}

		/// <summary>
		/// The end's model object is cast with "as". An object that is not a Fragment3D therefore
		/// reaches ApplyFeatureOperation as a null fragment.
		/// </summary>
		private ModelObject ApplyLink(ModelObject result, ConnectionEnd end, RodViewModelBase model, List<Fragment3D> cutters, bool hole)
		{
			return this.ApplyFeatureOperation(result, end.GetModelObject() as Fragment3D, model, cutters, hole);
		}

		/// <summary>
		/// Routes the cut to the operation that matches the model category. A null result or model
		/// returns null, not the input solid, so callers lose the solid in that case. Segment and
		/// unknown categories also return null.
		/// </summary>
		private ModelObject ApplyFeatureOperation(ModelObject result, Fragment3D fragment, RodViewModelBase model, List<Fragment3D> cutters, bool hole)
		{
			if (result == null || model == null)
			{
				return null;
			}
			// Each case casts the model to the type its handler expects. A model whose runtime
			// type does not match its category reaches the handler as null.
			switch (model.Category())
			{
			case AlignMode.Straight:
			case AlignMode.StraightPair:
			case AlignMode.StraightGroup:
				return this.ApplyFillet(result, fragment, model as SectionCalculator, cutters, hole);
			case AlignMode.Flanged:
			case AlignMode.FlangedPair:
				return this.ApplyExtrude(result, fragment, model as ReportModel, cutters, hole);
			case AlignMode.Tapered:
			case AlignMode.TaperedPair:
				return this.ApplyChamfer(result, fragment, model as SectionModel, cutters, hole);
			case AlignMode.Plate:
			case AlignMode.PlatePair:
				return this.ApplyRevolve(result, fragment, model as ProfileParameters, cutters, hole);
			case AlignMode.Segment:
			case AlignMode.SegmentPair:
				return null;
			case AlignMode.Feature:
				return this.ApplyShell(result, fragment, model as RodConnectionViewModel, cutters, hole);
			case AlignMode.Hole:
				return this.ApplyHole(result, fragment, model as SectionViewModel, cutters, hole);
			case AlignMode.Dimension:
				return this.ApplyDraft(result, fragment, model as ConnectionViewModel, cutters, hole);
			case AlignMode.Surface:
				return this.ApplySurfacePattern(result, fragment, model as RodConnectionModel, cutters, hole);
			default:
				Logger.Log(StringTable.GetString93());
				return null;
			}
		}

		/// <summary>
		/// Cuts on the hole pass only when CanActivatePrimary is true, and on the other pass only
		/// when CanEditPrimary is true. For example, hole=true with CanActivatePrimary false
		/// returns the solid unchanged.
		/// </summary>
		private ModelObject ApplyExtrude(ModelObject result, Fragment3D fragment, ReportModel report, List<Fragment3D> cutters, bool hole)
		{
			if ((!hole || report.CanActivatePrimary()) && (hole || report.CanEditPrimary()))
			{
				return this.ThickenSolids(result, fragment, cutters, hole, report.CanActivatePrimary(), report.CanEditPrimary());
			}
			return result;
		}

		/// <summary>
		/// Uses the same pattern as ApplyExtrude. On the hole pass SelectedRecords() must be true,
		/// and on the other pass IsVisible() must be true.
		/// </summary>
		private ModelObject ApplyRevolve(ModelObject result, Fragment3D fragment, ProfileParameters profileParameters, List<Fragment3D> cutters, bool hole)
		{
			if ((!hole || profileParameters.SelectedRecords()) && (hole || profileParameters.IsVisible()))
			{
				return this.ThickenSolids(result, fragment, cutters, hole, profileParameters.SelectedRecords(), profileParameters.IsVisible());
			}
			return result;
		}

		/// <summary>
		/// Cuts only on the non-hole pass, and only when the section is visible. A hole pass
		/// returns the input solid.
		/// </summary>
		private ModelObject ApplyChamfer(ModelObject result, Fragment3D fragment, SectionModel section, List<Fragment3D> cutters, bool hole)
		{
			if (!hole && section.IsVisible)
			{
				return this.ThickenSolids(result, fragment, cutters, hole, false, section.IsVisible);
			}
			return result;
		}

		/// <summary>
		/// Cuts only when Height, State and hole are all false and Synonyms is true. If any of the
		/// first three is true, the solid is returned unchanged.
		/// </summary>
		private ModelObject ApplyFillet(ModelObject result, Fragment3D fragment, SectionCalculator calculator, List<Fragment3D> cutters, bool hole)
		{
			if (!(calculator.Height || calculator.State || hole) && calculator.Synonyms)
			{
				return this.ThickenSolids(result, fragment, cutters, hole, false, calculator.Synonyms);
			}
			return result;
		}

		/// <summary>
		/// Cuts only on the non-hole pass, for a socket joint whose type is not Mirrored. A null
		/// model returns the input solid.
		/// </summary>
		private ModelObject ApplyShell(ModelObject result, Fragment3D fragment, RodConnectionViewModel model, List<Fragment3D> cutters, bool hole)
		{
			if (model == null)
			{
				return result;
			}
			if (!hole && model.IsSocketJoint && model.JointType != FlipMode.Mirrored)
			{
				return this.ThickenSolids(result, fragment, cutters, hole, false, model.IsSocketJoint);
			}
			return result;
		}

		/// <summary>
		/// Cuts on both passes, but only while the model is in its default state. Otherwise, or for
		/// a null model, the solid passes through unchanged.
		/// </summary>
		private ModelObject ApplyDraft(ModelObject result, Fragment3D fragment, ConnectionViewModel model, List<Fragment3D> cutters, bool hole)
		{
			if (model == null)
			{
				return result;
			}
			bool isDefault = model.IsDefaultState();
			if (!isDefault)
			{
				return result;
			}
			return this.ThickenSolids(result, fragment, cutters, hole, isDefault, isDefault);
		}

		/// <summary>
		/// Cuts on both the hole and non-hole passes whenever the model is enabled.
		/// </summary>
		private ModelObject ApplyHole(ModelObject result, Fragment3D fragment, SectionViewModel model, List<Fragment3D> cutters, bool hole)
		{
			if (model.IsEnabled())
			{
				return this.ThickenSolids(result, fragment, cutters, hole, model.IsEnabled(), model.IsEnabled());
			}
			return result;
		}

		private ModelObject ApplySurfacePattern(ModelObject result, Fragment3D fragment, RodConnectionModel model, List<Fragment3D> cutters, bool hole)
		{
			return result;
		}

		/// <summary>
		/// For each cutter, collects its profiles under a name that depends on the hole flag. It
		/// extrudes those profiles in both directions and combines the extrusion with the running
		/// solid through a BooleanOperation. The result is a chain of booleans, one for each cutter
		/// that has profiles.
		/// </summary>
		private ModelObject ThickenSolids(ModelObject result, Fragment3D fragment, List<Fragment3D> cutting, bool hole, bool primary, bool secondary)
		{
			ModelObject modelObject = result;
			// A null or empty cutter list returns the input solid without creating any operations.
			if (cutting == null || cutting.Count == 0)
			{
				return result;
			}
			// The hole pass looks for profiles under the GetString301 name, and the other pass
			// under GetString302.
			string profileName = StringTable.GetString301();
			if (!hole)
			{
				profileName = StringTable.GetString302();
			}
			for (int i = 0; i < cutting.Count; i++)
			{
				if (cutting[i] != null)
				{
					List<Profile> profiles = null;
					// An exception from GetProfiles is swallowed, so profiles stays null and that
					// cutter is logged and skipped like one without profiles.
					try
					{
						profiles = ParameterWriter.GetProfiles(cutting[i], profileName).ToList<Profile>();
					}
					catch
					{
					}
					if (profiles == null || profiles.Count == 0)
					{
						Logger.Log(StringTable.GetString303() + cutting[i].Name + profileName + StringTable.GetString304());
					}
					else if (modelObject != null)
					{
						ThickenExtrusion thickenExtrusion = new ThickenExtrusion(this.document);
						foreach (Profile profile in profiles)
						{
							thickenExtrusion.Profile.Add(profile.Geometry.SheetContour);
						}
						thickenExtrusion.LengthType = (ThickenExtrusion.LengthValue)6;
						// The extrusion length is the larger of the fragment's Width and Height.
						// It falls back to a third parameter only when that maximum is below 1e-5.
						double length = Math.Max(ParameterWriter.GetNumber(fragment, ParameterNames.Width, false), ParameterWriter.GetNumber(fragment, ParameterNames.Height, false));
						if (length < 1e-05)
						{
							length = ParameterWriter.GetNumber(fragment, StringTable.GetString305(), false);
						}
						// The cutter's own parameter is added on top. For example, Width 80,
						// Height 120 and cutter value 10 give 130 forward and 130 backward, so the
						// extrusion spans 260 in total.
						double extent = length + ParameterWriter.GetNumber(cutting[i], StringTable.GetString104(), false);
						thickenExtrusion.ForwardLength = extent;
						thickenExtrusion.BackwardLength = extent;
						thickenExtrusion.Regenerate(false);
						BooleanOperation booleanOperation = new BooleanOperation(this.document);
						// The first operand is the previous solid or the previous boolean. It is
						// cast with "as", so a non-Operation object is added as null.
						booleanOperation.FirstOperands.Add(modelObject as Operation);
						booleanOperation.SecondOperands.Add(thickenExtrusion);
						booleanOperation.Function = (BooleanOperation.FunctionType)1;
						booleanOperation.Regenerate(false);
						// Replacing the running object makes the next cutter's boolean take this
						// one as its first operand, so the cuts build on each other in list order.
						modelObject = booleanOperation;
					}
				}
			}
			return modelObject;
		}

		/// <summary>
		/// Dispatches on the same categories as ApplyFeatureOperation to the method that adds
		/// fragments for that category. It passes the collection's current count, taken before
		/// anything is added, as the index. The collection must be non-null, because every listed
		/// case reads its Count.
		/// </summary>
		private void ApplyFeature(RodViewModelBase model, List<Fragment3D> collection, bool hole)
		{
			if (model == null)
			{
				return;
			}
			switch (model.Category())
			{
			case AlignMode.Straight:
			case AlignMode.StraightPair:
			case AlignMode.StraightGroup:
				this.WriteFilletDetails(model as SectionCalculator, collection, hole, collection.Count);
				return;
			case AlignMode.Flanged:
			case AlignMode.FlangedPair:
				this.WriteExtrudeDetails(model as ReportModel, collection, hole, collection.Count);
				return;
			case AlignMode.Tapered:
			case AlignMode.TaperedPair:
				this.WriteChamferDetails(model as SectionModel, collection, hole, collection.Count);
				return;
			case AlignMode.Plate:
			case AlignMode.PlatePair:
				this.WriteRevolveDetails(model as ProfileParameters, collection, hole, collection.Count);
				return;
			case AlignMode.Feature:
				this.WriteShellDetails(model as RodConnectionViewModel, collection, hole, collection.Count);
				return;
			case AlignMode.Hole:
				this.AddPlainPanelFragments(model as SectionViewModel, collection, hole, collection.Count);
				return;
			case AlignMode.Dimension:
				this.AddFlatPanelFragments(model as ConnectionViewModel, collection, hole, collection.Count);
				return;
			case AlignMode.Surface:
				this.AddEdgePanelFragments(model as RodConnectionModel, collection, hole, collection.Count);
				return;
			// Segment categories add no fragments, matching ApplyFeatureOperation, which returns
			// null for them.
			case AlignMode.Segment:
			case AlignMode.SegmentPair:
				return;
			default:
				Logger.Log(StringTable.GetString93());
				return;
			}
		}

		/// <summary>
		/// Snaps a measured extent into one of three bands with growing steps. Values below 1e-5,
		/// including negative ones, become 0. Up to 70 uses step argument 5, up to 160 uses 10, and
		/// anything larger uses 20. For example, 70 falls in the 5 band, while 70.5 and 160 fall in
		/// the 10 band.
		/// </summary>
		private double RoundToTolerance(double value)
		{
			if (value < 1e-05)
			{
				return 0.0;
			}
			if (value <= 70.0)
			{
				return FragmentOps.Round(value, 5, true);
			}
			if (value <= 160.0)
			{
				return FragmentOps.Round(value, 10, true);
			}
			return FragmentOps.Round(value, 20, true);
		}

		/// <summary>
		/// Formats the size with a culture named in StringTable, trims it and replaces one
		/// substring. That text, with the standard, drives the extent and base measurements. Only
		/// the extent is rounded. The base value is passed on as measured.
		/// </summary>
		private void WriteExtrudeDetails(ReportModel report, List<Fragment3D> collection, bool hole, int index)
		{
			SummaryBuilder summary = report.GetGuid();
			string size = summary.Size.ToString(new CultureInfo(StringTable.GetString306())).Trim().Replace(StringTable.GetString307(), StringTable.GetString308());
			double extent = this.RoundToTolerance(this.MeasureWidePanelExtent(report, hole, size, summary.Standard));
			double baseValue = this.MeasureWidePanelBase(report, hole, size, summary.Standard);
			// Three activation flags and three edit flags from the report are passed through. The
			// two false flags, the category and 0 close the argument list.
			this.CreateFragmentsFromLcs(collection, hole, report.CanActivateSecondary(), report.CanActivateTertiary(), report.IsTertiaryReady(), report.CanEditSecondary(), report.CanEditTertiary(), report.IsTertiaryEditable(), summary.Size, extent, summary.Standard, baseValue, summary.GetKind, summary.GetClass, summary.GetMode, false, false, report.Category(), 0);
		}

		/// <summary>
		/// Follows the same steps as WriteExtrudeDetails, but takes the size from the profile's
		/// Pitch and the flags from the profile parameters. IsFrozen() fills both of the later flag
		/// slots.
		/// </summary>
		private void WriteRevolveDetails(ProfileParameters profileParameters, List<Fragment3D> collection, bool hole, int index)
		{
			RodProfileModel profile = profileParameters.Parameters;
			string size = profile.Pitch.ToString(new CultureInfo(StringTable.GetString306())).Trim().Replace(StringTable.GetString307(), StringTable.GetString308());
			double extent = this.RoundToTolerance(this.MeasureTallPanelExtent(profileParameters, hole, size, profile.Standard));
			double baseValue = this.MeasureTallPanelBase(profileParameters, hole, size, profile.Standard);
			this.CreateFragmentsFromLcs(collection, hole, profileParameters.IsLocked(), profileParameters.GetGuid(), profileParameters.IsTertiaryAvailable, profileParameters.Label(), profileParameters.IsTertiaryApplicable, profileParameters.IsTertiaryPrompt, profile.Pitch, extent, profile.Standard, baseValue, profile.GetKind, profile.GetClass, profile.GetMode, profileParameters.IsFrozen(), profileParameters.IsFrozen(), profileParameters.Category(), 0);
		}

		/// <summary>
		/// Skipped on the hole pass, so chamfer fragments are only added on the non-hole pass,
		/// which matches ApplyChamfer.
		/// </summary>
		private void WriteChamferDetails(SectionModel section, List<Fragment3D> collection, bool hole, int index)
		{
			if (hole)
			{
				return;
			}
			SettingsData data = section.memberData;
			string size = data.Ratio.ToString(new CultureInfo(StringTable.GetString306())).Trim().Replace(StringTable.GetString307(), StringTable.GetString308());
			double extent = this.RoundToTolerance(this.MeasureRibExtent(section, hole, size, data.Mode));
			double baseValue = this.MeasureRibBase(section, hole, size, data.Mode);
			// The first three flags are false here. IsActive fills both of the later flag slots.
			this.CreateFragmentsFromLcs(collection, hole, false, false, false, section.IsLocked, section.Records, section.SelectedRecords, data.Ratio, extent, data.Mode, baseValue, data.Kind, data.Style, data.Fill, section.IsActive, section.IsActive, section.Category(), 0);
		}

		/// <summary>
		/// Skipped on the hole pass. The size comes from the snapshot's Width, and Info fills both
		/// of the later flag slots.
		/// </summary>
		private void WriteFilletDetails(SectionCalculator calculator, List<Fragment3D> collection, bool hole, int index)
		{
			if (hole)
			{
				return;
			}
			SettingsSnapshot snapshot = calculator.Width;
			string size = snapshot.Width.ToString(new CultureInfo(StringTable.GetString306())).Trim().Replace(StringTable.GetString307(), StringTable.GetString308());
			double extent = this.RoundToTolerance(this.MeasureCapExtent(calculator, hole, size, snapshot.Type));
			double baseValue = this.MeasureCapBase(calculator, hole, size, snapshot.Type);
			this.CreateFragmentsFromLcs(collection, hole, false, false, false, calculator.Layout, calculator.Aliases, calculator.Keywords, snapshot.Width, extent, snapshot.Type, baseValue, snapshot.Kind, snapshot.Style, snapshot.Fill, calculator.Info, calculator.Info, calculator.Category(), 0);
		}

		/// <summary>
		/// Returns without adding fragments for a null model, the hole pass, or a Mirrored joint.
		/// These match the cases ApplyShell excludes, apart from its IsSocketJoint check.
		/// </summary>
		private void WriteShellDetails(RodConnectionViewModel model, List<Fragment3D> collection, bool hole, int index)
		{
			if (model == null || hole || model.JointType == FlipMode.Mirrored)
			{
				return;
			}
			string size = model.Clearance.ToString(new CultureInfo(StringTable.GetString306())).Trim().Replace(StringTable.GetString307(), StringTable.GetString308());
			// Both measurements also receive the collection's current count alongside the size
			// text and the designation.
			double extent = this.RoundToTolerance(this.MeasureBeamExtent(model, hole, collection.Count, size, model.Designation));
			double baseValue = this.MeasureBeamBase(model, hole, collection.Count, size, model.Designation);
			this.CreateFragmentsFromLcs(collection, hole, false, false, false, model.IsWeldJoint, model.IsFlangeJoint, model.IsClampJoint, model.Clearance, extent, model.Designation, baseValue, model.ClassifyDesignationA, model.ClassifyDesignationB, model.DefaultDesignationCode, model.GetAvailability, model.GetAvailability, model.Category(), 0);
		}
	}
}
