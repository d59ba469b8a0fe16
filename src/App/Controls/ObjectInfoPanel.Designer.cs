using System;
using System.ComponentModel;
using System.Windows.Forms;

using App.Fragments;
using D;
using Localization;
using Localization2;

namespace App.Controls
{
    /// <summary>Информация о выбранном объекте</summary>
    public class ObjectInfoPanel : UserControl
    {
        public static string DefaultTitle = Localization2.ResourceStrings.CachedText004();

        public delegate void NameSelectedHandler(string name);

        public delegate void ParameterChangedHandler(object sender, string value);

        #region Поля

        FragmentBase _fragment;
        ModelViewer _viewer;
        bool _active;
        bool _designMode;
        DocumentEventArgs _mode = DocumentEventArgs.Simple;
        NameSelectedHandler _nameSelected;
        ParameterChangedHandler _parameterChanged;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer _splitContainer;
        private System.Windows.Forms.Label _heightValueLabel;
        private System.Windows.Forms.Label _widthValueLabel;
        private System.Windows.Forms.Label _titleValueLabel;
        private System.Windows.Forms.Label _heightCaptionLabel;
        private System.Windows.Forms.Label _widthCaptionLabel;
        private System.Windows.Forms.Label _titleCaptionLabel;
        private System.Windows.Forms.Label _modeCaptionLabel;
        private System.Windows.Forms.Label _modeValueLabel;
        private System.Windows.Forms.Panel _viewerPanel;
        private System.Windows.Forms.Panel _modePanel;

        #endregion /Поля

        /// <summary> При дизайне </summary>
        protected bool IsDesignTime
        {
            get { return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                if (!IsDesignTime && _viewer != null)
                {
                    _viewer.SetHideConstructions(_active);
                }
            }
        }

        public void SetKindByName(string value)
        {
            DocumentEventArgs mode = FragmentBase.ParseMode(value);
            _mode = mode;
            if (_viewer != null)
            {
                _viewer.CreateTempCopy(value);
            }
        }

