using System;
using System.Windows.Forms;

using Dialogs;
using Localization;
using Localization2;

namespace App.Controls
{
    public class ParameterPanel : UserControl
    {
        private ObjectHolder _diameterControl;
        private System.Windows.Forms.GroupBox _sizeControlGroupBox;
        private NumericTextBox _widthControl;
        private System.Windows.Forms.Label _heightLabel;
        private System.Windows.Forms.CheckBox _heightCheckBox;
        private NumericTextBox _heightControl;
        private System.Windows.Forms.Label _widthLabel;

        private bool _eventsEnabled;
        private EventHandler _valueChanged;
        private EventHandler _shown;
        private EventHandler _refreshed;
        private ObjectHolder.SelectionHandler _selectionChanged;
        private ObjectHolder.SelectionHandler _itemClicked;
        private ObjectHolder.RemovalHandler _itemEdited;

        public bool EventsEnabled
        {
            get => _eventsEnabled;
            set => _eventsEnabled = value;
        }

        public bool ShowAdvanced
        {
            get => _heightCheckBox.Checked;
            set => _heightCheckBox.Checked = value;
        }

        public double MinimumValue
        {
            get => _widthControl.Value();
            set => _widthControl.Text = value.ToString();
        }
        
        public double MaximumValue
        {
            get => _heightControl.Value();
            set => _heightControl.Text = value.ToString(Localization2.ResourceStrings.NumberFormat());
        }
        
