using TFlex.Drawing;

namespace WELBETOR.RalreRio.CAD.Ui.Controls.DocumentPreview
{
    /// <summary>033's name for showing a drawing in 024's preview: its OpenDocument (joined for the build).</summary>
    public static class PreviewExtensions
    {
        public static void ShowDrawing(this DocumentPreviewViewModel preview, string fileName, string pageName, bool visible, Rectangle? documentSize)
            => preview.OpenDocument(fileName, pageName, visible, documentSize);
    }
}
