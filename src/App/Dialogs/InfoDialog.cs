/*
 * A Windows Forms dialog with a single auto-sized label. The constructor builds the controls and
 * then keeps the given document in a field. Dispose releases the designer component container when
 * one exists.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TFlex.Model;
using Localization2;

namespace App.Dialogs
{
	/// <summary>
	/// Informationsdialog
	/// </summary>
	public class InfoDialog : Form
	{
		private Document _Document;
		private System.ComponentModel.IContainer components;
		private Label labelInfo;
		private List<string> _Lines = new List<string>();

		public InfoDialog(Document document)
		{
			this.InitializeComponent();
			this._Document = document;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelInfo = new Label();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.Location = new System.Drawing.Point(12, 9);
			this.labelInfo.Name = ResourceStrings.Yp();
			this.labelInfo.Size = new System.Drawing.Size(82, 13);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = ResourceStrings.adE();
			// 
			// InfoDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(517, 261);
			this.Controls.Add(this.labelInfo);
			this.Name = ResourceStrings.adG();
			this.Text = ResourceStrings.adg();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
