namespace App.Controls
{
    partial class RotationInputPanel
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
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxWindowAngleALX = new NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxWindowAngleALY = new NumericTextBox();
            this.SuspendLayout();
            // 
            // checkBox
            // 
            this.checkBox.AutoSize = true;
            this.checkBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox.Location = new System.Drawing.Point(8, 8);
            this.checkBox.Name = global::Localization2.ResourceStrings.AutomaticCheckBoxName();
            this.checkBox.Size = new System.Drawing.Size(83, 17);
            this.checkBox.TabIndex = 0;
            this.checkBox.Text = global::Localization2.ResourceStrings.AutomaticCheckBoxText();
            this.checkBox.UseVisualStyleBackColor = true;
            this.checkBox.CheckedChanged += new System.EventHandler(this.AcceptWindowAngleCheckBoxChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 28);
            this.label2.Name = global::Localization2.ResourceStrings.RotationLabelName();
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = global::Localization2.ResourceStrings.RotationLabelText();
            // 
            // textBoxWindowAngleALX
            // 
            this.textBoxWindowAngleALX.Location = new System.Drawing.Point(64, 25);
            this.textBoxWindowAngleALX.Name = global::Localization2.ResourceStrings.RotationTextBoxName();
            this.textBoxWindowAngleALX.Size = new System.Drawing.Size(141, 20);
            this.textBoxWindowAngleALX.TabIndex = 2;
            this.textBoxWindowAngleALX.Text = global::Localization2.ResourceStrings.RotationTextBoxText();
            this.textBoxWindowAngleALX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxWindowAngleALX.AddValueChanged(new System.EventHandler(this.AngleWindowALXValueChanged));
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 55);
            this.label4.Name = global::Localization2.ResourceStrings.LengthLabelName();
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = global::Localization2.ResourceStrings.LengthLabelText();
            // 
            // textBoxWindowAngleALY
            // 
            this.textBoxWindowAngleALY.Location = new System.Drawing.Point(64, 52);
            this.textBoxWindowAngleALY.Name = global::Localization2.ResourceStrings.LengthTextBoxName();
            this.textBoxWindowAngleALY.Size = new System.Drawing.Size(141, 20);
            this.textBoxWindowAngleALY.TabIndex = 4;
            this.textBoxWindowAngleALY.AddValueChanged(new System.EventHandler(this.AngleWindowALYValueChanged));
            // 
            // RotationInputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxWindowAngleALY);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxWindowAngleALX);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBox);
            this.Name = global::Localization2.ResourceStrings.RotationInputPanelName();
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(300, 87);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox;
        private System.Windows.Forms.Label label2;
        private NumericTextBox textBoxWindowAngleALX;
        private System.Windows.Forms.Label label4;
        private NumericTextBox textBoxWindowAngleALY;
    }
}
