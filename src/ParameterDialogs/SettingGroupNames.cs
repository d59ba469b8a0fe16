using System.Xml;
using App.Fragments;

namespace ParameterDialogs
{
    /// <summary>
    /// The names the posts' settings (PostSettings, PostModel) call their groups by:
    /// MergeFrom(other) takes over another's values and MergeFrom(other, reset) marks what differs (the groups' own
    /// copy and mark-changes, A(other)/A(other, reset)); the XML of the bracket (SeriesSettings) and rail (Tint) groups
    /// under ReadXml/WriteXml, the rail's element name (the name its reader matches, cMv); the profile's links to the
    /// fittings and rail groups (BendParameters' Profile and Setup); the frame (ModelDocument) linked to the core's
    /// settings as its first reference, its links to the neighbouring sides dropped on release; the settings' frame
    /// registering the connector's finish and profile as its title and export groups (the same instances, so a
    /// change of one is a change of the other).
    /// </summary>
    internal static class SettingGroupNames
    {
        public static void MergeFrom(this ProbeSettings x, ProbeSettings other) => x.A(other);
        public static void MergeFrom(this ProbeSettings x, ProbeSettings other, bool reset) => x.A(other, reset);
        public static void MergeFrom(this BendParameters x, BendParameters other) => x.A(other);
        public static void MergeFrom(this BendParameters x, BendParameters other, bool reset) => x.A(other, reset);
        public static void MergeFrom(this SeriesSettings x, SeriesSettings other) => x.A(other);
        public static void MergeFrom(this SeriesSettings x, SeriesSettings other, bool reset) => x.A(other, reset);
        public static void MergeFrom(this Tint x, Tint other) => x.A(other);
        public static void MergeFrom(this Tint x, Tint other, bool reset) => x.A(other, reset);
        public static void MergeFrom(this BendFlangeInfo x, BendFlangeInfo other) => x.A(other);
        public static void MergeFrom(this BendFlangeInfo x, BendFlangeInfo other, bool reset) => x.A(other, reset);

        public static void ReadXml(this SeriesSettings x, XmlNode node) => x.LoadXml(node);
        public static void WriteXml(this SeriesSettings x, XmlNode parent, string suffix) => x.SaveXml(parent, suffix);
        public static void ReadXml(this Tint x, XmlNode node) => x.LoadFromXml(node);
        public static void WriteXml(this Tint x, XmlNode parent, string suffix) => x.SaveToXml(parent, suffix);

        public static void ApplySettings(this ModelDocument x, ViewSettings settings) => x.SetFirstReference(settings);

        public static void Reset(this ModelDocument x)
        {
            x.SetSecondReference(null);
            x.SetThirdReference(null);
        }

        public static void Register(this Frame x, BendFlangeInfo finish) => x.SetTitle(finish);

        public static void Register(this Frame x, BendParameters profile) => x.SetExport(profile);

        extension(Tint x)
        {
            public string ElementName { get => x.cMv; set => x.cMv = value; }
        }

        extension(BendParameters x)
        {
            public ProbeSettings LinkedFittings { get => x.Profile; set => x.Profile = value; }
            public Tint LinkedTint { get => x.Setup; set => x.Setup = value; }
        }
    }
}
