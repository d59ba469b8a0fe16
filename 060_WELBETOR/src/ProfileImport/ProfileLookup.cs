using System;
using NLog;
using Profiles;
using RodProfile = Status.SteelSection;

namespace ProfileImport
{
    /// <summary>
    /// Finds an archive's profile in the profile catalogue, and adds or replaces an untyped one there.
    /// </summary>
    internal static class ProfileLookup
    {
        /// <summary>
        /// The catalogue's profile with the same abbreviation and the same name or standard, or null.
        /// </summary>
        public static RodProfile GetProfileFromRepository(IRecordRepository repository, RodProfile profile) =>
            repository.FindFirstMatch(profile.Description.Name, profile.Description.Abbreviation, profile.Description.Standard);

        /// <summary>
        /// Replaces the matching profile or adds the profile, then has the profiles of the active document updated (016's
        /// ProfileUpdater rebuilds its sheet profile and writes its bounds). A failed update is logged; the profile stays saved.
        /// </summary>
        public static void AddOrReplaceProfileToRepository(IRecordRepository repository, RodProfile profile, ProfileUpdating.IProfileUpdater profileUpdater, ILogger logger)
        {
            RodProfile existing = GetProfileFromRepository(repository, profile);
            if (existing != null)
            {
                repository.Remove(existing);
            }
            repository.Add(profile);

            TFlex.Model.Document document = TFlex.Application.ActiveDocument;
            if (document == null || profileUpdater == null)
            {
                return;
            }
            try
            {
                profileUpdater.Update(document);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}
