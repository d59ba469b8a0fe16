using System.Windows.Forms;

namespace App.Settings
{
    /// <summary>The dialog that asks for a new grating's file name: a name box, OK and Cancel.</summary>
    internal class GratingNameDialog : Form
    {
        private readonly TextBox name = new TextBox { Dock = DockStyle.Top };

        public GratingNameDialog(string proposedName)
        {
            Text = ButtonTexts.J();
            name.Text = proposedName;
            var ok = new Button { Text = nameof(DialogResult.OK), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = nameof(DialogResult.Cancel), DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(name);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The name given.</summary>
        public string FileName => name.Text.Trim();
    }
}
