/*
 * Declines the choice. After the null check it logs a success-type diagnostic with the export
 * message and the file name, sets cancelled to true and returns null, without using any candidate.
 */
namespace MetalImport
{
    using System.Collections.Generic;
    using TFlex.Model;
    using Document = TFlex.Model.Document;

    internal class NullMatchResolver : IRodChooser
    {
        public Status.SteelSection Resolve(Document document, string fileName, IReadOnlyCollection<Status.SteelSection> candidates, out bool cancelled)
        {
            if (candidates == null)
            {
                throw new System.ArgumentNullException(at.ResourceKeys.aT());
            }

            cancelled = true;
            App.Commands.DiagnosticsHelper.Report(document, DiagnosticsMessageType.Success, ExportResources.GetExportMessage(), fileName);

            return null;
        }
    }
}
