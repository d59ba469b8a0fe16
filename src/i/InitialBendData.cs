using System.Linq;

namespace i
{
    /// <summary>The data a new bend starts from (049's plug-in): the catalogue's first profile.</summary>
    public static class InitialBendData
    {
        /// <summary>The bend data of the catalogue's first profile; null when the catalogue is empty.</summary>
        public static App.Extrusion.BendData FromFirstProfile(D.ModelContext context)
        {
            Status.SteelSection profile = context?.GetProfiles().FirstOrDefault();
            return profile == null ? null : new App.Extrusion.ProfileBendData(profile, profile.FilePath, null, profile.Description?.Abbreviation);
        }
    }
}
