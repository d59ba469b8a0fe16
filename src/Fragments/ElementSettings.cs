/*
 * Holds one element's display and layout settings as plain fields behind property pairs, and can
 * copy them, compare them, and recompute some of them from others. It also reads them from an XML
 * element and writes them back out. The constructor fills every value through SetDefaults, so a
 * new instance never depends on what was read earlier. AppendElement writes a version attribute
 * and one child node per setting. AppendNodeContent reads such an element back only when the
 * version is accepted, then calls UpdateLayout. That call rebuilds Margin, Spacing, Radius, Offset
 * and Caption from Height, Subtitle and Padding. Element and attribute names come from
 * resource-string lookups that the reader and writer must agree on.
 */
using System;

namespace Fragments
{
    using System;
    using System.Linq;
    using System.Reflection;
    using App.Model.Processing;

    [Obfuscation(Exclude = false)]
    public class ElementSettings : IXmlWriter
    {
        /// <summary>
        /// Backing fields for the text settings. Subtitle does more than display: UpdateLayout and
        /// UpdateLabel compare it with resource strings to choose how Margin, Spacing, Radius and
        /// Offset are derived.
        /// </summary>
        private string title;
        private string subtitle;
        private string footer;
        /// <summary>
        /// Numeric backing fields. Each one is read and written under its own XML child name by
        /// AppendNodeContent and AppendElement, so adding a field here also needs a branch in the
        /// reader, a node in the writer, a line in Clone and a check in IsEqualTo to stay
        /// round-trippable.
        /// </summary>
        private double width;
        private double height;

        public string Title { get { return title; } set { title = value; } }

        public string Subtitle { get { return subtitle; } set { subtitle = value; } }

        public string Footer { get { return footer; } set { footer = value; } }

        public double Width { get { return width; } set { width = value; } }

        public double Height { get { return height; } set { height = value; } }

        private double depth;
        private double spacing;

        public double Depth { get { return depth; } set { depth = value; } }

        public double Spacing { get { return spacing; } set { spacing = value; } }

        /// <summary>
        /// Margin and Spacing hold whatever a caller sets, but UpdateLayout overwrites both from
        /// Height. After a load they reflect Height, not the stored XML text.
        /// </summary>
        private double margin;
        private double padding;

        public double Margin { get { return margin; } set { margin = value; } }

        public double Padding { get { return padding; } set { padding = value; } }

        /// <summary>
        /// Caption is a derived string after UpdateLayout or UpdateLabel runs. It is rebuilt from
        /// Subtitle, Padding, Radius and Offset, so a value assigned directly lasts only until the
        /// next call to either method.
        /// </summary>
        private string caption;
        private double radius;

        public string Caption { get { return caption; } set { caption = value; } }

        public double Radius { get { return radius; } set { radius = value; } }

        private double offset;
        /// <summary>
        /// Rows, Columns, Level, Order, Index and Sequence are the integer settings. The reader
        /// parses them with int.Parse rather than double.Parse, so their XML text must be an
        /// integral number.
        /// </summary>
        private int rows;

        public double Offset { get { return offset; } set { offset = value; } }

        public int Rows { get { return rows; } set { rows = value; } }

        private int columns;
        private string prefix;
        private double angle;

        public int Columns { get { return columns; } set { columns = value; } }

        public string Prefix { get { return prefix; } set { prefix = value; } }

        public double Angle { get { return angle; } set { angle = value; } }

        private double thickness;
        private double scale;

        public double Thickness { get { return thickness; } set { thickness = value; } }

        public double Scale { get { return scale; } set { scale = value; } }

        private double fontSize;
        private double opacity;

        public double FontSize { get { return fontSize; } set { fontSize = value; } }

        public double Opacity { get { return opacity; } set { opacity = value; } }

        private double tilt;
        private double shift;

        public double Tilt { get { return tilt; } set { tilt = value; } }

        public double Shift { get { return shift; } set { shift = value; } }

        private double gap;
        private int level;

        public double Gap { get { return gap; } set { gap = value; } }

        public int Level { get { return level; } set { level = value; } }

        private string suffix;
        private double leftInset;
        private double rightInset;

        public string Suffix { get { return suffix; } set { suffix = value; } }

        public double LeftInset { get { return leftInset; } set { leftInset = value; } }

        public double RightInset { get { return rightInset; } set { rightInset = value; } }

        private double topInset;
        private int order;

        public double TopInset { get { return topInset; } set { topInset = value; } }

        public int Order { get { return order; } set { order = value; } }

        private int index;
        private double maxLength;

        public int Index { get { return index; } set { index = value; } }

        public double MaxLength { get { return maxLength; } set { maxLength = value; } }

        private string heading;
        private string note;

        public string Heading { get { return heading; } set { heading = value; } }

        public string Note { get { return note; } set { note = value; } }

