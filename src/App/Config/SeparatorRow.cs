/*
 * Builds a DataGridView row that acts as a visual separator. Its first cell shows a text label,
 * and the next four are custom cells painted solid dark gray, over a light gray row background.
 */
namespace App.Config
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	
	public class SeparatorRow : DataGridViewRow
	{
		
		public SeparatorRow(string nameProperty)
		{
			this.Cells.Add(new DataGridViewTextBoxCell());
			this.Cells[0].Value = nameProperty;
			this.Cells.Add(new SeparatorRow.DarkGrayCell());
			this.Cells.Add(new SeparatorRow.DarkGrayCell());
			this.Cells.Add(new SeparatorRow.DarkGrayCell());
			this.Cells.Add(new SeparatorRow.DarkGrayCell());
			this.DefaultCellStyle.BackColor = Color.LightGray;
		}
		
		private class DarkGrayCell : DataGridViewCell
		{
			
			public override Type FormattedValueType
			{
				get
				{
					return typeof(string);
				}
			}
			
			public DarkGrayCell()
			{
				// Foreground and background are the same gray, so any text drawn with this style
				// would not show.
				this.Style.BackColor = Color.Gray;
				this.Style.ForeColor = Color.Gray;
				this.Style.WrapMode = DataGridViewTriState.False;
			}
			
			/// <summary>
			/// Ignores the value, style and paint parts and fills the whole cell bounds dark gray,
			/// so no text or selection highlight is drawn.
			/// </summary>
			protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				graphics.DrawRectangle(Pens.DarkGray, cellBounds);
				graphics.FillRectangle(Brushes.DarkGray, cellBounds);
			}
		}
	}
}
