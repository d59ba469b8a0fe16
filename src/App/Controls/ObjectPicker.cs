/*
 * Shows an icon button beside a wide picker button and holds one selected fragment. Clicking the
 * picker takes the fragment from FragmentBase.GetCurrent and raises ObjectChanged, and clicking
 * the icon forwards to IconClicked. Both buttons are laid out again on each resize. A placeholder
 * text appears when no fragment is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Fragments;
using Localization;
using Localization2;

namespace App.Controls
{
	public class ObjectPicker : UserControl
	{
		public bool PickEnabled
		{
			get
			{
				return this.pickEnabled;
			}
			set
			{
				this.pickEnabled = value;
			}
		}

		public FragmentBase SelectedObject
		{
			get
			{
				return this.selectedObject;
			}
			set
			{
				// Only a null value changes the button text. ObjectChanged is raised on every
				// assignment, even an unchanged one.
				if (value == null)
				{
					this.pickerButton.Text = ResourceStrings2.LocalizedString023();
				}
				this.selectedObject = value;
				if (this.ObjectChanged != null)
				{
					this.ObjectChanged(this, this.selectedObject);
				}
			}
		}

		public Button IconButton
		{
			get
			{
				return this.iconButton;
			}
		}

		public Button PickerButton
		{
			get
			{
				return this.pickerButton;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
				this.readOnly = value;
			}
		}

		public event EventHandler IconClicked;

		public event ObjectPicker.ObjectChangedHandler ObjectChanged;

		public ObjectPicker()
		{
			this.InitializeComponent();
			// Must run after InitializeComponent, because it replaces the icon image and button
			// text that the designer code set.
			this.ApplyLocalization();
			this.PickEnabled = true;
		}

		private void ApplyLocalization()
		{
			this.iconButton.BackgroundImage = ResourceImages.BitmapResource132();
			this.pickerButton.Text = ResourceStrings2.ResourceText1803();
		}

		private void OnPickerButtonClick(object sender, EventArgs e)
		{
			// Writes the field directly rather than through SelectedObject, so the button text
			// stays as it is even for a null result.
			this.selectedObject = FragmentBase.GetCurrent();
			if (this.ObjectChanged != null)
			{
				this.ObjectChanged(this, this.selectedObject);
			}
		}

		private void OnIconButtonClick(object sender, EventArgs e)
		{
			if (this.IconClicked != null)
			{
				this.IconClicked(sender, e);
			}
		}

		private void OnControlResize(object sender, EventArgs e)
		{
			// Keeps the icon square at its current height and gives the picker the remaining
			// width. With picker margins of 3, a 402-wide control whose icon is 36 high at X 0
			// gets a 360-wide picker at X 39.
			this.IconButton.Size = new Size(this.IconButton.Height, this.IconButton.Height);
			this.PickerButton.Size = new Size(this.Width - this.PickerButton.Margin.Left - this.PickerButton.Margin.Right - this.IconButton.Width, this.IconButton.Height);
			this.PickerButton.Location = new Point(this.IconButton.Location.X + this.IconButton.Width + this.PickerButton.Margin.Left, this.PickerButton.Margin.Top);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.pickerButton.ResetSession();
			// The setter shows the placeholder only when null is assigned, so a picker that was
			// never assigned still needs it here.
			if (this.selectedObject == null)
			{
				this.pickerButton.Text = ResourceStrings2.LocalizedString023();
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
			this.iconButton = new Button();
			this.pickerButton = new ContourTraceButton();
			base.SuspendLayout();
			this.iconButton.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.iconButton.BackgroundImage = ButtonImages.IconImage();
			this.iconButton.BackgroundImageLayout = ImageLayout.Center;
			this.iconButton.Location = new Point(0, 3);
			this.iconButton.Name = Localization2.ResourceStrings.ObjectPickerIconButtonName();
			this.iconButton.Size = new Size(36, 36);
			this.iconButton.TabIndex = 0;
			this.iconButton.TextImageRelation = TextImageRelation.ImageAboveText;
			this.iconButton.UseVisualStyleBackColor = true;
			this.iconButton.Click += new EventHandler(this.OnIconButtonClick);
			this.pickerButton.Anchor = AnchorStyles.None;
			this.pickerButton.Location = new Point(45, 3);
			this.pickerButton.Name = Localization2.ResourceStrings.ObjectPickerButtonName();
			this.pickerButton.Size = new Size(354, 36);
			this.pickerButton.TabIndex = 1;
			this.pickerButton.Text = Localization2.ResourceStrings.ObjectPickerButtonText();
			this.pickerButton.UseVisualStyleBackColor = true;
			this.pickerButton.Click += new EventHandler(this.OnPickerButtonClick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.pickerButton);
			base.Controls.Add(this.iconButton);
			base.Name = Localization2.ResourceStrings.ObjectPickerName();
			base.Size = new Size(402, 42);
			base.Resize += new EventHandler(this.OnControlResize);
			base.ResumeLayout(false);
		}

		private FragmentBase selectedObject;

		private bool readOnly;

		private IContainer components;

		private Button iconButton;

		private ContourTraceButton pickerButton;

		private bool pickEnabled;

		public delegate void ObjectChangedHandler(object sender, FragmentBase fragment);
	}
}