        private double minValue;
        private double maxValue;

        public double MinValue { get { return minValue; } set { minValue = value; } }

        public double MaxValue { get { return maxValue; } set { maxValue = value; } }

        private int sequence;
        private double bias;

        public int Sequence { get { return sequence; } set { sequence = value; } }

        public double Bias { get { return bias; } set { bias = value; } }

        private double weight;
        private double skew;

        public double Weight { get { return weight; } set { weight = value; } }

        public double Skew { get { return skew; } set { skew = value; } }

        private double drift;

        public double Drift { get { return drift; } set { drift = value; } }

        /// <summary>
        /// Compared as text against the version attribute in AppendNodeContent, and written as that
        /// attribute by AppendElement. It has no property and is never part of Clone or IsEqualTo.
        /// </summary>
        private int formatVersion;
        /// <summary>
        /// Only AppendNodeContent sets this (to true, on a version mismatch). Nothing in the class
        /// clears it, and Clone and IsEqualTo ignore it, so a clone starts with the default false.
        /// </summary>
        private bool isDirty;

        public bool IsDirty { get { return isDirty; } set { isDirty = value; } }

        /// <summary>
        /// Every instance starts from the same defaults. Clone relies on this too: it builds a
        /// fresh instance and then overwrites each copied property.
        /// </summary>
        public ElementSettings()
        {
            SetDefaults();
        }

        /// <summary>
        /// Copies each settable value property except IsDirty onto a new instance. Strings are
        /// copied as references, and since .NET strings are immutable the copy never sees later
        /// changes to the source. The copy goes through the constructor first, so SetDefaults runs
        /// and its resource lookups are then replaced by the assignments below.
        /// </summary>
        public ElementSettings Clone()
        {
            // The assignment order does not matter here: the setters are plain stores with no side
            // effects on other fields.
            ElementSettings w = new ElementSettings();
            w.Title = Title;
            w.Subtitle = Subtitle;
            w.Footer = Footer;
            w.Width = Width;
            w.Height = Height;
            w.Depth = Depth;
            w.Spacing = Spacing;
            w.Margin = Margin;
            w.Padding = Padding;
            w.Radius = Radius;
            w.Offset = Offset;
            w.Caption = Caption;
            w.Rows = Rows;
            w.Columns = Columns;
            w.Prefix = Prefix;
            w.Angle = Angle;
            w.Thickness = Thickness;
            w.Scale = Scale;
            w.FontSize = FontSize;
            w.Opacity = Opacity;
            w.Tilt = Tilt;
            w.Shift = Shift;
            w.Gap = Gap;
            w.Level = Level;
            w.Suffix = Suffix;
            w.LeftInset = LeftInset;
            w.RightInset = RightInset;
            w.TopInset = TopInset;
            w.Order = Order;
            w.Index = Index;
            w.MaxLength = MaxLength;
            w.Heading = Heading;
            w.MinValue = MinValue;
            w.Note = Note;
            w.Sequence = Sequence;
            w.MaxValue = MaxValue;
            w.Bias = Bias;
            w.Weight = Weight;
            w.Skew = Skew;
            w.Drift = Drift;
            // The clone's isDirty keeps its field default of false whatever the source holds, and
            // formatVersion keeps its own initial value.
            return w;
        }

        /// <summary>
        /// Assigns the starting value of every setting. It writes fields directly, not properties,
        /// but the setters are plain stores anyway. Subtitle and Footer start from the same
        /// resource string, and so do Title and Heading, and Prefix and Suffix.
        /// </summary>
        private void SetDefaults()
        {
            // The text defaults come from resource lookups, so they can differ with the loaded
            // resources rather than being fixed literals.
            title = Localization2.ResourceStrings.CachedText2599();
            subtitle = Localization2.ResourceStrings.LookupString3613();
            footer = Localization2.ResourceStrings.LookupString3613();
            // Numeric defaults in the class's own units. Height (200) here feeds UpdateLayout,
            // which turns it into Margin and Spacing of 200 or 210 depending on Subtitle.
            width = 150;
            height = 200;
            depth = 250;
            spacing = 200;
            margin = 200;
            padding = 15;
            caption = Localization2.ResourceStrings.LookupString4311();
            radius = 200;
            offset = 150;
            // One row and two columns by default. These integers are only stored and serialized
            // here, never used in any calculation in this class.
            rows = 1;
            columns = 2;
            prefix = Localization2.ResourceStrings.LookupString3464();
            angle = 60;
            thickness = 60;
            scale = 13.5;
            fontSize = 12;
            opacity = 10;
            tilt = 60;
            shift = 0;
            gap = 10;
            level = 1;
            suffix = Localization2.ResourceStrings.LookupString3464();
            leftInset = 30;
            rightInset = 30;
            topInset = 30;
            order = 0;
            index = 0;
            // MaxLength 500 and the MinValue/MaxValue pair 0 to 50 are only stored. This class
            // does not enforce that MinValue stays below MaxValue or that other values respect
            // MaxLength.
            maxLength = 500;
            heading = Localization2.ResourceStrings.CachedText2599();
            note = Localization2.ResourceStrings.LookupString3886();
            minValue = 0;
            maxValue = 50;
            sequence = 0;
            bias = 0;
            weight = 0;
            skew = 0;
            // isDirty is not set here, so it keeps its field default of false until
            // AppendNodeContent sees a version mismatch.
            drift = 0;
        }

