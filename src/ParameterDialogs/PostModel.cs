/*
 * Holds one railing post setup: a fragment builder, a connector builder, a path, a curve segment,
 * a model document, dialog options, a label and an index. Every constructor ends by calling Bind,
 * directly or through InitializationData. Bind ties the connector builder's parameters to the
 * fragment builder's settings and to the model document, so those three parts must exist before it
 * runs. Load attaches a document to both builders. ReadXml rebuilds the object from an element,
 * and WriteXml emits an element that uses the same child keys and version attribute.
 */
using System;
using System.Linq;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using System.Xml;
using App.Fragments;
using KICORE = App.Text.Railings.StringTable;

namespace ParameterDialogs
{
    /// <summary>
    /// Path, Layout, Frame, Graphics and IsDirty are marked XmlIgnore. The builders, label and
    /// index are reached through get/set method pairs, which XmlSerializer does not pick up either.
    /// </summary>
    [Serializable]
    public class PostModel : H.ParameterBase
    {
        private FragmentBuilder core;
        private ConnectorFragmentBuilder markers;
        private Path3D path;
        private I.CurveSegment layout;
        private ModelDocument frame;
        private Gui.DialogOptions graphics;
        private string label;
        /// <summary>
        /// Starts at 1, and InitializationData leaves it alone, so only the eight-argument
        /// constructor or Index(int) changes it.
        /// </summary>
        int index = 1;
        /// <summary>
        /// Stays 0 on every path here. WriteXml writes it as the version attribute and ReadXml
        /// compares against it, so an element written by this class reads back with IsDirty false.
        /// </summary>
        int version;
        /// <summary>
        /// Set by ReadXml when the version text it obtained differs from version; the constructors
        /// and InitializationData put it back to false.
        /// </summary>
        private bool isDirty;
        public FragmentBuilder Core() => this.core;
        public void Core(FragmentBuilder value) => this.core = value;
        public ConnectorFragmentBuilder Markers() => this.markers;
        public void Markers(ConnectorFragmentBuilder value) => this.markers = value;
        [System.Xml.Serialization.XmlIgnore]
        public Path3D Path
        {
            get { return path; }
            set { path = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public I.CurveSegment Layout
        {
            get { return layout; }
            set { layout = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public ModelDocument Frame
        {
            get { return this.frame; }
            set { this.frame = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Gui.DialogOptions Graphics
        {
            get { return this.graphics; }
            set { this.graphics = value; }
        }
        public string Label() => label;
        public void Label(string value) => label = value;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }
        public int Index() => index;
        public void Index(int value) => index = value;

        public PostModel()
        {
            InitializationData();
        }

        /// <summary>
        /// Создание объекта с инициализацией
        /// </summary>
        /// <param name="Doc"></param>
        public PostModel(Document Doc)
        {
            InitializationData();//Инициализация данных объекта
            // Load must follow InitializationData, because InitializationData creates the builders
            // that Load attaches the document to.
            this.Load(Doc);
        }
        /// <summary>
        /// Takes the parts as given and skips InitializationData, so core, markers and frame must
        /// be non-null or Bind throws a NullReferenceException; the last argument becomes the
        /// index.
        /// </summary>
        public PostModel(FragmentBuilder Port_sc, ConnectorFragmentBuilder Profile_sc, Path3D MovementPath_sc, I.CurveSegment GP_sc, ModelDocument Params_sc, Gui.DialogOptions Material_sc, string Comment_sc, int VersionOfPlugin)
        {
            core = Port_sc;
            markers = Profile_sc;
            path = MovementPath_sc;
            layout = GP_sc;
            frame = Params_sc;
            graphics = Material_sc;
            label = Comment_sc;
            index = VersionOfPlugin;
            this.Bind();
            version = 0;// Версия по умолчанию 0 без части дополнений 
            isDirty = false;
        }
        // Метод для установки общих параметров для стоек.
        public void Bind()
        {
            // Both view-setting slots of the connector parameters receive what core.GetSettings()
            // returns; the coating is then switched off, the parameters are anchored to frame, and
            // the settings' tint is copied into the rail and the profile's linked tint. After that
            // frame takes the settings, and the settings' frame registers the finish and the
            // profile.
            this.markers.GetParameters().SecondarySettings = this.core.GetSettings();
            this.markers.GetParameters().PrimarySettings = this.core.GetSettings();
            this.markers.GetParameters().Coating().Enabled = false;
            this.markers.GetParameters().Anchor(this.frame);
            this.markers.GetParameters().Rail(this.core.GetSettings().GetTint());
            this.markers.GetParameters().Profile().LinkedTint = this.core.GetSettings().GetTint();
            this.frame.ApplySettings(this.core.GetSettings());
            this.core.GetSettings().GetFrame().Register(this.markers.GetParameters().Finish());
            this.core.GetSettings().GetFrame().Register(this.markers.GetParameters().Profile());

        }

        /// <summary>
        /// Replaces every part with a new default object, clears path and layout, and re-runs Bind
        /// on the new objects. ReadXml calls it too, so a read drops whatever the object held,
        /// including the builders that Load had given a document.
        /// </summary>
        private void InitializationData()
        {
            core = new FragmentBuilder();
            markers = new ConnectorFragmentBuilder();
            path = null;
            layout = null;
            frame = new ModelDocument();
            graphics = new Gui.DialogOptions();
            label = KICORE.GetString0();
            // Enabled before Bind, so the settings are already on when Bind hands them to the
            // connector parameters.
            this.core.GetSettings().IsEnabled = true;
            Bind();
            version = 0;// Версия по умолчанию 0 без части дополнений 
            isDirty = false;
        }
        /// <summary>
        // Метод для записи данные документа в объекты
        /// </summary>
        /// <param name="Doc">Документ модели</param>
        public void Load(Document Doc)
        {
            // Both builders get the same document; call this again after ReadXml, which replaces
            // them.
            core.SetDocument(Doc);
            markers.SetDocument(Doc);
        }
        /// <summary>
        // Метод для обнуления функций
        /// </summary>
        internal void Release()
        {
            // Works on the existing objects instead of creating new ones as InitializationData
            // does, so Bind is not re-run.
            core.ClearState();
            markers.FlushPending();
            frame.Reset();
            graphics.Reset();

        }
        /// <summary>
        /// Метод для обработки xml формата перил
        /// </summary>
        /// <param name="Items">Xml данные</param>
        public void ReadXml(XmlNode Items)
        {
            // Starting from defaults means that children missing from the element leave default
            // values, not earlier ones.
            InitializationData();

            string ParVersion = KICORE.GetString0();
            // A missing attribute makes GetNamedItem return null, so .Value throws; the empty
            // catch swallows that and any other error, and ParVersion keeps its initial value.
            try
            {
                ParVersion = Items.Attributes.GetNamedItem(KICORE.GetString201()).Value;
            }
            catch
            {
            }

            if (ParVersion != this.version.ToString())
                 this.isDirty = true;

            var enumer = Items.ChildNodes.GetEnumerator();
            // Children are read only when the version text is zero-length or equals the
            // GetString202 key; for any other version the object keeps the defaults from
            // InitializationData.
            if ((ParVersion != null && ParVersion.Length == 0) || ParVersion == KICORE.GetString202())//если версия схожа тогда выполнить 
            {
                while (enumer.MoveNext())
                {
                    var node = (XmlNode)enumer.Current;
                    string name = node.Name;
                    // Matching is by exact element name and unknown names are skipped; a repeated
                    // name is handled again, so for the label the later node wins.
                    if (name == KICORE.GetString286())
                        this.core.LoadFromXml(node);
                    else if (name == KICORE.GetString287())
                        this.markers.ReadXml(node);
                    else if (name == KICORE.GetString288())
                        label = node.InnerText;
                }
            }
        }
        /// <summary>
        /// Метод для сохранения формата перил в XML
        /// </summary>
        /// <param name="Items">XML документ</param>
        public void WriteXml(XmlNode Items, string Name = "")
        {
            // Items must be a node that belongs to a document, because XmlDocument.OwnerDocument
            // is null and passing the document itself throws here. Name is appended to the element
            // key, and ReadXml never checks the outer element's name.
            XmlNode Item1 = Items.OwnerDocument.CreateElement(KICORE.GetString289() + Name);
            XmlAttribute Attr1 = Items.OwnerDocument.CreateAttribute(KICORE.GetString201());
            XmlNode Item2 = Items.OwnerDocument.CreateElement(KICORE.GetString288());

            // Written with the invariant culture; with version 0 the attribute is always "0".
            Attr1.InnerText = this.version.ToString(System.Globalization.CultureInfo.InvariantCulture);
            Item1.Attributes.Append(Attr1);

            // The prefix is the same key that ReadXml dispatches the core child on, and it is set
            // before the save that uses it.
            core.ElementPrefix = KICORE.GetString286();
            this.core.SaveToXml(Item1, KICORE.GetString0());

            this.markers.SetNamePrefix(KICORE.GetString287());
            this.markers.WriteXml(Item1, KICORE.GetString0());
            // The label goes last, after the builders' children, under the key that ReadXml reads
            // into label.
            Item2.InnerText = label;
            Item1.AppendChild(Item2);

            // Attached only once fully built, so Items never holds a partial element if a save
            // above throws.
            Items.AppendChild(Item1);
        }
    
        /// <summary>The posts' settings under the name its callers read them by.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelDocument cLO { get => frame; set => frame = value; }

        /// <summary>The segment's path piece under the field name before cLO (its start point, its edge index).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public I.CurveSegment cLn { get => layout; set => layout = value; }

        /// <summary>The handrail corners under the next field name (the field declared after the posts' settings).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Gui.DialogOptions cLo { get => graphics; set => graphics = value; }
}
}
