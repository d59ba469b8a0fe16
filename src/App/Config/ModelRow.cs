/*
 * Shows one ArrowBuilder's feature as a DataGridView row with a caption cell and image buttons
 * that set the feature's IsFlipped and IsLocked flags. ModelRow listens to the feature's Changed
 * and LockChanged events and to grid events. When the feature changes, it realigns the element
 * pair through FragmentBinding.AlignPair, applies document changes, regenerates both fragments,
 * refreshes the caption and reselects the two fragments. TextBoxExtensions is separate: it
 * rewrites typed text in text boxes and combo boxes into a numeric form, and is attached
 * recursively across a control tree.
 */
using App.Dialogs;
using Localization2;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TFlex.Model;
using TFlex.Model.Model3D;
using static TFlex.Application;

namespace App.Config
{
	internal class ModelRow : DataGridViewRow
	{
		/// <summary>
		/// Signature for subscribers told about the row's ArrowBuilder when its action button is
		/// clicked.
		/// </summary>
		public delegate void ValueChangedHandler(ArrowBuilder arrowBuilder);

		private delegate void ButtonClickHandler(int column);

		/// <summary>
		/// Image button that does not change the feature itself, but reports clicks to handlers
		/// registered through AddClicked.
		/// </summary>
		private class ActionButtonCell : DataGridViewButtonCell
		{
			private Image image;

			private ButtonClickHandler clicked;

			public override Type FormattedValueType => typeof(string);

			public void AddClicked(ButtonClickHandler handler)
			{
				clicked += handler;
			}

			public void RemoveClicked(ButtonClickHandler handler)
			{
				clicked -= handler;
			}

			public ActionButtonCell()
			{
				base.FlatStyle = FlatStyle.System;
				image = TrimControlIcons.TrimIcon1;
			}

			/// <summary>
			/// Draws the icon over the standard button, inset 5 pixels on every side, so a
			/// 32-pixel-high cell gets a 22-pixel-high image.
			/// </summary>
			protected override void Paint(Graphics paintGraphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				base.Paint(paintGraphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
				paintGraphics.DrawImage(image, new Rectangle(new Point(cellBounds.X + 5, cellBounds.Y + 5), new Size(cellBounds.Width - 10, cellBounds.Height - 10)));
			}

			protected override void OnClick(DataGridViewCellEventArgs e)
			{
				if (clicked != null)
				{
					// Always passes 3 as the column, whatever column the cell is in.
					clicked(3);
				}
			}
		}

		public class ImageButtonCell : DataGridViewButtonCell
		{
			private Image image;

			public ImageButtonCell()
			{
				base.FlatStyle = FlatStyle.System;
				image = ImageResources.GetThirdBitmap();
			}
		}

		public class ClearButtonCell : DataGridViewButtonCell
		{
			private Image image = TrimControlIcons.TrimIcon4;

			public ClearButtonCell()
			{
				base.FlatStyle = FlatStyle.System;
			}

			protected override void Paint(Graphics paintGraphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				base.Paint(paintGraphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
				paintGraphics.DrawImage(image, new Rectangle(new Point(cellBounds.X + 5, cellBounds.Y + 5), new Size(cellBounds.Width - 10, cellBounds.Height - 10)));
			}

			/// <summary>
			/// Finds its ModelRow by the clicked row index and clears both flags on the feature.
			/// </summary>
			protected override void OnClick(DataGridViewCellEventArgs e)
			{
				(base.DataGridView.Rows[e.RowIndex] as ModelRow).modelItem.GetFeature().IsFlipped = false;
				(base.DataGridView.Rows[e.RowIndex] as ModelRow).modelItem.GetFeature().IsLocked = false;
			}
		}

		public class EnableButtonCell : DataGridViewButtonCell
		{
			private Image image;

			public EnableButtonCell()
			{
				base.FlatStyle = FlatStyle.System;
				image = TrimControlIcons.TrimIcon6;
			}

