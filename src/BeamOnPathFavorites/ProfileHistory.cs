using System.Linq;

namespace BeamOnPathFavorites
{
    /// <summary>The section beams on a path start with: the catalogue's first profile.</summary>
    internal static class ProfileHistory
    {
        public static ItemData CreateDefault(Profiles.IRecordRepository repository)
        {
            var data = new ItemData();
            data.SetProfile(repository?.Find().FirstOrDefault());
            return data;
        }
    }
}
