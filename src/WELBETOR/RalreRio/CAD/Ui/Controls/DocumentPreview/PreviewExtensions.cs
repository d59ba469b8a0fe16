using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;

namespace WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview
{
    /// <summary>
    /// The names 033's and 001's windows give 024's document preview: showing a drawing is its
    /// OpenDocument, a profile's size rows are applied as the drawing's variables, the control's view model is its
    /// GetViewModel.
    /// </summary>
    public static class PreviewExtensions
    {
        public static void ShowDrawing(this DocumentPreviewViewModel preview, string fileName, string pageName, bool visible, Rectangle? documentSize)
            => preview.OpenDocument(fileName, pageName, visible, documentSize);

        public static void A(this DocumentPreviewViewModel preview, string fileName, string pageName, bool visible, Rectangle? documentSize)
            => preview.OpenDocument(fileName, pageName, visible, documentSize);

        public static void A(this DocumentPreviewViewModel preview, IEnumerable<App.Commands.VariableEntry> rows)
            => preview.ApplyVariables(rows.ToArray());

        public static DocumentPreviewViewModel A(this DocumentPreviewControl control) => control.GetViewModel();
    }
}