			protected override void Paint(Graphics paintGraphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				base.Paint(paintGraphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
				paintGraphics.DrawImage(image, new Rectangle(new Point(cellBounds.X + 5, cellBounds.Y + 5), new Size(cellBounds.Width - 10, cellBounds.Height - 10)));
			}

			/// <summary>
			/// Only sets IsFlipped to true and leaves IsLocked as it was.
			/// </summary>
			protected override void OnClick(DataGridViewCellEventArgs e)
			{
				(base.DataGridView.Rows[e.RowIndex] as ModelRow).modelItem.GetFeature().IsFlipped = true;
			}
		}

		public class ToggleButtonCell : DataGridViewButtonCell
		{
			private Image image;

			public ToggleButtonCell()
			{
				base.FlatStyle = FlatStyle.System;
				image = TrimControlIcons.TrimIcon5;
			}

			protected override void Paint(Graphics paintGraphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				base.Paint(paintGraphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
				paintGraphics.DrawImage(image, new Rectangle(new Point(cellBounds.X + 5, cellBounds.Y + 5), new Size(cellBounds.Width - 10, cellBounds.Height - 10)));
			}

			/// <summary>
			/// Unflips the feature and locks it; the Clear button is the one that unlocks it again.
			/// </summary>
			protected override void OnClick(DataGridViewCellEventArgs e)
			{
				(base.DataGridView.Rows[e.RowIndex] as ModelRow).modelItem.GetFeature().IsFlipped = false;
				(base.DataGridView.Rows[e.RowIndex] as ModelRow).modelItem.GetFeature().IsLocked = true;
			}
		}

		/// <summary>
		/// The builder this row represents; every handler reads its feature and its first and
		/// second elements.
		/// </summary>
		private ArrowBuilder modelItem;

		private ValueChangedHandler valueChanged;

		public void AddValueChanged(ValueChangedHandler handler)
		{
			valueChanged += handler;
		}

		public void RemoveValueChanged(ValueChangedHandler handler)
		{
			valueChanged -= handler;
		}

		public ArrowBuilder GetModelItem()
		{
			return modelItem;
		}

		/// <summary>
		/// Hooks the feature and grid events, then builds the cells in this fixed order: 0 caption,
		/// 1 toggle, 2 enable, 3 clear, 4 action. The column switch in ApplyCurrentCell depends on
		/// this order.
		/// </summary>
		public ModelRow(ArrowBuilder modelItem, DataGridView grid)
		{
			base.Height = 42;
			this.modelItem = modelItem;
			modelItem.GetFeature().LockChanged += new SketchFace.LockChangedHandler(OnLockChanged);
			modelItem.GetFeature().Changed += new SketchFace.ChangedHandler(OnChanged);
			grid.RowPrePaint += OnRowPrePaint;
			grid.RowEnter += OnRowEnter;
			grid.SelectionChanged += OnSelectionChanged;
			grid.EditingControlShowing += OnEditingControlShowing;
			base.Cells.Clear();
			base.Cells.Add(new DataGridViewTextBoxCell());
			base.Cells.Add(new ToggleButtonCell());
			base.Cells.Add(new EnableButtonCell());
			base.Cells.Add(new ClearButtonCell());
			ActionButtonCell actionCell = new ActionButtonCell();
			actionCell.AddClicked(OnActionClicked);
			base.Cells.Add(actionCell);
			// This second assignment overrides the 42 set at the start, so the row ends up 32
			// pixels high.
			base.Height = 32;
			// Runs last, after the caption cell exists at index 0, which UpdateCaption writes to.
			UpdateCaption();
		}

		private void OnRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
		}

		private void OnActionClicked(int column)
		{
			valueChanged?.Invoke(modelItem);
		}

		private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
		}

