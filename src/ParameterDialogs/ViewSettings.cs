/*
 * Holds one set of view parameters (a frame, series options, a tint, a bend descriptor, a check
 * mode and several angle, offset, zoom, index and repeat values), with most scalars paired with an
 * is-set flag. MergeFrom folds other instances in and clears a flag wherever their values differ.
 * CopyFrom then copies only the flagged scalars, so a merged instance passes on just the values
 * its sources agreed on. ReadXml and WriteXml move the mode, offset, zoom and the four nested
 * objects through one XML element that carries a version attribute.
 */
using System.Collections;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using App.Fragments;
using App.Naming;
using App.Text.Railings;
using Gui;
using H;
using J;

namespace ParameterDialogs {
    public class ViewSettings : ParameterBase {
        private Frame frame;
        private SeriesOptions label;
        private Tint tint;
        /// <summary>
        /// Defaults to LEFTRIGHT; written by its enum name and read back through
        /// TokenParser.ParseKindA.
        /// </summary>
        private BendConstants.CheckMode mode;
        private double pitch;
        private double maxYaw;
        private double maxPitch;
        private double offset;
        private double zoom;
        private int firstIndex;
        private int lastIndex;
        private int repeat;
        /// <summary>
        /// Each is-set flag guards the scalar of the same name. CopyFrom takes that value from a
        /// source only when the source's flag is true, and MergeFrom clears the flag on a mismatch;
        /// all start true.
        /// </summary>
        private bool isModeSet;
        private bool isPitchSet;
        private bool isMaxYawSet;
        private bool isMaxPitchSet;
        private bool isOffsetSet;
        private bool isZoomSet;
        private bool isRepeatSet;
        private bool isEnabled;
        private BendDescriptor legend;
        /// <summary>
        /// Set to 0 by the constructor; WriteXml stores its text as the version attribute, and
        /// ReadXml compares the stored attribute against it.
        /// </summary>
        private int version;
        /// <summary>
        /// ReadXml sets this when the version text it reads does not equal version's string;
        /// otherwise only the IsDirty setter changes it.
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// Has no is-set flag of its own. CopyFrom copies it under IsMaxYawSet and BottomAngle
        /// under IsMaxPitchSet, and neither is written to XML.
        /// </summary>
        [XmlIgnore]
        public double TopAngle;

        [XmlIgnore]
        public double BottomAngle;

        public BendConstants.CheckMode GetMode() {
            return mode;
        }

        public void SetMode(BendConstants.CheckMode value) {
            mode = value;
        }

        [XmlIgnore]
        public double Pitch {
            get { return pitch; }
            set { pitch = value; }
        }

        public double GetOffset() {
            return offset;
        }

        public void SetOffset(double value) {
            offset = value;
        }

        public double GetZoom() {
            return zoom;
        }

        public void SetZoom(double value) {
            zoom = value;
        }

        [XmlIgnore]
        public double MaxYaw {
            get { return maxYaw; }
            set { maxYaw = value; }
        }

        [XmlIgnore]
        public double MaxPitch {
            get { return maxPitch; }
            set { maxPitch = value; }
        }

        [XmlIgnore]
        public int FirstIndex {
            get { return firstIndex; }
            set { firstIndex = value; }
        }

        [XmlIgnore]
        public int LastIndex {
            get { return lastIndex; }
            set { lastIndex = value; }
        }

        [XmlIgnore]
        public int Repeat {
            get { return repeat; }
            set { repeat = value; }
        }

        public Frame GetFrame() {
            return frame;
        }

        public void SetFrame(Frame value) {
            frame = value;
        }

        /// <summary>The manipulator's name of the frame (the post's layout: its placement and bend, Frame.GetParameters/GetBendParameters).</summary>
        public Frame GetLayout() => GetFrame();

        /// <summary>The manipulator's name of the label (SeriesOptions: its plate and profiles, as the style it edits).</summary>
        public SeriesOptions GetStyle() => GetLabel();

        /// <summary>The sign the manipulator turns the path's normal by for a post's default axis (1 or -1; a key flips it).</summary>
        [XmlIgnore]
        public int DirectionSign { get; set; } = 1;

        /// <summary>Whether the manipulator shows the railing's preview as it goes (it starts with none).</summary>
        [XmlIgnore]
        public bool ShowPreview { get; set; } = true;

        public SeriesOptions GetLabel() {
            return label;
        }

        public void SetLabel(SeriesOptions value) {
            label = value;
        }

        public Tint GetTint() {
            return tint;
        }

        public void SetTint(Tint value) {
            tint = value;
        }

        [XmlIgnore]
        public bool IsModeSet {
            get { return isModeSet; }
            set { isModeSet = value; }
        }

