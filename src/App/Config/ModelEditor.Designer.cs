namespace App.Config
{
    using global::Localization;
    using global::Localization2;
    using App.Fragments;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TFlex.Model;

    public class ModelEditor : UserControl
    {
        public ModelEditor()
        {
            this.InitializeComponent();
            this.primaryInput.NumericValue = 0.0;
            this.primaryInput.AddChangedHandler(new EventHandler(this.OnPrimaryInputChanged));
            this.secondaryInput.AddChangedHandler(new EventHandler(this.OnSecondaryInputChanged));
        }

        public void AddRefreshed(EventHandler handler)
        {
            this.Refreshed += handler;
        }

        public void RemoveRefreshed(EventHandler handler)
        {
            this.Refreshed -= handler;
        }

        public void AddDocumentChanged(DocumentChangedHandler handler)
        {
            this.DocumentChanged += handler;
        }

        public void RemoveDocumentChanged(DocumentChangedHandler handler)
        {
            this.DocumentChanged -= handler;
        }

        public void AddEditRequested(EditRequestedHandler handler)
        {
            this.EditRequested += handler;
        }

        public void RemoveEditRequested(EditRequestedHandler handler)
        {
            this.EditRequested -= handler;
        }

        public void AddObjectKindSelected(ObjectKindSelectedHandler handler)
        {
            this.ObjectKindSelected += handler;
        }

        public void RemoveObjectKindSelected(ObjectKindSelectedHandler handler)
        {
            this.ObjectKindSelected -= handler;
        }

        public void AddToggleChanged(ToggleChangedHandler handler)
        {
            this.ToggleChanged += handler;
        }

        public void RemoveToggleChanged(ToggleChangedHandler handler)
        {
            this.ToggleChanged -= handler;
        }

        private void OnSecondaryInputChanged(object sender, EventArgs e)
        {
            if (!this.secondaryInput.Enabled)
            {
                return;
            }
            this.secondaryValue = this.secondaryInput.NumericValue;
        }

        private void OnPrimaryInputChanged(object sender, EventArgs e)
        {
            if (!this.primaryInput.Enabled)
            {
                return;
            }
            this.primaryValue = this.primaryInput.NumericValue;
        }

        public void SetTooltipText(string text)
        {
            new ToolTip().SetToolTip(this.tooltipButton, text);
        }

        public void SetEditButtonState(bool value = true)
        {
            this.editButton.Enabled = value;
            if (!value)
            {
                this.editButton.Visible = false;
                this.actionButton.Location = new Point(0x12, 60);
                if (this.visibilityButton.Enabled)
                {
                    this.actionButton.Width = 0xff;
                }
                else
                {
                    this.actionButton.Width = 0x111;
                }
            }
        }

        public void DisposeViewer()
        {
            if (this.viewer != null)
            {
                if (this.viewer.Document != null)
                {
                    if (this.viewer.Document.IsChanging())
                    {
                        this.viewer.Document.CancelChanges();
                    }
                    this.viewer.Document.Close();
                    this.viewer.Dispose();
                }
                else if (this.viewer != null)
                {
                    this.viewer.Dispose();
                }
            }
        }

        private void UpdateDetails()
        {
            if (this.currentItem != null)
            {
                this.heightValueLabel.Text = this.currentItem.GetHeight().ToString(ResourceStrings.xu());
                this.widthValueLabel.Text = this.currentItem.GetWidth().ToString(ResourceStrings.xu());
                this.categoryValueLabel.Text = this.currentItem.GetCategory();
                if (this.currentItem.IsLocked())
                {
                    this.titleValueLabel.Text = this.currentItem.GetTitle();
                }
                else
                {
                    this.titleValueLabel.Text = ResourceStrings2.ResourceText0613();
                }
                this.labelValueLabel.Text = this.currentItem.GetCategory();
                this.labelValueLabel.Text = this.currentItem.GetLabel();
                if (!string.IsNullOrEmpty(this.currentItem.GetLabelText()))
                {
                    this.labelTextValueLabel.Text = this.currentItem.GetLabelText();
                }
                else
                {
                    this.labelTextValueLabel.Text = ResourceStrings2.ResourceText0603();
                }
            }
            else
            {
                this.heightValueLabel.Text = ResourceStrings2.ResourceText0633();
                this.widthValueLabel.Text = ResourceStrings2.ResourceText0633();
                this.categoryValueLabel.Text = ResourceStrings2.ResourceText0633();
                this.titleValueLabel.Text = ResourceStrings2.ResourceText0633();
                this.labelValueLabel.Text = ResourceStrings2.ResourceText0633();
                this.labelValueLabel.Text = ResourceStrings2.ResourceText0633();
                this.labelTextValueLabel.Text = ResourceStrings2.ResourceText0633();
            }
        }

        private void UpdatePreview()
        {
            if (this.viewer == null)
            {
                if (this.previewPlaceholderLabel != null)
                {
                    this.previewPanel.Controls.Remove(this.previewPlaceholderLabel);
                    this.previewPlaceholderLabel.Dispose();
                    this.previewPlaceholderLabel = null;
                }
                this.viewer = new global::TFlex.Control
                {
                    EnableFragmentEditing = false,
                    Name = ResourceStrings.aAV()
                };
                this.viewer.MouseDown += new global::TFlex.ControlMouseDown(this.OnViewerMouseDown);
                this.viewer.MouseUp += new global::TFlex.ControlMouseUp(this.OnViewerMouseUp);
                this.previewPanel.Controls.Add(this.viewer);
                this.viewer.Dock = DockStyle.Fill;
                this.viewer.Enabled = true;
                this.viewer.AutoZoom = true;
            }
            if (this.currentItem != null)
            {
                if (!string.IsNullOrEmpty(this.currentItem.GetLabel()))
                {
                    string localPath = this.currentItem.GetDescription();
                    if (this.viewer.Document == null)
                    {
                        this.viewer.Document = global::TFlex.Application.OpenDocument(StringResources.LocalizedText139() + ResourceStrings.CachedText027(), false, true);
                    }

                    List<Variable> variables = SafeListConverter<Variable>.ToSafeList(this.viewer.Document.GetVariables());
                    Variable variable = null;
                    if (variables != null)
                    {
                        if (!this.viewer.Document.IsChanging())
                        {
                            this.viewer.Document.BeginChanges(ResourceStrings.CachedText029());
                        }
                        variable = variables.Find(item => item.Name == ResourceStrings.amV());
                        if (variable != null)
                        {
                            variable.TextValue = localPath;
                        }
                        this.currentItem.ApplyToDocument(this.viewer.Document);
                    }

                    this.viewer.HideConstructions = false;
                    this.viewer.Document.Regenerate(new RegenerateOptions
                    {
                        Full = true
                    });
                    this.viewer.Document.EndChanges();
                    this.viewer.ViewStyle = global::TFlex.Control.ViewStyleMode.Shaded;
                    this.viewer.ZoomLimits();
                    this.viewer.Redraw();
                    this.viewer.Update();
                    this.viewer.Refresh();
                }
            }
            else
            {
                if (this.viewer.Document != null)
                {
                    if (this.viewer.Document.IsChanging())
                    {
                        this.viewer.Document.CancelChanges();
                    }
                    this.viewer.Document.Close();
                }
                this.viewer.Visible = false;
                for (int index = 0; index < this.previewPanel.Controls.Count; index++)
                {
                    if (this.previewPanel.Controls[index].Name == ResourceStrings.aAV())
                    {
                        this.previewPanel.Controls.RemoveAt(index);
                        this.viewer = null;
                        return;
                    }
                }
            }
        }

        public bool GetExpandedState()
        {
            return this.expandedState;
        }

        public void SetExpandedState(bool value)
        {
            this.expandedState = value;
            this.visibilityButton.FlatStyle = FlatStyle.Flat;
        }

        public void SetEditorEnabled(bool value)
        {
            this.editorEnabled = value;
            this.visibilityButton.Enabled = value;
            this.visibilityButton.Visible = false;
            this.actionButton.Width = !value ? 0xe1 : 0xb1;
            if (!this.editButton.Enabled)
            {
                this.actionButton.Width = 0x111;
                this.actionButton.Location = new Point(0x12, 60);
            }
        }

        public string GetSelectedName()
        {
            return this.selectedName;
        }

        public void SetSelectedName(string value)
        {
            this.selectedName = value;
        }

        public bool GetEditorEnabled()
        {
            return this.editorEnabled;
        }

        public double GetSecondaryValue()
        {
            return this.secondaryValue;
        }

        public void SetSecondaryValue(double value)
        {
            this.secondaryValue = value;
            this.secondaryInput.NumericValue = value;
        }

        public double GetPrimaryValue()
        {
            if (this.primaryValue != 0.0)
            {
                return this.primaryValue;
            }
            return this.primaryInput.NumericValue;
        }

        public void SetPrimaryValue(double value)
        {
            this.primaryValue = value;
            this.primaryInput.NumericValue = value;
        }

        public FragmentBase GetCurrentItem()
        {
            return this.currentItem;
        }

        public void SetCurrentItem(FragmentBase item)
        {
            this.currentItem = item;
            if (this.currentItem != null)
            {
                this.SetSelectedName(this.currentItem.GetDisplayName());
            }
            if (!PickSettings.HasInstance())
            {
                PickSettings.CreateInstance();
            }
            PickSettings.Instance().Target(item);
            PickSettings.Instance().Label(this.selectedName);
            this.UpdatePreview();
            this.UpdateDetails();
            if (this.DocumentChanged != null && this.currentItem != null)
            {
                this.DocumentChanged(this.currentItem);
            }
        }

        public bool GetPrimaryInputEnabled()
        {
            return this.primaryInput.Enabled;
        }

        public void SetPrimaryInputEnabled(bool value)
        {
            this.primaryInput.Enabled = value;
        }

        public bool GetSecondaryInputEnabled()
        {
            return this.secondaryInput.Enabled;
        }

        public void SetSecondaryInputEnabled(bool value)
        {
            this.secondaryInput.Enabled = value;
        }

        private void OnEditorLoad(object sender, EventArgs e)
        {
            if (PickSettings.HasInstance() && PickSettings.Instance().Target() != null)
            {
                this.currentItem = PickSettings.Instance().Target();
                this.selectedName = PickSettings.Instance().Label();
                this.UpdateDetails();
                this.UpdateKindLabel();
                this.UpdatePreview();
                if (this.DocumentChanged != null)
                {
                    this.DocumentChanged(this.currentItem);
                }
            }
        }

        private void UpdateKindLabel()
        {
            this.kindLabel.Text = ResourceStrings.CachedText005();
            if (this.selectedName.EndsWith(ResourceStrings.CachedText006()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText007();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText008()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText009();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText010()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText011();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText012()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText013();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText014()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText005();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText015()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText016();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText017()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText018();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText019()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText020();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText021()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText022();
            }
            else if (this.selectedName.EndsWith(ResourceStrings.CachedText023()))
            {
                this.kindLabel.Text = ResourceStrings.CachedText024();
            }
        }

        private void OnEditButtonClick(object sender, EventArgs e)
        {
            if (this.EditRequested != null)
            {
                this.EditRequested(this);
            }
        }

        private void OnVisibilityButtonClick(object sender, EventArgs e)
        {
            this.expandedState = !this.expandedState;
            this.visibilityButton.ImageIndex = (!this.expandedState) ? 0 : 1;
            if (this.ToggleChanged != null)
            {
                this.ToggleChanged(this.expandedState);
            }
        }

        private void OnViewerMouseDown(object sender, global::TFlex.ControlEventArgs e)
        {
            if (this.viewer.Document != null)
            {
                SelectionFilter filter = new SelectionFilter();
                filter.DisableAllTypes();
                filter.Enable((ObjectType)107);
                filter.Enable((ObjectType)178);
                ModelObject obj = this.viewer.Select(e.x, e.y, filter);
                this.viewer.Document.Selection.DeselectAll();
                if (obj != null)
                {
                    this.viewer.Document.Selection.Select(obj, SelectionContainer.MarkType.Preselect);
                    this.selectedName = obj.Name;
                    this.UpdateKindLabel();
                    if (this.ObjectKindSelected != null)
                    {
                        if (!this.selectedName.EndsWith(ResourceStrings.CachedText010()))
                        {
                            if (!this.selectedName.EndsWith(ResourceStrings.CachedText008()))
                            {
                                if (!this.selectedName.EndsWith(ResourceStrings.CachedText006()))
                                {
                                    if (!this.selectedName.EndsWith(ResourceStrings.CachedText015()))
                                    {
                                        if (!this.selectedName.EndsWith(ResourceStrings.CachedText014()))
                                        {
                                            if (!this.selectedName.EndsWith(ResourceStrings.CachedText012()))
                                            {
                                                if (!this.selectedName.EndsWith(ResourceStrings.CachedText021()))
                                                {
                                                    if (!this.selectedName.EndsWith(ResourceStrings.CachedText019()))
                                                    {
                                                        if (!this.selectedName.EndsWith(ResourceStrings.CachedText017()))
                                                        {
                                                            if (!this.selectedName.EndsWith(ResourceStrings.CachedText017()))
                                                            {
                                                                if (!this.selectedName.EndsWith(ResourceStrings.CachedText023()))
                                                                {
                                                                    this.ObjectKindSelected(ResourceStrings.ZA());
                                                                }
                                                                else
                                                                {
                                                                    this.ObjectKindSelected(ResourceStrings.aAz());
                                                                }
                                                            }
                                                            else
                                                            {
                                                                this.ObjectKindSelected(ResourceStrings.aAZ());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            this.ObjectKindSelected(ResourceStrings.aAZ());
                                                        }
                                                    }
                                                    else
                                                    {
                                                        this.ObjectKindSelected(ResourceStrings.aAy());
                                                    }
                                                }
                                                else
                                                {
                                                    this.ObjectKindSelected(ResourceStrings.aAY());
                                                }
                                            }
                                            else
                                            {
                                                this.ObjectKindSelected(ResourceStrings.aAx());
                                            }
                                        }
                                        else
                                        {
                                            this.ObjectKindSelected(ResourceStrings.ZA());
                                        }
                                    }
                                    else
                                    {
                                        this.ObjectKindSelected(ResourceStrings.aAX());
                                    }
                                }
                                else
                                {
                                    this.ObjectKindSelected(ResourceStrings.aAw());
                                }
                            }
                            else
                            {
                                this.ObjectKindSelected(ResourceStrings.aAW());
                            }
                        }
                        else
                        {
                            this.ObjectKindSelected(ResourceStrings.aAv());
                        }
                    }
                }
            }
            this.viewer.AutoZoom = true;
            this.viewer.ZoomLimits();
            this.viewer.Refresh();
            this.viewer.Update();
            e.Cancel = true;
        }

        private void OnViewerMouseUp(object sender, global::TFlex.ControlEventArgs e)
        {
            if (this.viewer != null && this.viewer.Document != null)
            {
                this.viewer.AutoZoom = true;
                this.viewer.ZoomLimits();
                this.viewer.Refresh();
                this.viewer.Update();
            }
        }

        private void OnPrimaryInputLeave(object sender, EventArgs e)
        {
            if (this.EditRequested != null)
            {
                this.EditRequested(this);
            }
        }

        private void OnSecondaryInputLeave(object sender, EventArgs e)
        {
            if (this.EditRequested != null)
            {
                this.EditRequested(this);
            }
        }

        private void OnPrimaryInputKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.EditRequested != null)
            {
                this.EditRequested(this);
            }
        }

        private void OnSecondaryInputKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.EditRequested != null)
            {
                this.EditRequested(this);
            }
        }

        private void OnSecondaryInputLoad(object sender, EventArgs e)
        {
            this.secondaryInput.InputBox.KeyUp += new KeyEventHandler(this.OnSecondaryInputKeyUp);
        }

        private void OnPrimaryInputLoad(object sender, EventArgs e)
        {
            this.primaryInput.InputBox.KeyUp += new KeyEventHandler(this.OnPrimaryInputKeyUp);
        }

        private void OnTooltipButtonClick(object sender, EventArgs e)
        {
            if (this.Refreshed != null)
            {
                this.Refreshed(this, new EventArgs());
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
            this.components = new global::System.ComponentModel.Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ModelEditor));
            this.actionButton = new Button();
            this.infoGroupBox = new GroupBox();
            this.kindLabel = new Label();
            this.previewPanel = new Panel();
            this.previewPlaceholderLabel = new Label();
            this.labelTextValueLabel = new Label();
            this.heightValueLabel = new Label();
            this.labelTextCaptionLabel = new Label();
            this.heightCaptionLabel = new Label();
            this.titleValueLabel = new Label();
            this.widthValueLabel = new Label();
            this.titleCaptionLabel = new Label();
            this.widthCaptionLabel = new Label();
            this.categoryValueLabel = new Label();
            this.labelValueLabel = new Label();
            this.categoryCaptionLabel = new Label();
            this.labelCaptionLabel = new Label();
            this.imageList = new ImageList(this.components);
            this.tooltipButton = new Button();
            this.visibilityButton = new Button();
            this.editButton = new Button();
            this.primaryInput = new LabeledTextBox();
            this.secondaryInput = new LabeledTextBox();
            this.infoGroupBox.SuspendLayout();
            this.previewPanel.SuspendLayout();
            this.SuspendLayout();
            
            this.actionButton.Location = new Point(0x42, 60);
            this.actionButton.Name = ResourceStrings.aaA();
            this.actionButton.Size = new Size(0xb1, 0x26);
            this.actionButton.TabIndex = 2;
            this.actionButton.Text = ResourceStrings.aaa();
            this.actionButton.UseVisualStyleBackColor = true;

            this.infoGroupBox.Controls.Add(this.kindLabel);
            this.infoGroupBox.Controls.Add(this.previewPanel);
            this.infoGroupBox.Controls.Add(this.labelTextValueLabel);
            this.infoGroupBox.Controls.Add(this.heightValueLabel);
            this.infoGroupBox.Controls.Add(this.labelTextCaptionLabel);
            this.infoGroupBox.Controls.Add(this.heightCaptionLabel);
            this.infoGroupBox.Controls.Add(this.titleValueLabel);
            this.infoGroupBox.Controls.Add(this.widthValueLabel);
            this.infoGroupBox.Controls.Add(this.titleCaptionLabel);
            this.infoGroupBox.Controls.Add(this.widthCaptionLabel);
            this.infoGroupBox.Controls.Add(this.categoryValueLabel);
            this.infoGroupBox.Controls.Add(this.labelValueLabel);
            this.infoGroupBox.Controls.Add(this.categoryCaptionLabel);
            this.infoGroupBox.Controls.Add(this.labelCaptionLabel);
            this.infoGroupBox.Location = new Point(0x12, 0x69);
            this.infoGroupBox.Name = ResourceStrings.YH();
            this.infoGroupBox.Size = new Size(0x111, 0x1ac);
            this.infoGroupBox.TabIndex = 5;
            this.infoGroupBox.TabStop = false;

            this.kindLabel.Location = new Point(12, 0x159);
            this.kindLabel.Name = ResourceStrings.aaB();
            this.kindLabel.Size = new Size(0xff, 0x30);
            this.kindLabel.TabIndex = 2;
            this.kindLabel.Text = ResourceStrings.CachedText005();
            this.kindLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.previewPanel.Controls.Add(this.previewPlaceholderLabel);
            this.previewPanel.Location = new Point(12, 0x9d);
            this.previewPanel.MaximumSize = new Size(0xf6, 0xb9);
            this.previewPanel.MinimumSize = new Size(0xf6, 0xb9);
            this.previewPanel.Name = ResourceStrings.aab();
            this.previewPanel.Size = new Size(0xf6, 0xb9);
            this.previewPanel.TabIndex = 1;

            this.previewPlaceholderLabel.Dock = DockStyle.Fill;
            this.previewPlaceholderLabel.Location = new Point(0, 0);
            this.previewPlaceholderLabel.Name = ResourceStrings.aaC();
            this.previewPlaceholderLabel.Size = new Size(0xf6, 0xb9);
            this.previewPlaceholderLabel.TabIndex = 0;
            this.previewPlaceholderLabel.Text = ResourceStrings.aac();
            this.previewPlaceholderLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.labelTextValueLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.labelTextValueLabel.Location = new Point(0x73, 0x88);
            this.labelTextValueLabel.Margin = new Padding(15, 5, 15, 5);
            this.labelTextValueLabel.Name = ResourceStrings.aaD();
            this.labelTextValueLabel.Size = new Size(0x99, 13);
            this.labelTextValueLabel.TabIndex = 0;
            this.labelTextValueLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.heightValueLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.heightValueLabel.Location = new Point(0x72, 0x71);
            this.heightValueLabel.Margin = new Padding(15, 5, 15, 5);
            this.heightValueLabel.Name = ResourceStrings.aad();
            this.heightValueLabel.Size = new Size(0x99, 13);
            this.heightValueLabel.TabIndex = 0;
            this.heightValueLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.labelTextCaptionLabel.AutoSize = true;
            this.labelTextCaptionLabel.Location = new Point(9, 0x88);
            this.labelTextCaptionLabel.Margin = new Padding(15, 5, 15, 5);
            this.labelTextCaptionLabel.Name = ResourceStrings.aaE();
            this.labelTextCaptionLabel.Size = new Size(0x2f, 13);
            this.labelTextCaptionLabel.TabIndex = 0;
            this.labelTextCaptionLabel.Text = ResourceStrings.aae();

            this.heightCaptionLabel.AutoSize = true;
            this.heightCaptionLabel.Location = new Point(8, 0x71);
            this.heightCaptionLabel.Margin = new Padding(15, 5, 15, 5);
            this.heightCaptionLabel.Name = ResourceStrings.yA();
            this.heightCaptionLabel.Size = new Size(0x24, 13);
            this.heightCaptionLabel.TabIndex = 0;
            this.heightCaptionLabel.Text = ResourceStrings.aaF();

            this.titleValueLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.titleValueLabel.Location = new Point(0x72, 0x43);
            this.titleValueLabel.Margin = new Padding(15, 5, 15, 5);
            this.titleValueLabel.Name = ResourceStrings.aaf();
            this.titleValueLabel.Size = new Size(0x99, 13);
            this.titleValueLabel.TabIndex = 0;
            this.titleValueLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.widthValueLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.widthValueLabel.Location = new Point(0x72, 90);
            this.widthValueLabel.Margin = new Padding(15, 5, 15, 5);
            this.widthValueLabel.Name = ResourceStrings.aaG();
            this.widthValueLabel.Size = new Size(0x99, 13);
            this.widthValueLabel.TabIndex = 0;
            this.widthValueLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.titleCaptionLabel.AutoSize = true;
            this.titleCaptionLabel.Location = new Point(8, 0x43);
            this.titleCaptionLabel.Margin = new Padding(15, 5, 15, 5);
            this.titleCaptionLabel.Name = ResourceStrings.aag();
            this.titleCaptionLabel.Size = new Size(0x23, 13);
            this.titleCaptionLabel.TabIndex = 0;
            this.titleCaptionLabel.Text = ResourceStrings.aaH();

            this.widthCaptionLabel.AutoSize = true;
            this.widthCaptionLabel.Location = new Point(8, 90);
            this.widthCaptionLabel.Margin = new Padding(15, 5, 15, 5);
            this.widthCaptionLabel.Name = ResourceStrings.Yc();
            this.widthCaptionLabel.Size = new Size(0x25, 13);
            this.widthCaptionLabel.TabIndex = 0;
            this.widthCaptionLabel.Text = ResourceStrings.aah();

            this.categoryValueLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.categoryValueLabel.Location = new Point(0x6f, 0x2c);
            this.categoryValueLabel.Margin = new Padding(15, 5, 15, 5);
            this.categoryValueLabel.Name = ResourceStrings.aaI();
            this.categoryValueLabel.Size = new Size(0x9c, 13);
            this.categoryValueLabel.TabIndex = 0;
            this.categoryValueLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.labelValueLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.labelValueLabel.Location = new Point(0x72, 0x15);
            this.labelValueLabel.Margin = new Padding(15, 5, 15, 5);
            this.labelValueLabel.Name = ResourceStrings.aai();
            this.labelValueLabel.Size = new Size(0x99, 13);
            this.labelValueLabel.TabIndex = 0;
            this.labelValueLabel.TextAlign = ContentAlignment.MiddleCenter;

            this.categoryCaptionLabel.AutoSize = true;
            this.categoryCaptionLabel.Location = new Point(8, 0x2c);
            this.categoryCaptionLabel.Margin = new Padding(15, 5, 15, 5);
            this.categoryCaptionLabel.Name = ResourceStrings.aaJ();
            this.categoryCaptionLabel.Size = new Size(0x3f, 13);
            this.categoryCaptionLabel.TabIndex = 0;
            this.categoryCaptionLabel.Text = ResourceStrings.aaj();

            this.labelCaptionLabel.AutoSize = true;
            this.labelCaptionLabel.Location = new Point(8, 0x15);
            this.labelCaptionLabel.Margin = new Padding(15, 5, 15, 5);
            this.labelCaptionLabel.Name = ResourceStrings.Yp();
            this.labelCaptionLabel.Size = new Size(0x2f, 13);
            this.labelCaptionLabel.TabIndex = 0;
            this.labelCaptionLabel.Text = ResourceStrings.aaK();

            this.imageList.ImageStream = (ImageListStreamer) manager.GetObject(ResourceStrings.aak());
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, ResourceStrings.aaL());
            this.imageList.Images.SetKeyName(1, ResourceStrings.aal());

            this.tooltipButton.Image = ButtonImages.d();
            this.tooltipButton.Location = new Point(0x12, 0x3d);
            this.tooltipButton.Name = ResourceStrings.aaM();
            this.tooltipButton.Size = new Size(0x2a, 0x25);
            this.tooltipButton.TabIndex = 8;
            this.tooltipButton.UseCompatibleTextRendering = true;
            this.tooltipButton.UseVisualStyleBackColor = true;
            this.tooltipButton.Click += new EventHandler(this.OnTooltipButtonClick);

            this.visibilityButton.ImageIndex = 1;
            this.visibilityButton.ImageList = this.imageList;
            this.visibilityButton.Location = new Point(0xf9, 0x3d);
            this.visibilityButton.Name = ResourceStrings.aam();
            this.visibilityButton.Size = new Size(0x2a, 0x25);
            this.visibilityButton.TabIndex = 4;
            this.visibilityButton.UseCompatibleTextRendering = true;
            this.visibilityButton.UseVisualStyleBackColor = true;
            this.visibilityButton.Click += new EventHandler(this.OnVisibilityButtonClick);

            this.editButton.Image = ButtonImages.F();
            this.editButton.Location = new Point(0x13, 0x3e);
            this.editButton.Name = ResourceStrings.aaN();
            this.editButton.Size = new Size(0x2a, 0x25);
            this.editButton.TabIndex = 4;
            this.editButton.UseCompatibleTextRendering = true;
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Visible = false;
            this.editButton.Click += new EventHandler(this.OnEditButtonClick);

            this.primaryInput.ForwardKeys = true;
            this.primaryInput.Title = ResourceStrings.aan();
            this.primaryInput.Location = new Point(0x12, 7);
            this.primaryInput.Name = ResourceStrings.aaO();
            this.primaryInput.NumericValue = 0.0;
            this.primaryInput.Size = new Size(0x111, 20);
            this.primaryInput.TabIndex = 7;
            this.primaryInput.ValueAlignment = HorizontalAlignment.Center;
            this.primaryInput.Value = ResourceStrings.CachedText004();
            this.primaryInput.Load += new EventHandler(this.OnPrimaryInputLoad);
            this.primaryInput.Leave += new EventHandler(this.OnPrimaryInputLeave);

            this.secondaryInput.ForwardKeys = true;
            this.secondaryInput.Title = ResourceStrings.aao();
            this.secondaryInput.Location = new Point(0x12, 0x22);
            this.secondaryInput.Name = ResourceStrings.aaP();
            this.secondaryInput.NumericValue = 1000.0;
            this.secondaryInput.Size = new Size(0x111, 20);
            this.secondaryInput.TabIndex = 6;
            this.secondaryInput.ValueAlignment = HorizontalAlignment.Center;
            this.secondaryInput.Value = ResourceStrings.aap();
            this.secondaryInput.Load += new EventHandler(this.OnSecondaryInputLoad);
            this.secondaryInput.Leave += new EventHandler(this.OnSecondaryInputLeave);

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tooltipButton);
            this.Controls.Add(this.primaryInput);
            this.Controls.Add(this.secondaryInput);
            this.Controls.Add(this.infoGroupBox);
            this.Controls.Add(this.visibilityButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.actionButton);
            this.Name = ResourceStrings.aaQ();
            this.Size = new Size(300, 0x218);

            this.Load += new EventHandler(this.OnEditorLoad);

            this.infoGroupBox.ResumeLayout(false);
            this.infoGroupBox.PerformLayout();
            this.previewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public delegate void EditRequestedHandler(ModelEditor editor);

        public delegate void ToggleChangedHandler(bool state);

        public delegate void DocumentChangedHandler(FragmentBase item);

        public delegate void ObjectKindSelectedHandler(string kind);
        private string selectedName = ResourceStrings.ZA();
        private bool editorEnabled = true;
        private bool expandedState = true;
        private double primaryValue;
        private double secondaryValue;
        private FragmentBase currentItem;
        private global::TFlex.Control viewer;
        private Button actionButton;
        protected internal Button editButton;
        private GroupBox infoGroupBox;
        private Panel previewPanel;
        private Label heightValueLabel;
        private Label heightCaptionLabel;
        private Label widthValueLabel;
        private Label widthCaptionLabel;
        private Label labelValueLabel;
        private Label labelCaptionLabel;
        private Label titleValueLabel;
        private Label titleCaptionLabel;
        private Label categoryValueLabel;
        private Label categoryCaptionLabel;
        private Label previewPlaceholderLabel;
        private Label labelTextValueLabel;
        private Label labelTextCaptionLabel;
        private LabeledTextBox secondaryInput;
        private LabeledTextBox primaryInput;
        private Label kindLabel;
        protected internal Button visibilityButton;
        private IContainer components;
        private ImageList imageList;
        protected internal Button tooltipButton;
        private event EventHandler Refreshed;
        private event DocumentChangedHandler DocumentChanged;
        private event EditRequestedHandler EditRequested;
        private event ObjectKindSelectedHandler ObjectKindSelected;
        private event ToggleChangedHandler ToggleChanged;
    }
}
