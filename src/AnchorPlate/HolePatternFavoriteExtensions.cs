/*
 * Copies a stored hole-pattern favorite onto a live hole pattern model. Layout and insert mode are
 * set first. Then CopyDistances rebuilds the horizontal and vertical distance lists, receiving the
 * target inside a small struct passed by reference. Last come the counts, the identical-distance
 * flags, the nested hole settings via HoleVarsFavoriteExtensions, and the remaining numeric
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using D;
using i;
using WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites;
using TFlex.Model;

namespace AnchorPlate
{
	public static class HolePatternFavoriteExtensions
	{
		public static void ApplyHolePatternFavorite(this HolePatternModel holePattern, HolePatternFavoriteItemPayload holePatternFavoriteItemPayload)
		{
			// A null payload leaves the hole pattern entirely unchanged.
			if (holePatternFavoriteItemPayload == null)
			{
				return;
			}
			holePattern.SetHoleLayout(holePatternFavoriteItemPayload.HoleLayout);
			holePattern.SetInsertMode(holePatternFavoriteItemPayload.InsertMode);
			HolePatternContext context = new HolePatternContext();
			context.HolePatternTarget = holePattern;
			HolePatternFavoriteExtensions.CopyDistances(holePatternFavoriteItemPayload.DistancesH, holePatternFavoriteItemPayload.DistancesV, ref context);
			holePattern.GetCountHolesH().Value = holePatternFavoriteItemPayload.CountHolesH.Value;
			holePattern.GetCountHolesV().Value = holePatternFavoriteItemPayload.CountHolesV.Value;
			holePattern.GetCountHolesZ().Value = holePatternFavoriteItemPayload.CountHolesZ.Value;
			holePattern.SetDistancesHIdentical(holePatternFavoriteItemPayload.DistancesHIdentical);
			holePattern.SetDistancesVIdentical(holePatternFavoriteItemPayload.DistancesVIdentical);
			HoleVarsFavoriteExtensions.ApplyHoleVarsFavorite(holePattern.GetHoleVars(), holePatternFavoriteItemPayload.HoleVars);
			holePattern.GetStartW().Value = holePatternFavoriteItemPayload.StartW.Value;
			holePattern.GetPitchDiameter().Value = holePatternFavoriteItemPayload.PitchDiameter.Value;
			holePattern.GetOffsetX().Value = holePatternFavoriteItemPayload.OffsetX.Value;
			holePattern.GetOffsetY().Value = holePatternFavoriteItemPayload.OffsetY.Value;
		}

		/// <summary>
		/// Each target list is cleared and refilled in place with new Parameter objects built from
		/// the payload values, so the list objects are kept but share no Parameter with the
		/// payload; with 3 payload distances and 5 current ones, the list ends with 3.
		/// </summary>
		private static void CopyDistances(List<ParameterReference> distancesH, List<ParameterReference> distancesV, ref HolePatternContext context)
		{
			context.HolePatternTarget.GetDistancesH().Clear();
			// A null distancesH makes Select throw ArgumentNullException after the clear above,
			// leaving the horizontal list empty and the vertical list untouched.
			context.HolePatternTarget.GetDistancesH().AddRange((from distance in distancesH
				select new Parameter(distance.Value)).ToList<Parameter>());
			context.HolePatternTarget.GetDistancesV().Clear();
			context.HolePatternTarget.GetDistancesV().AddRange((from distance in distancesV
				select new Parameter(distance.Value)).ToList<Parameter>());
		}

		/// <summary>
		/// Passed by ref, so CopyDistances works on the caller's instance rather than a copy of the
		/// struct.
		/// </summary>
		private struct HolePatternContext
		{
			public HolePatternModel HolePatternTarget;
		}
	}
}
