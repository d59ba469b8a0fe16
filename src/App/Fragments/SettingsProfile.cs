/*
 * Holds one layout profile of twelve numeric values and five enum kinds, each beside a flag that
 * marks it as shared. To merge a selection, the two-argument CopyFrom is called with first=true
 * and then once for each further profile. Each call clears every flag whose value differs from the
 * values this object holds. The one-argument CopyFrom then writes onto a target only the values
 * its source still flags. LoadFromXml picks one of two element layouts from the version attribute,
 * fills fields by element name and raises NeedsUpgrade on a version mismatch, while SaveToXml
 * writes the current layout.
 */
namespace App.Fragments
{
    /// <summary>
    /// One layout profile whose values each carry a flag telling whether they are shared across a
    /// selection; the flags are kept out of XML serialization and out of SaveToXml.
    /// </summary>
    public class SettingsProfile : global::H.ParameterBase
    {
        #region

        /// <summary>
        /// No method in this class checks the range of a numeric value. Each Set method stores its
        /// argument as given, so negative numbers, infinities and NaN are kept, compared by the
        /// merge and written out by SaveToXml just like ordinary values.
        /// </summary>
        private double leftMargin;

        private double rightMargin;

        private double topMargin;

        private double bottomMargin;

        /// <summary>
        /// Nothing ties maxWidth to minWidth or maxHeight. SetMinWidth(300) while maxWidth is 200
        /// is stored as it stands, and the merge compares each of the three on its own.
        /// </summary>
        private double maxWidth;

        private double offset;

        private double minWidth;

        private double maxHeight;

        private double padding;

        private double spacing;

        private double gap;

        private double indent;

        /// <summary>
        /// The kind fields use five enum types, and two of them are named differently from their
        /// field: verticalAlign holds a ProfileKind and fillKind an ArcKind. Each type has its own
        /// TokenParser method in LoadFromXml, so changing a field's type means changing its parser
        /// as well.
        /// </summary>
        private global::Gui.BendConstants.HorizontalAlign horizontalAlign;

        private global::Gui.BendConstants.ProfileKind verticalAlign;

        private global::Gui.BendConstants.BorderKind borderKind;

        private global::Gui.BendConstants.LineKind lineKind;

        private global::Gui.BendConstants.ArcKind fillKind;

        #endregion

        /// <summary>
        /// LoadFromXml never resets fields before reading, so on a fresh profile these defaults
        /// survive for any element a file omits. For example, a current-layout file without a
        /// bottom-margin element loads with bottomMargin still 100, and one without a gap element
        /// keeps gap at 20.
        /// </summary>
        public SettingsProfile()
        {
            this.leftMargin = 50;
            this.rightMargin = 50;
            this.topMargin = 80;
            this.bottomMargin = 100;
            this.maxWidth = 200;
            this.offset = 0;
            this.minWidth = 80;
            this.maxHeight = 250;
            this.padding = 0;
            this.spacing = 100;
            this.gap = 20;
            this.indent = 20;
            // With every merged flag true, a freshly built profile passed as the source to the
            // one-argument CopyFrom overwrites all sixteen merged values of the target with these
            // defaults. Offset is not among those sixteen, whatever its flag says.
            this.leftMarginSet = true;
            this.rightMarginSet = true;
            this.topMarginSet = true;
            this.bottomMarginSet = true;
            this.maxWidthSet = true;
            this.minWidthSet = true;
            this.maxHeightSet = true;
            this.paddingSet = true;
            this.spacingSet = true;
            this.gapSet = true;
            this.indentSet = true;
            // Offset starts unshared because only legacy files supply a value for it; every other
            // value starts marked as shared.
            this.offsetSet = false;
            // default(...) is the numeric zero of each enum type, so the starting kinds are fixed
            // by those enum declarations rather than by this class.
            this.horizontalAlign = default(global::Gui.BendConstants.HorizontalAlign);
            this.horizontalAlignSet = true;
            this.verticalAlign = default(global::Gui.BendConstants.ProfileKind);
            this.verticalAlignSet = true;
            this.borderKind = default(global::Gui.BendConstants.BorderKind);
            this.borderKindSet = true;
            this.lineKind = default(global::Gui.BendConstants.LineKind);
            this.lineKindSet = true;
            this.fillKind = default(global::Gui.BendConstants.ArcKind);
            this.fillKindSet = true;
            // Saved as the version attribute and compared with the file's version on load.
            this.version = 1;
        }

