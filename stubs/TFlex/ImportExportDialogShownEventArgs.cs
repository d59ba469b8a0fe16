// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex
{
    public class ImportExportDialogShownEventArgs : EventArgs
    {
        /// <summary>The file the user chose in the dialog.</summary>
        public string FilePath { get; set; }
    }
}