        /// <summary>
        /// Compares the same set of properties that Clone copies, one by one, and stops at the
        /// first difference. IsDirty and formatVersion are not compared, so a freshly cloned copy
        /// compares equal to its source whatever their dirty flags are.
        /// </summary>
        public bool IsEqualTo(ElementSettings w)
        {
            // A null argument is unequal rather than an exception. The receiver itself is never
            // null when this runs, since it is an instance method.
            if (w == null)
            {
                return false;
            }
            // String comparisons use C# string operator !=, which is ordinal value equality. Two
            // null strings count as equal; null and an empty string do not.
            if (w.Title != Title)
            {
                return false;
            }
            if (w.Subtitle != Subtitle)
            {
                return false;
            }
            if (w.Footer != Footer)
            {
                return false;
            }
            // Doubles are compared exactly with no tolerance, so 0.1 + 0.2 and 0.3 count as
            // different. A NaN in either instance makes this return false, even when comparing an
            // object with itself, because NaN != NaN is true.
            if (w.Width != Width)
            {
                return false;
            }
            if (w.Height != Height)
            {
                return false;
            }
            if (w.Depth != Depth)
            {
                return false;
            }
            if (w.Spacing != Spacing)
            {
                return false;
            }
            if (w.Margin != Margin)
            {
                return false;
            }
            if (w.Padding != Padding)
            {
                return false;
            }
            if (w.Radius != Radius)
            {
                return false;
            }
            if (w.Offset != Offset)
            {
                return false;
            }
            if (w.Caption != Caption)
            {
                return false;
            }
            // Integer fields compare exactly. Rows, Columns, Level, Order, Index and Sequence are
            // checked among the doubles in the same order Clone copies them.
            if (w.Rows != Rows)
            {
                return false;
            }
            if (w.Columns != Columns)
            {
                return false;
            }
            if (w.Prefix != Prefix)
            {
                return false;
            }
            if (w.Angle != Angle)
            {
                return false;
            }
            if (w.Thickness != Thickness)
            {
                return false;
            }
            if (w.Scale != Scale)
            {
                return false;
            }
            if (w.FontSize != FontSize)
            {
                return false;
            }
            if (w.Opacity != Opacity)
            {
                return false;
            }
            if (w.Tilt != Tilt)
            {
                return false;
            }
            if (w.Shift != Shift)
            {
                return false;
            }
            if (w.Gap != Gap)
            {
                return false;
            }
            if (w.Level != Level)
            {
                return false;
            }
            if (w.Suffix != Suffix)
            {
                return false;
            }
            if (w.LeftInset != LeftInset)
            {
                return false;
            }
            if (w.RightInset != RightInset)
            {
                return false;
            }
            if (w.TopInset != TopInset)
            {
                return false;
            }
            if (w.Order != Order)
            {
                return false;
            }
            if (w.Index != Index)
            {
                return false;
            }
            if (w.MaxLength != MaxLength)
            {
                return false;
            }
            if (w.Heading != Heading)
            {
                return false;
            }
            if (w.MinValue != MinValue)
            {
                return false;
            }
            if (w.Note != Note)
            {
                return false;
            }
            if (w.Sequence != Sequence)
            {
                return false;
            }
            if (w.MaxValue != MaxValue)
            {
                return false;
            }
            if (w.Bias != Bias)
            {
                return false;
            }
            if (w.Weight != Weight)
            {
                return false;
            }
            if (w.Skew != Skew)
            {
                return false;
            }
            if (w.Drift != Drift)
            {
                return false;
            }
            // True only when all compared properties match. Adding a property without a check here
            // makes unequal settings compare equal.
            return true;
        }