        #region
        /// <summary>
        /// The setter leaves leftMarginSet as it is, and the same holds for every value below.
        /// Changing a value after a merge does not update its shared flag, which keeps whatever the
        /// last two-argument CopyFrom call computed.
        /// </summary>
        public double GetLeftMargin()
        {
            return this.leftMargin;
        }

        public void SetLeftMargin(double value)
        {
            this.leftMargin = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool leftMarginSet;

        /// <summary>
        /// The one-argument CopyFrom reads this on the source profile, and the two-argument
        /// CopyFrom writes it on the merging profile. True means the left margin matched the
        /// reference in every comparison since the last first=true call, or that no merge has run
        /// since construction.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        public bool LeftMarginSet
        {
            get
            {
                return this.leftMarginSet;
            }
            set
            {
                this.leftMarginSet = value;
            }
        }

        /// <summary>
        /// The right margin mirrors the left margin in every respect: default 50, flag true from
        /// the constructor, and its own branch in both merges, in the loader and in the writer.
        /// </summary>
        public double GetRightMargin()
        {
            return this.rightMargin;
        }

        public void SetRightMargin(double value)
        {
            this.rightMargin = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool rightMarginSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool RightMarginSet
        {
            get
            {
                return this.rightMarginSet;
            }
            set
            {
                this.rightMarginSet = value;
            }
        }

        public double GetTopMargin()
        {
            return this.topMargin;
        }

        public void SetTopMargin(double value)
        {
            this.topMargin = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool topMarginSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool TopMarginSet
        {
            get
            {
                return this.topMarginSet;
            }
            set
            {
                this.topMarginSet = value;
            }
        }

        public double GetBottomMargin()
        {
            return this.bottomMargin;
        }

        public void SetBottomMargin(double value)
        {
            this.bottomMargin = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool bottomMarginSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool BottomMarginSet
        {
            get
            {
                return this.bottomMarginSet;
            }
            set
            {
                this.bottomMarginSet = value;
            }
        }

        public double GetMaxWidth()
        {
            return this.maxWidth;
        }

        public void SetMaxWidth(double value)
        {
            this.maxWidth = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool maxWidthSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool MaxWidthSet
        {
            get
            {
                return this.maxWidthSet;
            }
            set
            {
                this.maxWidthSet = value;
            }
        }

        public double GetMinWidth()
        {
            return this.minWidth;
        }

        public void SetMinWidth(double value)
        {
            this.minWidth = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool minWidthSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool MinWidthSet
        {
            get
            {
                return this.minWidthSet;
            }
            set
            {
                this.minWidthSet = value;
            }
        }

        public double GetMaxHeight()
        {
            return this.maxHeight;
        }

        public void SetMaxHeight(double value)
        {
            this.maxHeight = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool maxHeightSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool MaxHeightSet
        {
            get
            {
                return this.maxHeightSet;
            }
            set
            {
                this.maxHeightSet = value;
            }
        }

        /// <summary>
        /// Padding starts at 0, the same as offset. Unlike offset, it takes part in both merges and
        /// in saving.
        /// </summary>
        public double GetPadding()
        {
            return this.padding;
        }

        public void SetPadding(double value)
        {
            this.padding = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool paddingSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool PaddingSet
        {
            get
            {
                return this.paddingSet;
            }
            set
            {
                this.paddingSet = value;
            }
        }

        public double GetSpacing()
        {
            return this.spacing;
        }

        public void SetSpacing(double value)
        {
            this.spacing = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool spacingSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool SpacingSet
        {
            get
            {
                return this.spacingSet;
            }
            set
            {
                this.spacingSet = value;
            }
        }

        public double GetGap()
        {
            return this.gap;
        }

        public void SetGap(double value)
        {
            this.gap = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool gapSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool GapSet
        {
            get
            {
                return this.gapSet;
            }
            set
            {
                this.gapSet = value;
            }
        }

        public double GetIndent()
        {
            return this.indent;
        }

        public void SetIndent(double value)
        {
            this.indent = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool indentSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool IndentSet
        {
            get
            {
                return this.indentSet;
            }
            set
            {
                this.indentSet = value;
            }
        }

        /// <summary>
        /// The five kind values follow the same accessor pattern as the numbers. The setter accepts
        /// any value of the enum type, including a number with no named member, and SaveToXml
        /// writes such a value through ToString, which gives its number rather than a name.
        /// </summary>
        public global::Gui.BendConstants.HorizontalAlign GetHorizontalAlign()
        {
            return this.horizontalAlign;
        }

        public void SetHorizontalAlign(global::Gui.BendConstants.HorizontalAlign value)
        {
            this.horizontalAlign = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool horizontalAlignSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool HorizontalAlignSet
        {
            get
            {
                return this.horizontalAlignSet;
            }
            set
            {
                this.horizontalAlignSet = value;
            }
        }

        /// <summary>
        /// Typed ProfileKind despite the field name; both its merge comparison and its parser,
        /// ParseKindC, follow that type.
        /// </summary>
        public global::Gui.BendConstants.ProfileKind GetVerticalAlign()
        {
            return this.verticalAlign;
        }

        public void SetVerticalAlign(global::Gui.BendConstants.ProfileKind value)
        {
            this.verticalAlign = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool verticalAlignSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool VerticalAlignSet
        {
            get
            {
                return this.verticalAlignSet;
            }
            set
            {
                this.verticalAlignSet = value;
            }
        }

        public global::Gui.BendConstants.BorderKind GetBorderKind()
        {
            return this.borderKind;
        }

        public void SetBorderKind(global::Gui.BendConstants.BorderKind value)
        {
            this.borderKind = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool borderKindSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool BorderKindSet
        {
            get
            {
                return this.borderKindSet;
            }
            set
            {
                this.borderKindSet = value;
            }
        }

        public global::Gui.BendConstants.LineKind GetLineKind()
        {
            return this.lineKind;
        }

        public void SetLineKind(global::Gui.BendConstants.LineKind value)
        {
            this.lineKind = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool lineKindSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool LineKindSet
        {
            get
            {
                return this.lineKindSet;
            }
            set
            {
                this.lineKindSet = value;
            }
        }

        /// <summary>
        /// Typed ArcKind. It is read with ParseKindG and written with ToString, like the other
        /// kinds.
        /// </summary>
        public global::Gui.BendConstants.ArcKind GetFillKind()
        {
            return this.fillKind;
        }

        public void SetFillKind(global::Gui.BendConstants.ArcKind value)
        {
            this.fillKind = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool fillKindSet;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool FillKindSet
        {
            get
            {
                return this.fillKindSet;
            }
            set
            {
                this.fillKindSet = value;
            }
        }

        /// <summary>
        /// Kept only in memory; neither saved nor loaded, nor touched by either CopyFrom.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        private double zoom;

        /// <summary>
        /// The constructor does not set zoom, so it starts at 0.0 on every new profile and only
        /// this setter changes it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        public double Zoom
        {
            get
            {
                return this.zoom;
            }
            set
            {
                this.zoom = value;
            }
        }

        /// <summary>
        /// Starts false because the constructor leaves it alone. Example: with version 1, a file
        /// whose attribute reads "2" raises it during LoadFromXml, while one reading "1" leaves it
        /// unchanged. A profile loaded twice therefore keeps the flag from any earlier mismatching
        /// load.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        private bool needsUpgrade;

        [global::System.Xml.Serialization.XmlIgnore]
        public bool NeedsUpgrade
        {
            get
            {
                return this.needsUpgrade;
            }
            set
            {
                this.needsUpgrade = value;
            }
        }

        /// <summary>
        /// Unlike the other values, offset is exposed as a property and is skipped by both CopyFrom
        /// overloads and by SaveToXml.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        public double Offset
        {
            get
            {
                return this.offset;
            }
            set
            {
                this.offset = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        private bool offsetSet;

        /// <summary>
        /// Tells whether Offset came from a file: it is false on a new profile and true after a
        /// legacy load that contained the shared element. Setting Offset through its property does
        /// not change this flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        public bool OffsetSet
        {
            get
            {
                return this.offsetSet;
            }
            set
            {
                this.offsetSet = value;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Applies another profile onto this one, taking only the values the other marks as shared,
        /// so values that differed across a selection keep this profile's own value. Offset and the
        /// flags themselves are never copied.
        /// </summary>
        internal void CopyFrom(SettingsProfile other)
        {
            // Each of the sixteen values is gated by its own flag on other, independently of the
            // rest. Example: target gap 20 and source gap 35 give 35 when GapSet is true, and the
            // target keeps 20 when it is false. A null other throws at this first read. Passing
            // this profile as other changes nothing.
            if (other.LeftMarginSet)
            {
                this.leftMargin = other.GetLeftMargin();
            }
            if (other.RightMarginSet)
            {
                this.rightMargin = other.GetRightMargin();
            }
            if (other.TopMarginSet)
            {
                this.topMargin = other.GetTopMargin();
            }
            if (other.BottomMarginSet)
            {
                this.bottomMargin = other.GetBottomMargin();
            }
            if (other.MaxWidthSet)
            {
                this.maxWidth = other.GetMaxWidth();
            }
            if (other.MinWidthSet)
            {
                this.minWidth = other.GetMinWidth();
            }
            if (other.MaxHeightSet)
            {
                this.maxHeight = other.GetMaxHeight();
            }
            if (other.PaddingSet)
            {
                this.padding = other.GetPadding();
            }
            if (other.SpacingSet)
            {
                this.spacing = other.GetSpacing();
            }
            if (other.GapSet)
            {
                this.gap = other.GetGap();
            }
            if (other.IndentSet)
            {
                this.indent = other.GetIndent();
            }
            // Kinds are copied under the same rule, and nothing checks that a copied value is a
            // named member of its enum.
            if (other.HorizontalAlignSet)
            {
                this.horizontalAlign = other.GetHorizontalAlign();
            }
            if (other.VerticalAlignSet)
            {
                this.verticalAlign = other.GetVerticalAlign();
            }
            if (other.BorderKindSet)
            {
                this.borderKind = other.GetBorderKind();
            }
            if (other.LineKindSet)
            {
                this.lineKind = other.GetLineKind();
            }
            if (other.FillKindSet)
            {
                this.fillKind = other.GetFillKind();
            }
        }

        /// <summary>
        /// Builds the shared-value flags across a selection: call first with first=true for one
        /// profile, then with first=false for each further one. Only flags change here; no values
        /// are copied.
        /// </summary>
        internal void CopyFrom(SettingsProfile other, bool first)
        {
            // The first profile marks every value as shared, and those values become the reference
            // for the following calls. Offset is not part of this merge, so offsetSet is left
            // alone.
            if (first)
            {
                // This branch never reads other, so a null other is accepted here. The values
                // compared in later calls are the ones this profile holds at that time. Calling
                // with first=true again restarts the merge by setting these sixteen flags back to
                // true.
                this.leftMarginSet = true;
                this.rightMarginSet = true;
                this.topMarginSet = true;
                this.bottomMarginSet = true;
                this.maxWidthSet = true;
                this.minWidthSet = true;
                this.maxHeightSet = true;
                this.paddingSet = true;
                this.spacingSet = true;
                this.gapSet = true;
                this.indentSet = true;
                this.horizontalAlignSet = true;
                this.verticalAlignSet = true;
                this.borderKindSet = true;
                this.lineKindSet = true;
                this.fillKindSet = true;
            }
            else
            {
                // The comparison is exact on doubles, so 0.1+0.2 against 0.3 counts as different,
                // and a NaN on either side always clears the flag.
                if (this.leftMargin != other.GetLeftMargin())
                {
                    // This branch only ever clears flags, so once a value has differed from the
                    // reference, later matching profiles do not set it back. Example: with a
                    // reference gap of 20, further profiles with gap 20, 25, 20 leave gapSet true,
                    // false, false. A null other throws at the first comparison.
                    this.leftMarginSet = false;
                }
                if (this.rightMargin != other.GetRightMargin())
                {
                    this.rightMarginSet = false;
                }
                if (this.topMargin != other.GetTopMargin())
                {
                    this.topMarginSet = false;
                }
                if (this.bottomMargin != other.GetBottomMargin())
                {
                    this.bottomMarginSet = false;
                }
                // maxWidth is compared here even for profiles loaded from legacy files, where the
                // shared element went into offset instead. On fresh profiles those keep the
                // constructor's 200, and that is the value this comparison sees.
                if (this.maxWidth != other.GetMaxWidth())
                {
                    this.maxWidthSet = false;
                }
                if (this.minWidth != other.GetMinWidth())
                {
                    this.minWidthSet = false;
                }
                if (this.maxHeight != other.GetMaxHeight())
                {
                    this.maxHeightSet = false;
                }
                if (this.padding != other.GetPadding())
                {
                    this.paddingSet = false;
                }
                if (this.spacing != other.GetSpacing())
                {
                    this.spacingSet = false;
                }
                if (this.gap != other.GetGap())
                {
                    this.gapSet = false;
                }
                if (this.indent != other.GetIndent())
                {
                    this.indentSet = false;
                }
                // Enums compare by their numeric value, so two member names that share one number
                // count as equal here.
                if (this.horizontalAlign != other.GetHorizontalAlign())
                {
                    this.horizontalAlignSet = false;
                }
                if (this.verticalAlign != other.GetVerticalAlign())
                {
                    this.verticalAlignSet = false;
                }
                if (this.borderKind != other.GetBorderKind())
                {
                    this.borderKindSet = false;
                }
                if (this.lineKind != other.GetLineKind())
                {
                    this.lineKindSet = false;
                }
                if (this.fillKind != other.GetFillKind())
                {
                    this.fillKindSet = false;
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Assigned only in the constructor, as 1, and nothing in this class changes it. Every save
        /// therefore writes its text, and every load compares the file's version against that same
        /// text.
        /// </summary>
        private int version;

        /// <summary>
        /// Loading runs in three stages: read the version attribute, choose a layout or stop, then
        /// assign fields from matching child elements. Nothing is reset first, and the shared flags
        /// other than offsetSet are untouched. Loading into a profile that already holds values
        /// therefore mixes its old values with the file's wherever the file leaves an element out.
        /// </summary>
        public void LoadFromXml(global::System.Xml.XmlNode node)
        {
            // This table default stands whenever the attribute cannot be read. It then feeds both
            // the mismatch check and the layout choice below.
            string fileVersion = global::App.Text.Railings.StringTable.GetString0();
            // A node without the version attribute makes GetNamedItem return null and the Value
            // read throw; the empty catch turns that into the default version instead of failing
            // the load.
            try
            {
                fileVersion = node.Attributes.GetNamedItem(global::App.Text.Railings.StringTable.GetString201()).Value;
            }
            catch
            {
            }
            // A missing version attribute leaves fileVersion at its default, so the mismatch check
            // below still flags the profile for upgrade.
            if (fileVersion != this.version.ToString())
            {
                // Only raised here, never cleared in this class, so a caller that upgrades the
                // profile has to reset it itself.
                this.needsUpgrade = true;
            }
            // The version text leads to one of exactly three outcomes: legacy layout, current
            // layout or an early return. The flag is read for a single element further down, and
            // every other element is handled the same way in both layouts.
            bool legacy;
            // An empty version and the older marker are both read in the legacy layout, where one
            // element name means something different from the current layout.
            if (fileVersion == "" || fileVersion == global::App.Text.Railings.StringTable.GetString202())
            {
                legacy = true;
            }
            else if (fileVersion == global::App.Text.Railings.StringTable.GetString573())
            {
                legacy = false;
            }
            else
            {
                // An unrecognised version leaves every field as it was before the call, including
                // defaults from the constructor, and reads no child elements at all.
                return;
            }
            // Children are matched by name, so their order does not matter; unknown names are
            // skipped and absent ones keep their current values. A repeated name ends with the
            // last occurrence.
            foreach (global::System.Xml.XmlNode child in node.ChildNodes)
            {
                // Names are compared with plain string equality on the full node name, prefix
                // included, so the case must match exactly. Text, comment and whitespace nodes
                // also appear in ChildNodes, but their names start with # and fall through every
                // branch.
                string name = child.Name;
                if (name == global::App.Text.Railings.StringTable.GetString574())
                {
                    // Every numeric element goes through TokenParser.ParseDouble, which must read
                    // the invariant-culture text that SaveToXml writes.
                    this.leftMargin = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString576())
                {
                    this.rightMargin = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString577())
                {
                    this.topMargin = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString578())
                {
                    this.bottomMargin = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString588())
                {
                    // The same element name carries offset in legacy files and maxWidth in current
                    // ones. SaveToXml writes maxWidth under this name, so a saved file loaded back
                    // with a legacy version would put that value into offset.
                    if (legacy)
                    {
                        this.offset = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                        // Offset is the only value whose flag loading changes; the other flags
                        // keep whatever they held before the call.
                        this.offsetSet = true;
                    }
                    else
                    {
                        // In the current layout this element holds maxWidth, the same meaning
                        // SaveToXml gives it.
                        this.maxWidth = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                    }
                }
                else if (name == global::App.Text.Railings.StringTable.GetString579())
                {
                    this.minWidth = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString580())
                {
                    this.maxHeight = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString589())
                {
                    this.padding = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString575())
                {
                    this.spacing = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString581())
                {
                    this.gap = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString582())
                {
                    this.indent = global::App.Naming.TokenParser.ParseDouble(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString585())
                {
                    // The kind parsers have to accept the enum names that SaveToXml writes with
                    // ToString.
                    this.horizontalAlign = global::App.Naming.TokenParser.ParseKindB(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString586())
                {
                    this.verticalAlign = global::App.Naming.TokenParser.ParseKindC(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString584())
                {
                    this.borderKind = global::App.Naming.TokenParser.ParseKindE(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString587())
                {
                    this.lineKind = global::App.Naming.TokenParser.ParseKindF(child.InnerText);
                }
                else if (name == global::App.Text.Railings.StringTable.GetString583())
                {
                    this.fillKind = global::App.Naming.TokenParser.ParseKindG(child.InnerText);
                }
            }
        }

        /// <summary>
        /// Writes one element named from the string table plus suffix, so several profiles can sit
        /// side by side under the same parent. Offset, zoom and the flags are not saved.
        /// </summary>
        public void SaveToXml(global::System.Xml.XmlNode parent, string suffix = "")
        {
            // Every node is created from parent.OwnerDocument, so parent must be a node inside a
            // document. An XmlDocument passed as parent has a null OwnerDocument, and the first
            // CreateElement then throws.
            global::System.Xml.XmlNode element;
            // With the default empty suffix the element name is the table entry alone, while
            // suffixes such as "A" and "B" give two sibling elements with distinct names.
            // LoadFromXml never checks the element name, so the caller chooses which node to hand
            // back.
            element = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString590() + suffix);
            // This is the same table entry LoadFromXml looks up, which keeps the attribute name
            // matched on both sides.
            global::System.Xml.XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(global::App.Text.Railings.StringTable.GetString201());
            // The version written here is what LoadFromXml compares against; changing it in the
            // constructor changes which files are seen as needing an upgrade.
            versionAttribute.InnerText = this.version.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.Attributes.Append(versionAttribute);
            // Each value becomes its own child element in three steps: create it under its table
            // name, set its text, append it. Adding a new value means adding a block here and a
            // matching branch in LoadFromXml, or the value keeps its default on reload.
            global::System.Xml.XmlNode leftMarginNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString574());
            // Invariant culture keeps the decimal separator fixed, so a file written under one
            // regional setting reads back the same under another.
            leftMarginNode.InnerText = this.leftMargin.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(leftMarginNode);
            global::System.Xml.XmlNode rightMarginNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString576());
            rightMarginNode.InnerText = this.rightMargin.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(rightMarginNode);
            global::System.Xml.XmlNode topMarginNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString577());
            topMarginNode.InnerText = this.topMargin.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(topMarginNode);
            global::System.Xml.XmlNode bottomMarginNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString578());
            bottomMarginNode.InnerText = this.bottomMargin.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(bottomMarginNode);
            // No element is written for offset. An offset taken from a legacy file is lost after a
            // save and reload, and a fresh profile loaded from the saved file reads OffsetSet as
            // false.
            global::System.Xml.XmlNode maxWidthNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString588());
            maxWidthNode.InnerText = this.maxWidth.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(maxWidthNode);
            global::System.Xml.XmlNode minWidthNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString579());
            minWidthNode.InnerText = this.minWidth.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(minWidthNode);
            global::System.Xml.XmlNode maxHeightNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString580());
            maxHeightNode.InnerText = this.maxHeight.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(maxHeightNode);
            global::System.Xml.XmlNode paddingNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString589());
            paddingNode.InnerText = this.padding.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(paddingNode);
            global::System.Xml.XmlNode spacingNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString575());
            spacingNode.InnerText = this.spacing.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(spacingNode);
            global::System.Xml.XmlNode gapNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString581());
            gapNode.InnerText = this.gap.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(gapNode);
            global::System.Xml.XmlNode indentNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString582());
            indentNode.InnerText = this.indent.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(indentNode);
            global::System.Xml.XmlNode horizontalAlignNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString585());
            // Enums are stored by name, so renaming an enum member breaks reading files saved
            // before the rename.
            horizontalAlignNode.InnerText = this.horizontalAlign.ToString();
            element.AppendChild(horizontalAlignNode);
            global::System.Xml.XmlNode verticalAlignNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString586());
            verticalAlignNode.InnerText = this.verticalAlign.ToString();
            element.AppendChild(verticalAlignNode);
            global::System.Xml.XmlNode borderKindNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString584());
            borderKindNode.InnerText = this.borderKind.ToString();
            element.AppendChild(borderKindNode);
            global::System.Xml.XmlNode lineKindNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString587());
            lineKindNode.InnerText = this.lineKind.ToString();
            element.AppendChild(lineKindNode);
            global::System.Xml.XmlNode fillKindNode = parent.OwnerDocument.CreateElement(global::App.Text.Railings.StringTable.GetString583());
            fillKindNode.InnerText = this.fillKind.ToString();
            element.AppendChild(fillKindNode);
            // The element is attached only after all children are built, so the parent never holds
            // a partly filled profile if a ToString call throws midway.
            parent.AppendChild(element);
        }

        #endregion
    }
}
