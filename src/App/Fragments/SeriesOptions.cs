/*
 * Holds one item's settings: three text and key pairs, a BendOperation brush with its own key,
 * four doubles, and a "same" flag for each value. Each text and key pair is mirrored in a
 * ParameterValue link. Setting a link copies its text and key out of it, setting a text rebuilds
 * the link through BendLineBuilder.LoadModel with the current key, and setting a key pushes it
 * into the existing link with SetMaterial. UpdateChangeFlags clears the flags of the instance it
 * is called on wherever a value differs, and CopyFrom reads the flags of the instance it is given,
 * so an instance compared against several others copies onto a target only the values that matched
 * every time. ReadXml and WriteXml round-trip the values as child elements under a revision
 * attribute, and the alias properties at the end reach the same fields under other names.
 */
namespace App.Fragments {
    using System.Globalization;
    using System.Xml;
    using System.Xml.Serialization;
    using g;
    using Gui;
    using J;
    using App.Text.Railings;
    using App.Naming;
    // The plain copy of a named plate configuration, not the WPF control of that name (its type cannot load under Mono).
    using AngleFlagParameter = App.Naming.AngleFlagValue;

    /// <summary>
    /// Settings holder derived from H.ParameterBase; every state change goes through the fields
    /// below, whichever alias name the caller uses.
    /// </summary>
    public class SeriesOptions : H.ParameterBase {
        /// <summary>
        /// Model forms of the name, page and title text and key pairs; any of them may be null, and
        /// each setter and copy step checks for null before pushing a key into it.
        /// </summary>
        private ParameterValue nameLink;
        private ParameterValue pageLink;
        private ParameterValue titleLink;
        /// <summary>
        /// The single BendOperation; brushKey is written into it through A whenever the key changes
        /// and the brush is not null.
        /// </summary>
        private BendOperation brush;
        private string nameText;
        private string pageText;
        private string titleText;
        private string nameKey;
        private string pageKey;
        private string titleKey;
        private string brushKey;
        private double xOffset;
        private double yOffset;
        private double width;
        private double height;
        /// <summary>
        /// Each flag stays true while its value has matched in every comparison since the last
        /// reset; only UpdateChangeFlags clears them.
        /// </summary>
        private bool nameSame;
        private bool pageSame;
        private bool titleSame;
        private bool nameKeySame;
        private bool pageKeySame;
        private bool titleKeySame;
        private bool brushKeySame;
        private bool xOffsetSame;
        private bool brushTextSame;
        private bool yOffsetSame;
        private bool widthSame;
        private bool heightSame;
        private bool brushSame;
        /// <summary>
        /// Stays 0 in the code shown; WriteXml writes it as the version attribute and ReadXml
        /// compares the attribute against it.
        /// </summary>
        private int revision;
        private bool revisionMismatch;

        /// <summary>
        /// Assigning null stores the null link but leaves nameText and nameKey as they were, so a
        /// later SetNameText rebuilds from them; a non-null link overwrites both from
        /// A().ToString() and K().
        /// </summary>
        [XmlIgnore]
        public ParameterValue NameLink {
            get => nameLink;
            set {
                nameLink = value;

                if (ReferenceEquals(nameLink, null)) {
                    return;
                }

                nameText = nameLink.A().ToString();
                nameKey = nameLink.K();
            }
        }

        /// <summary>
        /// Same contract as NameLink; the key is read before the text, and both come from the
        /// incoming value.
        /// </summary>
        [XmlIgnore]
        public ParameterValue PageLink {
            get => pageLink;
            set {
                pageLink = value;

                if (ReferenceEquals(value, null)) {
                    return;
                }
                pageKey = value.K();
                pageText = value.A().ToString();
            }
        }

        /// <summary>
        /// Same contract as NameLink for the title pair.
        /// </summary>
        [XmlIgnore]
        public ParameterValue TitleLink {
            get => titleLink;
            set {
                titleLink = value;

                if (ReferenceEquals(value, null)) {
                    return;
                }
                titleKey = value.K();
                titleText = value.A().ToString();
            }
        }

