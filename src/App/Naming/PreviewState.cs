/*
 * Holds the naming state of a preview: a file name seeded from DefaultFileName that only this
 * assembly can reassign, and a file suffix that starts empty and can be cleared. Order and
 * CurrentIndex are plain values for callers to set.
 */
using App.Text.Railings;

namespace App.Naming
{
    public class PreviewState
    {
        public int Order;
        private string _fileName;
        public int CurrentIndex = -1;
        public readonly string Header = StringTable.GetString348();
        public readonly string DefaultFileName = StringTable.GetString865();
        private string _fileSuffix = string.Empty;

        /// <summary>
        /// Field initializers have already run here, so DefaultFileName is set before it becomes
        /// the file name.
        /// </summary>
        public PreviewState()
        {
            SetFileName(DefaultFileName);
        }

        public string GetFileName()
        {
            return _fileName;
        }

        internal void SetFileName(string value)
        {
            _fileName = value;
        }

        public string GetFileSuffix()
        {
            return _fileSuffix;
        }

        public void SetFileSuffix(string value)
        {
            _fileSuffix = value;
        }

        public void ClearFileSuffix()
        {
            SetFileSuffix(string.Empty);
        }
    }
}