        /// <summary>
        /// Recomputes Margin, Spacing, Radius, Offset and Caption from Height, Subtitle and
        /// Padding. It throws away any earlier values of those five. AppendNodeContent calls it
        /// after reading, so these derived values win over whatever the XML held for them.
        /// </summary>
        public void UpdateLayout()
        {
            // Margin and Spacing both start at Height, so the branches below either keep that or
            // raise it. For example, Height 200 gives Margin 200 and Spacing 200 before the
            // branch.
            this.Margin = this.Height;
            this.Spacing = this.Height;
            // Subtitle picks one of three Margin rules. The first two branches leave Margin equal
            // to Height. Only the fallback adds 10.
            if (this.Subtitle == Localization2.ResourceStrings.LookupString3614())
            {
                this.Margin = this.Height;
            }
            else
            if (this.Subtitle == Localization2.ResourceStrings.LookupString3616())
            {
                // For this Subtitle both Margin and Spacing stay at Height, as set on the first
                // two lines.
                this.Margin = this.Margin;
                this.Spacing = this.Margin;
            }
            else
            {
                // Margin was just set to Height, so Max(Margin, Height) is Height and the result
                // is Height + 10. With Height 200 this gives Margin 210 and Spacing 210.
                this.Margin = Math.Max(this.Margin, this.Height) + 10;
                this.Spacing = this.Margin;
            }
            // Radius defaults to Height and Offset to the Margin just computed. With Height 200 in
            // the fallback case, that gives Radius 200 and Offset 210.
            this.Radius = this.Height;
            Offset = this.Margin;
            // This second check uses a different resource string for its first branch than the
            // Margin check above, so the two choices are independent. Only the second branch
            // changes anything: it sets Radius to Margin, which for that Subtitle equals Height.
            if (this.Subtitle == Localization2.ResourceStrings.LookupString3617())
            {
                this.Radius = this.Radius;
            }
            else
            if (this.Subtitle == Localization2.ResourceStrings.LookupString3616())
            {
                this.Radius = this.Margin;
                Offset = this.Margin;
            }
            // Caption is Subtitle, a separator, then Padding, Radius and Offset joined by a second
            // separator. The numbers use parameterless ToString, so their format follows the
            // current culture, unlike the invariant-culture text AppendElement writes. Defaults
            // with the fallback Subtitle give Padding 15, Radius 200, Offset 210.
            this.Caption = this.Subtitle
              + Localization2.ResourceStrings.LookupString2888()
              + this.Padding.ToString() + Localization2.ResourceStrings.CachedText029()
              + this.Radius.ToString() + Localization2.ResourceStrings.CachedText029()
              + this.Offset.ToString();
        }

        /// <summary>
        /// Repeats the Radius, Offset and Caption part of UpdateLayout without touching Margin or
        /// Spacing. Use it when Margin is already correct and only the label values need
        /// rebuilding. It takes Offset from the current Margin.
        /// </summary>
        public void UpdateLabel()
        {
            // Radius starts from Height; Offset copies Margin as it stands. If Margin was set by
            // hand rather than by UpdateLayout, Offset follows that hand-set value.
            this.Radius = this.Height;
            Offset = this.Margin;
            if (this.Subtitle == Localization2.ResourceStrings.LookupString3617())
            {
                // For this Subtitle the assignment is a self-assignment, so Radius stays equal to
                // Height.
                this.Radius = this.Radius;
            }
            else
            if (this.Subtitle == Localization2.ResourceStrings.LookupString3616())
            {
                // For this Subtitle Radius follows Margin instead of Height. Offset was already
                // equal to Margin from the line above.
                this.Radius = this.Margin;
                Offset = this.Margin;
            }
            // Same format as in UpdateLayout: current-culture number text joined by resource
            // separators. For example, Padding 15, Radius 200 and Offset 200 give the three
            // numbers in that order.
            this.Caption = this.Subtitle
              + Localization2.ResourceStrings.LookupString2888()
              + this.Padding.ToString() + Localization2.ResourceStrings.CachedText029()
              + this.Radius.ToString() + Localization2.ResourceStrings.CachedText029()
              + this.Offset.ToString();
        }

