using System.IO;
using System.Windows.Forms;
using TFlex.Model;

namespace App.Settings
{
    /// <summary>
    /// The grating plug-in's session: the grating file being made (the path it
    /// is saved to and the path it is placed from), the grating document the start dialog made and whether that dialog is
    /// shown for it. CreateFromDialog asks for the new grating's name in the gratings folder (a free name proposed);
    /// RunStartup (the start dialog) makes a new grating document from the template under a name the user gives.
    /// </summary>
    internal static class DocumentSession
    {
        /// <summary>The file extension of the plug-in's documents.</summary>
        private const string Extension = ".grb";

        private static string defaultTemplate;
        private static string currentPath;
        private static Document activeDocument;
        private static bool showStartupDialog;

        public static string GetDefaultTemplate() => defaultTemplate;

        public static void SetDefaultTemplate(string value) => defaultTemplate = value;

        public static string GetCurrentPath() => currentPath;

        public static void SetCurrentPath(string value) => currentPath = value;

        public static Document GetActiveDocument() => activeDocument;

        public static void SetActiveDocument(Document value) => activeDocument = value;

        public static void SetShowStartupDialog(bool value) => showStartupDialog = value;

        /// <summary>
        /// Asks for the new grating's name; on OK the grating is to be saved to, and placed from, that file in the gratings
        /// folder. False when cancelled or no name is given.
        /// </summary>
        public static bool CreateFromDialog()
        {
            string folder = FolderPaths.GetFolder(PathKeys.f());
            using (var dialog = new GratingNameDialog(FreeName(folder)))
            {
                if (dialog.ShowDialog() != DialogResult.OK || dialog.FileName.Length == 0)
                    return false;
                string path = Path.Combine(folder, Path.GetFileNameWithoutExtension(dialog.FileName) + Extension);
                SetDefaultTemplate(path);
                SetCurrentPath(path);
                return true;
            }
        }

        /// <summary>The first number not yet taken by a grating file in the folder.</summary>
        private static string FreeName(string folder)
        {
            int number = 1;
            while (File.Exists(Path.Combine(folder, number + Extension)))
                number++;
            return number.ToString();
        }

        /// <summary>
        /// The start dialog: a new grating document from the plug-in's template, saved under the name the user gives, becomes
        /// the session's document, with its start dialog shown. Nothing when the template is missing or the name refused.
        /// </summary>
        public static void RunStartup()
        {
            string template = PathKeys.Bh() + PathKeys.g();
            if (!File.Exists(template) || !CreateFromDialog())
                return;
            Document document = TFlex.Application.NewDocument(template, true);
            Directory.CreateDirectory(Path.GetDirectoryName(GetDefaultTemplate()));
            document.SaveAs(GetDefaultTemplate());
            SetActiveDocument(document);
            SetShowStartupDialog(true);
        }
    }
}
