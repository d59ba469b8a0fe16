using System;
using Profiles;
using Status;
using WELBETOR.RalreRio.Beams.Profiles.Domain;

namespace WELBETOR.RalreRio.Beams.Profiles.Storage
{
    /// <summary>
    /// The user's custom profiles as 033 keeps them: 023's profile repository (DocumentQuery) under 033's method names
    /// (the repository stores the user's profiles beside the built-in ones and saves them).
    /// </summary>
    public static class CustomProfileQueries
    {
        /// <summary>The id a new profile takes: one past the highest (023's GetCount).</summary>
        public static int GetNextProfileId(this IRecordRepository repository) => repository.GetCount();

        /// <summary>The drawing a profile of that kind is made from: the file of the catalogue's first profile of its code.</summary>
        public static string GetTemplatePath(this IRecordRepository repository, ProfileKind kind) => repository.Describe((StatusCode)kind);

        public static void AddNewCustomProfile(this IRecordRepository repository, SteelSection profile) => repository.Add(profile);

        public static void UpdateCustomProfile(this IRecordRepository repository, SteelSection profile) => repository.Update(profile);

        public static void DeleteCustomProfile(this IRecordRepository repository, SteelSection profile) => repository.Remove(profile);

        public static SteelSection FindCustomProfile(this IRecordRepository repository, Func<SteelSection, bool> predicate) => repository.FindFirst(predicate);

        /// <summary>A copy of the profile to edit (the edit window works on it; its changes are copied back on OK).</summary>
        public static SteelSection A(this SteelSection profile) => profile.Clone();
    }
}
