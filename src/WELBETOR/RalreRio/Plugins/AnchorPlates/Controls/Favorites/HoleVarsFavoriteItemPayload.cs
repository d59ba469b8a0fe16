/*
 * Stores the settings of a single hole for a favorite: chamfer, counterbore, diameter, long-hole
 * and opening values, plus choice flags and machining data. Update copies them from a
 * HoleVarsModel. It writes numeric values into the ParameterReference objects this instance
 * already holds and assigns the other members directly.
 */
using System.Reflection;
using AnchorPlate;

namespace WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class HoleVarsFavoriteItemPayload
	{
		public ParameterReference ChamferDia { get; set; } = new ParameterReference(33.0);
		public ParameterReference ChamferT { get; set; } = new ParameterReference(3.0);
		public ParameterReference ChamferW { get; set; } = new ParameterReference(90.0);
		public ParameterReference CounterboreT { get; set; } = new ParameterReference(3.0);
		public ParameterReference CounterboreW { get; set; } = new ParameterReference(45.0);
		public ParameterReference AxisDistance { get; set; } = new ParameterReference(20.0);
		public ParameterReference Diameter { get; set; } = new ParameterReference(13.5);
		public ParameterReference LongholeW { get; set; } = new ParameterReference(0.0);
		public ParameterReference OpeningW { get; set; } = new ParameterReference(20.0);
		public CategoryKindValue Bananahole { get; set; } = CategoryKindValue.No;
		public FlagKind InsertBoreholes { get; set; } = FlagKind.RadiusAndCount;
		public CategoryKindValue Longhole { get; set; } = CategoryKindValue.No;
		public OrientationType MachiningOrientation { get; set; } = OrientationType.Top;
		/// <summary>
		/// Without an initializer this keeps its type's default until Update or a reader sets it.
		/// </summary>
		public SavedValue BoreMachining { get; set; }
		/// <summary>
		/// Update never writes Version, so it stays 1 on a new payload or keeps whatever value was
		/// read back.
		/// </summary>
		public int Version { get; set; } = 1;

		public bool FromOldFavorites { get; set; }

		/// <summary>
		/// Each ParameterReference property must be non-null here, since only its Value is
		/// overwritten. For example, a source diameter of 17 turns Diameter.Value from 13.5 into 17
		/// on the same object.
		/// </summary>
		public void Update(HoleVarsModel other)
		{
			BoreMachining = other.GetBoreMachining();
			ChamferDia.Value = other.GetChamferDia().Value;
			ChamferT.Value = other.GetChamferT().Value;
			ChamferW.Value = other.GetChamferW().Value;
			CounterboreT.Value = other.GetCounterboreT().Value;
			CounterboreW.Value = other.GetCounterboreW().Value;
			AxisDistance.Value = other.GetAxisDistance().Value;
			Diameter.Value = other.GetDiameter().Value;
			LongholeW.Value = other.GetLongholeW().Value;
			OpeningW.Value = other.GetOpeningW().Value;
			Bananahole = other.GetBananahole();
			InsertBoreholes = other.GetInsertBoreholes();
			Longhole = other.GetLonghole();
			MachiningOrientation = other.GetMachiningOrientation();

			FromOldFavorites = other.GetFromOldFavorites();
		}
	}
}