        public string NameKey() => nameKey;
        /// <summary>
        /// The key is stored even with no link, and a later SetNameText or RebuildLinks uses it;
        /// with a link present, SetMaterial keeps the model on the same key that WriteXml and
        /// UpdateChangeFlags read from the field.
        /// </summary>
        public void SetNameKey(string value) {
            nameKey = value;
            if (ReferenceEquals(nameLink, null)) {
                return;
            }
            nameLink.SetMaterial(value);
        }

        public string PageKey() => pageKey;
        /// <summary>
        /// Page counterpart of SetNameKey.
        /// </summary>
        public void SetPageKey(string value) {
            pageKey = value;

            if (ReferenceEquals(pageLink, null)) {
                return;
            }

            pageLink.SetMaterial(value);
        }

        public string TitleKey() => titleKey;
        /// <summary>
        /// Title counterpart of SetNameKey.
        /// </summary>
        public void SetTitleKey(string value) {
            titleKey = value;

            if (ReferenceEquals(titleLink, null)) {
                return;
            }

            titleLink.SetMaterial(value);
        }

        public string BrushKey() => brushKey;
        /// <summary>
        /// Also reached from SetBrush and CopyFrom, so the brush and brushKey stay in step after
        /// each of them.
        /// </summary>
        public void SetBrushKey(string value) {
            brushKey = value;

            if (brush == null) {
                return;
            }

            brush.A(value);
        }

        public string NameText() => nameText;
        /// <summary>
        /// Replaces the link with one built from the new text and the current nameKey, so a key set
        /// earlier is carried into it; unlike the NameLink setter, this does not read the key back
        /// out of the new link.
        /// </summary>
        public void SetNameText(string value) {
            nameText = value;
            nameLink = BendLineBuilder.LoadModel(nameText, nameKey);
        }

        public string PageText() => pageText;
        /// <summary>
        /// Page counterpart of SetNameText.
        /// </summary>
        public void SetPageText(string value) {
            pageText = value;
            pageLink = BendLineBuilder.LoadModel(pageText, pageKey);
        }

        public string TitleText() => titleText;
        /// <summary>
        /// Title counterpart of SetNameText.
        /// </summary>
        public void SetTitleText(string value) {
            titleText = value;
            titleLink = BendLineBuilder.LoadModel(titleText, titleKey);
        }

        public BendOperation GetBrush() => brush;
        /// <summary>
        /// A non-null brush supplies its own f() value as brushKey, which SetBrushKey then writes
        /// back into that brush through A; a null brush leaves brushKey unchanged.
        /// </summary>
        public void SetBrush(BendOperation value) {
            brush = value;

            if (value == null) {
                return;
            }

            SetBrushKey(value.f());
        }

        /// <summary>
        /// GetXOffset and GetAngle return the same field, so changing one changes both.
        /// </summary>
        public double GetXOffset() => xOffset;

        /// <summary>The label's angle as the edit command reads it: the value the path builder writes as the angle (variable 124) and the bend builder reads back into it.</summary>
        public double GetAngle() => xOffset;

        /// <summary>The label's profile (the edit command's name of the name link).</summary>
        public ParameterValue Profile => NameLink;
        public void SetXOffset(double value) => xOffset = value;

        public double GetYOffset() => yOffset;
        public void SetYOffset(double value) => yOffset = value;

        public double GetWidth() => width;
        public void SetWidth(double value) => width = value;

        public double GetHeight() => height;
        public void SetHeight(double value) => height = value;

        /// <summary>
        /// The flags below carry XmlIgnore because WriteXml serialises the values by hand and does
        /// not write the flags.
        /// </summary>
        [XmlIgnore]
        public bool NameSame {
            get => nameSame;
            set => nameSame = value;
        }
        [XmlIgnore]
        public bool PageSame {
            get => pageSame;
            set => pageSame = value;
        }
        [XmlIgnore]
        public bool TitleSame {
            get => titleSame;
            set => titleSame = value;
        }
        [XmlIgnore]
        public bool NameKeySame {
            get => nameKeySame;
            set => nameKeySame = value;
        }
        [XmlIgnore]
        public bool PageKeySame {
            get => pageKeySame;
            set => pageKeySame = value;
        }

