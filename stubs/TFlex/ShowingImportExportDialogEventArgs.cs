// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex
{
    public class ShowingImportExportDialogEventArgs : EventArgs
    {
        /// <summary>The filters plug-ins added to the dialog: text, filter kind, extension and default extension.</summary>
        public System.Collections.Generic.List<Tuple<string, int, string, string>> Filters { get; } = new System.Collections.Generic.List<Tuple<string, int, string, string>>();

        public void AddFilter(string text, int type, string extension, string defaultExtension)
        {
            Filters.Add(Tuple.Create(text, type, extension, defaultExtension));
        }
    }
}
