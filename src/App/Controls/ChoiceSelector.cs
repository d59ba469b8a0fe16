/*
 * Lets the user pick one key from a set of key/value string pairs, shown as a drop-down list of
 * keys. Callers fill the dictionary with AddEntry and then call LoadItems to copy its keys into
 * the list. SelectionChanged fires on each index change whose key is in the dictionary, and
 * SelectedEntry maps the current key back to its pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Localization2;

namespace App.Controls
{
	public class ChoiceSelector : UserControl
	{
		public KeyValuePair<string, string> SelectedEntry
		{
			get
			{
				// Needs a selected item, since SelectedItem is null when there is none. An unknown
				// key returns a pair with the same resource text as both key and value.
				string key = this.comboBox.SelectedItem.ToString();
				if (this.entries.ContainsKey(key))
				{
					return new KeyValuePair<string, string>(key, this.entries[key]);
				}
				return new KeyValuePair<string, string>(Localization2.ResourceStrings.CachedText004(), Localization2.ResourceStrings.CachedText004());
			}
		}

		public event EventHandler SelectionChanged;

		public ChoiceSelector()
		{
			this.InitializeComponent();
		}

		public void LoadItems()
		{
			// Rebuilds the list from scratch. Setting index 0 raises SelectedIndexChanged, so
			// SelectionChanged fires once during loading whenever entries exist.
			this.comboBox.Items.Clear();
			foreach (KeyValuePair<string, string> keyValuePair in this.entries)
			{
				this.comboBox.Items.Add(keyValuePair.Key);
			}
			if (this.comboBox.Items.Count > 0)
			{
				this.comboBox.SelectedIndex = 0;
			}
		}

		public void AddEntry(string key, string value)
		{
			// A repeated key keeps its place and takes the new value instead of throwing.
			if (!this.entries.ContainsKey(key))
			{
				this.entries.Add(key, value);
				return;
			}
			this.entries[key] = value;
		}

		private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			string key = this.comboBox.SelectedItem.ToString();
			if (this.entries.ContainsKey(key) && this.SelectionChanged != null)
			{
				this.SelectionChanged(this, new EventArgs());
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.comboBox = new ComboBox();
			this.captionLabel = new Label();
			base.SuspendLayout();
			this.comboBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox.FormattingEnabled = true;
			this.comboBox.Location = new System.Drawing.Point(3, 37);
			this.comboBox.Name = Localization2.ResourceStrings.ComboBox1Name();
			this.comboBox.Size = new System.Drawing.Size(293, 21);
			this.comboBox.TabIndex = 0;
			this.comboBox.SelectedIndexChanged += new EventHandler(this.OnComboBoxSelectedIndexChanged);
			this.captionLabel.AutoSize = true;
			this.captionLabel.Location = new System.Drawing.Point(3, 12);
			this.captionLabel.Name = Localization2.ResourceStrings.Label1Name();
			this.captionLabel.Size = new System.Drawing.Size(64, 13);
			this.captionLabel.TabIndex = 1;
			this.captionLabel.Text = Localization2.ResourceStrings.ChoiceSelectorLabelText();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.captionLabel);
			base.Controls.Add(this.comboBox);
			base.Name = Localization2.ResourceStrings.ChoiceSelectorName();
			base.Size = new System.Drawing.Size(300, 64);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private ComboBox comboBox;

		private Dictionary<string, string> entries = new Dictionary<string, string>();

		private IContainer components;

		private Label captionLabel;
	}
}