        public event NameSelectedHandler NameSelected
        {
            add
            {
                NameSelectedHandler handler = _nameSelected;
                NameSelectedHandler temp;

                do
                {
                    temp = handler;
                    NameSelectedHandler newEvent = temp + value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _nameSelected, newEvent, temp);
                }
                while (handler != temp);
            }
            remove
            {
                NameSelectedHandler handler = _nameSelected;
                NameSelectedHandler temp;

                do
                {
                    temp = handler;
                    NameSelectedHandler removedEvent = temp - value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _nameSelected, removedEvent, temp);
                }
                while (handler != temp);
            }
        }
        
        public event ParameterChangedHandler ParameterChanged
        {
            add
            {
                ParameterChangedHandler handler = _parameterChanged;
                ParameterChangedHandler temp;

                do
                {
                    temp = handler;
                    ParameterChangedHandler newEvent = temp + value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _parameterChanged, newEvent, temp);
                }
                while (handler != temp);
            }
            remove
            {
                ParameterChangedHandler handler = _parameterChanged;
                ParameterChangedHandler temp;

                do
                {
                    temp = handler;
                    ParameterChangedHandler removedEvent = temp - value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _parameterChanged, removedEvent, temp);
                }
                while (handler != temp);
            }
        }

        #region Установка значений

        /// <summary>Задать объект для отображения информации</summary>
        public void SetParameter(FragmentBase fragment)
        {
            if (fragment != null)
            {
                _fragment = fragment.GetCopy();
                if (!_active)
                {
                    _fragment.ApplyMode(DocumentEventArgs.Simple);
                }
                _mode = _fragment.GetMode();
                UpdateModeText();
                _titleValueLabel.Text = fragment.GetTitle();
                _widthValueLabel.Text = fragment.GetWidth().ToString();
                _heightValueLabel.Text = fragment.GetHeight().ToString();
            }
            else
            {
                _fragment = null;
                _titleValueLabel.Text = ResourceStrings2.Message047();
                _widthValueLabel.Text = ResourceStrings2.Message047();
                _heightValueLabel.Text = ResourceStrings2.Message047();
            }

            if (_viewer != null)
            {
                _viewer.LoadModel(_fragment);
            }
        }

        #endregion /Установка значений

        public ObjectInfoPanel()
        {
            InitializeComponent();
            ApplyLocalization();
        }

        private void ApplyLocalization()
        {
            _heightCaptionLabel.Text = ResourceStrings2.ResourceText194();
            _widthCaptionLabel.Text = ResourceStrings2.WidthCaption();
            _titleCaptionLabel.Text = ResourceStrings2.ResourceText1262();
            _heightValueLabel.Text = Localization2.ResourceStrings.EmptyValue();
            _widthValueLabel.Text = Localization2.ResourceStrings.EmptyValue();
            _titleValueLabel.Text = Localization2.ResourceStrings.EmptyValue();
            _modeCaptionLabel.Text = ResourceStrings2.ResourceText0062() + Localization2.ResourceStrings.LabelSuffix();
            _modeValueLabel.Text = Localization2.ResourceStrings.EmptyValue();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _designMode = DesignMode;
        }

        public void EnsureSelector()
        {
            if (_viewer == null)
            {
                _viewer = new ModelViewer();
                _viewerPanel.Controls.Add(_viewer);
                _viewer.Dock = DockStyle.Fill;
                _viewer.AddDocumentLoaded(new EventHandler<DocumentEventArgs>(OnModeChanged));
                _viewer.SetHideConstructions(_active);
            }
        }

        #region Event handlers

        private void OnModeChanged(object sender, DocumentEventArgs mode)
        {
            _mode = mode;
            UpdateModeText();
            if (_nameSelected != null)
            {
                _nameSelected(FragmentBase.FormatMode(mode));
            }
        }

        #endregion

        private void UpdateModeText()
        {
            _modeValueLabel.Text = ResourceStrings2.Message117();
            switch (_mode)
            {
                case DocumentEventArgs.PositiveX:
                    _modeValueLabel.Text = ResourceStrings2.Message126();
                    break;
                case DocumentEventArgs.Negative:
                    _modeValueLabel.Text = ResourceStrings2.Message124();
                    break;
                case DocumentEventArgs.Positive:
                    _modeValueLabel.Text = ResourceStrings2.Message125();
                    break;
                case DocumentEventArgs.NegativeY:
                    _modeValueLabel.Text = ResourceStrings2.Message119();
                    break;
                case DocumentEventArgs.PositiveY:
                    _modeValueLabel.Text = ResourceStrings2.Message117();
                    break;
                case DocumentEventArgs.NegativeX:
                    _modeValueLabel.Text = ResourceStrings2.Message118();
                    break;
                case DocumentEventArgs.Mirrored:
                    _modeValueLabel.Text = ResourceStrings2.Message122();
                    break;
                case DocumentEventArgs.NegativeZ:
                    _modeValueLabel.Text = ResourceStrings2.Message120();
                    break;
                case DocumentEventArgs.PositiveZ:
                    _modeValueLabel.Text = ResourceStrings2.Message121();
                    break;
                case DocumentEventArgs.Rotated:
                    _modeValueLabel.Text = ResourceStrings2.Message123();
                    break;
                case DocumentEventArgs.None:
                    _modeValueLabel.Text = ResourceStrings2.Message047();
                    break;
            }
        }

        public void ReleaseSelector()
        {
            if (_viewer != null)
            {
                _viewer.ReleaseView();
                _viewer = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _splitContainer = new System.Windows.Forms.SplitContainer();
            _heightCaptionLabel = new System.Windows.Forms.Label();
            _widthCaptionLabel = new System.Windows.Forms.Label();
            _titleCaptionLabel = new System.Windows.Forms.Label();
            _heightValueLabel = new System.Windows.Forms.Label();
            _widthValueLabel = new System.Windows.Forms.Label();
            _titleValueLabel = new System.Windows.Forms.Label();
            _modeCaptionLabel = new System.Windows.Forms.Label();
            _modeValueLabel = new System.Windows.Forms.Label();
            _viewerPanel = new System.Windows.Forms.Panel();
            _modePanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(_splitContainer)).BeginInit();
            _splitContainer.Panel1.SuspendLayout();
            _splitContainer.Panel2.SuspendLayout();
            _splitContainer.SuspendLayout();
            _modePanel.SuspendLayout();
            SuspendLayout();
            // 
            // _splitContainer
            // 
            _splitContainer.Dock = System.Windows.Forms.DockStyle.Top;
            _splitContainer.Location = new System.Drawing.Point(0, 0);
            _splitContainer.Name = Localization2.ResourceStrings.InfoSplitName();
            _splitContainer.Panel1.Controls.Add(_heightCaptionLabel);
            _splitContainer.Panel1.Controls.Add(_widthCaptionLabel);
            _splitContainer.Panel1.Controls.Add(_titleCaptionLabel);
            _splitContainer.Panel2.Controls.Add(_heightValueLabel);
            _splitContainer.Panel2.Controls.Add(_widthValueLabel);
            _splitContainer.Panel2.Controls.Add(_titleValueLabel);
            _splitContainer.Size = new System.Drawing.Size(300, 82);
            _splitContainer.SplitterDistance = 100;
            _splitContainer.TabIndex = 0;
            // 
            // _heightCaptionLabel
            // 
            _heightCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _heightCaptionLabel.Font = new System.Drawing.Font(Localization2.ResourceStrings.LabelFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _heightCaptionLabel.Location = new System.Drawing.Point(6, 56);
            _heightCaptionLabel.Margin = new System.Windows.Forms.Padding(6);
            _heightCaptionLabel.Name = Localization2.ResourceStrings.HeightCaptionName();
            _heightCaptionLabel.Size = new System.Drawing.Size(88, 13);
            _heightCaptionLabel.TabIndex = 0;
            _heightCaptionLabel.Text = Localization2.ResourceStrings.HeightCaptionText();
            _heightCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _widthCaptionLabel
            // 
            _widthCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _widthCaptionLabel.Font = new System.Drawing.Font(Localization2.ResourceStrings.LabelFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _widthCaptionLabel.Location = new System.Drawing.Point(6, 31);
            _widthCaptionLabel.Margin = new System.Windows.Forms.Padding(6);
            _widthCaptionLabel.Name = Localization2.ResourceStrings.WidthCaptionName();
            _widthCaptionLabel.Size = new System.Drawing.Size(88, 13);
            _widthCaptionLabel.TabIndex = 0;
            _widthCaptionLabel.Text = Localization2.ResourceStrings.WidthCaptionText();
            _widthCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _titleCaptionLabel
            // 
            _titleCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _titleCaptionLabel.Font = new System.Drawing.Font(Localization2.ResourceStrings.LabelFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _titleCaptionLabel.Location = new System.Drawing.Point(6, 6);
            _titleCaptionLabel.Margin = new System.Windows.Forms.Padding(6);
            _titleCaptionLabel.Name = Localization2.ResourceStrings.TitleCaptionName();
            _titleCaptionLabel.Size = new System.Drawing.Size(88, 13);
            _titleCaptionLabel.TabIndex = 0;
            _titleCaptionLabel.Text = Localization2.ResourceStrings.TitleCaptionText();
            _titleCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _heightValueLabel
            // 
            _heightValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _heightValueLabel.Location = new System.Drawing.Point(6, 56);
            _heightValueLabel.Margin = new System.Windows.Forms.Padding(6);
            _heightValueLabel.Name = Localization2.ResourceStrings.HeightValueName();
            _heightValueLabel.Size = new System.Drawing.Size(184, 13);
            _heightValueLabel.TabIndex = 0;
            _heightValueLabel.Text = Localization2.ResourceStrings.EmptyValue();
            _heightValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _widthValueLabel
            // 
            _widthValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _widthValueLabel.Location = new System.Drawing.Point(6, 31);
            _widthValueLabel.Margin = new System.Windows.Forms.Padding(6);
            _widthValueLabel.Name = Localization2.ResourceStrings.WidthValueName();
            _widthValueLabel.Size = new System.Drawing.Size(184, 13);
            _widthValueLabel.TabIndex = 0;
            _widthValueLabel.Text = Localization2.ResourceStrings.EmptyValue();
            _widthValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _titleValueLabel
            // 
            _titleValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _titleValueLabel.Location = new System.Drawing.Point(6, 6);
            _titleValueLabel.Margin = new System.Windows.Forms.Padding(6);
            _titleValueLabel.Name = Localization2.ResourceStrings.TitleValueName();
            _titleValueLabel.Size = new System.Drawing.Size(184, 13);
            _titleValueLabel.TabIndex = 0;
            _titleValueLabel.Text = Localization2.ResourceStrings.EmptyValue();
            _titleValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _modeCaptionLabel
            // 
            _modeCaptionLabel.AutoSize = true;
            _modeCaptionLabel.Location = new System.Drawing.Point(3, 3);
            _modeCaptionLabel.Name = Localization2.ResourceStrings.ModeCaptionName();
            _modeCaptionLabel.Size = new System.Drawing.Size(69, 13);
            _modeCaptionLabel.TabIndex = 2;
            _modeCaptionLabel.Text = Localization2.ResourceStrings.ModeCaptionText();
            // 
            // _modeValueLabel
            // 
            _modeValueLabel.Location = new System.Drawing.Point(72, 3);
            _modeValueLabel.Name = Localization2.ResourceStrings.ModeValueName();
            _modeValueLabel.Size = new System.Drawing.Size(222, 13);
            _modeValueLabel.TabIndex = 3;
            _modeValueLabel.Text = Localization2.ResourceStrings.EmptyValue();
            _modeValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _viewerPanel
            // 
            _viewerPanel.Location = new System.Drawing.Point(3, 88);
            _viewerPanel.Name = Localization2.ResourceStrings.ViewerPanelName();
            _viewerPanel.Size = new System.Drawing.Size(291, 301);
            _viewerPanel.TabIndex = 4;
            // 
            // _modePanel
            // 
            _modePanel.Controls.Add(_modeCaptionLabel);
            _modePanel.Controls.Add(_modeValueLabel);
            _modePanel.Location = new System.Drawing.Point(3, 389);
            _modePanel.Name = Localization2.ResourceStrings.ModePanelName();
            _modePanel.Size = new System.Drawing.Size(291, 29);
            _modePanel.TabIndex = 5;
            // 
            // ObjectInfoPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(_viewerPanel);
            Controls.Add(_splitContainer);
            Controls.Add(_modePanel);
            Name = Localization2.ResourceStrings.ObjectInfoPanelName();
            Size = new System.Drawing.Size(300, 420);
            _splitContainer.Panel1.ResumeLayout(false);
            _splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_splitContainer)).EndInit();
            _splitContainer.ResumeLayout(false);
            _modePanel.ResumeLayout(false);
            _modePanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
