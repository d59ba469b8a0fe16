using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace RodConnections
{
    /// <summary>
    /// A resource manager whose resource may be absent from the assembly: a resource that is there answers as ever;
    /// when it is not there, a text asked for is an empty text and a picture a blank placeholder (16 by 16).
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
                return new Bitmap(16, 16);
            }
        }

        public override object GetObject(string name) => GetObject(name, null);

        public override string GetString(string name, CultureInfo culture)
        {
            try
            {
                return base.GetString(name, culture);
            }
            catch (MissingManifestResourceException)
            {
                return string.Empty;
            }
        }

        public override string GetString(string name) => GetString(name, null);
    }
}
