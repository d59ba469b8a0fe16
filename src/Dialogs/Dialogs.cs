/*
 * Provides WinForms dialogs and helpers that work on a T-FLEX model document: a rounding-based
 * comparison of UV boxes, a one-line text prompt, a picker for local coordinate systems, a list
 * item that carries a model object, and a text viewer. The picker collects every LCS from the
 * document when it loads, puts them in a list and a DataTable, and shows them through a filtered
 * DataView. Selecting a grid row changes the document selection, and OK turns the selected row
 * back into an LCS through its hidden object-id column. The input prompt stays open until
 * non-empty text is confirmed or it is cancelled. Each dialog sets DialogResult before Close, so
 * callers of ShowDialog can read the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Localization;
using Localization2;
using TFlex.Model;
using BaseUVBox = TFlex.Model.Model3D.Geometry.BaseUVBox;
using LCS = TFlex.Model.Model3D.LCS;
using ReferenceLCS = TFlex.Model.Model3D.ReferenceLCS;

namespace Dialogs
{
    public class UvBoxUtilities
    {
        public class UvBoxEquality
        {
            /// <summary>
            /// Rounds each of the four bounds of both boxes to 6 decimal places and tests the
            /// rounded values for exact equality, so differences below about half a millionth can
            /// vanish. Example: HighU 1.0000004 and 1.0000001 both round to 1.0 and match, while
            /// 1.0000004 and 1.0000006 round to 1.0 and 1.000001 and do not.
            /// </summary>
            public static bool AreEqual(BaseUVBox a, BaseUVBox b)
            {
                double num = Math.Round(a.HighU, 6);
                double num2 = Math.Round(a.HighV, 6);
                double num3 = Math.Round(a.LowU, 6);
                double num4 = Math.Round(a.LowV, 6);
                double num5 = Math.Round(b.HighU, 6);
                double num6 = Math.Round(b.HighV, 6);
                double num7 = Math.Round(b.LowU, 6);
                double num8 = Math.Round(b.LowV, 6);
                if (num < 1E-10 && num > 1E-10)
                {
                    num = 0;
                }
                if (num2 < 1E-10 && num2 > 1E-10)
                {
                    num2 = 0;
                }
                if (num5 < 1E-10 && num5 > 1E-10)
                {
                    num5 = 0;
                }
                if (num6 < 1E-10 && num6 > 1E-10)
                {
                    num6 = 0;
                }
                // A rounded low bound within 1E-10 of zero is replaced by a literal 0, which also
                // turns a rounded negative zero into positive zero before the comparison.
                if (num3 < 1E-10 && num3 > -1E-10)
                {
                    num3 = 0;
                }
                if (num4 < 1E-10 && num4 > -1E-10)
                {
                    num4 = 0;
                }
                if (num7 < 1E-10 && num7 > -1E-10)
                {
                    num7 = 0;
                }
                if (num8 < 1E-10 && num8 > -1E-10)
                {
                    num8 = 0;
                }
                // All four pairs must match, and a single differing bound makes the boxes unequal.
                return num == num5 && num2 == num6 && num3 == num7 && num4 == num8;
            }

            public UvBoxEquality()
            {
            }

            private const double Tolerance = 1E-10;

            private const double HalfStep = 5E-07;

            private const int RoundDigits = 6;
        }
    }

    /// <summary>
    /// Modal prompt for one line of text; the caller reads InputText after ShowDialog returns OK.
    /// </summary>
    public class InputDialog : Form
    {
        /// <summary>
        /// The button captions set in InitializeComponent are overwritten here with localized
        /// strings, so InitializeComponent has to run first or the controls would not exist yet.
        /// </summary>
        public InputDialog(string prompt, string caption, Icon icon)
        {
            this.InitializeComponent();
            this.promptLabel.Text = prompt;
            Text = caption;
            Icon = icon;
            this.okButton.Text = ResourceStrings2.ResourceText142();
            this.helpButton.Text = ResourceStrings2.ResourceText140();
            this.cancelButton.Text = ResourceStrings2.ResourceText136();
        }

        /// <summary>
        /// AcceptButton points at this button and the button has no preset DialogResult, so
        /// pressing Enter also passes through this check. Empty text shows a warning and leaves the
        /// dialog open instead of closing it.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.inputTextBox.Text))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBox.Show(LocalizedStrings.LocalizedText94(), LocalizedStrings.LocalizedText48(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// KeyPreview is enabled in InitializeComponent, so F9 opens help even while the text box
        /// has focus.
        /// </summary>
        private void InputDialog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                TFlex.Application.ShowHelp();
            }
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            TFlex.Application.ShowHelp();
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
            this.promptLabel = new Label();
            this.inputTextBox = new TextBox();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.helpButton = new Button();
            SuspendLayout();
            this.promptLabel.AutoSize = true;
            this.promptLabel.Location = new Point(12, 9);
            this.promptLabel.Name = ResourceStrings.Yp();
            this.promptLabel.Size = new Size(0, 13);
            this.promptLabel.TabIndex = 0;
            this.inputTextBox.Location = new Point(137, 6);
            this.inputTextBox.Name = ResourceStrings.aBg();
            this.inputTextBox.Size = new Size(288, 20);
            this.inputTextBox.TabIndex = 1;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(270, 32);
            this.cancelButton.Name = ResourceStrings.aJr();
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = ResourceStrings.aJS();
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += this.CancelButton_Click;
            this.okButton.Location = new Point(189, 32);
            this.okButton.Name = ResourceStrings.aJs();
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = ResourceStrings.ade();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += this.OkButton_Click;
            this.helpButton.Location = new Point(350, 32);
            this.helpButton.Name = ResourceStrings.aJT();
            this.helpButton.Size = new Size(75, 23);
            this.helpButton.TabIndex = 3;
            this.helpButton.Text = ResourceStrings.aJt();
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += this.HelpButton_Click;
            AcceptButton = this.okButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = this.cancelButton;
            ClientSize = new Size(431, 62);
            base.Controls.Add(this.helpButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.inputTextBox);
            base.Controls.Add(this.promptLabel);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            KeyPreview = true;
            Name = ResourceStrings.aJU();
            StartPosition = FormStartPosition.CenterParent;
            base.KeyUp += this.InputDialog_KeyUp;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Reads and writes the text box directly, so a value set before ShowDialog appears as the
        /// initial input.
        /// </summary>
        public string InputText
        {
            get
            {
                return this.inputTextBox.Text;
            }
            set
            {
                this.inputTextBox.Text = value;
            }
        }

        private IContainer components;

        private Label promptLabel;

        private TextBox inputTextBox;

        private Button cancelButton;

        private Button okButton;

        private Button helpButton;
    }

    /// <summary>
    /// Lists the document's local coordinate systems in a filterable grid and returns the one
    /// confirmed with OK through SelectedLcs.
    /// </summary>
    public class LcsSelectionDialog : Form
    {
        /// <summary>
        /// Stays null until OK is pressed with a row that resolves to a collected LCS; Cancel
        /// leaves it unchanged.
        /// </summary>
        public LCS SelectedLcs
        {
            get
            {
                return this.selectedLcs;
            }
        }

        /// <summary>
        /// Only stores the document here. Objects are read in the Load handler, so the list stays
        /// empty until the form is shown.
        /// </summary>
        public LcsSelectionDialog(Document document)
        {
            InitializeComponent();
            this.document = document;
            this.coordinateSystems = new List<LCS>();
        }

        /// <summary>
        /// The table and the grid columns must exist before rows are added, so CreateTable runs
        /// before FillTable.
        /// </summary>
        private void LcsSelectionDialog_Load(object sender, EventArgs e)
        {
            this.CreateTable();
            foreach (ModelObject modelObject in this.document.GetObjects())
            {
                LCS lcs = modelObject as LCS;
                if (lcs != null)
                {
                    this.coordinateSystems.Add(lcs);
                }
            }
            this.FillTable();
        }

        /// <summary>
        /// Builds one row per collected LCS: its position in the list as text, its name, its object
        /// id as an unsigned number, and one of two resource labels depending on whether it is a
        /// ReferenceLCS. The selection handlers parse the id column to find the LCS again. Example:
        /// the third LCS with id 17 gives the row "2", its name, "17".
        /// </summary>
        private void FillTable()
        {
            this.table.Rows.Clear();
            for (int i = 0; i < this.coordinateSystems.Count; i++)
            {
                DataRow dataRow = this.table.NewRow();
                dataRow[0] = i.ToString();
                dataRow[1] = this.coordinateSystems[i].Name;
                dataRow[2] = ((uint)this.coordinateSystems[i].ObjectId).ToString();
                if (this.coordinateSystems[i] is ReferenceLCS)
                {
                    dataRow[3] = ResourceStrings.xV();
                }
                else
                {
                    dataRow[3] = ResourceStrings.xu();
                }
                this.table.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Every column is typed as string and named and captioned from a resource string.
        /// Assigning the DataView as the grid's data source generates the grid columns, which are
        /// then set up by index 0 to 3 in the same order. Columns 2 and 3 are hidden, so the id
        /// stays available to the handlers without being shown.
        /// </summary>
        private void CreateTable()
        {
            this.table = new DataTable();
            DataColumn dataColumn = new DataColumn(ResourceStrings.aJu(), typeof(string));
            dataColumn.Caption = ResourceStrings.aJu();
            DataColumn dataColumn2 = new DataColumn(ResourceStrings.adH(), typeof(string));
            dataColumn2.Caption = ResourceStrings.adH();
            DataColumn dataColumn3 = new DataColumn(ResourceStrings.zt(), typeof(string));
            dataColumn3.Caption = ResourceStrings.zt();
            DataColumn dataColumn4 = new DataColumn(ResourceStrings.aJV(), typeof(string));
            dataColumn4.Caption = ResourceStrings.aJV();
            this.table.Columns.Add(dataColumn);
            this.table.Columns.Add(dataColumn2);
            this.table.Columns.Add(dataColumn3);
            this.table.Columns.Add(dataColumn4);
            this.view = new DataView(this.table);
            this.grid.DataSource = this.view;
            this.grid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.grid.Columns[0].HeaderText = ResourceStrings.aJu();
            this.grid.Columns[0].ReadOnly = true;
            this.grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.grid.Columns[1].HeaderText = ResourceStrings.adH();
            this.grid.Columns[1].ReadOnly = true;
            this.grid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.grid.Columns[2].HeaderText = ResourceStrings.zt();
            this.grid.Columns[2].Visible = false;
            this.grid.Columns[2].ReadOnly = true;
            this.grid.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.grid.Columns[3].HeaderText = ResourceStrings.aJV();
            this.grid.Columns[3].Visible = false;
            this.grid.Columns[3].ReadOnly = true;
        }

        /// <summary>
        /// Re-filters on every key release, so the view follows the search box as the user types.
        /// </summary>
        private void SearchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            this.ApplyFilter();
        }

        /// <summary>
        /// The filter expression is a resource prefix, the escaped search text and one of two
        /// resource suffixes, chosen by the check box state. Filtering the DataView hides rows
        /// without removing them from the table.
        /// </summary>
        private void ApplyFilter()
        {
            string text = EscapeFilterValue(this.searchTextBox.Text);
            if (this.filterOptionEnabled)
            {
                string rowFilter = ResourceStrings.aJv() + text + ResourceStrings.aJW();
                this.view.RowFilter = rowFilter;
                return;
            }
            string rowFilter2 = ResourceStrings.aJv() + text + ResourceStrings.aJw();
            this.view.RowFilter = rowFilter2;
        }

        /// <summary>
        /// Escapes text for a DataView filter literal: a single quote is doubled, each of *, %, [
        /// and ] is wrapped in brackets, other characters pass through, and null yields an empty
        /// string. Example: a'b* becomes a''b[*].
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char ch in value ?? string.Empty)
            {
                switch (ch)
                {
                    case '\'':
                        builder.Append("''");
                        break;
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        builder.Append('[').Append(ch).Append(']');
                        break;
                    default:
                        builder.Append(ch);
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Mirrors the grid choice into the document. The hidden id of the first selected row is
        /// parsed and looked up in the collected list, and on a match the whole document selection
        /// is replaced by that LCS. A row whose id fails to parse or match changes nothing.
        /// </summary>
        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count > 0)
            {
                uint val = 0U;
                if (uint.TryParse(this.grid.SelectedRows[0].Cells[2].Value.ToString(), out val))
                {
                    LCS lcs = this.coordinateSystems.Find((LCS x) => (uint)x.ObjectId == val);
                    if (lcs != null)
                    {
                        this.document.Selection.DeselectAll();
                        this.document.Selection.Select(lcs, SelectionContainer.MarkType.Any);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same id lookup as the selection handler. The dialog closes with OK even when no
        /// row resolves, and SelectedLcs then keeps its previous value.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count > 0)
            {
                uint val = 0U;
                if (uint.TryParse(this.grid.SelectedRows[0].Cells[2].Value.ToString(), out val))
                {
                    LCS lcs = this.coordinateSystems.Find((LCS x) => (uint)x.ObjectId == val);
                    if (lcs != null)
                    {
                        this.selectedLcs = lcs;
                    }
                }
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Stores the check box state before re-filtering, because ApplyFilter reads the field and
        /// not the control.
        /// </summary>
        private void FilterOptionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.filterOptionEnabled = this.filterOptionCheckBox.Checked;
            this.ApplyFilter();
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
            this.grid = new DataGridView();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.searchLabel = new Label();
            this.searchTextBox = new TextBox();
            this.filterOptionCheckBox = new CheckBox();
            ((ISupportInitialize)this.grid).BeginInit();
            SuspendLayout();
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Location = new Point(12, 38);
            this.grid.Name = ResourceStrings.aJX();
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(285, 273);
            this.grid.TabIndex = 1;
            this.grid.SelectionChanged += this.Grid_SelectionChanged;
            this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new Point(222, 318);
            this.cancelButton.Name = ResourceStrings.aJx();
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = ResourceStrings.aJS();
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += this.CancelButton_Click;
            this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.okButton.Location = new Point(141, 317);
            this.okButton.Name = ResourceStrings.aJY();
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = ResourceStrings.ade();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += this.OkButton_Click;
            this.searchLabel.AutoSize = true;
            this.searchLabel.Location = new Point(9, 15);
            this.searchLabel.Name = ResourceStrings.Yp();
            this.searchLabel.Size = new Size(41, 13);
            this.searchLabel.TabIndex = 3;
            this.searchLabel.Text = ResourceStrings.aJy();
            this.searchTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.searchTextBox.Location = new Point(56, 12);
            this.searchTextBox.Name = ResourceStrings.aJZ();
            this.searchTextBox.Size = new Size(241, 20);
            this.searchTextBox.TabIndex = 4;
            this.searchTextBox.KeyUp += this.SearchTextBox_KeyUp;
            this.filterOptionCheckBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.filterOptionCheckBox.AutoSize = true;
            this.filterOptionCheckBox.Checked = true;
            this.filterOptionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filterOptionCheckBox.Location = new Point(12, 322);
            this.filterOptionCheckBox.Name = ResourceStrings.aJz();
            this.filterOptionCheckBox.Size = new Size(125, 17);
            this.filterOptionCheckBox.TabIndex = 5;
            this.filterOptionCheckBox.Text = ResourceStrings.ajA();
            this.filterOptionCheckBox.UseVisualStyleBackColor = true;
            this.filterOptionCheckBox.CheckedChanged += this.FilterOptionCheckBox_CheckedChanged;
            AcceptButton = this.okButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = this.cancelButton;
            ClientSize = new Size(309, 353);
            base.Controls.Add(this.filterOptionCheckBox);
            base.Controls.Add(this.searchTextBox);
            base.Controls.Add(this.searchLabel);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.grid);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = ResourceStrings.aja();
            StartPosition = FormStartPosition.CenterParent;
            Text = ResourceStrings.ajB();
            base.Load += this.LcsSelectionDialog_Load;
            ((ISupportInitialize)this.grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Document document;

        /// <summary>
        /// Filled on Load and used as the lookup source for the ids in the hidden grid column.
        /// </summary>
        private List<LCS> coordinateSystems;

        private DataView view;

        private DataTable table;

        private LCS selectedLcs;

        private IContainer components;

        private DataGridView grid;

        private Button cancelButton;

        private Button okButton;

        private Label searchLabel;

        private TextBox searchTextBox;

        private CheckBox filterOptionCheckBox;

        /// <summary>
        /// Starts true to match the check box, which the designer sets as checked.
        /// </summary>
        private bool filterOptionEnabled = true;
    }

    /// <summary>
    /// List view item that keeps a reference to a model object and shows the object's name as its
    /// text, so a handler can get the object back from a selected item through BoundObject.
    /// </summary>
    public class ModelObjectListItem : ListViewItem
    {
        public ModelObjectListItem(ModelObject modelObject)
        {
            this.boundObject = modelObject;
            Text = modelObject.Name;
        }

        public ModelObject BoundObject
        {
            get
            {
                return this.boundObject;
            }
        }

        private ModelObject boundObject;
    }

    /// <summary>
    /// Window that shows a block of text in a rich text box; the text is set through ViewerText.
    /// </summary>
    public class TextViewerDialog : Form
    {
        /// <summary>
        /// The getter returns the last assigned value, not the box contents, so edits made in the
        /// box are not read back.
        /// </summary>
        public string ViewerText
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
                this.textBox.Text = this.text;
            }
        }

        public TextViewerDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the stored text into the box when the form loads, replacing the resource text
        /// that InitializeComponent puts there. If no value was assigned, the box ends up empty.
        /// </summary>
        private void TextViewerDialog_Load(object sender, EventArgs e)
        {
            this.textBox.Text = this.text;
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
            this.textBox = new RichTextBox();
            SuspendLayout();
            this.textBox.Location = new Point(12, 12);
            this.textBox.Name = ResourceStrings.ajb();
            this.textBox.Size = new Size(473, 449);
            this.textBox.TabIndex = 0;
            this.textBox.Text = ResourceStrings.CachedText004();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(497, 473);
            base.Controls.Add(this.textBox);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = ResourceStrings.ajC();
            Text = ResourceStrings.ajC();
            base.Load += this.TextViewerDialog_Load;
            ResumeLayout(false);
        }

        /// <summary>
        /// Starts empty, so a viewer with no assigned text shows nothing.
        /// </summary>
        private string text = string.Empty;

        private IContainer components;

        private RichTextBox textBox;
    }
}
