namespace App.Ribbon
{
    /// <summary>
    /// The plug-in's pictures by their hidden names: each is a blank placeholder,
    /// made into an icon by 042's IconLoader.
    /// </summary>
    internal static class AssemblyInfo
    {
        public static System.Drawing.Icon GetResourceStream(string name) => c.IconLoader.A(new System.Drawing.Bitmap(32, 32));
    }
}
