/*
 * Lets the user pick one structure template by name and builds a product structure from its file
 * in the given document. Callers register name-to-path pairs with AddEntry before the form loads.
 * The Load handler copies the names into the combo box, so entries added later do not appear. On
 * OK, the selected name is looked up again in the dictionary to get its path, the structure is
 * created and regenerated, and the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TFlex.Model;
using Localization;
using Localization2;

namespace App.Dialogs
{
	/// <summary>
	/// Dialog zur Auswahl einer Strukturvorlage
	/// </summary>
	public class StructureSelectionDialog : Form
	{
		private Document _Document;
		private System.ComponentModel.IContainer components;
		private Label labelStructure;
		private ComboBox comboStructure;
		private Button buttonOk;

		/// <summary>
		/// Verfügbare Vorlagen: Name und Dateipfad
		/// </summary>
		private Dictionary<string, string> _Entries = new Dictionary<string, string>();

		public void AddEntry(string name, string path)
		{
			// When names repeat, the first path is kept.
			if (!this._Entries.ContainsKey(name))
			{
				this._Entries.Add(name, path);
			}
		}

		public StructureSelectionDialog(Document document)
		{
			this.InitializeComponent();
			// Cancel stays the result unless OK is clicked.
			this.DialogResult = DialogResult.Cancel;
			this._Document = document;
		}

		private void FillList()
		{
			// With no entries, the combo box stays empty and OK only closes the dialog.
			if (this._Entries.Count <= 0)
			{
				return;
			}
			this.comboStructure.Items.Clear();
			foreach (KeyValuePair<string, string> _Entry in this._Entries)
			{
				this.comboStructure.Items.Add(_Entry.Key);
			}
			// Preselecting the first name lets OK build a structure without the user choosing one.
			this.comboStructure.SelectedIndex = 0;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// OK is reported even when the file is missing and no structure is created.
			this.DialogResult = DialogResult.OK;
			if (this.comboStructure.SelectedIndex >= 0)
			{
				string _Name = this.comboStructure.Items[this.comboStructure.SelectedIndex].ToString();
				// The combo items are the dictionary keys, so this lookup always finds the path
				// stored by AddEntry.
				string _Path = this._Entries[_Name];
				if (File.Exists(_Path))
				{
					// Creating and regenerating the structure happens inside one change block,
					// which is applied before the block ends.
					this._Document.BeginChanges(ResourceStrings.@add() + _Name);
					ProductStructure _Structure = ProductStructure.CreateProductStructure(this._Document, new FileLink(this._Document, _Path));
					_Structure.Regenerate(true);
					// Regenerate(true) runs first, so the structure is updated from its full
					// regeneration.
					_Structure.UpdateStructure();
					this._Document.ApplyChanges();
					this._Document.EndChanges();
				}
				else
				{
					// For a missing file, a message names the path, and the dialog still closes
					// below.
					MessageBox.Show(global::c.MessageFormatter.Format(LocalizedStrings.LocalizedText41(), new string[] { _Path }));
				}
			}
			this.Close();
		}

		private void StructureSelectionDialog_Load(object sender, EventArgs e)
		{
			this.FillList();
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
			this.labelStructure = new Label();
			this.comboStructure = new ComboBox();
			this.buttonOk = new Button();
			this.SuspendLayout();
			// 
			// labelStructure
			// 
			this.labelStructure.AutoSize = true;
			this.labelStructure.Location = new System.Drawing.Point(12, 15);
			this.labelStructure.Name = ResourceStrings.Yp();
			this.labelStructure.Size = new System.Drawing.Size(82, 13);
			this.labelStructure.TabIndex = 0;
			this.labelStructure.Text = ResourceStrings.adE();
			// 
			// comboStructure
			// 
			this.comboStructure.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboStructure.FormattingEnabled = true;
			this.comboStructure.Location = new System.Drawing.Point(100, 12);
			this.comboStructure.Name = ResourceStrings.YF();
			this.comboStructure.Size = new System.Drawing.Size(222, 21);
			this.comboStructure.TabIndex = 1;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(328, 10);
			this.buttonOk.Name = ResourceStrings.aaY();
			this.buttonOk.Size = new System.Drawing.Size(35, 23);
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = ResourceStrings.ade();
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			// 
			// StructureSelectionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(381, 45);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.comboStructure);
			this.Controls.Add(this.labelStructure);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = ResourceStrings.adF();
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceStrings.adf();
			this.Load += new EventHandler(this.StructureSelectionDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
