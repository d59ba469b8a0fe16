using WELBETOR.RalreRio.Shared.Classes;

namespace App.Controls
{
    partial class LcsDirectionPanel
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary> 
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.radioButtonZAxis = new System.Windows.Forms.RadioButton();
            this.radioButtonXAxis = new System.Windows.Forms.RadioButton();
            this.radioButtonYAxis = new System.Windows.Forms.RadioButton();
            this.selectionControlLCS = new IdInputBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.selectionControlFrame = new IdInputBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.selectionControlPoints = new IdInputBox();
            this.selectionControlPoint = new IdInputBox();
            this.autoOrientationCheckBox = new System.Windows.Forms.CheckBox();
            this.reverseDirectionCheckBox = new System.Windows.Forms.CheckBox();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl2
            // 
            this.tabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = global::Localization2.ResourceStrings.TabControlName();
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(300, 147);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.radioButtonZAxis);
            this.tabPage1.Controls.Add(this.radioButtonXAxis);
            this.tabPage1.Controls.Add(this.radioButtonYAxis);
            this.tabPage1.Controls.Add(this.selectionControlLCS);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = global::Localization2.ResourceStrings.LcsTabPageName();
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(292, 121);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = global::Localization2.ResourceStrings.LcsTabPageText();
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // radioButtonZAxis
            // 
            this.radioButtonZAxis.AutoSize = true;
            this.radioButtonZAxis.Location = new System.Drawing.Point(154, 64);
            this.radioButtonZAxis.Name = global::Localization2.ResourceStrings.ZAxisRadioButtonName();
            this.radioButtonZAxis.Size = new System.Drawing.Size(65, 17);
            this.radioButtonZAxis.TabIndex = 0;
            this.radioButtonZAxis.Text = global::Localization2.ResourceStrings.ZAxisRadioButtonText();
            this.radioButtonZAxis.UseVisualStyleBackColor = true;
            this.radioButtonZAxis.CheckedChanged += new System.EventHandler(this.ZAxisCheckedChanged);
            // 
            // radioButtonXAxis
            // 
            this.radioButtonXAxis.AutoSize = true;
            this.radioButtonXAxis.Checked = true;
            this.radioButtonXAxis.Location = new System.Drawing.Point(12, 64);
            this.radioButtonXAxis.Name = global::Localization2.ResourceStrings.XAxisRadioButtonName();
            this.radioButtonXAxis.Size = new System.Drawing.Size(65, 17);
            this.radioButtonXAxis.TabIndex = 0;
            this.radioButtonXAxis.TabStop = true;
            this.radioButtonXAxis.Text = global::Localization2.ResourceStrings.XAxisRadioButtonText();
            this.radioButtonXAxis.UseVisualStyleBackColor = true;
            this.radioButtonXAxis.CheckedChanged += new System.EventHandler(this.XAxisCheckedChanged);
            // 
            // radioButtonYAxis
            // 
            this.radioButtonYAxis.AutoSize = true;
            this.radioButtonYAxis.Location = new System.Drawing.Point(83, 64);
            this.radioButtonYAxis.Name = global::Localization2.ResourceStrings.YAxisRadioButtonName();
            this.radioButtonYAxis.Size = new System.Drawing.Size(65, 17);
            this.radioButtonYAxis.TabIndex = 0;
            this.radioButtonYAxis.Text = global::Localization2.ResourceStrings.YAxisRadioButtonText();
            this.radioButtonYAxis.UseVisualStyleBackColor = true;
            this.radioButtonYAxis.CheckedChanged += new System.EventHandler(this.YAxisCheckedChanged);
            // 
            // selectionControlLCS
            // 
            this.selectionControlLCS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionControlLCS.CaptionText = global::Localization2.ResourceStrings.SelectionCaptionText();
            this.selectionControlLCS.Location = new System.Drawing.Point(6, 6);
            this.selectionControlLCS.Name = global::Localization2.ResourceStrings.LcsSelectionName();
            this.selectionControlLCS.Padding = new System.Windows.Forms.Padding(5);
            this.selectionControlLCS.Size = new System.Drawing.Size(280, 52);
            this.selectionControlLCS.TabIndex = 0;
            this.selectionControlLCS.ValueCleared += new IdInputBox.ValueHandler(this.LCSControl);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.selectionControlFrame);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = global::Localization2.ResourceStrings.EdgeTabPageName();
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(348, 121);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = global::Localization2.ResourceStrings.EdgeTabPageText();
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // selectionControlFrame
            // 
            this.selectionControlFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionControlFrame.CaptionText = global::Localization2.ResourceStrings.SelectionCaptionText();
            this.selectionControlFrame.Location = new System.Drawing.Point(6, 6);
            this.selectionControlFrame.Name = global::Localization2.ResourceStrings.EdgeSelectionName();
            this.selectionControlFrame.Padding = new System.Windows.Forms.Padding(5);
            this.selectionControlFrame.Size = new System.Drawing.Size(336, 52);
            this.selectionControlFrame.TabIndex = 0;
            this.selectionControlFrame.ValueCleared += new IdInputBox.ValueHandler(this.FrameControl);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.selectionControlPoints);
            this.tabPage3.Controls.Add(this.selectionControlPoint);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = global::Localization2.ResourceStrings.VerticesTabPageName();
            this.tabPage3.Size = new System.Drawing.Size(348, 121);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = global::Localization2.ResourceStrings.VerticesTabPageText();
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // selectionControlPoints
            // 
            this.selectionControlPoints.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionControlPoints.CaptionText = global::Localization2.ResourceStrings.EndVertexCaptionText();
            this.selectionControlPoints.Location = new System.Drawing.Point(3, 61);
            this.selectionControlPoints.Name = global::Localization2.ResourceStrings.EndVertexSelectionName();
            this.selectionControlPoints.Padding = new System.Windows.Forms.Padding(5);
            this.selectionControlPoints.Size = new System.Drawing.Size(342, 52);
            this.selectionControlPoints.TabIndex = 0;
            this.selectionControlPoints.ValueCleared += new IdInputBox.ValueHandler(this.PointP2Control);
            // 
            // selectionControlPoint
            // 
            this.selectionControlPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionControlPoint.CaptionText = global::Localization2.ResourceStrings.StartVertexCaptionText();
            this.selectionControlPoint.Location = new System.Drawing.Point(3, 3);
            this.selectionControlPoint.Name = global::Localization2.ResourceStrings.StartVertexSelectionName();
            this.selectionControlPoint.Padding = new System.Windows.Forms.Padding(5);
            this.selectionControlPoint.Size = new System.Drawing.Size(342, 52);
            this.selectionControlPoint.TabIndex = 0;
            this.selectionControlPoint.ValueCleared += new IdInputBox.ValueHandler(this.PointP1Control);
            // 
            // autoOrientationCheckBox
            // 
            this.autoOrientationCheckBox.AutoSize = true;
            this.autoOrientationCheckBox.Location = new System.Drawing.Point(4, 154);
            this.autoOrientationCheckBox.Name = global::Localization2.ResourceStrings.LockCheckBoxName();
            this.autoOrientationCheckBox.Size = new System.Drawing.Size(137, 17);
            this.autoOrientationCheckBox.TabIndex = 1;
            this.autoOrientationCheckBox.Text = global::Localization2.ResourceStrings.LockCheckBoxText();
            this.autoOrientationCheckBox.UseVisualStyleBackColor = true;
            this.autoOrientationCheckBox.CheckedChanged += new System.EventHandler(this.AutoOrientationCheckBoxChanged);
            // 
            // reverseDirectionCheckBox
            // 
            this.reverseDirectionCheckBox.AutoSize = true;
            this.reverseDirectionCheckBox.Location = new System.Drawing.Point(4, 177);
            this.reverseDirectionCheckBox.Name = global::Localization2.ResourceStrings.ReverseCheckBoxName();
            this.reverseDirectionCheckBox.Size = new System.Drawing.Size(119, 17);
            this.reverseDirectionCheckBox.TabIndex = 1;
            this.reverseDirectionCheckBox.Text = global::Localization2.ResourceStrings.ReverseCheckBoxText();
            this.reverseDirectionCheckBox.UseVisualStyleBackColor = true;
            this.reverseDirectionCheckBox.CheckedChanged += new System.EventHandler(this.ReverseDirectionCheckBoxActivate);
            // 
            // LcsDirectionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reverseDirectionCheckBox);
            this.Controls.Add(this.autoOrientationCheckBox);
            this.Controls.Add(this.tabControl2);
            this.Name = global::Localization2.ResourceStrings.LcsDirectionPanelName();
            this.Size = new System.Drawing.Size(300, 202);
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage1;
        private IdInputBox selectionControlLCS;
        private System.Windows.Forms.TabPage tabPage2;
        private IdInputBox selectionControlFrame;
        private System.Windows.Forms.CheckBox autoOrientationCheckBox;
        private System.Windows.Forms.TabPage tabPage3;
        private IdInputBox selectionControlPoints;
        private IdInputBox selectionControlPoint;
        private System.Windows.Forms.RadioButton radioButtonZAxis;
        private System.Windows.Forms.RadioButton radioButtonXAxis;
        private System.Windows.Forms.RadioButton radioButtonYAxis;
        private System.Windows.Forms.CheckBox reverseDirectionCheckBox;
    }
}
