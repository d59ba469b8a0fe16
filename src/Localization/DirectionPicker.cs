/*
 * A WinForms user control that produces a 3D direction from one of three sources, each on its own
 * tab. Tab 0 uses an axis of a local coordinate system, tab 1 uses the normal of a plane, and tab
 * 2 uses the line from a first point to a second point. The Mode property maps each source to an
 * alignment value, enables only that tab and raises StateChanged. SetDirection stores the result
 * and raises DirectionChanged, and callers read the result through SelectedDirection. The Set
 * methods fill a name label, store the source and switch Mode, while the locked check box disables
 * the tabs and puts the control into AlignJustify.
 */
using Localization;
namespace Localization
{
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D;
    using TFlex.Model;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    public class DirectionPicker : UserControl
    {
        /// <summary>
        /// The direction follows whichever axis radio button is checked; if none is checked, the
        /// previous direction is kept.
        /// </summary>
        public void SetLcs(LCS co)
        {
            this.lcsNameLabel.Text = co.Name;
            this.lcs = co;
            this.Mode = Dimensioning.Alignment.AlignCenter;
            if (this.axisXRadioButton.Checked)
            {
                this.SetDirection(new Direction(co.Geometry.DirectionX));
            }
            else if (this.axisYRadioButton.Checked)
            {
                this.SetDirection(new Direction(co.Geometry.DirectionY));
            }
            else if (this.axisZRadioButton.Checked)
            {
                this.SetDirection(new Direction(co.Geometry.DirectionZ));
            }
        }

        public void SetPlane(Plane pl, string name)
        {
            this.planeNameLabel.Text = name;
            this.plane = pl;
            this.SetDirection(new Direction(pl.Normal));
            this.Mode = Dimensioning.Alignment.AlignLeft;
        }

        /// <summary>
        /// The label shows the owner's name, else the reference's name, else a fixed resource text.
        /// </summary>
        public void SetFirstPoint(ModelPoint3D pt)
        {
            if (pt.Owner != null)
            {
                this.firstPointNameLabel.Text = pt.Owner.Name;
            }
            else if (pt.Reference != null)
            {
                this.firstPointNameLabel.Text = pt.Reference.Name;
            }
            else
            {
                this.firstPointNameLabel.Text = Localization2.ResourceStrings.CachedText004();
            }
            this.firstPoint = new Point3D(pt);
            // A direction is produced only once both points are set; for example, first (0,0,0)
            // and second (0,0,5) give the unit vector (0,0,1).
            if (this.secondPoint != null)
            {
                this.SetDirection(((BaseDirection)(this.secondPoint - this.firstPoint)).NormalizedVector());
            }
            // Mode switches to the points tab even when only one point is known yet.
            this.Mode = Dimensioning.Alignment.AlignRight;
        }

        public void SetSecondPoint(ModelPoint3D pt)
        {
            if (pt.Owner != null)
            {
                this.secondPointNameLabel.Text = pt.Owner.Name;
            }
            else if (pt.Reference != null)
            {
                this.secondPointNameLabel.Text = pt.Reference.Name;
            }
            else
            {
                this.secondPointNameLabel.Text = Localization2.ResourceStrings.CachedText004();
            }
            this.secondPoint = new Point3D(pt);
            if (this.firstPoint != null)
            {
                this.SetDirection(((BaseDirection)(this.secondPoint - this.firstPoint)).NormalizedVector());
            }
            this.Mode = Dimensioning.Alignment.AlignRight;
        }

        /// <summary>
        /// The setter disables every tab, then selects and enables the one for the new mode;
        /// AlignJustify enables no tab and only checks the lock box. The tab indices rely on the
        /// order in which InitializeComponent adds the pages.
        /// </summary>
        public Dimensioning.Alignment Mode
        {
            get { return this.mode; }
            set
            {
                this.mode = value;
                foreach (TabPage tp in this.tabControl.TabPages)
                {
                    tp.Enabled = false;
                }
                switch (this.mode)
                {
                    case Dimensioning.Alignment.AlignCenter:
                        this.tabControl.SelectedIndex = 0;
                        this.tabControl.TabPages[0].Show();
                        this.tabControl.TabPages[0].Enabled=true;
                        break;
                    case Dimensioning.Alignment.AlignRight:
                        this.tabControl.SelectedIndex = 2;
                        this.tabControl.TabPages[2].Show();
                        this.tabControl.TabPages[2].Enabled=true;
                        break;
                    case Dimensioning.Alignment.AlignLeft:
                        this.tabControl.SelectedIndex = 1;
                        this.tabControl.TabPages[1].Show();
                        this.tabControl.TabPages[1].Enabled=true;
                        break;
                    case Dimensioning.Alignment.AlignJustify:
                        // Setting Checked to the value it already has raises no CheckedChanged, so
                        // reaching this case from OnLockedCheckedChanged does not loop back.
                        this.lockedCheckBox.Checked = true;
                        break;
                }
                // StateChanged is raised after the tabs are updated, on every assignment,
                // including one that repeats the current mode.
                if (this.StateChanged != null)
                {
                    this.StateChanged(this, value);
                }
            }
        }

        // Nested Types
        public delegate void StateChangedHandler(object sender, Dimensioning.Alignment mode);
        private TabPage planeTabPage;
        private TabPage lcsTabPage;
        private TabPage pointsTabPage;
        private Label lcsNameLabel;
        private Label planeNameLabel;
        private Label secondPointNameLabel;
        private Label secondPointCaptionLabel;
        private TabControl tabControl;
        private RadioButton axisZRadioButton;
        private RadioButton axisYRadioButton;
        private RadioButton axisXRadioButton;
        private CheckBox lockedCheckBox;
        private Label lcsCaptionLabel;
        private Label planeCaptionLabel;
        private Label firstPointNameLabel;
        private Label firstPointCaptionLabel;
        private IContainer components;

        public event StateChangedHandler StateChanged;

        public event EventHandler DirectionChanged;

        /// <summary>
        /// Returns null until a first direction has been set.
        /// </summary>
        public Direction SelectedDirection() => this.direction; 
        
        /// <summary>
        /// Starts at AlignCenter, matching the LCS tab, which is selected at index 0.
        /// </summary>
        private Dimensioning.Alignment mode = Dimensioning.Alignment.AlignCenter;
        private Direction direction;
        /// <summary>
        /// Both points start null; each point setter computes a direction only when the other point
        /// is already set.
        /// </summary>
        private Point3D secondPoint;

        private LCS lcs;
        private Point3D firstPoint;
        private Plane plane;
        public DirectionPicker()
        {
            this.InitializeComponent();
        }

        private void OnAxisXCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being cleared and for the one being set.
            // The Checked test lets only the newly checked button update, and only in LCS mode
            // with an LCS chosen.
            if ((this.mode == Dimensioning.Alignment.AlignCenter) && (this.axisXRadioButton.Checked && (this.lcs != null)))
            {
                this.SetDirection(new Direction(this.lcs.Geometry.DirectionX));
            }
        }