        [XmlIgnore]
        public bool IsPitchSet {
            get { return isPitchSet; }
            set { isPitchSet = value; }
        }

        [XmlIgnore]
        public bool IsMaxPitchSet {
            get { return isMaxPitchSet; }
            set { isMaxPitchSet = value; }
        }

        [XmlIgnore]
        public bool IsMaxYawSet {
            get { return isMaxYawSet; }
            set { isMaxYawSet = value; }
        }

        [XmlIgnore]
        public bool IsOffsetSet {
            get { return isOffsetSet; }
            set { isOffsetSet = value; }
        }

        [XmlIgnore]
        public bool IsZoomSet {
            get { return isZoomSet; }
            set { isZoomSet = value; }
        }

        [XmlIgnore]
        public bool IsRepeatSet {
            get { return isRepeatSet; }
            set { isRepeatSet = value; }
        }

        [XmlIgnore]
        public bool IsEnabled {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public BendDescriptor GetLegend() {
            return legend;
        }

        public void SetLegend(BendDescriptor value) {
            legend = value;
        }

        [XmlIgnore]
        public bool IsDirty {
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// Because every flag starts true, CopyFrom from a freshly built instance takes every
        /// guarded scalar; repeat starts at 1, and both maxima and both angles start at 180.
        /// </summary>
        public ViewSettings() {
            frame = new Frame();
            label = new SeriesOptions();
            tint = new Tint();
            mode = BendConstants.CheckMode.LEFTRIGHT;
            pitch = 0;
            maxYaw = 180;
            maxPitch = 180;
            TopAngle = 180;
            BottomAngle = 180;
            offset = 0;
            zoom = 0;
            firstIndex = 0;
            lastIndex = 0;
            repeat = 1;
            isEnabled = true;
            isModeSet = true;
            isPitchSet = true;
            isMaxYawSet = true;
            isMaxPitchSet = true;
            isOffsetSet = true;
            isZoomSet = true;
            isRepeatSet = true;
            legend = new BendDescriptor();
            version = 0;
            isDirty = false;
        }

        /// <summary>
        /// The four nested objects are always handed to their own copy calls. Each scalar is
        /// overwritten only if the source flags it as set, otherwise the current value stays; for
        /// example, a source with IsZoomSet false and zoom 3 leaves this zoom unchanged.
        /// firstIndex, lastIndex, isEnabled, DirectionSign, ShowPreview, version and isDirty are
        /// not copied.
        /// </summary>
        internal void CopyFrom(ViewSettings source) {
            frame.A(source.GetFrame());
            label.CopyFrom(source.GetLabel());
            tint.A(source.GetTint());

            if (source.IsModeSet) {
                mode = source.GetMode();
            }

            if (source.IsPitchSet) {
                pitch = source.Pitch;
            }

            if (source.IsMaxPitchSet) {
                maxPitch = source.MaxPitch;
            }

            if (source.IsMaxYawSet) {
                maxYaw = source.MaxYaw;
            }

            if (source.IsMaxPitchSet) {
                BottomAngle = source.BottomAngle;
            }

            if (source.IsMaxYawSet) {
                TopAngle = source.TopAngle;
            }

            if (source.IsZoomSet) {
                zoom = source.zoom;
            }

            if (source.IsOffsetSet) {
                offset = source.offset;
            }

            if (source.IsRepeatSet) {
                repeat = source.Repeat;
            }

            legend.A(source.GetLegend());
        }

        /// <summary>
        /// With reset true, every flag is set again and a new merge starts. With reset false, a
        /// flag is cleared when this value differs from the source's and is never restored before
        /// the next reset; for example, starting from pitch 0 and merging sources with pitch 0 then
        /// 5 clears IsPitchSet at the second call. The scalar values themselves are not changed,
        /// and TopAngle and BottomAngle are not compared.
        /// </summary>
        internal void MergeFrom(ViewSettings source, bool reset) {
            frame.A(source.GetFrame(), reset);
            label.UpdateChangeFlags(source.GetLabel(), reset);
            tint.A(source.GetTint(), reset);

            if (reset) {
                isModeSet = true;
                isPitchSet = true;
                isMaxYawSet = true;
                isMaxPitchSet = true;
                isOffsetSet = true;
                isZoomSet = true;
                isRepeatSet = true;
            } else {
                if (mode != source.GetMode()) {
                    isModeSet = false;
                }

                // Doubles are compared exactly, so values that differ only in their last bits
                // still clear the flag.
                if (pitch != source.Pitch) {
                    isPitchSet = false;
                }

                if (maxPitch != source.MaxPitch) {
                    isMaxPitchSet = false;
                }

                if (maxYaw != source.MaxYaw) {
                    isMaxYawSet = false;
                }

                if (zoom != source.zoom) {
                    isZoomSet = false;
                }

                if (offset != source.offset) {
                    isOffsetSet = false;
                }

                if (repeat != source.Repeat) {
                    isRepeatSet = false;
                }
            }

            legend.A(source.GetLegend(), reset);
        }

        public void ReadXml(XmlNode node) {
            // Fallback version text, kept if the attribute cannot be read.
            string nodeVersion = StringTable.GetString0();

            // A missing attribute collection or attribute makes this access throw, and the empty
            // catch keeps the fallback.
            try {
                nodeVersion = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            } catch {
            }

            // Any stored version whose text differs from the current one marks the instance dirty,
            // and this happens before the check that decides whether reading goes on.
            if (nodeVersion != version.ToString()) {
                isDirty = true;
            }

            IEnumerator children = node.ChildNodes.GetEnumerator();

            // Reading continues only when the version text is empty or equals GetString202. Any
            // other text, null included, returns before any child is applied and leaves every
            // field as it was.
            if ((nodeVersion == null || nodeVersion.Length != 0) && nodeVersion != StringTable.GetString202()) {
                return;
            }

            while (children.MoveNext()) {
                XmlNode child = (XmlNode)children.Current;
                string name;
                name = child.Name;

                if (name != null) {
                    int length;
                    length = name.Length;

                    // Children are dispatched first by name length and, for two of the lengths, by
                    // one character, then confirmed by a full comparison. For example, an
                    // 11-character name with 'R' at index 10 is compared against GetString210 and,
                    // on a match, parsed into zoom. Names of any other length are skipped.
                    switch (length) {
                    case 18: {
                            // Both 18-character names are told apart by the character at index 4
                            // before the full comparison.
                            switch (name[4]) {
                            case 'H': {
                                    if (name == StringTable.GetString204()) {
                                        tint.A(child);
                                    }

                                    break;
                                }

                            case 's': {
                                    if (name == StringTable.GetString205()) {
                                        label.ReadXml(child);
                                    }

                                    break;
                                }
                            }

                            break;
                        }

                    case 11: {
                            switch (name[10]) {
                            case 'L': {
                                    if (name == StringTable.GetString209()) {
                                        // NumberStyles.Any with the invariant culture reads the
                                        // text WriteXml writes. Malformed text throws
                                        // FormatException out of ReadXml after earlier children
                                        // have already been applied.
                                        offset = double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
                                    }

                                    break;
                                }

                            case 'R': {
                                    if (name == StringTable.GetString210()) {
                                        zoom = double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
                                    }

                                    break;
                                }
                            }

                            break;
                        }

                    case 38: {
                            if (name == StringTable.GetString206()) {
                                frame.A(child);
                            }

                            break;
                        }

                    case 10: {
                            if (name == StringTable.GetString207()) {
                                // Parsed from the text WriteXml produces with mode.ToString().
                                mode = TokenParser.ParseKindA(child.InnerText);
                            }

                            break;
                        }

                    case 19: {
                            if (name == StringTable.GetString208()) {
                                legend.A(child);
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one element named GetString203 plus suffix, adds the version attribute and the
        /// mode, offset and zoom children, then lets the four nested objects append their own
        /// parts. parent.OwnerDocument must be non-null because it creates every node, and an
        /// XmlDocument passed as parent has none.
        /// </summary>
        public void WriteXml(XmlNode parent, string suffix = "") {
            XmlNode element = parent.OwnerDocument.CreateElement(StringTable.GetString203() + suffix);
            XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
            // Written with the invariant culture and compared as text by ReadXml when the element
            // is loaded.
            versionAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
            element.Attributes.Append(versionAttribute);
            XmlNode modeNode = parent.OwnerDocument.CreateElement(StringTable.GetString207());
            modeNode.InnerText = mode.ToString();
            element.AppendChild(modeNode);
            XmlNode offsetNode = parent.OwnerDocument.CreateElement(StringTable.GetString209());
            // Invariant-culture text matches the invariant parse in ReadXml, so the value reads
            // back the same on any machine culture.
            offsetNode.InnerText = offset.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(offsetNode);
            XmlNode zoomNode = parent.OwnerDocument.CreateElement(StringTable.GetString210());
            zoomNode.InnerText = zoom.ToString(CultureInfo.InvariantCulture);
            element.AppendChild(zoomNode);
            frame.A(element, StringTable.GetString0());
            label.WriteXml(element, StringTable.GetString0());
            // Assigned the same string that ReadXml matches to route a child into tint.A, before
            // the tint writes itself.
            tint.cMv = StringTable.GetString204();
            tint.A(element, StringTable.GetString0());
            legend.A(element, StringTable.GetString0());
            // The element joins parent only after all its children and attributes are in place.
            parent.AppendChild(element);
        }
    }
}
