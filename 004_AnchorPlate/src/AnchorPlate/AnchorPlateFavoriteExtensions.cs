using WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites;
using J;

namespace AnchorPlate
{
	/// <summary>
	/// Copies a saved anchor plate favourite onto live plate data.
	/// </summary>
	public static class AnchorPlateFavoriteExtensions
	{
		/// <summary>
		/// Every payload member except the hole pattern is dereferenced without a null check, so a
		/// payload missing one of those values throws partway through and leaves the plate partly
		/// updated.
		/// </summary>
		public static void ApplyAnchorPlateFavorite(this AnchorPlateData anchorPlate, AnchorPlateFavoriteItemPayload payload)
		{
			anchorPlate.A(payload.Grundform);
			anchorPlate.B().Value = payload.H.Value;
			anchorPlate.b().Value = payload.B1.Value;
			anchorPlate.C().Value = payload.B2.Value;
			anchorPlate.c().Value = payload.BL.Value;
			anchorPlate.D().Value = payload.D.Value;
			anchorPlate.E().Value = payload.Materialstaerke.Value;
			anchorPlate.A(payload.OuterEdgeType);
			anchorPlate.F().Value = payload.OuterEdgeDist.Value;
			anchorPlate.A(payload.Material);
			anchorPlate.A(payload.WpType);
			anchorPlate.g().Value = payload.BoreholeThread.Value;
			anchorPlate.a(payload.TopEdgeType);
			anchorPlate.h().Value = payload.TopEdgeDist.Value;
			anchorPlate.A(payload.InsertSecondAnchorplate);
			anchorPlate.A(payload.InsertCylinder);
			anchorPlate.J().Value = payload.CylinderLength.Value;
			// The hole pattern is applied between the cylinder and middle hole settings. A null
			// pattern payload is skipped there, which keeps the plate's current pattern.
			HolePatternFavoriteExtensions.ApplyHolePatternFavorite(anchorPlate.j(), payload.HolepatternVars);
			anchorPlate.A(payload.MiddleholeType);
			anchorPlate.B(payload.MiddleholeEdgeType);
			anchorPlate.L().Value = payload.MiddleholeEdgeDist.Value;
			anchorPlate.l().Value = payload.MiddholeOffsetX.Value;
			anchorPlate.M().Value = payload.MiddholeOffsetY.Value;
			anchorPlate.m().Value = payload.MiddleholeWidth.Value;
			anchorPlate.N().Value = payload.MiddleholeHeight.Value;
			anchorPlate.n().Value = payload.MiddleholeDiameter.Value;
			anchorPlate.O().Value = payload.MiddleholeLongholeDist.Value;
			anchorPlate.o().Value = payload.MiddleholeRad.Value;
			anchorPlate.P().Value = payload.MiddleholeRotW.Value;
			anchorPlate.A(payload.BeamStickThrough);
		}
	}
}