        private void OnAxisYCheckedChanged(object sender, EventArgs e)
        {
            if ((this.mode == Dimensioning.Alignment.AlignCenter) && (this.axisYRadioButton.Checked && (this.lcs != null)))
            {
                this.SetDirection(new Direction(this.lcs.Geometry.DirectionY));
            }
        }

        private void OnAxisZCheckedChanged(object sender, EventArgs e)
        {
            if ((this.mode == Dimensioning.Alignment.AlignCenter) && (this.axisZRadioButton.Checked && (this.lcs != null)))
            {
                this.SetDirection(new Direction(this.lcs.Geometry.DirectionZ));
            }
        }

        /// <summary>
        /// Each call raises DirectionChanged, even when the new value equals the old one.
        /// </summary>
        private void SetDirection(Direction value)
        {
            this.direction = value;
            if (this.DirectionChanged != null)
            {
                this.DirectionChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Locking disables the tabs; unlocking restores the mode from the selected tab index: 0
        /// for LCS, 1 for plane, and any other index for points.
        /// </summary>
        private void OnLockedCheckedChanged(object sender, EventArgs e)
        {
            this.tabControl.Enabled = !this.lockedCheckBox.Checked;
            if (this.lockedCheckBox.Checked)
            {
                this.Mode = Dimensioning.Alignment.AlignJustify;
            }
            else if (this.tabControl.SelectedIndex == 0)
            {
                this.Mode = Dimensioning.Alignment.AlignCenter;
            }
            else if (this.tabControl.SelectedIndex == 1)
            {
                this.Mode = Dimensioning.Alignment.AlignLeft;
            }
            else
            {
                this.Mode = Dimensioning.Alignment.AlignRight;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the lock check box at the top and the tab control docked at the bottom. The
        /// pages are added in the order LCS, plane, points, which fixes the indices 0, 1 and 2 used
        /// by Mode.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new TabControl();
            lcsTabPage = new TabPage();
            axisZRadioButton = new RadioButton();
            axisYRadioButton = new RadioButton();
            axisXRadioButton = new RadioButton();
            lcsNameLabel = new Label();
            lcsCaptionLabel = new Label();
            planeTabPage = new TabPage();
            planeNameLabel = new Label();
            planeCaptionLabel = new Label();
            pointsTabPage = new TabPage();
            secondPointNameLabel = new Label();
            firstPointNameLabel = new Label();
            secondPointCaptionLabel = new Label();
            firstPointCaptionLabel = new Label();
            lockedCheckBox = new CheckBox();
            tabControl.SuspendLayout();
            lcsTabPage.SuspendLayout();
            planeTabPage.SuspendLayout();
            pointsTabPage.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Controls.Add(lcsTabPage);
            tabControl.Controls.Add(planeTabPage);
            tabControl.Controls.Add(pointsTabPage);
            tabControl.Dock = DockStyle.Bottom;
            tabControl.Font = new Font(Localization2.ResourceStrings.Ys(), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tabControl.Location = new Point(0, 38);
            tabControl.Margin = new Padding(10);
            tabControl.Name = Localization2.ResourceStrings.YT();
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(300, 174);
            tabControl.TabIndex = 0;
            // 
            // lcsTabPage
            // 
            lcsTabPage.Controls.Add(axisZRadioButton);
            lcsTabPage.Controls.Add(axisYRadioButton);
            lcsTabPage.Controls.Add(axisXRadioButton);
            lcsTabPage.Controls.Add(lcsNameLabel);
            lcsTabPage.Controls.Add(lcsCaptionLabel);
            lcsTabPage.Location = new Point(4, 25);
            lcsTabPage.Name = Localization2.ResourceStrings.Yt();
            lcsTabPage.Padding = new Padding(3);
            lcsTabPage.Size = new Size(292, 145);
            lcsTabPage.TabIndex = 0;
            lcsTabPage.Text = Localization2.ResourceStrings.YU();
            lcsTabPage.UseVisualStyleBackColor = true;
            // 
            // axisZRadioButton
            // 
            axisZRadioButton.AutoSize = true;
            axisZRadioButton.Location = new Point(16, 94);
            axisZRadioButton.Name = Localization2.ResourceStrings.Yu();
            axisZRadioButton.Size = new Size(75, 20);
            axisZRadioButton.TabIndex = 2;
            axisZRadioButton.Text = Localization2.ResourceStrings.YV();
            axisZRadioButton.UseVisualStyleBackColor = true;
            axisZRadioButton.CheckedChanged += new EventHandler(this.OnAxisZCheckedChanged);
            // 
            // axisYRadioButton
            // 
            axisYRadioButton.AutoSize = true;
            axisYRadioButton.Location = new Point(16, 68);
            axisYRadioButton.Name = Localization2.ResourceStrings.Yv();
            axisYRadioButton.Size = new Size(76, 20);
            axisYRadioButton.TabIndex = 2;
            axisYRadioButton.Text = Localization2.ResourceStrings.YW();
            axisYRadioButton.UseVisualStyleBackColor = true;
            axisYRadioButton.CheckedChanged += new EventHandler(this.OnAxisYCheckedChanged);
            // 
            // axisXRadioButton
            // 
            axisXRadioButton.AutoSize = true;
            axisXRadioButton.Checked = true;
            axisXRadioButton.Location = new Point(16, 42);
            axisXRadioButton.Name = Localization2.ResourceStrings.Yw();
            axisXRadioButton.Size = new Size(75, 20);
            axisXRadioButton.TabIndex = 2;
            axisXRadioButton.TabStop = true;
            axisXRadioButton.Text = Localization2.ResourceStrings.YX();
            axisXRadioButton.UseVisualStyleBackColor = true;
            axisXRadioButton.CheckedChanged += new EventHandler(this.OnAxisXCheckedChanged);
            // 
            // lcsNameLabel
            // 
            lcsNameLabel.AutoSize = true;
            lcsNameLabel.Location = new Point(68, 13);
            lcsNameLabel.Margin = new Padding(10);
            lcsNameLabel.Name = Localization2.ResourceStrings.Yx();
            lcsNameLabel.Size = new Size(28, 16);
            lcsNameLabel.TabIndex = 1;
            lcsNameLabel.Text = Localization2.ResourceStrings.YL();
            // 
            // lcsCaptionLabel
            // 
            lcsCaptionLabel.AutoSize = true;
            lcsCaptionLabel.Location = new Point(13, 13);
            lcsCaptionLabel.Margin = new Padding(10);
            lcsCaptionLabel.Name = Localization2.ResourceStrings.Yb();
            lcsCaptionLabel.Size = new Size(35, 16);
            lcsCaptionLabel.TabIndex = 1;
            lcsCaptionLabel.Text = Localization2.ResourceStrings.YY();
            // 
            // planeTabPage
            // 
            planeTabPage.Controls.Add(planeNameLabel);
            planeTabPage.Controls.Add(planeCaptionLabel);
            planeTabPage.Location = new Point(4, 25);
            planeTabPage.Name = Localization2.ResourceStrings.Yy();
            planeTabPage.Padding = new Padding(3);
            planeTabPage.Size = new Size(292, 145);
            planeTabPage.TabIndex = 1;
            planeTabPage.Text = Localization2.ResourceStrings.YZ();
            planeTabPage.UseVisualStyleBackColor = true;
            // 
            // planeNameLabel
            // 
            planeNameLabel.AutoSize = true;
            planeNameLabel.Location = new Point(85, 13);
            planeNameLabel.Margin = new Padding(10);
            planeNameLabel.Name = Localization2.ResourceStrings.Yz();
            planeNameLabel.Size = new Size(28, 16);
            planeNameLabel.TabIndex = 2;
            planeNameLabel.Text = Localization2.ResourceStrings.YL();
            // 
            // planeCaptionLabel
            // 
            planeCaptionLabel.AutoSize = true;
            planeCaptionLabel.Location = new Point(13, 13);
            planeCaptionLabel.Margin = new Padding(10);
            planeCaptionLabel.Name = Localization2.ResourceStrings.yA();
            planeCaptionLabel.Size = new Size(52, 16);
            planeCaptionLabel.TabIndex = 2;
            planeCaptionLabel.Text = Localization2.ResourceStrings.ya();
            // 
            // pointsTabPage
            // 
            pointsTabPage.Controls.Add(secondPointNameLabel);
            pointsTabPage.Controls.Add(firstPointNameLabel);
            pointsTabPage.Controls.Add(secondPointCaptionLabel);
            pointsTabPage.Controls.Add(firstPointCaptionLabel);
            pointsTabPage.Location = new Point(4, 25);
            pointsTabPage.Margin = new Padding(10);
            pointsTabPage.Name = Localization2.ResourceStrings.yB();
            pointsTabPage.Size = new Size(292, 145);
            pointsTabPage.TabIndex = 2;
            pointsTabPage.Text = Localization2.ResourceStrings.xz();
            pointsTabPage.UseVisualStyleBackColor = true;
            // 
            // secondPointNameLabel
            // 
            secondPointNameLabel.AutoSize = true;
            secondPointNameLabel.Location = new Point(119, 46);
            secondPointNameLabel.Margin = new Padding(10);
            secondPointNameLabel.Name = Localization2.ResourceStrings.YA();
            secondPointNameLabel.Size = new Size(28, 16);
            secondPointNameLabel.TabIndex = 0;
            secondPointNameLabel.Text = Localization2.ResourceStrings.YL();
            // 
            // firstPointNameLabel
            // 
            firstPointNameLabel.AutoSize = true;
            firstPointNameLabel.Location = new Point(119, 10);
            firstPointNameLabel.Margin = new Padding(10);
            firstPointNameLabel.Name = Localization2.ResourceStrings.YB();
            firstPointNameLabel.Size = new Size(28, 16);
            firstPointNameLabel.TabIndex = 0;
            firstPointNameLabel.Text = Localization2.ResourceStrings.YL();
            // 
            // secondPointCaptionLabel
            // 
            secondPointCaptionLabel.AutoSize = true;
            secondPointCaptionLabel.Location = new Point(10, 46);
            secondPointCaptionLabel.Margin = new Padding(10);
            secondPointCaptionLabel.Name = Localization2.ResourceStrings.Yc();
            secondPointCaptionLabel.Size = new Size(93, 16);
            secondPointCaptionLabel.TabIndex = 0;
            secondPointCaptionLabel.Text = Localization2.ResourceStrings.YC();
            // 
            // firstPointCaptionLabel
            // 
            firstPointCaptionLabel.AutoSize = true;
            firstPointCaptionLabel.Location = new Point(10, 10);
            firstPointCaptionLabel.Margin = new Padding(10);
            firstPointCaptionLabel.Name = Localization2.ResourceStrings.Yp();
            firstPointCaptionLabel.Size = new Size(89, 16);
            firstPointCaptionLabel.TabIndex = 0;
            firstPointCaptionLabel.Text = Localization2.ResourceStrings.YD();
            // 
            // lockedCheckBox
            // 
            lockedCheckBox.AutoSize = true;
            lockedCheckBox.Location = new Point(10, 10);
            lockedCheckBox.Margin = new Padding(10);
            lockedCheckBox.Name = Localization2.ResourceStrings.yb();
            lockedCheckBox.Size = new Size(83, 17);
            lockedCheckBox.TabIndex = 1;
            lockedCheckBox.Text = Localization2.ResourceStrings.yC();
            lockedCheckBox.UseVisualStyleBackColor = true;
            lockedCheckBox.CheckedChanged += new EventHandler(this.OnLockedCheckedChanged);
            // 
            // DirectionPicker
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lockedCheckBox);
            Controls.Add(tabControl);
            Name = Localization2.ResourceStrings.yc();
            Size = new Size(300, 212);
            tabControl.ResumeLayout(false);
            lcsTabPage.ResumeLayout(false);
            lcsTabPage.PerformLayout();
            planeTabPage.ResumeLayout(false);
            planeTabPage.PerformLayout();
            pointsTabPage.ResumeLayout(false);
            pointsTabPage.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
