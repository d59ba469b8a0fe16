using System.Windows.Forms;

namespace I
{
    /// <summary>
    /// 006's WinForms control that DialogControls wraps into a dialog element (docked, with a single
    /// border): a user control; its callers set only what every control has.
    /// </summary>
    public class FilePathResolver : UserControl
    {
        /// <summary>The file a post's kept document path names (resolved, full), or empty when it names none that
        /// exists (the bend builder then opens no document).</summary>
        public static string ResolveExistingFile(string path)
        {
            string resolved = global::A.PathTemplateResolver.Resolve(path);
            if (string.IsNullOrWhiteSpace(resolved))
                return string.Empty;
            resolved = System.IO.Path.GetFullPath(resolved);
            return System.IO.File.Exists(resolved) ? resolved : string.Empty;
        }
    }
}
