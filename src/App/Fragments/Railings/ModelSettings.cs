/*
 * Holds the editable settings of a railing model fragment, plus several small value holders used
 * alongside it. ModelSettings keeps ten integers and one enum, each paired with a Has flag.
 * MarkChanges clears a flag whenever that field differs from another settings object, and CopyFrom
 * then transfers only the fields whose flag is still set. LoadXml and SaveXml convert the values
 * to and from child elements of an XML node, keyed by StringTable names, with a version attribute
 * that sets IsModified on a mismatch. The other classes are plain holders for view flags, sweep
 * path geometry, an arbitrary object, a node with an index, and two enabled/visible pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Naming;
using App.Text.Railings;
using TM = TFlex.Model.Model3D;
using TMG = TFlex.Model.Model3D.Geometry;
namespace App.Fragments.Railings
{
    /// <summary>
    /// Each setting is stored twice over: the value itself and a Has flag. The flag records whether
    /// the value is shared with every settings object it was compared against through MarkChanges,
    /// and CopyFrom reads it on the source side.
    /// </summary>
    public class ModelSettings: H.ParameterBase
    {
        private Gui.BendConstants.HorizontalAlign origin;
        private int startIndex;
        private int pitch;
        private int scale;
        private int offsetX;
        private int offsetY;
        private int angle;
        private int depth;
        private int width;
        private int height;
        private int count;
        /// <summary>
        /// The Has flags start true and only MarkChanges changes them in bulk. The non-reset path
        /// can only turn a flag off, so turning it back on needs a reset or the public setter.
        /// </summary>
        private bool hasOrigin;
        private bool hasStartIndex;
        private bool hasPitch;
        private bool hasScale;
        private bool hasOffsetX;
        private bool hasOffsetY;
        private bool hasAngle;
        private bool hasDepth;
        private bool hasWidth;
        private bool hasHeight;
        private bool hasCount;
        /// <summary>
        /// Written as the version attribute by SaveXml and compared as text against the stored
        /// attribute by LoadXml. Nothing shown here changes it from 0.
        /// </summary>
        private int version;
        /// <summary>
        /// Set to true by LoadXml when the stored version text differs from this object's version.
        /// No method here clears it again, so callers must reset it through the property.
        /// </summary>
        private bool isModified;
        public Gui.BendConstants.HorizontalAlign GetOrigin()
        {
            return origin;
        }
        public void SetOrigin(Gui.BendConstants.HorizontalAlign value)
        {
            origin = value;
        }
        public int GetStartIndex()
        {
            return startIndex;
        }
        public void SetStartIndex(int value)
        {
            startIndex = value;
        }
        public int GetPitch()
        {
            return pitch;
        }
        public void SetPitch(int value)
        {
            pitch = value;
        }
        public int GetScale()
        {
            return scale;
        }
        public void SetScale(int value)
        {
            scale = value;
        }
        public int GetOffsetX()
        {
            return offsetX;
        }
        public void SetOffsetX(int value)
        {
            offsetX = value;
        }
        public int GetOffsetY()
        {
            return offsetY;
        }
        public void SetOffsetY(int value)
        {
            offsetY = value;
        }
        public int GetAngle()
        {
            return angle;
        }
        public void SetAngle(int value)
        {
            angle = value;
        }
        public int GetDepth()
        {
            return depth;
        }
        public void SetDepth(int value)
        {
            depth = value;
        }
        public int GetWidth()
        {
            return width;
        }
        public void SetWidth(int value)
        {
            width = value;
        }
        public int GetHeight()
        {
            return height;
        }
        public void SetHeight(int value)
        {
            height = value;
        }
        public int GetCount()
        {
            return count;
        }
        public void SetCount(int value)
        {
            count = value;
        }
        /// <summary>
        /// XmlIgnore keeps these flags out of any XmlSerializer output. Persistence of the settings
        /// goes through LoadXml and SaveXml, which write only the values and the version.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool HasOrigin
        {
            get
            {
                return hasOrigin;
            }
            set
            {
                hasOrigin = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasStartIndex
        {
            get
            {
                return hasStartIndex;
            }
            set
            {
                hasStartIndex = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasPitch
        {
            get
            {
                return hasPitch;
            }
            set
            {
                hasPitch = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasScale
        {
            get
            {
                return hasScale;
            }
            set
            {
                hasScale = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasOffsetX
        {
            get
            {
                return hasOffsetX;
            }
            set
            {
                hasOffsetX = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasOffsetY
        {
            get
            {
                return hasOffsetY;
            }
            set
            {
                hasOffsetY = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasAngle
        {
            get
            {
                return hasAngle;
            }
            set
            {
                hasAngle = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasDepth
        {
            get
            {
                return hasDepth;
            }
            set
            {
                hasDepth = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasWidth
        {
            get
            {
                return hasWidth;
            }
            set
            {
                hasWidth = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasHeight
        {
            get
            {
                return hasHeight;
            }
            set
            {
                hasHeight = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasCount
        {
            get
            {
                return hasCount;
            }
            set
            {
                hasCount = value;
            }
        }
        /// <summary>
        /// Raised by LoadXml on a version mismatch. Stays false for objects that were only
        /// constructed, copied into or compared.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                isModified = value;
            }
        }
        /// <summary>
        /// Defaults: scale, angle, depth and height start at 1, the other integers at 0, and origin
        /// at the enum's zero value. All Has flags start true, so a fresh object passed to CopyFrom
        /// as the source hands over every field.
        /// </summary>
        public ModelSettings()
        {
            origin = default(Gui.BendConstants.HorizontalAlign);
            startIndex = 0;
            pitch = 0;
            scale = 1;
            offsetX = 0;
            offsetY = 0;
            angle = 1;
            depth = 1;
            width = 0;
            height = 1;
            count = 0;
            hasOrigin = true;
            hasStartIndex = true;
            hasPitch = true;
            hasScale = true;
            hasOffsetX = true;
            hasOffsetY = true;
            hasAngle = true;
            hasDepth = true;
            hasWidth = true;
            hasHeight = true;
            hasCount = true;
            version = 0;
            isModified = false;
        }
        /// <summary>
        /// Overwrites each field of this object with the source's value only where the source's Has
        /// flag is true. This object's own Has flags, version and isModified are left untouched.
        /// For example, if the source has HasPitch false, this object keeps its current pitch while
        /// every other flagged field is replaced. A null source throws on the first flag read.
        /// </summary>
        internal void CopyFrom(ModelSettings source)
        {
            if (source.HasStartIndex)
            {
                startIndex = source.GetStartIndex();
            }
            if (source.HasOrigin)
            {
                origin = source.GetOrigin();
            }
            if (source.HasPitch)
            {
                pitch = source.GetPitch();
            }
            if (source.HasScale)
            {
                scale = source.GetScale();
            }
            if (source.HasOffsetX)
            {
                offsetX = source.GetOffsetX();
            }
            if (source.HasOffsetY)
            {
                offsetY = source.GetOffsetY();
            }
            if (source.HasAngle)
            {
                angle = source.GetAngle();
            }
            if (source.HasDepth)
            {
                depth = source.GetDepth();
            }
            if (source.HasWidth)
            {
                width = source.GetWidth();
            }
            if (source.HasHeight)
            {
                height = source.GetHeight();
            }
            // Count is handled last, through an early return. The effect is the same as the other
            // if blocks: count is copied only when HasCount is set.
            if (!source.HasCount)
            {
                return;
            }
            count = source.GetCount();
        }
        /// <summary>
        /// Compares this object field by field with other and records disagreement in this object's
        /// Has flags. Calling it repeatedly against several objects leaves a flag true only if that
        /// field equalled the value in every one of them. Example: this has pitch 10; comparing
        /// with an object whose pitch is 10 keeps HasPitch true, then comparing with pitch 20 sets
        /// it false for good.
        /// </summary>
        internal void MarkChanges(ModelSettings other, bool reset)
        {
            // A reset marks every field as shared again and returns before other is read. This
            // path therefore works even if other is null, whereas the comparison path needs a
            // non-null other.
            if (reset)
            {
                hasOrigin = true;
                hasStartIndex = true;
                hasPitch = true;
                hasScale = true;
                hasOffsetX = true;
                hasOffsetY = true;
                hasAngle = true;
                hasDepth = true;
                hasWidth = true;
                hasHeight = true;
                hasCount = true;
                return;
            }
            // Each comparison can only clear a flag. Equal fields leave whatever the flag already
            // held, so an earlier mismatch is never undone here.
            if (origin != other.GetOrigin())
            {
                hasOrigin = false;
            }
            if (startIndex != other.GetStartIndex())
            {
                hasStartIndex = false;
            }
            if (pitch != other.GetPitch())
            {
                hasPitch = false;
            }
            if (scale != other.GetScale())
            {
                hasScale = false;
            }
            if (offsetX != other.GetOffsetX())
            {
                hasOffsetX = false;
            }
            if (offsetY != other.GetOffsetY())
            {
                hasOffsetY = false;
            }
            if (angle != other.GetAngle())
            {
                hasAngle = false;
            }
            if (depth != other.GetDepth())
            {
                hasDepth = false;
            }
            if (width != other.GetWidth())
            {
                hasWidth = false;
            }
            if (height != other.GetHeight())
            {
                hasHeight = false;
            }
            // Count is again handled last with an early return: hasCount becomes false only when
            // the counts differ.
            if (count == other.GetCount())
            {
                return;
            }
            hasCount = false;
        }
        /// <summary>
        /// Reads settings from the child elements of node, after a version gate decides whether the
        /// children are read at all. Fields whose element is absent keep their current values, and
        /// unrecognised child names are skipped.
        /// </summary>
        public void LoadXml(System.Xml.XmlNode node)
        {
            // If the version attribute cannot be read, this StringTable default stands as the
            // stored version for the checks below.
            string storedVersion = StringTable.GetString0();
            // A missing attribute makes GetNamedItem return null, so reading Value throws. The
            // empty catch swallows that and any other error, leaving the default in place.
            try
            {
                storedVersion = node.Attributes.GetNamedItem(StringTable.GetString201()).Value;
            }
            catch
            {
            }
            // The comparison is ordinal string equality against version's current-culture text.
            // Any mismatch, including a missing attribute, marks the object as modified, but
            // loading may still go on below.
            if (storedVersion != version.ToString())
            {
                isModified = true;
            }
            // Children are read only when the stored version is an empty string or equals the
            // StringTable 202 entry. For any other stored version the method returns with every
            // field unchanged, although isModified may already have been set.
            if (!(storedVersion != null && storedVersion.Length == 0 || storedVersion == StringTable.GetString202()))
            {
                return;
            }
            // Elements are matched by exact name in document order. If a name appears twice, the
            // later element overwrites the value taken from the earlier one.
            foreach (System.Xml.XmlNode child in node.ChildNodes)
            {
                string name = child.Name;
                if (name == StringTable.GetString566())
                {
                    // Integer values go through TokenParser.ParseInt. Its handling of malformed
                    // text decides whether a bad value throws or is coerced, and this loop does
                    // not catch errors.
                    startIndex = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString567())
                {
                    // Origin is the only non-integer field. It is parsed by a separate TokenParser
                    // method, since SaveXml writes it as the enum's ToString text rather than a
                    // number.
                    origin = TokenParser.ParseKindB(child.InnerText);
                }
                else if (name == StringTable.GetString147())
                {
                    count = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString569())
                {
                    width = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString570())
                {
                    height = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString141())
                {
                    pitch = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString143())
                {
                    scale = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString142())
                {
                    offsetX = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString144())
                {
                    offsetY = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString568())
                {
                    angle = TokenParser.ParseInt(child.InnerText);
                }
                else if (name == StringTable.GetString571())
                {
                    depth = TokenParser.ParseInt(child.InnerText);
                }
            }
        }
        /// <summary>
        /// Builds one element holding all eleven values and appends it to parent. The element names
        /// and the version attribute name match the ones LoadXml looks for. Has flags and
        /// isModified are not written, so they are not part of the saved state.
        /// </summary>
        public void SaveXml(System.Xml.XmlNode parent, string suffix = "")
        {
            // The suffix is appended to the element name, which lets several settings blocks sit
            // under the same parent with distinct names. The default suffix leaves the base name
            // unchanged.
            System.Xml.XmlNode root = parent.OwnerDocument.CreateElement(StringTable.GetString572() + suffix);
            System.Xml.XmlAttribute versionAttribute = parent.OwnerDocument.CreateAttribute(StringTable.GetString201());
            // Invariant culture keeps the digits free of culture-specific formatting. LoadXml,
            // however, compares the stored text against version.ToString() under the current
            // culture.
            versionAttribute.InnerText = version.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.Attributes.Append(versionAttribute);
            System.Xml.XmlNode originNode = parent.OwnerDocument.CreateElement(StringTable.GetString567());
            // The enum is written through its default ToString, which gives the member name for a
            // defined value or the number for an undefined one.
            originNode.InnerText = origin.ToString();
            root.AppendChild(originNode);
            System.Xml.XmlNode startIndexNode = parent.OwnerDocument.CreateElement(StringTable.GetString566());
            startIndexNode.InnerText = startIndex.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(startIndexNode);
            System.Xml.XmlNode pitchNode = parent.OwnerDocument.CreateElement(StringTable.GetString141());
            pitchNode.InnerText = pitch.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(pitchNode);
            System.Xml.XmlNode scaleNode = parent.OwnerDocument.CreateElement(StringTable.GetString143());
            scaleNode.InnerText = scale.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(scaleNode);
            System.Xml.XmlNode offsetXNode = parent.OwnerDocument.CreateElement(StringTable.GetString142());
            offsetXNode.InnerText = offsetX.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(offsetXNode);
            System.Xml.XmlNode offsetYNode = parent.OwnerDocument.CreateElement(StringTable.GetString144());
            offsetYNode.InnerText = offsetY.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(offsetYNode);
            System.Xml.XmlNode angleNode = parent.OwnerDocument.CreateElement(StringTable.GetString568());
            angleNode.InnerText = angle.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(angleNode);
            System.Xml.XmlNode depthNode = parent.OwnerDocument.CreateElement(StringTable.GetString571());
            depthNode.InnerText = depth.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(depthNode);
            System.Xml.XmlNode widthNode = parent.OwnerDocument.CreateElement(StringTable.GetString569());
            widthNode.InnerText = width.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(widthNode);
            System.Xml.XmlNode heightNode = parent.OwnerDocument.CreateElement(StringTable.GetString570());
            heightNode.InnerText = height.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(heightNode);
            System.Xml.XmlNode countNode = parent.OwnerDocument.CreateElement(StringTable.GetString147());
            countNode.InnerText = count.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
            root.AppendChild(countNode);
            // The finished element is attached only after all its children have been added, so
            // parent never holds a partly built block.
            parent.AppendChild(root);
        }
    }
    /// <summary>
    /// Six independent booleans for grid and axis display, snapping and axis locking. The
    /// parameterless constructor leaves showGrid, showAxes and snapToGrid true and the remaining
    /// three false.
    /// </summary>
    public class VisibilityFlags
    {
        private bool snapToAxes;
        private bool lockX;
        private bool lockY;
        private bool showGrid = true;
        private bool showAxes = true;
        private bool snapToGrid = true;
        public VisibilityFlags()
        {
        }
        /// <summary>
        /// Sets all six flags explicitly, overriding the field initializers. Note that the argument
        /// order differs from the field declaration order.
        /// </summary>
        public VisibilityFlags(bool showGrid, bool showAxes, bool snapToGrid, bool snapToAxes, bool lockX, bool lockY)
        {
            this.showGrid = showGrid;
            this.showAxes = showAxes;
            this.snapToGrid = snapToGrid;
            this.snapToAxes = snapToAxes;
            this.lockX = lockX;
            this.lockY = lockY;
        }
        public bool GetShowGrid()
        {
            return showGrid;
        }
        public void SetShowGrid(bool value)
        {
            showGrid = value;
        }
        public bool GetShowAxes()
        {
            return showAxes;
        }
        public void SetShowAxes(bool value)
        {
            showAxes = value;
        }
        public bool GetSnapToGrid()
        {
            return snapToGrid;
        }
        public void SetSnapToGrid(bool value)
        {
            snapToGrid = value;
        }
        public bool GetSnapToAxes()
        {
            return snapToAxes;
        }
        public void SetSnapToAxes(bool value)
        {
            snapToAxes = value;
        }
        public bool GetLockX()
        {
            return lockX;
        }
        public void SetLockX(bool value)
        {
            lockX = value;
        }
        public bool GetLockY()
        {
            return lockY;
        }
        public void SetLockY(bool value)
        {
            lockY = value;
        }
    }
    /// <summary>
    /// A data holder for a path and its profile, each stored both as a Path3D and as an edge list,
    /// together with a plane kind and closed/reversed flags. The constructor initialises nothing,
    /// so both lists stay null and both flags false until a caller fills them in.
    /// </summary>
    public class SweepPath
    {
        public TM.Path3D Path;
        public List<TMG.BaseEdge> Edges;
        public TM.Path3D ProfilePath;
        public List<TMG.BaseEdge> ProfileEdges;
        public Gui.CurveKind Plane;
        public bool IsClosed;
        public bool IsReversed;
        public SweepPath()
        {
        }
    }
    /// <summary>
    /// Wraps a single object reference that can be passed around and replaced in place. The value
    /// is null until SetValue is called.
    /// </summary>
    public class ObjectHolder
    {
        private object value;
        public object GetValue()
        {
            return value;
        }
        public void SetValue(object value)
        {
            this.value = value;
        }
        public ObjectHolder()
        {
        }
    }
    /// <summary>
    /// Pairs a Node3D with an integer index. The constructor and setters store their arguments as
    /// given, so a null node or any index value is kept unchecked.
    /// </summary>
    public class NodeReference
    {
        private TM.Node3D node;
        private int index;
        public NodeReference(TM.Node3D node, int index)
        {
            this.node = node;
            this.index = index;
        }
        public TM.Node3D GetNode()
        {
            return node;
        }
        /// <summary>The node (the planner reads its geometry's point as A()).</summary>
        public TM.Node3D A() => node;
        public void SetNode(TM.Node3D value)
        {
            node = value;
        }
        public int GetIndex()
        {
            return index;
        }
        public void SetIndex(int value)
        {
            index = value;
        }
    }
    /// <summary>
    /// Holds enabled and visible flags for two items. The only constructor assigns all four flags
    /// from its arguments.
    /// </summary>
    public class ToggleState
    {
        private bool firstEnabled = true;
        private bool firstVisible;
        private bool secondEnabled = true;
        private bool secondVisible = true;
        public ToggleState(bool firstEnabled, bool firstVisible, bool secondEnabled, bool secondVisible)
        {
            this.firstEnabled = firstEnabled;
            this.firstVisible = firstVisible;
            this.secondEnabled = secondEnabled;
            this.secondVisible = secondVisible;
        }
        public bool GetFirstEnabled()
        {
            return firstEnabled;
        }
        public void SetFirstEnabled(bool value)
        {
            firstEnabled = value;
        }
        public bool GetFirstVisible()
        {
            return firstVisible;
        }
        public void SetFirstVisible(bool value)
        {
            firstVisible = value;
        }
        public bool GetSecondEnabled()
        {
            return secondEnabled;
        }
        public void SetSecondEnabled(bool value)
        {
            secondEnabled = value;
        }
        public bool GetSecondVisible()
        {
            return secondVisible;
        }
        public void SetSecondVisible(bool value)
        {
            secondVisible = value;
        }
    }
}