        [XmlIgnore]
        public bool TitleKeySame { get => titleKeySame; set => titleKeySame = value; }

        [XmlIgnore]
        public bool BrushKeySame {
            get => brushKeySame;
            set => brushKeySame = value;
        }
        [XmlIgnore]
        public bool XOffsetSame {
            get => xOffsetSame;
            set => xOffsetSame = value;
        }
        [XmlIgnore]
        public bool BrushTextSame {
            get => brushTextSame;
            set => brushTextSame = value;
        }
        [XmlIgnore]
        public bool YOffsetSame {
            get => yOffsetSame;
            set => yOffsetSame = value;
        }
        [XmlIgnore]
        public bool WidthSame {
            get => widthSame;
            set => widthSame = value;
        }
        [XmlIgnore]
        public bool HeightSame {
            get => heightSame;
            set => heightSame = value;
        }
        [XmlIgnore]
        public bool BrushSame {
            get => brushSame;
            set => brushSame = value;
        }
        /// <summary>
        /// Set by ReadXml when the stored version differs from revision; nothing shown clears it.
        /// </summary>
        [XmlIgnore]
        public bool RevisionMismatch {
            get => revisionMismatch;
            set => revisionMismatch = value;
        }

        /// <summary>
        /// The texts and keys must be in place before RebuildLinks because LoadModel takes both.
        /// </summary>
        public SeriesOptions() {
            revision = 0;
            nameKey = BendConstants.adQ;
            pageKey = BendConstants.adQ;
            titleKey = BendConstants.adQ;
            brushKey = BendConstants.adQ;
            nameText = BendConstants.adK;
            pageText = BendConstants.adk;
            titleText = BendConstants.adL;
            xOffset = BendConstants.adp;
            yOffset = BendConstants.adp;
            width = BendConstants.adp;
            height = BendConstants.adp;

            RebuildLinks();

            // The brush is built from a null source named by the default brushKey, so GetBrush is
            // non-null on a fresh instance.
            brush = AngleFlagParameter.CopyWithName((BendOperation) null, brushKey);

            // Every flag starts true so the first UpdateChangeFlags call has a clean baseline;
            // brushTextSame is set here as well, although UpdateChangeFlags's reset does not touch
            // it.
            nameSame = true;
            pageSame = true;
            titleSame = true;
            brushSame = true;

            nameKeySame = true;
            pageKeySame = true;

            titleKeySame = true;
            brushKeySame = true;

            xOffsetSame = true;
            brushTextSame = true;

            yOffsetSame = true;
            widthSame = true;

            heightSame = true;
        }

        /// <summary>
        /// Discards the current links and builds new ones from the stored texts and keys, so any
        /// change made on a link object that is not reflected in its text is lost.
        /// </summary>
        internal void RebuildLinks() {
            nameLink = BendLineBuilder.LoadModel(nameText, nameKey);
            pageLink = BendLineBuilder.LoadModel(pageText, pageKey);
            titleLink = BendLineBuilder.LoadModel(titleText, titleKey);
        }

