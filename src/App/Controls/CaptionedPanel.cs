/*
 * Shows two auto-sized labels in one row, a caption at x=13 and a value at x=86, with their texts
 * and control names read from resource strings.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Localization2;

namespace App.Controls
{
  /// <summary>
  /// Designer-built panel with a caption label and a value label side by side.
  /// </summary>
  public class CaptionedPanel : UserControl
  {
    private IContainer components;
    private Label captionLabel;
    private Label valueLabel;

    public CaptionedPanel()
    {
      this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended while both labels are set up and added, then resumed once and performed.
    /// </summary>
    private void InitializeComponent()
    {
      this.captionLabel = new Label();
      this.valueLabel = new Label();
      this.SuspendLayout();
      this.captionLabel.AutoSize = true;
      this.captionLabel.Location = new System.Drawing.Point(13, 10);
      this.captionLabel.Name = Localization2.ResourceStrings.Yp();
      this.captionLabel.Size = new System.Drawing.Size(67, 13);
      this.captionLabel.TabIndex = 0;
      this.captionLabel.Text = Localization2.ResourceStrings.alH();
      this.valueLabel.AutoSize = true;
      this.valueLabel.Location = new System.Drawing.Point(86, 10);
      this.valueLabel.Name = Localization2.ResourceStrings.Yc();
      this.valueLabel.Size = new System.Drawing.Size(80, 13);
      this.valueLabel.TabIndex = 1;
      this.valueLabel.Text = Localization2.ResourceStrings.alh();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.valueLabel);
      this.Controls.Add((Control) this.captionLabel);
      this.Name = Localization2.ResourceStrings.alI();
      this.Padding = new Padding(10);
      this.Size = new System.Drawing.Size(208, 37);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
