using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization2;
using TFlex.Model;

namespace Dialogs
{
    /// <summary>
    /// Форма для выбора переменной в модели
    /// </summary>
    partial class VariableSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Закрытие окна
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblName = new System.Windows.Forms.Label();
            txtValue = new System.Windows.Forms.TextBox();
            lblValue = new System.Windows.Forms.Label();
            cmbName = new System.Windows.Forms.ComboBox();
            btnCreate = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(13, 13);
            lblName.Name = ResourceStrings.Yp();
            lblName.Size = new System.Drawing.Size(38, 13);
            lblName.TabIndex = 0;
            lblName.Text = ResourceStrings.ajJ();
            txtValue.Enabled = false;
            txtValue.Location = new System.Drawing.Point(57, 36);
            txtValue.Name = ResourceStrings.ajj();
            txtValue.Size = new System.Drawing.Size(183, 20);
            txtValue.TabIndex = 2;
            txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Dialog_KeyUp);
            lblValue.AutoSize = true;
            lblValue.Location = new System.Drawing.Point(12, 39);
            lblValue.Name = ResourceStrings.Yc();
            lblValue.Size = new System.Drawing.Size(33, 13);
            lblValue.TabIndex = 0;
            lblValue.Text = ResourceStrings.ajK();
            cmbName.Location = new System.Drawing.Point(57, 9);
            cmbName.Name = ResourceStrings.ajk();
            cmbName.Size = new System.Drawing.Size(183, 21);
            cmbName.Sorted = true;
            cmbName.TabIndex = 1;
            cmbName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            btnCreate.Location = new System.Drawing.Point(84, 62);
            btnCreate.Name = ResourceStrings.aaY();
            btnCreate.Size = new System.Drawing.Size(75, 23);
            btnCreate.TabIndex = 3;
            btnCreate.Text = ResourceStrings.ade();
            btnCreate.UseVisualStyleBackColor = true;
            btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            btnCancel.Location = new System.Drawing.Point(165, 62);
            btnCancel.Name = ResourceStrings.aBA();
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = ResourceStrings.aJS();
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(249, 92);
            Controls.Add(btnCancel);
            Controls.Add(btnCreate);
            Controls.Add(cmbName);
            Controls.Add(txtValue);
            Controls.Add(lblValue);
            Controls.Add(lblName);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            Name = ResourceStrings.ajL();
            Text = ResourceStrings.ajl();
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InputForm_FormClosing);
            Load += new System.EventHandler(this.Form1_Load);
            KeyUp += InputFormKeyUhandler;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        
        System.Windows.Forms.Label lblName;
        System.Windows.Forms.TextBox txtValue;
        System.Windows.Forms.Label lblValue;
        System.Windows.Forms.ComboBox cmbName;
        System.Windows.Forms.Button btnCreate;
        System.Windows.Forms.Button btnCancel;
    }

}