        /// <summary>
        /// For each value, takes it from other only when other's matching flag is true; links come
        /// through Copy() and the brush through r(), not as the same reference.
        /// </summary>
        internal void CopyFrom(SeriesOptions other) {
            if (other.NameSame) {
                nameText = other.NameText();
            }

            // When other's link is null, only the text is copied and this instance keeps its own
            // link, which may then no longer match the new text.
            if (!ReferenceEquals(other.NameLink, null) && other.NameSame) {
                nameLink = other.NameLink.Copy();
            }

            if (other.XOffsetSame) {
                xOffset = other.GetXOffset();
            }

            // The key is pushed into whichever link this instance holds after the step above, so a
            // link just copied from other ends up on the copied key.
            if (other.NameKeySame) {
                nameKey = other.NameKey();
                if (!ReferenceEquals(NameLink, null)) {
                    NameLink.SetMaterial(NameKey());
                }
            }

            if (other.PageSame) {
                pageText = other.PageText();
            }

            if (!ReferenceEquals(other.PageLink, null) && other.PageSame) {
                pageLink = other.PageLink.Copy();
            }

            if (other.YOffsetSame) {
                yOffset = other.GetYOffset();
            }

            if (other.PageKeySame) {
                pageKey = other.PageKey();
                if (!ReferenceEquals(PageLink, null)) {
                    PageLink.SetMaterial(PageKey());
                }
            }

            if (other.TitleSame) {
                titleText = other.TitleText();
            }

            if (!ReferenceEquals(other.TitleLink, null) && other.TitleSame) {
                titleLink = other.TitleLink.Copy();
            }

            if (other.WidthSame) {
                width = other.GetWidth();
            }

            if (other.TitleKeySame) {
                titleKey = other.TitleKey();
                if (!ReferenceEquals(TitleLink, null)) {
                    TitleLink.SetMaterial(TitleKey());
                }
            }

            // A null brush on other leaves this brush unchanged even when BrushSame is true.
            if (other.GetBrush() != null && other.BrushSame) {
                brush = other.GetBrush().r();
            }

            if (other.HeightSame) {
                height = other.GetHeight();
            }

            // The brush key comes last, so these early returns skip nothing else; for example,
            // when other.BrushKeySame is true and this brush is null, brushKey is copied and the A
            // call is skipped.
            if (!other.BrushKeySame) {
                return;
            }

            brushKey = other.BrushKey();

            if (GetBrush() == null) {
                return;
            }

            GetBrush().A(BrushKey());
        }

        /// <summary>
        /// With reset true, twelve flags are set back to true and other is not read; brushTextSame
        /// and revisionMismatch are left alone.
        /// </summary>
        internal void UpdateChangeFlags(SeriesOptions other, bool reset) {
            if (reset) {
                nameSame = true;
                pageSame = true;
                titleSame = true;
                nameKeySame = true;
                pageKeySame = true;
                titleKeySame = true;
                brushKeySame = true;
                xOffsetSame = true;
                yOffsetSame = true;
                widthSame = true;
                heightSame = true;
                brushSame = true;
                return;
            }

            // Flags are only ever cleared here, so repeated calls accumulate: with xOffset 5
            // compared against others holding 5 and then 7, xOffsetSame ends false and stays false
            // if 5 is seen again.
            if (nameText != other.NameText() || nameKey != other.NameKey()) {
                nameSame = false;
            }

            if (pageText != other.PageText() || pageKey != other.PageKey()) {
                pageSame = false;
            }

            if (titleText != other.TitleText() || titleKey != other.TitleKey()) {
                titleSame = false;
            }

            // A null brush on this instance never clears brushSame; otherwise the != of
            // BendOperation decides.
            if (brush != null && brush != other.GetBrush()) {
                brushSame = false;
            }

            // Plain double comparison, so a NaN on either side always counts as a difference.
            if (xOffset != other.GetXOffset()) {
                xOffsetSame = false;
            }

            if (yOffset != other.GetYOffset()) {
                yOffsetSame = false;
            }

            if (width != other.GetWidth()) {
                widthSame = false;
            }

            if (height != other.GetHeight()) {
                heightSame = false;
            }

            if (nameKey != other.NameKey()) {
                nameKeySame = false;
            }

            if (pageKey != other.PageKey()) {
                pageKeySame = false;
            }

            if (titleKey != other.TitleKey()) {
                titleKeySame = false;
            }

            // brushKeySame is cleared only when the brush keys differ.
            if (brushKey == other.BrushKey()) {
                return;
            }

            brushKeySame = false;
        }

