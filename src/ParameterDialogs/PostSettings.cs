/*
 * Groups one post's settings: two view-setting slots, an anchor document, fittings, a tint, bend
 * parameters, a threshold setting, bracket settings, flange info, a list of options, and a length
 * and depth. The constructor creates the owned sub-objects and links the bend parameters to this
 * instance's fittings and tint; the view slots and the anchor stay null until assigned. CopyFrom
 * and CopyFromWithOptions merge another instance's sub-objects into this one's. ReadXml and
 * WriteXml exchange the sub-objects, length and depth with an element keyed by string-table
 * entries, and several parts are also reachable under a second alias name.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex;
using System.Xml;
using App.Fragments;
using KICORE = App.Text.Railings.StringTable;
using FittingSettings = App.Fragments.ProbeSettings;
using BracketSettings = App.Fragments.SeriesSettings;

namespace ParameterDialogs
{
    public class PostSettings : H.ParameterBase
    {
        /// <summary>
        /// The constructor does not create it, so it stays null until set; Evaluate falls back to
        /// the standard kind in that case.
        /// </summary>
        private ViewSettings primarySettings;
        private ViewSettings secondarySettings;
        /// <summary>
        /// Null until Anchor(ModelDocument) is called; nothing here creates, copies or serializes
        /// it.
        /// </summary>
        private ModelDocument anchor;
        private FittingSettings fittings;
        private Tint rail;
        private BendParameters profile;
        private ThresholdSetting coating;
        private BracketSettings bracket;
        private BendFlangeInfo finish;
        /// <summary>
        /// CopyFrom deep-copies it, but the XML methods never write or read it.
        /// </summary>
        private List<Options> items;
        /// <summary>
        /// Length and depth both default to 150 and are the only plain numbers the XML methods
        /// persist.
        /// </summary>
        private double length;
        private double depth;
        /// <summary>
        /// True by default; it is neither copied nor serialized here.
        /// </summary>
        private bool visible;
        /// <summary>
        /// Always 0 here: written as the version attribute and compared against on read.
        /// </summary>
        private int version;
        /// <summary>
        /// ReadXml sets it on a version mismatch, and nothing in this class sets it back to false
        /// after construction.
        /// </summary>
        private bool needsUpdate;
        [System.Xml.Serialization.XmlIgnore]
        public ViewSettings PrimarySettings
        {
            get { return primarySettings; }
            set { primarySettings = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public ViewSettings SecondarySettings
        {
            get
            {
                return this.secondarySettings;
            }
            set
            {
                secondarySettings = value;
            }
        }
        // The parts under the names the edit command and the selection dialog give them: the two
        // view settings, the fittings as its elements, the profile as the bend/main parameters, the coating as the
        // threshold/first set, the finish as the connector/second set.
        [System.Xml.Serialization.XmlIgnore]
        public ViewSettings FirstSettings { get => PrimarySettings; set => PrimarySettings = value; }
        [System.Xml.Serialization.XmlIgnore]
        public ViewSettings SecondSettings { get => SecondarySettings; set => SecondarySettings = value; }
        public FittingSettings GetElements() => fittings;
        /// <summary>
        /// GetBend and GetMainParameters, like the other paired getters here, return the same
        /// field, so a change made through one name shows through the other.
        /// </summary>
        public BendParameters GetBend() => profile;
        public BendParameters GetMainParameters() => profile;
        public ThresholdSetting GetThreshold() => coating;
        public ThresholdSetting GetFirstSet() => coating;
        public BendFlangeInfo GetConnector() => finish;
        public BendFlangeInfo GetSecondSet() => finish;
        public ModelDocument Anchor() => anchor;
        public void Anchor(ModelDocument value) => anchor = value;
        public Tint Rail() => rail;
        public void Rail(Tint value) => rail = value;
        public FittingSettings Fittings() => fittings;
        public void Fittings(FittingSettings value) => fittings = value;
        public BendParameters Profile() => profile;
        public void Profile(BendParameters value) => profile = value;
        public ThresholdSetting Coating() => coating;
        public void Coating(ThresholdSetting value) => coating = value;
        public BracketSettings Bracket() => bracket;
        public void Bracket(BracketSettings value) => bracket = value;
        public BendFlangeInfo Finish() => finish;
        public void Finish(BendFlangeInfo value) => finish = value;
        [System.Xml.Serialization.XmlIgnore]
        public List<Options> Items
        {
            get { return items; }
            set { items = value; }
        }
        public double Length
        {
            get { return length; }
            set { length = value; }
        }
        public double Depth
        {
            get { return this.depth; }
            set { this.depth = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool NeedsUpdate
        {
            get { return needsUpdate; }
            set { needsUpdate = value; }
        }
        /// <summary>The weld joints between the post's node pairs, in the order the bend builder numbers them.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<PostJoint> Joints { get; } = new List<PostJoint>();
        /// <summary>The thickness a joint whose label is kept is reset to.</summary>
        public double DefaultThickness { get; set; }
        public double GetDefaultThickness() => DefaultThickness;
        /// <summary>The post's two sizes under the names the selection dialog hands them to the main parameters by
        /// (the connector builder's origin X/Y pair, written in the same order as Length then Depth).</summary>
        public double GetOriginX() => Length;
        public double GetOriginY() => Depth;
        public bool Visible() => visible;
        public void Visible(bool value) => visible = value;

        /// <summary>
        /// Takes the bend kind from the primary settings' legend, or Standard when there are no
        /// primary settings, and lets BendLineBuilder decide special connector mode from that kind,
        /// the profile and the finish.
        /// </summary>
        internal bool Evaluate()
        {
            Gui.BendKind kind = Gui.BendKind.Standard;
            if (PrimarySettings != null)
                kind = PrimarySettings.GetLegend().Kind;
            return BendLineBuilder.IsSpecialConnectorMode(profile, finish, kind);


        }


        /// <summary>
        /// Creates each owned sub-object; the view settings and the anchor are left for callers to
        /// supply.
        /// </summary>
        public PostSettings()
        {
            profile = new BendParameters();
            coating = new ThresholdSetting();
            bracket = new BracketSettings();
            fittings = new FittingSettings();
            finish = new BendFlangeInfo();
            items = new List<Options>();
            length = 150;
            depth = 150;
            rail = new Tint();

            visible = true;

            // The profile holds references to this instance's own fittings and tint. Replacing
            // either field through Fittings(value) or Rail(value) later leaves the profile linked
            // to the old objects.
            profile.LinkedFittings = fittings;
            profile.LinkedTint = rail;


            version = 0;// Версия по умолчанию 0 без части дополнений 
            needsUpdate = false;
        }



        /// <summary>
        /// Обмен данных для кнопок создания
        /// </summary>
        /// <param name="ParamsMod">Параметры обмена</param>
        public void CopyFrom(PostSettings ParamsMod)
        {
            // Merges into the existing sub-objects instead of replacing the fields, so the objects
            // the profile was linked to stay the ones this instance holds. Coating, anchor,
            // visibility and the view settings are not copied.
            this.Fittings().MergeFrom(ParamsMod.Fittings());
            this.Profile().MergeFrom(ParamsMod.Profile());
            this.Bracket().MergeFrom(ParamsMod.Bracket());
            this.Rail().MergeFrom(ParamsMod.Rail());
            this.Finish().MergeFrom(ParamsMod.Finish());

            // Cleared first, then filled with new Options copies, so the two lists share no
            // elements. If ParamsMod is this instance, the clear empties the source list and
            // nothing is added back.
            Items.Clear();

            foreach (Options Pa in ParamsMod.Items)
            {
                Options newPa = new Options();
                newPa.CopyFrom(Pa);
                Items.Add(newPa);
            }
            this.Length = ParamsMod.Length;
            this.Depth = ParamsMod.Depth;
        }

        /// <summary>
        /// Обмен данных для кнопок редактирования
        /// </summary>
        /// <param name="ParamsMod">Параметры обмена</param>
        /// <param name="SwithcFL">Переключатели</param>
        public void CopyFromWithOptions(PostSettings ParamsMod, bool SwithcFL)
        {
            // Each part's merge receives the switch; unlike CopyFrom, this leaves Items, Length
            // and Depth alone and merges the profile first.
            this.Profile().MergeFrom(ParamsMod.Profile(), SwithcFL);
            this.Bracket().MergeFrom(ParamsMod.Bracket(), SwithcFL);
            this.Fittings().MergeFrom(ParamsMod.Fittings(), SwithcFL);
            this.Rail().MergeFrom(ParamsMod.Rail(), SwithcFL);
            this.Finish().MergeFrom(ParamsMod.Finish(), SwithcFL);
        }
        /// <summary>
        /// Загрузка параметров из XML
        /// </summary>
        /// <param name="Items">XML</param>
        public void ReadXml(XmlNode Items)
        {
            // Kept if the attribute is missing: GetNamedItem then returns null, and the exception
            // from .Value is swallowed.
            string ParVersion = KICORE.GetString0();
            try
            {
                ParVersion = Items.Attributes.GetNamedItem(KICORE.GetString201()).Value;
            }
            catch
            {
            }

            // needsUpdate only goes from false to true here; matching versions do not clear it.
            if (ParVersion != this.version.ToString())
                needsUpdate = true;

            var enumer = Items.ChildNodes.GetEnumerator();
            // Unlike PostModel.ReadXml this does not reset first, so a part whose child element is
            // absent keeps its current values. Children are read only when the version text is
            // zero-length or equals the GetString202 key.
            if ((ParVersion != null && ParVersion.Length == 0) || ParVersion == KICORE.GetString202())//если версия схожа тогда выполнить 
            {
                while (enumer.MoveNext())
                {
                    var node = (XmlNode)enumer.Current;
                    // Depth and length are parsed with NumberStyles.Any in the invariant culture,
                    // so "1,500" reads as 1500 and "150.5" as 150.5. Text that fails to parse
                    // throws an uncaught FormatException, which leaves earlier children applied
                    // and later ones unread.
                    string name = node.Name;
                    // The rail, length and depth keys are the ones WriteXml writes under; children
                    // with any other name are ignored.
                    if (name == KICORE.GetString277())
                        this.bracket.ReadXml(node);
                    else if (name == KICORE.GetString278())
                        this.coating.ReadXml(node);
                    else if (name == KICORE.GetString279())
                        this.profile.ReadXml(node);
                    else if (name == KICORE.GetString281())
                        this.fittings.ReadXml(node);
                    else if (name == KICORE.GetString282())
                        this.rail.ReadXml(node);
                    else if (name == KICORE.GetString280())
                        this.depth = double.Parse(node.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                    else if (name == KICORE.GetString283())
                        this.length = double.Parse(node.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                    else if (name == KICORE.GetString284())
                        this.finish.ReadXml(node);
                }
            }
        }

        /// <summary>
        /// Сохранить параметры в XML
        /// </summary>
        /// <param name="Items">XML</param>
        public void WriteXml(XmlNode Items,string Name="")
        {
            // Name is appended to the element key. Items must belong to a document, because
            // XmlDocument.OwnerDocument is null.
            XmlNode Item1 = Items.OwnerDocument.CreateElement(KICORE.GetString285()+ Name);
            XmlAttribute Attr1 = Items.OwnerDocument.CreateAttribute(KICORE.GetString201());
            Attr1.InnerText = this.version.ToString(System.Globalization.CultureInfo.InvariantCulture);
            Item1.Attributes.Append(Attr1);


            // The tint is given the same key that ReadXml matches it on before it is written.
            rail.ElementName = KICORE.GetString282();
            rail.WriteXml(Item1, KICORE.GetString0());
            // Order does not matter for reading back, since ReadXml dispatches each child by name.
            fittings.WriteXml(Item1, KICORE.GetString0());
            profile.WriteXml(Item1, KICORE.GetString0());
            coating.WriteXml(Item1, KICORE.GetString0());
            bracket.WriteXml(Item1, KICORE.GetString0());
            finish.WriteXml(Item1, KICORE.GetString0());
            // The invariant culture keeps the decimal point that ReadXml's invariant parse
            // expects; for example, 150.5 is written as "150.5".
            XmlNode Item7 = Items.OwnerDocument.CreateElement(KICORE.GetString283());
            Item7.InnerText = length.ToString(System.Globalization.CultureInfo.InvariantCulture);
            Item1.AppendChild(Item7);

            XmlNode Item8 = Items.OwnerDocument.CreateElement(KICORE.GetString280());
            Item8.InnerText = depth.ToString(System.Globalization.CultureInfo.InvariantCulture);
            Item1.AppendChild(Item8);


            // Items, Visible, the view settings and the anchor are never written, so a later read
            // restores none of them.
            Items.AppendChild(Item1);
        }
    }
}
