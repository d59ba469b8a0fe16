using Profiles;

namespace Domain2
{
    /// <summary>
    /// What the catalogue window's view lists its profiles from: 023's
    /// profile repository, the built-in catalogue with the user's profiles.
    /// </summary>
    public class ProfileCatalogSettings
    {
        public ProfileCatalogSettings(IRecordRepository catalogue)
        {
            Catalogue = catalogue;
        }

        public IRecordRepository Catalogue { get; }
    }
}
