/*
 * Wraps one CAD view control that fills the panel. CreateView builds the view and adds it to the
 * panel's children. ExpandZoomRectangle fits the drawing and pads the zoom. CloseView closes the
 * document, disposes the view and removes it from the panel.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using Size = System.Drawing.Size;
using System.Windows.Forms;
using TFlex;
using TFlex.Drawing;
using TFlex.Model;
using Control = TFlex.Control;
using Rectangle = TFlex.Drawing.Rectangle;

namespace App.Controls;

/// <summary>
/// Plain view panel; CreateView must be called before the other members do anything.
/// </summary>
public class DocumentViewPanel : UserControl
{
	public class SelectionFilterHolder
	{
		private SelectionFilter filter;

		private SelectionFilter GetFilter()
		{
			return filter;
		}

		private void SetFilter(SelectionFilter value)
		{
			filter = value;
		}
	}

	private Control viewControl;

	private SelectionFilter selectionFilter;

	private IContainer components;

	public DocumentViewPanel()
	{
		InitializeComponent();
	}

	public void CreateView()
	{
		viewControl = new Control();
		viewControl.Dock = DockStyle.Fill;
		base.Controls.Add(viewControl);
	}

	public void ExpandZoomRectangle(int margin = 5)
	{
		if (viewControl != null)
		{
			// The drawing is fitted first, so the margin widens the fitted area. With a fit of
			// 0..100 by 0..50 and the default margin 5, the view becomes left -5, right 105,
			// bottom -5, top 55.
			viewControl.ZoomLimits();
			Rectangle rectangle = viewControl.ZoomRectangle;
			rectangle.Top += margin;
			rectangle.Left -= margin;
			rectangle.Bottom -= margin;
			rectangle.Right += margin;
			viewControl.SetZoomRectangle(rectangle);
		}
	}

	public Control GetView()
	{
		return viewControl;
	}

	/// <summary>
	/// Does nothing unless a document is open. RemoveAt(0) assumes the view is the first child
	/// control.
	/// </summary>
	public void CloseView()
	{
		if (viewControl != null && viewControl.Document != null)
		{
			// Any exception stops the remaining steps and is swallowed. A failed Close therefore
			// leaves the view, its document and the child control in place.
			try
			{
				viewControl.Document.Close();
				viewControl.Document = null;
				(viewControl as IDisposable).Dispose();
				viewControl = null;
				base.Controls.RemoveAt(0);
			}
			catch (Exception)
			{
			}
		}
	}

	public void SetSelectionFilter(SelectionFilter filter)
	{
		selectionFilter = filter;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		base.SuspendLayout();
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Name = Localization2.ResourceStrings.DocumentViewPanelName();
		base.Size = new Size(200, 178);
		base.ResumeLayout(false);
	}
}