        /// <summary>
        /// Reads values into this existing instance, and any child that is missing leaves the
        /// current value in place.
        /// </summary>
        public void ReadXml(XmlNode node) {
            string version = StringTable.GetString0();

            // The catch covers a missing attribute, where GetNamedItem returns null and reading
            // Value throws; version then keeps its default.
            try {
                version = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            } catch { }

            // revision is 0, so any version string other than "0" flags the mismatch, including
            // the default kept when the attribute is missing.
            if (version != revision.ToString()) {
                revisionMismatch = true;
            }

            // Only an empty version or the one accepted string lets the children load; any other
            // version returns here with every value unchanged.
            if (version != string.Empty && version != StringTable.GetString202()) {
                return;
            }

            // Children are applied in document order, and the child name picks the setter, first
            // match winning; unknown names are ignored, so setter order follows the file;
            // double.Parse exceptions from malformed numbers are not caught here.
            foreach (XmlNode child in node.ChildNodes) {
                LoadedBendOperation model;

                switch (child.Name) {
                    case var _ when child.Name == StringTable.GetString651():
                        // This child replaces the brush with a model built through ModelFactory.A,
                        // and SetBrush then takes brushKey from it.
                        model = new LoadedBendOperation();
                        model.ReadXml(child);
                        SetBrush(ModelFactory.A(model));
                        break;
                    case var _ when child.Name == StringTable.GetString652():
                        SetPageText(child.InnerText);
                        break;
                    case var _ when child.Name == StringTable.GetString653():
                        SetTitleText(child.InnerText);
                        break;
                    case var _ when child.Name == StringTable.GetString654():
                        SetNameText(child.InnerText);
                        break;
                    case var _ when child.Name == StringTable.GetString656():
                        SetYOffset(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                        break;
                    case var _ when child.Name == StringTable.GetString657():
                        SetHeight(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                        break;
                    case var _ when child.Name == StringTable.GetString658():
                        SetWidth(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                        break;
                    case var _ when child.Name == StringTable.GetString659():
                        SetXOffset(double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                        break;
                    case var _ when child.Name == StringTable.GetString655():
                        // This child reads into the brush already held rather than creating a new
                        // one.
                        GetBrush().ReadXml(child);
                        break;
                    case var _ when child.Name == StringTable.GetString660():
                        SetBrushKey(child.InnerText);
                        break;
                    case var _ when child.Name == StringTable.GetString662():
                        SetPageKey(child.InnerText);
                        break;
                    case var _ when child.Name == StringTable.GetString663():
                        SetTitleKey(child.InnerText);
                        break;
                    case var _ when child.Name == StringTable.GetString661():
                        // A key read after its text reaches the link just built through
                        // SetMaterial; a key read before it is picked up when the text builds the
                        // link.
                        SetNameKey(child.InnerText);
                        break;
                }
            }
        }

        /// <summary>
        /// The suffix is appended to the element name so a parent can hold several of these side by
        /// side; ReadXml does not check the element name.
        /// </summary>
        public void WriteXml(XmlNode parent, string suffix = "") {
            XmlNode element = parent.OwnerDocument.CreateElement(StringTable.GetString205() + suffix);
            XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());

            versionAttribute.InnerText = revision.ToString(CultureInfo.InvariantCulture);

            element.Attributes.Append(versionAttribute);

            // Keys are written before texts, so ReadXml on this output sets each key first and
            // then builds each link from the text and that key.
            XmlNode nameKeyNode = parent.OwnerDocument.CreateElement(StringTable.GetString661());
            nameKeyNode.InnerText = nameKey;
            element.AppendChild(nameKeyNode);

            XmlNode pageKeyNode = parent.OwnerDocument.CreateElement(StringTable.GetString662());
            pageKeyNode.InnerText = pageKey;
            element.AppendChild(pageKeyNode);

            XmlNode titleKeyNode = parent.OwnerDocument.CreateElement(StringTable.GetString663());
            titleKeyNode.InnerText = titleKey;
            element.AppendChild(titleKeyNode);

            XmlNode brushKeyNode = parent.OwnerDocument.CreateElement(StringTable.GetString660());
            brushKeyNode.InnerText = brushKey;
            element.AppendChild(brushKeyNode);

            XmlNode nameTextNode = parent.OwnerDocument.CreateElement(StringTable.GetString654());
            nameTextNode.InnerText = nameText;
            element.AppendChild(nameTextNode);

            XmlNode pageTextNode = parent.OwnerDocument.CreateElement(StringTable.GetString652());
            pageTextNode.InnerText = pageText;
            element.AppendChild(pageTextNode);

            XmlNode titleTextNode = parent.OwnerDocument.CreateElement(StringTable.GetString653());
            titleTextNode.InnerText = titleText;
            element.AppendChild(titleTextNode);

            // The brush writes its own child element into the same element, between the texts and
            // the doubles.
            brush.WriteXml(element, StringTable.GetString0());

            // Invariant culture matches the invariant parse in ReadXml, so the decimal separator
            // survives a round trip between locales.
            XmlNode xOffsetNode = parent.OwnerDocument.CreateElement(StringTable.GetString659());
            xOffsetNode.InnerText = xOffset.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(xOffsetNode);

            XmlNode yOffsetNode = parent.OwnerDocument.CreateElement(StringTable.GetString656());
            yOffsetNode.InnerText = yOffset.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(yOffsetNode);

            XmlNode widthNode = parent.OwnerDocument.CreateElement(StringTable.GetString658());
            widthNode.InnerText = width.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(widthNode);

            XmlNode heightNode = parent.OwnerDocument.CreateElement(StringTable.GetString657());
            heightNode.InnerText = height.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(heightNode);

            // The element is attached to parent only after all its children are filled in.
            parent.AppendChild(element);
        }
    
        // The three links and thirteen "same" flags under the field names the railing code uses, in their
        // sequence (cMW, cMw, cMX the name, page and title links; cMx ... cmd the flags in declaration order).
        public ParameterValue cMW { get => NameLink; set => NameLink = value; }
        public ParameterValue cMw { get => PageLink; set => PageLink = value; }
        public ParameterValue cMX { get => TitleLink; set => TitleLink = value; }
        /// <summary>
        /// Writing one of these flags is the same as writing the named property, so clearing cMx
        /// changes what CopyFrom takes from this instance.
        /// </summary>
        public bool cMx { get => NameSame; set => NameSame = value; }
        public bool cMY { get => PageSame; set => PageSame = value; }
        public bool cMy { get => TitleSame; set => TitleSame = value; }
        public bool cMZ { get => NameKeySame; set => NameKeySame = value; }
        public bool cMz { get => PageKeySame; set => PageKeySame = value; }
        public bool cmA { get => TitleKeySame; set => TitleKeySame = value; }
        public bool cma { get => BrushKeySame; set => BrushKeySame = value; }
        public bool cmB { get => XOffsetSame; set => XOffsetSame = value; }
        public bool cmb { get => BrushTextSame; set => BrushTextSame = value; }
        public bool cmC { get => YOffsetSame; set => YOffsetSame = value; }
        public bool cmc { get => WidthSame; set => WidthSame = value; }
        public bool cmD { get => HeightSame; set => HeightSame = value; }
        public bool cmd { get => BrushSame; set => BrushSame = value; }

        // The railing code's names: its plate (GetBend = the brush, the one BendOperation) and its three profiles in
        // order (start, middle, end = the name, page and title links).
        public BendOperation GetBend() => GetBrush();
        public ParameterValue StartProfile { get => NameLink; set => NameLink = value; }
        public ParameterValue MiddleProfile { get => PageLink; set => PageLink = value; }
        public ParameterValue EndProfile { get => TitleLink; set => TitleLink = value; }

        // The manipulator's names (it reads the view settings' label as their style): the plate as the section it hands
        // the child command and takes back (GetSection/SetDimension = the brush), the three profiles it sets from picked
        // joints in the order it declares them (layout, display, parameter = start, middle, end).
        public BendOperation GetSection() => GetBrush();
        /// <summary>
        /// Routed through SetBrush, so a section handed back also updates brushKey from its f()
        /// value.
        /// </summary>
        public void SetDimension(BendOperation value) => SetBrush(value);
        /// <summary>
        /// XmlIgnore, as on the original link properties, keeps these aliases out of
        /// attribute-driven serialisation.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ParameterValue LayoutConstraint { get => NameLink; set => NameLink = value; }
        [System.Xml.Serialization.XmlIgnore]
        public ParameterValue DisplayConstraint { get => PageLink; set => PageLink = value; }
        [System.Xml.Serialization.XmlIgnore]
        public ParameterValue ParameterConstraint { get => TitleLink; set => TitleLink = value; }
}
}
