/*
 * Stores a hole pattern for a favorite: the layout and insert mode, a distance list for each
 * direction, the hole counts and a nested HoleVarsFavoriteItemPayload for the individual hole
 * settings. Update fills it from a HolePatternModel. It writes scalar values into the existing
 * objects and rebuilds both distance lists from the model's Parameter lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AnchorPlate;
using TFlex.Model;

namespace WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class HolePatternFavoriteItemPayload
	{
		public PrimaryModeKind HoleLayout { get; set; } = PrimaryModeKind.Rectangular;

		public SecondaryModeKind InsertMode { get; set; } = SecondaryModeKind.RadiusAndCount;
		// Read back in place of the seven defaults, not added after them (the store's reader fills an existing list).
		[Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
		public List<ParameterReference> DistancesH { get; set; } = Enumerable.Repeat(new ParameterReference(100.0), 7).ToList();

		/// <summary>
		/// As in DistancesH, Enumerable.Repeat puts one ParameterReference instance into all seven
		/// slots, so the initial list holds a single object seven times. A list rebuilt by Update
		/// has a separate object in each entry.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
		public List<ParameterReference> DistancesV { get; set; } = Enumerable.Repeat(new ParameterReference(100.0), 7).ToList();
		public ParameterReference CountHolesH { get; set; } = new ParameterReference(2.0);
		public ParameterReference CountHolesV { get; set; } = new ParameterReference(1.0);
		public ParameterReference CountHolesZ { get; set; } = new ParameterReference(3.0);
		public CheckMode DistancesHIdentical { get; set; } = CheckMode.No;
		public CheckMode DistancesVIdentical { get; set; } = CheckMode.No;

		/// <summary>
		/// Created up front because Update passes the model's hole settings straight into it.
		/// </summary>
		public HoleVarsFavoriteItemPayload HoleVars { get; set; } = new HoleVarsFavoriteItemPayload();
		public ParameterReference StartW { get; set; } = new ParameterReference(0.0);
		public ParameterReference PitchDiameter { get; set; } = new ParameterReference(60.0);
		public ParameterReference OffsetX { get; set; } = new ParameterReference(0.0);
		public ParameterReference OffsetY { get; set; } = new ParameterReference(0.0);

		public bool FromOldFavorites { get; set; } = false;

		public void Update(HolePatternModel vars)
		{
			HoleLayout = vars.GetHoleLayout();
			InsertMode = vars.GetInsertMode();
			UpdateDistancePropertiesFromList(vars.GetDistancesH(), vars.GetDistancesV());

			CountHolesH.Value = vars.GetCountHolesH().Value;
			CountHolesV.Value = vars.GetCountHolesV().Value;
			CountHolesZ.Value = vars.GetCountHolesZ().Value;

			DistancesHIdentical = vars.GetDistancesHIdentical();
			DistancesVIdentical = vars.GetDistancesVIdentical();

			HoleVars.Update(vars.GetHoleVars());

			StartW.Value = vars.GetStartW().Value;
			PitchDiameter.Value = vars.GetPitchDiameter().Value;
			OffsetX.Value = vars.GetOffsetX().Value;
			OffsetY.Value = vars.GetOffsetY().Value;

			FromOldFavorites = vars.GetFromOldFavorites();
		}

		/// <summary>
		/// Unlike the scalar members, the lists are replaced, not edited. Each source Parameter
		/// becomes a new ParameterReference carrying its Value, and the new list is as long as the
		/// source. For example, three source distances of 50, 60 and 70 leave DistancesH with
		/// exactly those three entries instead of seven. A null source list makes Select throw.
		/// </summary>
		private void UpdateDistancePropertiesFromList(List<Parameter> distancesH, List<Parameter> distancesV)
		{
			// Clear empties the old list object before the property is pointed at the new one, so
			// any other code still holding the old list sees it empty.
			DistancesH.Clear();
			DistancesH = distancesH.Select(x => new ParameterReference(x.Value)).ToList();

			DistancesV.Clear();
			DistancesV = distancesV.Select(x => new ParameterReference(x.Value)).ToList();
		}
	}
}
