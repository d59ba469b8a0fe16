using System.Globalization;
using System.Resources;

namespace App.ReportEngine
{
    /// <summary>
    /// The resources of 044's images: the image resource the code names is not in the repo, so each image asked for
    /// is a blank placeholder (16 by 16).
    /// </summary>
    public class BlankImageResourceManager : ResourceManager
    {
        public override object GetObject(string name, CultureInfo culture) => new System.Drawing.Bitmap(16, 16);

        public override object GetObject(string name) => GetObject(name, null);
    }
}
