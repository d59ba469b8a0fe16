using System;
using WELBETOR.RalreRio.Plugins.Beams;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The section of the beams on a path: the catalogue profile, its name, the
    /// material, the point it is fixed by, its orientation and the input set (section variant) chosen. The favourite's
    /// payload reads it by one-letter names (A() the profile, a() the material), the panels and the command by readable ones.
    /// </summary>
    public class ItemData : ICloneable
    {
        public Status.SteelSection Profile { get; set; }

        public string Name { get; set; } = string.Empty;

        public string Material { get; set; } = string.Empty;

        public SelectionMode FixPoint { get; set; } = SelectionMode.Middle2D;

        public string Orientation { get; set; } = string.Empty;

        public string Section { get; set; } = string.Empty;

        public Status.SteelSection A() => Profile;

        public void SetProfile(Status.SteelSection profile)
        {
            Profile = profile;
            if (profile != null)
                Name = profile.Description?.Name ?? Name;
        }

        public string a() => Material;

        public void SetMaterial(string material) => Material = material ?? string.Empty;

        public void SetFixPoint(SelectionMode fixPoint) => FixPoint = fixPoint;

        public string GetName() => Name;

        public void SetName(string name) => Name = name ?? string.Empty;

        public void SetItem(Status.SteelSection profile) => Profile = profile;

        public object Clone() => MemberwiseClone();
    }
}
