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

        // The builders' names of the two flags, as they read them between posts (the path builder's
        // PumpEvents/SkipRegeneration): whether UI messages are pumped (IsVisible, set by default) and whether the build
        // stops there (IsEnabled, unset by default).
        [XmlIgnore]
        public bool cNV { get => IsVisible; set => IsVisible = value; }

        [XmlIgnore]
        public bool ProcessEvents { get => IsVisible; set => IsVisible = value; }

        [XmlIgnore]
        public bool cNu { get => IsEnabled; set => IsEnabled = value; }

        [XmlIgnore]
        public bool SkipRefresh { get => IsEnabled; set => IsEnabled = value; }
    }
}
