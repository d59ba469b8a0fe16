/*
 * Copies a stored anchor-plate favorite onto a live anchor plate in one pass. Fields that have a
 * Set method go through it, while numeric fields are written into the Value of the parameter
 * object each getter returns. The nested hole pattern is handed to HolePatternFavoriteExtensions,
 * which copies it the same way and in turn passes its hole settings on to
 * HoleVarsFavoriteExtensions.
 */
using WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites;
using J;

namespace AnchorPlate
{
	public static class AnchorPlateFavoriteExtensions
	{
		/// <summary>
		/// The payload itself is dereferenced without a check, so it must not be null; only the
		/// nested hole-pattern payload may be null.
		/// </summary>
		public static void ApplyAnchorPlateFavorite(this AnchorPlateData anchorPlate, AnchorPlateFavoriteItemPayload payload)
		{
			anchorPlate.SetGrundform(payload.Grundform);
			// Writing into the existing parameter object keeps its identity, so anything already
			// holding that parameter sees the new value rather than a separate copy.
			anchorPlate.GetHeight().Value = payload.Height.Value;
			anchorPlate.GetWidth1().Value = payload.Width1.Value;
			anchorPlate.GetWidth2().Value = payload.Width2.Value;
			anchorPlate.GetLength().Value = payload.Length.Value;
			anchorPlate.GetDepth().Value = payload.Depth.Value;
			anchorPlate.GetMaterialstaerke().Value = payload.Materialstaerke.Value;
			anchorPlate.SetOuterEdgeType(payload.OuterEdgeType);
			anchorPlate.GetOuterEdgeDist().Value = payload.OuterEdgeDist.Value;
			anchorPlate.SetMaterial(payload.Material);
			anchorPlate.SetWpType(payload.WpType);
			anchorPlate.GetBoreholeThread().Value = payload.BoreholeThread.Value;
			anchorPlate.SetTopEdgeType(payload.TopEdgeType);
			anchorPlate.GetTopEdgeDist().Value = payload.TopEdgeDist.Value;
			anchorPlate.SetInsertSecondAnchorplate(payload.InsertSecondAnchorplate);
			anchorPlate.SetInsertCylinder(payload.InsertCylinder);
			anchorPlate.GetCylinderLength().Value = payload.CylinderLength.Value;
			// If payload.HolepatternVars is null, the called method returns at once and the plate
			// keeps its current hole pattern, while every other field here is still overwritten.
			HolePatternFavoriteExtensions.ApplyHolePatternFavorite(anchorPlate.GetHolepatternVars(), payload.HolepatternVars);
			anchorPlate.SetMiddleholeType(payload.MiddleholeType);
			anchorPlate.SetMiddleholeEdgeType(payload.MiddleholeEdgeType);
			anchorPlate.GetMiddleholeEdgeDist().Value = payload.MiddleholeEdgeDist.Value;
			anchorPlate.GetMiddholeOffsetX().Value = payload.MiddholeOffsetX.Value;
			anchorPlate.GetMiddholeOffsetY().Value = payload.MiddholeOffsetY.Value;
			anchorPlate.GetMiddleholeWidth().Value = payload.MiddleholeWidth.Value;
			anchorPlate.GetMiddleholeHeight().Value = payload.MiddleholeHeight.Value;
			anchorPlate.GetMiddleholeDiameter().Value = payload.MiddleholeDiameter.Value;
			anchorPlate.GetMiddleholeLongholeDist().Value = payload.MiddleholeLongholeDist.Value;
			anchorPlate.GetMiddleholeRad().Value = payload.MiddleholeRad.Value;
			anchorPlate.GetMiddleholeRotW().Value = payload.MiddleholeRotW.Value;
			anchorPlate.SetBeamStickThrough(payload.BeamStickThrough);
		}
	}
}
