using System.Xml.Serialization;

namespace App.Naming
{
    /// <summary>
    /// Both flags are XmlIgnore, so they are never written to or read from XML.
    /// </summary>
    public class BuildContext
    {
        [XmlIgnore]
        public bool IsEnabled { get; set; }

        [XmlIgnore]
        public bool IsVisible { get; set; } = true;

        public BuildContext(bool copy3D, bool copy2D)
        {
            IsEnabled = copy2D;
            IsVisible = copy3D;
        }
    }
}
