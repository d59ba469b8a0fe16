using System.Collections.Generic;

namespace Localization
{
    /// <summary>
    /// Класc - параметаp запроса для поиска.
    /// </summary>
    public class SearchParameters
    {
        bool isOnlyFavorite;// Поиск только в избранном
        bool isSearchInFolderNames;// Поиск по именам папок
        bool isOnlyFolderNames;// Поиск только по именам папок

        public bool IsOnlyFavorite
        {
            get
            {
                return isOnlyFavorite;
            }
            set
            {
                isOnlyFavorite = value;
            }
        }

        public bool IsSearchInFolderNames
        {
            get
            {
                return isSearchInFolderNames;
            }
            set
            {
                isSearchInFolderNames = value;
            }
        }

        /// <summary>
        /// Skips items entirely, and matches anything only when IsSearchInFolderNames is also set.
        /// </summary>
        public bool IsOnlyFolderNames
        {
            get
            {
                return isOnlyFolderNames;
            }
            set
            {
                isOnlyFolderNames = value;
            }
        }

        /// <summary>
        /// Each term is trimmed and matched case-insensitively as a substring. An empty list makes
        /// every item visible, and a term that trims to empty matches every name.
        /// </summary>
        public List<string> SearchTerms = new List<string>();// Текст для поиска
        /// <summary>
        /// конструктор по-умолчанию
        /// </summary>
        public SearchParameters()
        {
            // Restates the defaults; all three flags start false anyway.
            IsOnlyFavorite = false;// поиск только в избранном выкл
            IsSearchInFolderNames = false;
            IsOnlyFolderNames = false;
        }
    }
}