        /// <summary>Событие на изменение значения</summary>
        public event EventHandler ValueChanged
        {
            add
            {
                EventHandler handler = _valueChanged;
                EventHandler temp;

                do
                {
                    temp = handler;
                    EventHandler newEvent = temp + value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _valueChanged, newEvent, temp);
                }
                while (handler != temp);
            }
            remove
            {
                EventHandler handler = _valueChanged;
                EventHandler temp;

                do
                {
                    temp = handler;
                    EventHandler removedEvent = temp - value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _valueChanged, removedEvent, temp);
                }
                while (handler != temp);
            }
        }

        public event EventHandler Shown
        {
            add
            {
                EventHandler handler = _shown;
                EventHandler temp;

                do
                {
                    temp = handler;
                    EventHandler newEvent = temp + value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _shown, newEvent, temp);
                }
                while (handler != temp);
            }
            remove
            {
                EventHandler handler = _shown;
                EventHandler temp;

                do
                {
                    temp = handler;
                    EventHandler removedEvent = temp - value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _shown, removedEvent, temp);
                }
                while (handler != temp);
            }
        }

        public event EventHandler Refreshed
        {
            add
            {
                EventHandler handler = _refreshed;
                EventHandler temp;

                do
                {
                    temp = handler;
                    EventHandler newEvent = temp + value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _refreshed, newEvent, temp);
                }
                while (handler != temp);
            }
            remove
            {
                EventHandler handler = _refreshed;
                EventHandler temp;

                do
                {
                    temp = handler;
                    EventHandler removedEvent = temp - value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _refreshed, removedEvent, temp);
                }
                while (handler != temp);
            }
        }

        public event ObjectHolder.SelectionHandler SelectionChanged
        {
            add
            {
                ObjectHolder.SelectionHandler handler = _selectionChanged;
                ObjectHolder.SelectionHandler temp;

                do
                {
                    temp = handler;
                    ObjectHolder.SelectionHandler newEvent = temp + value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _selectionChanged, newEvent, temp);
                }
                while (handler != temp);
            }
            remove
            {
                ObjectHolder.SelectionHandler handler = _selectionChanged;
                ObjectHolder.SelectionHandler temp;

                do
                {
                    temp = handler;
                    ObjectHolder.SelectionHandler removedEvent = temp - value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _selectionChanged, removedEvent, temp);
                }
                while (handler != temp);
            }
        }

        public event ObjectHolder.SelectionHandler ItemClicked
        {
            add
            {
                ObjectHolder.SelectionHandler handler = _itemClicked;
                ObjectHolder.SelectionHandler temp;

                do
                {
                    temp = handler;
                    ObjectHolder.SelectionHandler newEvent = temp + value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _itemClicked, newEvent, temp);
                }
                while (handler != temp);
            }
            remove
            {
                ObjectHolder.SelectionHandler handler = _itemClicked;
                ObjectHolder.SelectionHandler temp;

                do
                {
                    temp = handler;
                    ObjectHolder.SelectionHandler removedEvent = temp - value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _itemClicked, removedEvent, temp);
                }
                while (handler != temp);
            }
        }

        public event ObjectHolder.RemovalHandler ItemEdited
        {
            add
            {
                ObjectHolder.RemovalHandler handler = _itemEdited;
                ObjectHolder.RemovalHandler temp;

                do
                {
                    temp = handler;
                    ObjectHolder.RemovalHandler newEvent = temp + value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _itemEdited, newEvent, temp);
                }
                while (handler != temp);
            }
            remove
            {
                ObjectHolder.RemovalHandler handler = _itemEdited;
                ObjectHolder.RemovalHandler temp;

                do
                {
                    temp = handler;
                    ObjectHolder.RemovalHandler removedEvent = temp - value;
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref _itemEdited, removedEvent, temp);
                }
                while (handler != temp);
            }
        }

        private void ApplyLocalization()
        {
            _sizeControlGroupBox.Text = ResourceStrings2.LocalizedString040();
            _widthLabel.Text = ResourceStrings2.ResourceText0273() + Localization2.ResourceStrings.LabelSuffix();
            _heightLabel.Text = ResourceStrings2.LocalizedString040() + Localization2.ResourceStrings.LabelSuffix();
            _heightCheckBox.Text = ResourceStrings2.ResourceText0832();
            _diameterControl.Caption = ResourceStrings2.Message061();
        }

        public void SetParameter(uint id, string name, object[] values)
        {
            _diameterControl.AddOrUpdateItem(id, name, values);
        }

        public uint[] GetSelectedIds()
        {
            return _diameterControl.GetItemIds();
        }

        public void Select(uint id)
        {
            _diameterControl.RemoveItem(id);
        }

        public void Reload()
        {
            _diameterControl.RemoveLastItem();
        }

        #region Event handlers

        private void CheckChanged(object sender, EventArgs args)
        {
            if (_valueChanged != null)
            {
                _valueChanged(this, new EventArgs());
            }
        }

        private void OnWidthValueChanged(object sender, EventArgs args)
        {
            if (EventsEnabled && _shown != null)
            {
                _shown(this, new EventArgs());
            }
        }

        private void OnHeightValueChanged(object sender, EventArgs args)
        {
            if (EventsEnabled && _refreshed != null)
            {
                _refreshed(this, args);
            }
        }

        private void OnItemSelected(object sender, uint id)
        {
            if (EventsEnabled && _selectionChanged != null)
            {
                _selectionChanged(this, id);
            }
        }

        private void OnItemDeselected(object sender, uint id)
        {
            if (EventsEnabled && _itemClicked != null)
            {
                _itemClicked(this, id);
            }
        }

        private void OnItemRemoved(object sender, uint id)
        {
            if (EventsEnabled && _itemEdited != null)
            {
                _itemEdited(this, id);
            }
        }

        private void OnModuleLoad(object sender, EventArgs args)
        {
            _diameterControl.CreateColumns();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        public ParameterPanel()
        {
            InitializeComponent();
            ApplyLocalization();
            EventsEnabled = true;
        }
        
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _sizeControlGroupBox = new System.Windows.Forms.GroupBox();
            _heightLabel = new System.Windows.Forms.Label();
            _widthLabel = new System.Windows.Forms.Label();
            _heightCheckBox = new System.Windows.Forms.CheckBox();
            _diameterControl = new ObjectHolder();
            _widthControl = new NumericTextBox();
            _heightControl = new NumericTextBox();
            
            _sizeControlGroupBox.SuspendLayout();
            SuspendLayout();

            // 
            // _sizeControlGroupBox
            //
            _sizeControlGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _sizeControlGroupBox.Controls.Add(_heightControl);
            _sizeControlGroupBox.Controls.Add(_widthControl);
            _sizeControlGroupBox.Controls.Add(_widthLabel);
            _sizeControlGroupBox.Controls.Add(_heightLabel);
            _sizeControlGroupBox.Controls.Add(_heightCheckBox);
            _sizeControlGroupBox.Location = new System.Drawing.Point(3, 123);
            _sizeControlGroupBox.Name = "_sizeControlGroupBox";
            _sizeControlGroupBox.Size = new System.Drawing.Size(294, 102);
            _sizeControlGroupBox.TabIndex = 1;
            _sizeControlGroupBox.TabStop = false;
            _sizeControlGroupBox.Text = "Размер";

            //
            // _heightControl
            // 
            _heightControl.Location = new System.Drawing.Point(74, 66);
            _heightControl.Name = "_heightControl";
            _heightControl.Size = new System.Drawing.Size(109, 20);
            _heightControl.TabIndex = 3;
            _heightControl.AddValueChanged(new EventHandler(OnHeightValueChanged));
            // 
            // _widthControl
            // 
            _widthControl.Location = new System.Drawing.Point(74, 40);
            _widthControl.Name = "_widthControl";
            _widthControl.Size = new System.Drawing.Size(109, 20);
            _widthControl.TabIndex = 2;
            _widthControl.AddValueChanged(new EventHandler(OnWidthValueChanged));

            // 
            // _widthLabel
            //
            _widthLabel.AutoSize = true;
            _widthLabel.Location = new System.Drawing.Point(6, 69);
            _widthLabel.Name = "label4";
            _widthLabel.Size = new System.Drawing.Size(40, 13);
            _widthLabel.TabIndex = 1;
            _widthLabel.Text = "Высота";
            // 
            // _heightLabel
            //
            _heightLabel.AutoSize = true;
            _heightLabel.Location = new System.Drawing.Point(6, 43);
            _heightLabel.Name = "_widthLabel";
            _heightLabel.Size = new System.Drawing.Size(53, 13);
            _heightLabel.TabIndex = 1;
            _heightLabel.Text = "Ширина";
            //
            // _heightCheckBox
            //
            _heightCheckBox.AutoSize = true;
            _heightCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            _heightCheckBox.Location = new System.Drawing.Point(6, 19);

            _heightCheckBox.Name = "checkBox1";
            _heightCheckBox.Size = new System.Drawing.Size(83, 17);
            _heightCheckBox.TabIndex = 0;
            _heightCheckBox.Text = "Ассимметрия";

            _heightCheckBox.UseVisualStyleBackColor = true;
            _heightCheckBox.CheckedChanged    += new EventHandler(CheckChanged);

            // 
            // _diameterControl
            //
            _diameterControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            _diameterControl.Caption = "Диаметр";
            _diameterControl.Location = new System.Drawing.Point(3, 3);
            _diameterControl.Name = "_diameterControl";
            _diameterControl.Size = new System.Drawing.Size(294, 114);
            _diameterControl.TabIndex = 0;
            _diameterControl.AddItemSelectedHandler(new ObjectHolder.SelectionHandler(OnItemSelected));
            _diameterControl.AddItemRemovedHandler(new ObjectHolder.RemovalHandler(OnItemRemoved));
            _diameterControl.AddItemDeselectedHandler(new ObjectHolder.SelectionHandler(OnItemDeselected));

            // 
            // ProfilesParamsElement
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_sizeControlGroupBox);
            Controls.Add(_diameterControl);
            Name = "ProfilesParamsElement";
            Size = new System.Drawing.Size(300, 229);
            Load += OnModuleLoad;

            _sizeControlGroupBox.ResumeLayout(false);
            _sizeControlGroupBox.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
