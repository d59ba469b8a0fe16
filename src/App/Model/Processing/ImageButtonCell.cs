/*
 * Shows a button cell as a centred image: only backgrounds are painted by the base cell, then the
 * image set through SetImage is drawn on top.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.Model.Processing
{
    public class ImageButtonCell : DataGridViewButtonCell
    {
        private Image _image;

        public void SetImage(Image image)
        {
            _image = image;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // The caller's paintParts are ignored, so the button's border, text and focus are
            // never painted, only background layers.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                DataGridViewPaintParts.Background | DataGridViewPaintParts.ContentBackground |
                DataGridViewPaintParts.SelectionBackground);
            if (_image == null)
            {
                return;
            }

            // Centring uses integer division: a 100-pixel cell and 20-pixel image give x = Left +
            // 40; an image larger than the cell gets a negative offset and overhangs the cell.
            int x = cellBounds.Left + (cellBounds.Width - _image.Width) / 2;
            int y = cellBounds.Top + (cellBounds.Height - _image.Height) / 2;
            graphics.DrawImage(_image, new Point(x, y));
        }
    }
}
