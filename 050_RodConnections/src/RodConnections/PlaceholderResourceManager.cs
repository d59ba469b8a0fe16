using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace RodConnections
{
    /// <summary>
    /// The resources of the rod connections' ribbon and windows (UiImages, UiStrings): the repo has none of them (they
    /// are named by 050's encoded string table), so a picture asked for is a blank placeholder (the plug-in's buttons
    /// still stand); a text asked for is looked up as it is, and stops where it is missing.
    /// </summary>
    public class PlaceholderResourceManager : ResourceManager
    {
        public PlaceholderResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
        {
        }

        public override object GetObject(string name, CultureInfo culture)
        {
            try
            {
                return base.GetObject(name, culture);
            }
            catch (MissingManifestResourceException)
            {
                return new Bitmap(32, 32);
            }
        }
    }
}