		/// <summary>
		/// Acts only when the grid's current row is this row. Column 1 unflips the feature and
		/// column 2 flips it, and each then realigns the pair. Any other column only refreshes the
		/// selection.
		/// </summary>
		private void ApplyCurrentCell(object sender, EventArgs e)
		{
			if (base.DataGridView.CurrentRow.Index == base.Index)
			{
				switch (base.DataGridView.CurrentCell.ColumnIndex)
				{
				case 1:
					GetModelItem().GetFeature().IsFlipped = false;
					FragmentBinding.AlignPair(GetModelItem().GetFirstElement(), GetModelItem().GetSecondElement(), GetModelItem().GetFeature(), true, null, false, null, true, 0d);
					break;
				case 2:
					GetModelItem().GetFeature().IsFlipped = true;
					FragmentBinding.AlignPair(GetModelItem().GetFirstElement(), GetModelItem().GetSecondElement(), GetModelItem().GetFeature(), true, null, false, null, true, 0d);
					break;
				}
				OnSelectionChanged(this, new EventArgs());
			}
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			// Runs only for a selected row whose two elements are both set, so an incomplete
			// builder leaves the document selection alone.
			if (base.Selected && modelItem.GetFirstElement() != null && modelItem.GetSecondElement() != null)
			{
				Fragment3D first = modelItem.GetFirstElement().GetAnchor().Context.Fragment;
				Fragment3D second = modelItem.GetSecondElement().GetAnchor().Context.Fragment;
				Document document = first.Document;
				ObjectId objectId = first.ObjectId;
				ObjectId objectId2 = second.ObjectId;
				// Looks both fragments up again by ObjectId in the first fragment's document, and
				// selects the objects the document returns.
				first = document.GetObjectById(objectId) as Fragment3D;
				second = document.GetObjectById(objectId2) as Fragment3D;
				// Clears any previous selection first, so afterwards only this row's two fragments
				// are selected.
				document.Selection.DeselectAll();
				document.Selection.Select(first);
				document.Selection.Select(second);
			}
		}

		/// <summary>
		/// Regenerates both anchor fragments without applying changes in between, then applies
		/// changes once through the first fragment's document.
		/// </summary>
		private void RegenerateFragments()
		{
			if (modelItem.GetFirstElement() != null && modelItem.GetSecondElement() != null)
			{
				Fragment3D first = modelItem.GetFirstElement().GetAnchor().Context.Fragment;
				Fragment3D second = modelItem.GetSecondElement().GetAnchor().Context.Fragment;
				first.Regenerate(false);
				second.Regenerate(false);
				first.Document.ApplyChanges(true);
			}
		}

