using System.Collections.Generic;

namespace Configuration
{
    /// <summary>
    /// How the configuration window picks the bolt, washer and nut folders out of the parts tree:
    /// the folder tree's search parameters (056's SearchParameters) searching folder names
    /// only, the names to find being the search terms.
    /// </summary>
    public class FolderSearchOptions : global::Localization.SearchParameters
    {
        private bool includeFiles = true;
        private bool recursive;

        public List<string> FolderNames => SearchTerms;

        public void SetIncludeFiles(bool value)
        {
            includeFiles = value;
            IsOnlyFolderNames = !value;
        }

        public void SetIncludeFolders(bool value) => IsSearchInFolderNames = value;

        public void SetRecursive(bool value) => recursive = value;

    }
}
