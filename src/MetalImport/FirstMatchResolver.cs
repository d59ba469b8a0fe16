/*
 * Picks the first candidate steel section without asking, after logging a warning that carries the
 * export title and the file name. On every normal return, cancelled is false.
 */
namespace MetalImport
{
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Model;
    using Document = TFlex.Model.Document;

    internal class FirstMatchResolver : IRodChooser
    {
        public Status.SteelSection Resolve(Document document, string fileName, IReadOnlyCollection<Status.SteelSection> candidates, out bool cancelled)
        {
            if (candidates == null)
            {
                throw new System.ArgumentNullException(at.ResourceKeys.aT());
            }

            cancelled = false;
            App.Commands.DiagnosticsHelper.Report(document, DiagnosticsMessageType.Warning, ExportResources.GetExportTitle(), fileName);
            // FirstOrDefault returns null for an empty collection, so an empty list gives null
            // while cancelled still reads false.
            return candidates.FirstOrDefault();
        }
    }
}