		private void OnRowEnter(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Returns while the row belongs to no grid, so a detached row does not realign anything.
		/// Otherwise it aligns, applies changes, updates the caption, regenerates the fragments and
		/// reselects them, in that order.
		/// </summary>
		private void OnChanged(object sender)
		{
			if (base.DataGridView == null)
			{
				return;
			}
			FragmentBinding.AlignPair(GetModelItem().GetFirstElement(), GetModelItem().GetSecondElement(), GetModelItem().GetFeature(), true, null, false, null, true, 0d);
			ActiveDocument.ApplyChanges(true);
			UpdateCaption();
			RegenerateFragments();
			OnSelectionChanged(this, new EventArgs());
		}

		/// <summary>
		/// Differs from OnChanged in two ways: it calls ApplyChanges without an argument, and it
		/// regenerates the fragments before refreshing the caption.
		/// </summary>
		private void OnLockChanged(object sender)
		{
			if (base.DataGridView == null)
			{
				return;
			}
			FragmentBinding.AlignPair(GetModelItem().GetFirstElement(), GetModelItem().GetSecondElement(), GetModelItem().GetFeature(), true, null, false, null, true, 0d);
			ActiveDocument.ApplyChanges();
			RegenerateFragments();
			UpdateCaption();
			OnSelectionChanged(this, new EventArgs());
		}

		/// <summary>
		/// Caption is the base row caption plus one suffix chosen by IsFlipped. For example, an
		/// unflipped feature gets RowCaption followed by NormalSuffix.
		/// </summary>
		private void UpdateCaption()
		{
			string text = ResourceStrings.RowCaption();
			if (!modelItem.GetFeature().IsFlipped)
			{
				text += ResourceStrings.NormalSuffix();
			}
			else if (modelItem.GetFeature().IsFlipped)
			{
				text += ResourceStrings.FlippedSuffix();
			}
			if (base.Cells[0] != null)
			{
				base.Cells[0].Value = text;
			}
		}
	}
	public static class TextBoxExtensions
	{
		/// <summary>
		/// KeyUp handler for a TextBox or ComboBox; any other sender is ignored.
		/// </summary>
		public static void FilterNumericKey(this object sender, KeyEventArgs e)
		{
			Control control = sender as TextBox;
			bool isTextBox = true;
			if (control == null)
			{
				control = sender as ComboBox;
				isTextBox = false;
			}
			// Arrow and page keys return before the text is rewritten.
			if (control == null || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
			{
				return;
			}
			string text = control.Text;
			bool changed = SanitizeNumber(ref text);
			// The text is written back even when nothing changed.
			control.Text = text;
			if (changed)
			{
				// After a rewrite the caret is put at the end of the new text.
				if (isTextBox)
				{
					(control as TextBox).SelectionStart = control.Text.Length;
				}
				else
				{
					(control as ComboBox).SelectionStart = control.Text.Length;
				}
			}
		}

		/// <summary>
		/// Because the string is passed by value, the caller's text is not altered; only the flag
		/// that says whether sanitizing would change it comes back.
		/// </summary>
		public static bool SanitizeNumber(this string text)
		{
			return SanitizeNumber(ref text);
		}

		/// <summary>
		/// Rewrites text in place and returns true if anything was changed. Trace of "1,2,3": the
		/// comma becomes a dot, giving "1.2.3"; the second dot is dropped, giving "1.23"; the call
		/// returns true.
		/// </summary>
		private static bool SanitizeNumber(ref string text)
		{
			bool result = false;
			// Characters allowed after the first position: digits, the dot and the two signs.
			char[] array = new char[13]
			{
				'0',
				'1',
				'2',
				'3',
				'4',
				'5',
				'6',
				'7',
				'8',
				'9',
				'.',
				'-',
				'+'
			};
			// Signs, which are removed wherever they appear past index 0.
			char[] array2 = new char[2]
			{
				'-',
				'+'
			};
			if (text.Contains(','))
			{
				text = text.Replace(',', '.');
				result = true;
			}
			// Keeps the first dot and deletes each later one, stepping i back so the character
			// that shifts into place is checked too.
			if (text.Count((char c) => c == '.') > 1)
			{
				bool flag = false;
				for (int i = 0; i < text.Length; i++)
				{
					if (text[i] == '.')
					{
						if (!flag)
						{
							flag = true;
							continue;
						}
						text = text.Remove(i, 1);
						i--;
						result = true;
					}
				}
			}
			// A single disallowed character empties the text. In longer text, the first character
			// is never checked by the loop below.
			if (text.Length == 1 && !array.Contains(text[0]))
			{
				text = string.Empty;
				result = true;
			}
			// Starts at index 1. A disallowed character, or a sign, is removed and j is stepped
			// back. So "-5+" becomes "-5".
			for (int j = 1; j < text.Length; j++)
			{
				if (!array.Contains(text[j]))
				{
					text = text.Remove(j, 1);
					result = true;
					j--;
				}
				if (array2.Contains(text[j]) && j > 0)
				{
					text = text.Remove(j, 1);
					result = true;
					j--;
				}
			}
			return result;
		}

		/// <summary>
		/// Walks the whole control tree depth-first and attaches FilterNumericKey to each TextBox
		/// whose Name is not excluded. Combo boxes are not hooked here.
		/// </summary>
		public static void HookTextBoxes(this Control parent, List<string> excludedNames)
		{
			if (parent is TextBox && !IsExcluded(parent.Name, excludedNames))
			{
				(parent as TextBox).KeyUp += FilterNumericKey;
			}
			if (parent.Controls == null || parent.Controls.Count <= 0)
			{
				return;
			}
			foreach (Control control in parent.Controls)
			{
				control.HookTextBoxes(excludedNames);
			}
		}

		/// <summary>
		/// A null or empty list excludes nothing. Otherwise the name must match an entry exactly.
		/// </summary>
		private static bool IsExcluded(string name, List<string> excludedNames)
		{
			if (excludedNames == null)
			{
				return false;
			}
			if (excludedNames.Count == 0)
			{
				return false;
			}
			return excludedNames.Contains(name);
		}
	}
}
