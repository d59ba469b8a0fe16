/*
 * Empty user control that only sets its auto-scaling, its name and a fixed default size of 300 by
 * 614.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Controls;

public class PlaceholderPanel : UserControl
{
	private IContainer components;

	public PlaceholderPanel()
	{
		InitializeComponent();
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
		base.Name = Localization2.ResourceStrings.PlaceholderPanelName();
		base.Size = new Size(300, 614);
		base.ResumeLayout(false);
	}
}
