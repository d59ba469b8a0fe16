using System;
using System.IO;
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
        /// Copies the profile's file (an archive's, which its import deletes when it ends) into the user's data folder, where
        /// the profile drawings lie, and points the profile at the copy. A profile whose file is not there keeps its path.
        /// </summary>
        private static void KeepProfileFile(RodProfile profile)
        {
            if (!File.Exists(profile.FilePath))
            {
                return;
            }
            Directory.CreateDirectory(A.AppPaths.b);
            string copy = Path.Combine(A.AppPaths.b, Path.GetFileName(profile.FilePath));
            if (!string.Equals(Path.GetFullPath(profile.FilePath), Path.GetFullPath(copy), StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(profile.FilePath, copy, true);
            }
            profile.SetFilePath(copy);
        }

        /// <summary>
        /// Keeps the profile's file in the user's data folder, replaces the matching profile or adds the profile, then has the profiles of the active document updated (016's
        /// ProfileUpdater rebuilds its sheet profile and writes its bounds). A failed update is logged; the profile stays saved.
        /// </summary>
        public static void AddOrReplaceProfileToRepository(IRecordRepository repository, RodProfile profile, ProfileUpdating.IProfileUpdater profileUpdater, ILogger logger)
        {
            KeepProfileFile(profile);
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