        /// <summary>
        /// Reads settings from the children of an element written by AppendElement. Any child with
        /// an unrecognized name is skipped, and settings with no matching child keep their current
        /// values. The node must not be null: the try block absorbs a null node, but ChildNodes
        /// below would then throw.
        /// </summary>
        public void AppendNodeContent(System.Xml.XmlNode node)
        {
            // Fallback version text used when the version attribute cannot be read.
            string version = Localization2.ResourceStrings.CachedText004();

            // A missing attribute makes GetNamedItem return null, and a node without attributes
            // has null Attributes. Either way the resulting NullReferenceException is swallowed
            // here, so version keeps its fallback.
            try
            {
                version = node.Attributes.GetNamedItem(Localization2.ResourceStrings.LookupString4100()).Value;
            }
            catch
            {

            }

            // Any version text that does not match formatVersion marks the object dirty, including
            // the fallback. This happens even when the check below then skips all parsing.
            if (version != formatVersion.ToString())
            {
                isDirty = true;
            }

            // The enumerator is taken before the version check but used only inside it.
            var children = node.ChildNodes.GetEnumerator();
            // Children are read only when the version is an empty string or equals one accepted
            // resource value. For any other version nothing is parsed and UpdateLayout is not
            // called, so every setting keeps its earlier value.
            if ((version != null && version.Length == 0) || version == Localization2.ResourceStrings.CachedText2485())
            {
                while (children.MoveNext())
                {
                    System.Xml.XmlNode child = (System.Xml.XmlNode)children.Current;
                    string name = child.Name;
                    // Dispatch is by name length first, then usually by one character, and finally
                    // by full comparison with the resource name. The character index in each inner
                    // switch is always below the length chosen by the outer case, so it cannot go
                    // out of range. A name that passes the first two tests but fails the full
                    // comparison is ignored.
                    switch (name.Length)
                    {
                        // Nine-character names: the first letter selects between the Title and
                        // Subtitle names.
                        case 9:
                            switch (name[0])
                            {
                                case 'W':
                                    if (name == Localization2.ResourceStrings.LookupString4312())
                                    {
                                        this.Title = child.InnerText;
                                    }

                                    break;
                                case 'G':
                                    if (name == Localization2.ResourceStrings.LookupString4313())
                                    {
                                        this.Subtitle = child.InnerText;
                                    }
                                    break;
                            }

                            break;
                        // One-character names are matched by that character alone, with no
                        // resource comparison. Any single-letter child with one of these two
                        // letters sets Width or Margin. The Margin read here is later replaced by
                        // UpdateLayout.
                        case 1:
                            switch (name[0])
                            {
                                case 'H':
                                    // All numeric reads use NumberStyles.Any with the invariant
                                    // culture, so '.' is the decimal mark whatever the machine's
                                    // locale. Text that does not parse throws FormatException out
                                    // of this method. Children read before the bad one keep their
                                    // new values, and UpdateLayout does not run.
                                    this.Width = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                     System.Globalization.CultureInfo.InvariantCulture);

                                    break;
                                case 'D':
                                    this.Margin = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                     System.Globalization.CultureInfo.InvariantCulture);

                                    break;
                            }

                            break;
                        // Two-character names are told apart by their second character and then
                        // checked in full; they set Height or Depth.
                        case 2:
                            switch (name[1])
                            {
                                case '1':
                                    if (name == Localization2.ResourceStrings.LookupString4315())
                                    {
                                        this.Height = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case '2':
                                    if (name == Localization2.ResourceStrings.CachedText308())
                                    {
                                        this.Depth = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                            }

                            break;
                        // Twelve-character names are told apart by their seventh character and
                        // then checked in full; each sets one double: MaxLength, MinValue, Scale,
                        // Gap or Spacing. Spacing read here is overwritten by UpdateLayout after
                        // the loop.
                        case 12:
                            switch (name[6])
                            {
                                case 'L':
                                    if (name == Localization2.ResourceStrings.LookupString3573())
                                    {
                                        this.MaxLength = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'W':
                                    if (name == Localization2.ResourceStrings.LookupString3574())
                                    {
                                        this.MinValue = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'a':
                                    if (name == Localization2.ResourceStrings.LookupString3564())
                                    {
                                        this.Scale = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'g':
                                    if (name == Localization2.ResourceStrings.LookupString3288())
                                    {
                                        this.Gap = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 't':
                                    if (name == Localization2.ResourceStrings.LookupString3561())
                                    {
                                        this.Spacing = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                            }

                            break;
                        // Eleven-character names set Opacity or Caption; Caption is then rebuilt
                        // by UpdateLayout.
                        case 11:
                            switch (name[0])
                            {
                                case 'A':
                                    if (name == Localization2.ResourceStrings.LookupString3276())
                                    {
                                        this.Opacity = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'D':
                                    if (name == Localization2.ResourceStrings.LookupString3087())
                                    {
                                        this.Caption = child.InnerText;
                                    }

                                    break;
                            }

                            break;
                        // Only one five-character name is known. It sets Offset, which
                        // UpdateLayout then replaces.
                        case 5:
                            if (name == Localization2.ResourceStrings.LookupString4316())
                            {
                                Offset = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                 System.Globalization.CultureInfo.InvariantCulture);
                            }

                            break;
                        // Six-character names share the first letter 'S' for Skew and Drift, so
                        // that branch compares against both full names in turn.
                        case 6:
                            switch (name[0])
                            {
                                case 'A':
                                    if (name == Localization2.ResourceStrings.LookupString3565())
                                    {
                                        this.Columns = int.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'P':
                                    if (name == Localization2.ResourceStrings.LookupString3571())
                                    {
                                        this.Order = int.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'S':
                                    if (name == Localization2.ResourceStrings.LookupString3577())
                                    {
                                        this.Skew = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    else
                                    if (name == Localization2.ResourceStrings.LookupString3578())
                                    {
                                        this.Drift = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                // Radius read here does not survive the load: UpdateLayout resets
                                // it from Height or Margin.
                                case 'B':
                                    if (name == Localization2.ResourceStrings.LookupString3861())
                                    {
                                        this.Radius = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                            }

                            break;
                        // Seven-character names are told apart by their last character, index 6,
                        // and set FontSize, Bias or Weight.
                        case 7:
                            switch (name[6])
                            {
                                case 'e':
                                    if (name == Localization2.ResourceStrings.LookupString3292())
                                    {
                                        this.FontSize = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'X':
                                    if (name == Localization2.ResourceStrings.LookupString3575())
                                    {
                                        this.Bias = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'Y':
                                    if (name == Localization2.ResourceStrings.LookupString3576())
                                    {
                                        this.Weight = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                            }

                            break;
                        // Only one eight-character name is known; it sets Prefix from the child's
                        // text.
                        case 8:
                            if (name == Localization2.ResourceStrings.LookupString4318())
                            {
                                this.Prefix = child.InnerText;
                            }

                            break;
                        // Ten-character names cover Shift, Level, Note and Rows. Level and Rows go
                        // through int.Parse.
                        case 10:
                            switch (name[0])
                            {
                                case 'S':
                                    if (name == Localization2.ResourceStrings.LookupString3287())
                                    {
                                        this.Shift = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'C':
                                    if (name == Localization2.ResourceStrings.LookupString3311())
                                    {
                                        this.Level = int.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'P':
                                    if (name == Localization2.ResourceStrings.LookupString4317())
                                    {
                                        this.Note = child.InnerText;
                                    }

                                    break;
                                case 'D':
                                    if (name == Localization2.ResourceStrings.LookupString3524())
                                    {
                                        this.Rows = int.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                            }

                            break;
                        // Sixteen-character names are told apart by their second character and set
                        // Angle, LeftInset or Index.
                        case 16:
                            switch (name[1])
                            {
                                case 'p':
                                    if (name == Localization2.ResourceStrings.LookupString3562())
                                    {
                                        this.Angle = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'i':
                                    if (name == Localization2.ResourceStrings.LookupString3567())
                                    {
                                        this.LeftInset = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 't':
                                    if (name == Localization2.ResourceStrings.LookupString3572())
                                    {
                                        this.Index = int.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                            }

                            break;
                        // Fourteen-character names set Suffix, Thickness or Heading, told apart by
                        // first letter.
                        case 14:
                            switch (name[0])
                            {
                                case 'M':
                                    if (name == Localization2.ResourceStrings.LookupString4319())
                                    {
                                        this.Suffix = child.InnerText;
                                    }

                                    break;
                                case 'S':
                                    if (name == Localization2.ResourceStrings.LookupString3563())
                                    {
                                        this.Thickness = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'P':
                                    if (name == Localization2.ResourceStrings.LookupString4320())
                                    {
                                        this.Heading = child.InnerText;
                                    }

                                    break;
                            }

                            break;
                        // Fifteen- and eighteen-character names pair an inset with a value:
                        // RightInset or MaxValue here, TopInset or Sequence below.
                        case 15:
                            switch (name[0])
                            {
                                case 'C':
                                    if (name == Localization2.ResourceStrings.LookupString3568())
                                    {
                                        this.RightInset = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'Z':
                                    if (name == Localization2.ResourceStrings.LookupString4321())
                                    {
                                        this.MaxValue = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                            }

                            break;
                        // Single known seventeen-character name; it sets Footer.
                        case 17:
                            if (name == Localization2.ResourceStrings.LookupString4314())
                            {
                                this.Footer = child.InnerText;
                            }

                            break;
                        case 18:
                            switch (name[0])
                            {
                                case 'C':
                                    if (name == Localization2.ResourceStrings.LookupString3569())
                                    {
                                        this.TopInset = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                                case 'Z':
                                    if (name == Localization2.ResourceStrings.LookupString4322())
                                    {
                                        this.Sequence = int.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    break;
                            }

                            break;
                        // Nineteen- and twenty-character names each map to one setting, Tilt and
                        // Padding. Padding matters later because it appears in the Caption that
                        // UpdateLayout builds.
                        case 19:
                            if (name == Localization2.ResourceStrings.LookupString3286())
                            {
                                this.Tilt = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                 System.Globalization.CultureInfo.InvariantCulture);
                            }

                            break;
                        case 20:
                            if (name == Localization2.ResourceStrings.LookupString3265())
                            {
                                this.Padding = double.Parse(child.InnerText, System.Globalization.NumberStyles.Any,
                                 System.Globalization.CultureInfo.InvariantCulture);
                            }

                            break;
                    }
                }
                // Runs once after all children, so the derived fields use the Height, Subtitle and
                // Padding just loaded, whatever order the children came in.
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// Writes every setting as a child of one new element under parent, with a version
        /// attribute, in the format AppendNodeContent reads. The optional suffix is appended to the
        /// element name, so one parent can hold several settings elements. For example, "" gives
        /// the plain name and "2" gives that name plus "2".
        /// </summary>
        public void AppendElement(System.Xml.XmlNode parent, string suffix = "")
        {
            // parent must belong to a document, since all nodes are created from its
            // OwnerDocument. Passing an XmlDocument itself gives a null OwnerDocument, and the
            // next line throws.
            System.Xml.XmlDocument document = parent.OwnerDocument;
            // The suffix parameter hides the suffix field inside this method. The Suffix setting
            // is still written through the property further down.
            System.Xml.XmlNode element = document.CreateElement(Localization2.ResourceStrings.LookupString3739() + suffix);

            // The version attribute uses the same resource name AppendNodeContent looks up. Its
            // value is formatVersion in invariant-culture digits.
            System.Xml.XmlAttribute versionAttribute = document.CreateAttribute(Localization2.ResourceStrings.LookupString4100());
            versionAttribute.InnerText = formatVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);
            element.Attributes.Append(versionAttribute);

            // Each child is created, filled and appended in turn. Their order here only sets the
            // output order, since the reader matches children by name, not by position.
            System.Xml.XmlNode titleNode = document.CreateElement(Localization2.ResourceStrings.LookupString4312());
            titleNode.InnerText = this.Title;
            element.AppendChild(titleNode);

            System.Xml.XmlNode subtitleNode = document.CreateElement(Localization2.ResourceStrings.LookupString4313());
            subtitleNode.InnerText = this.Subtitle;
            element.AppendChild(subtitleNode);

            System.Xml.XmlNode footerNode = document.CreateElement(Localization2.ResourceStrings.LookupString4314());
            footerNode.InnerText = this.Footer;
            element.AppendChild(footerNode);

            // Numbers are written with the invariant culture so that the reader's
            // invariant-culture Parse can read them back on any locale.
            System.Xml.XmlNode widthNode = document.CreateElement(Localization2.ResourceStrings.LookupString3368());
            widthNode.InnerText = this.Width.ToString(System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(widthNode);

            System.Xml.XmlNode heightNode = document.CreateElement(Localization2.ResourceStrings.LookupString4315());
            heightNode.InnerText = this.Height.ToString(System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(heightNode);

            System.Xml.XmlNode depthNode = document.CreateElement(Localization2.ResourceStrings.CachedText308());
            depthNode.InnerText = this.Depth.ToString(System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(depthNode);

            System.Xml.XmlNode spacingNode = document.CreateElement(Localization2.ResourceStrings.LookupString3561());
            spacingNode.InnerText = Spacing.ToString(System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(spacingNode);

            // Margin is written as stored, but after a read UpdateLayout recomputes it from
            // Height, so this value does not carry through a round trip.
            System.Xml.XmlNode marginNode = document.CreateElement(Localization2.ResourceStrings.LookupString3096());
            marginNode.InnerText = this.Margin.ToString(System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(marginNode);

            System.Xml.XmlNode paddingNode = document.CreateElement(Localization2.ResourceStrings.LookupString3265());
            paddingNode.InnerText = this.Padding.ToString(System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(paddingNode);

            // Caption is written as its current text, which is usually the string built by
            // UpdateLayout or UpdateLabel.
            System.Xml.XmlNode captionNode = document.CreateElement(Localization2.ResourceStrings.LookupString3087());
            captionNode.InnerText = this.Caption;
            element.AppendChild(captionNode);

            // Radius and Offset are written like Margin: as stored now, but recomputed by
            // UpdateLayout when read back.
            System.Xml.XmlNode radiusNode = document.CreateElement(Localization2.ResourceStrings.LookupString3861());
            radiusNode.InnerText = this.Radius.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(radiusNode);

            System.Xml.XmlNode offsetNode = document.CreateElement(Localization2.ResourceStrings.LookupString4316());
            offsetNode.InnerText = this.Offset.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(offsetNode);

            // Integer settings are written with invariant-culture digits and read back with
            // int.Parse.
            System.Xml.XmlNode rowsNode = document.CreateElement(Localization2.ResourceStrings.LookupString3524());
            rowsNode.InnerText = this.Rows.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(rowsNode);

            System.Xml.XmlNode columnsNode = document.CreateElement(Localization2.ResourceStrings.LookupString3565());
            columnsNode.InnerText = this.Columns.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(columnsNode);

            System.Xml.XmlNode prefixNode = document.CreateElement(Localization2.ResourceStrings.LookupString4318());
            prefixNode.InnerText = this.Prefix;
            element.AppendChild(prefixNode);

            System.Xml.XmlNode angleNode = document.CreateElement(Localization2.ResourceStrings.LookupString3562());
            angleNode.InnerText = this.Angle.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(angleNode);

            System.Xml.XmlNode thicknessNode = document.CreateElement(Localization2.ResourceStrings.LookupString3563());
            thicknessNode.InnerText = this.Thickness.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(thicknessNode);

            System.Xml.XmlNode scaleNode = document.CreateElement(Localization2.ResourceStrings.LookupString3564());
            scaleNode.InnerText = this.Scale.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(scaleNode);

            System.Xml.XmlNode fontSizeNode = document.CreateElement(Localization2.ResourceStrings.LookupString3292());
            fontSizeNode.InnerText = this.FontSize.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(fontSizeNode);

            System.Xml.XmlNode opacityNode = document.CreateElement(Localization2.ResourceStrings.LookupString3276());
            opacityNode.InnerText = Opacity.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(opacityNode);

            System.Xml.XmlNode tiltNode = document.CreateElement(Localization2.ResourceStrings.LookupString3286());
            tiltNode.InnerText = Tilt.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(tiltNode);

            System.Xml.XmlNode shiftNode = document.CreateElement(Localization2.ResourceStrings.LookupString3287());
            shiftNode.InnerText = Shift.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(shiftNode);

            System.Xml.XmlNode gapNode = document.CreateElement(Localization2.ResourceStrings.LookupString3288());
            gapNode.InnerText = Gap.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(gapNode);

            System.Xml.XmlNode levelNode = document.CreateElement(Localization2.ResourceStrings.LookupString3311());
            levelNode.InnerText = Level.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(levelNode);

            // Writes the Suffix setting through the property, not the method parameter of the same
            // name.
            System.Xml.XmlNode suffixNode = document.CreateElement(Localization2.ResourceStrings.LookupString4319());
            suffixNode.InnerText = Suffix;
            element.AppendChild(suffixNode);

            System.Xml.XmlNode leftInsetNode = document.CreateElement(Localization2.ResourceStrings.LookupString3567());
            leftInsetNode.InnerText = LeftInset.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(leftInsetNode);

            System.Xml.XmlNode rightInsetNode = document.CreateElement(Localization2.ResourceStrings.LookupString3568());
            rightInsetNode.InnerText = RightInset.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(rightInsetNode);

            System.Xml.XmlNode topInsetNode = document.CreateElement(Localization2.ResourceStrings.LookupString3569());
            topInsetNode.InnerText = TopInset.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(topInsetNode);

            System.Xml.XmlNode orderNode = document.CreateElement(Localization2.ResourceStrings.LookupString3571());
            orderNode.InnerText = Order.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(orderNode);

            System.Xml.XmlNode indexNode = document.CreateElement(Localization2.ResourceStrings.LookupString3572());
            indexNode.InnerText = Index.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(indexNode);

            // MaxLength, MinValue and MaxValue are written as plain numbers; nothing here checks
            // their order.
            System.Xml.XmlNode maxLengthNode = document.CreateElement(Localization2.ResourceStrings.LookupString3573());
            maxLengthNode.InnerText = MaxLength.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(maxLengthNode);

            System.Xml.XmlNode headingNode = document.CreateElement(Localization2.ResourceStrings.LookupString4320());
            headingNode.InnerText = Heading;
            element.AppendChild(headingNode);

            System.Xml.XmlNode noteNode = document.CreateElement(Localization2.ResourceStrings.LookupString4317());
            noteNode.InnerText = Note;
            element.AppendChild(noteNode);

            System.Xml.XmlNode minValueNode = document.CreateElement(Localization2.ResourceStrings.LookupString3574());
            minValueNode.InnerText = MinValue.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(minValueNode);

            System.Xml.XmlNode maxValueNode = document.CreateElement(Localization2.ResourceStrings.LookupString4321());
            maxValueNode.InnerText = MaxValue.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(maxValueNode);

            System.Xml.XmlNode sequenceNode = document.CreateElement(Localization2.ResourceStrings.LookupString4322());
            sequenceNode.InnerText = Sequence.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(sequenceNode);

            System.Xml.XmlNode biasNode = document.CreateElement(Localization2.ResourceStrings.LookupString3575());
            biasNode.InnerText = Bias.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(biasNode);

            System.Xml.XmlNode weightNode = document.CreateElement(Localization2.ResourceStrings.LookupString3576());
            weightNode.InnerText = Weight.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(weightNode);

            System.Xml.XmlNode skewNode = document.CreateElement(Localization2.ResourceStrings.LookupString3577());
            skewNode.InnerText = Skew.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(skewNode);

            // Drift is the last child, matching the last property in Clone and IsEqualTo.
            System.Xml.XmlNode driftNode = document.CreateElement(Localization2.ResourceStrings.LookupString3578());
            driftNode.InnerText = Drift.ToString(
             System.Globalization.CultureInfo.InvariantCulture);
            element.AppendChild(driftNode);
            // The finished element is attached to parent only at the end. If an exception is
            // thrown while building it, parent gains no partial element.
            parent.AppendChild(element);
        }
    }
}
