namespace App.Fragments
{
    /// <summary>
    /// Looks a profile up in the catalogue for ProfileElement.CreateFromFragment: the entry
    /// whose type name, category and title are those a part's fragment carries, matched the way ProfileElement reads
    /// them from an entry (name, abbreviation, standard).
    /// </summary>
    internal static class ProfileCatalog
    {
        /// <summary>The first matching entry; null when there is none or no catalogue.</summary>
        public static global::Status.SteelSection Find(global::Profiles.IRecordRepository catalogue, string typeName, string category, string title)
        {
            return catalogue?.FindFirst(entry => entry?.Description != null
                && entry.Description.Name == typeName
                && entry.Description.Abbreviation == category
                && entry.Description.Standard == title);
        }
    }
}
