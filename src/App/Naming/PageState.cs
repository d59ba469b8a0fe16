/*
 * Holds the naming state of a page: a display name that starts as DefaultDisplayName and can be
 * reassigned only inside this assembly, and a suffix text that starts empty and can be cleared.
 * Rank, Priority and SelectedIndex are plain values for callers to set.
 */
using App.Text.Railings;

namespace App.Naming
{
    public class PageState
    {
        private string _displayName;
        public int Rank;
        public int Priority;

        public string GetDisplayName()
        {
            return _displayName;
        }

        internal void SetDisplayName(string value)
        {
            _displayName = value;
        }

        public string GetSuffixText()
        {
            return _suffixText;
        }

        public void SetSuffixText(string value)
        {
            _suffixText = value;
        }

        public readonly string Category = StringTable.GetString348();
        public readonly string DefaultDisplayName = StringTable.GetString866();
        private string _suffixText = string.Empty;
        /// <summary>
        /// Starts at -1 until a caller assigns an index.
        /// </summary>
        public int SelectedIndex = -1;

        /// <summary>
        /// Field initializers run before this body, so DefaultDisplayName is already filled when it
        /// becomes the display name.
        /// </summary>
        public PageState()
        {
            SetDisplayName(DefaultDisplayName);
        }

        public void ClearSuffix()
        {
            SetSuffixText(string.Empty);
        }
    }
}
