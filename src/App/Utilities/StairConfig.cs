/*
 * Holds the settings of a stair: three measured values (height, depth, offset) and a thickness,
 * plus a Rotation, a nested FavoritePayload and a StairDimensions block. Each of the three
 * measured values also has a GUID and a name, and an element handle got by passing those two and
 * the model context to ConnectorFactory.A. The constructor fills defaults and resolves the three
 * handles. ReadFromXml then overwrites whatever child elements it finds when its version check
 * passes, and WriteToXml emits the same tags. GetChanges compares two instances and merges in
 * flags from the dimensions and the nested payload, while CopyFrom copies one instance into
 * another.
 */
namespace App.Utilities
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Reflection;
    using System.Xml;
    using WELBETOR.RalreRio.Stairs.Favorites;
    using WELBETOR.RalreRio.Stairs.Favorites.Archive;
    using Stairs.Resources;
    using Stairs.Favorites;
    using TFlex.Model;

    [Obfuscation(Exclude=false)]
    public class StairConfig
    {
        private Parameter height;
        /// <summary>
        /// heightId and heightName are the inputs of the lookup that gives heightElement.
        /// Initialize and ReadFromXml keep the three in step, but the plain setters do not.
        /// </summary>
        private System.Guid heightId;
        private string heightName;
        private j.ElementHandle heightElement;
        private Parameter depth;
        private System.Guid depthId;
        private string depthName;
        private j.ElementHandle depthElement;
        private Parameter offset;
        private System.Guid offsetId;
        private string offsetName;
        private j.ElementHandle offsetElement;
        /// <summary>
        /// Created by Initialize and afterwards filled in place by CopyFrom and ReadFromXml. Anyone
        /// holding the object from GetNestedData or Binding keeps seeing those updates.
        /// </summary>
        private FavoritePayload nestedData;
        private Parameter thickness;
        private Rotation kind;
        private StairDimensions dimensions;
        /// <summary>
        /// Set to 0 by Initialize and not changed elsewhere here. ReadFromXml compares the stored
        /// version attribute against its text, and WriteToXml writes it out.
        /// </summary>
        private int formatVersion;
        /// <summary>
        /// Raised by ReadFromXml when the stored version differs from formatVersion, cleared by
        /// Initialize, and otherwise changed only through SetChanged.
        /// </summary>
        private bool changed;
        private D.ModelContext modelContext;

        public StairConfig(D.ModelContext dataBaseCommunication)
        {
            // Stored before Initialize runs, because Initialize passes it to every
            // ConnectorFactory.A lookup. Swapping the two lines would hand those lookups null.
            this.modelContext = dataBaseCommunication;
            this.Initialize();
        }

        /// <summary>
        /// Parameters go through ParameterExtensions.Clone rather than being shared by reference as
        /// the setters share them. Each handle becomes what S() returns on the source's handle, or
        /// null when the source has none. formatVersion, changed and modelContext keep this
        /// instance's values.
        /// </summary>
        internal void CopyFrom(StairConfig trapezeParameters)
        {
            this.height = global::App.Controls.ParameterExtensions.Clone(trapezeParameters.height);
            this.heightId = trapezeParameters.heightId;
            this.heightName = trapezeParameters.heightName;
            this.heightElement = (trapezeParameters.heightElement != null) ? trapezeParameters.heightElement.S() : null;
            this.depth = global::App.Controls.ParameterExtensions.Clone(trapezeParameters.depth);
            this.depthId = trapezeParameters.depthId;
            this.depthName = trapezeParameters.depthName;
            this.depthElement = (trapezeParameters.depthElement != null) ? trapezeParameters.depthElement.S() : null;
            this.offset = global::App.Controls.ParameterExtensions.Clone(trapezeParameters.offset);
            this.offsetId = trapezeParameters.offsetId;
            this.offsetName = trapezeParameters.offsetName;
            this.offsetElement = (trapezeParameters.offsetElement != null) ? trapezeParameters.offsetElement.S() : null;
            this.thickness = global::App.Controls.ParameterExtensions.Clone(trapezeParameters.thickness);
            // Copied into the existing objects rather than replaced, so references to this
            // config's payload and dimensions stay valid and see the copied values.
            this.nestedData.CopyFrom(trapezeParameters.nestedData);
            this.kind = trapezeParameters.kind;
            this.dimensions.CopyFrom(trapezeParameters.dimensions);
        }

        /// <summary>
        /// Returns Options.None when nothing differs. A difference in any of the ten value, id and
        /// name fields of height, depth, offset and thickness sets Bit1 alone; for example, height
        /// 900 against 1000 gives just Bit1. Element handles, formatVersion and changed are not
        /// compared.
        /// </summary>
        public Options GetChanges(StairConfig other)
        {
            Options options = Options.None;
            // Parameters are compared by their numeric values, so equal values held in different
            // instances do not set Bit1.
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(this.height) != global::App.Controls.ParameterExtensions.GetDoubleValue(other.height))
            {
                options |= Options.Bit1;
            }
            if (this.heightId != other.heightId)
            {
                options |= Options.Bit1;
            }
            if (this.heightName != other.heightName)
            {
                options |= Options.Bit1;
            }
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(this.depth) != global::App.Controls.ParameterExtensions.GetDoubleValue(other.depth))
            {
                options |= Options.Bit1;
            }
            if (this.depthId != other.depthId)
            {
                options |= Options.Bit1;
            }
            if (this.depthName != other.depthName)
            {
                options |= Options.Bit1;
            }
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(this.offset) != global::App.Controls.ParameterExtensions.GetDoubleValue(other.offset))
            {
                options |= Options.Bit1;
            }
            if (this.offsetId != other.offsetId)
            {
                options |= Options.Bit1;
            }
            if (this.offsetName != other.offsetName)
            {
                options |= Options.Bit1;
            }
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(this.thickness) != global::App.Controls.ParameterExtensions.GetDoubleValue(other.thickness))
            {
                options |= Options.Bit1;
            }
            // A rotation change alone, such as Neutral against Forward, gives Bit11 | Bit12, the
            // same pair that StairDimensions reports for any of its values.
            if (this.kind != other.kind)
            {
                options |= Options.Bit11 | Options.Bit12;
            }
            // The sub-objects' flags are merged with |, so a bit set by any of the comparisons
            // stays set in the result.
            options |= this.dimensions.GetChanges(other.dimensions);
            options |= this.nestedData.HasChanges(other.nestedData);
            return options;
        }

        /// <summary>
        /// Reads the version attribute first. Only when it is empty or equals the one accepted
        /// string does it walk the children and overwrite each field whose tag it recognises.
        /// Unknown tags are ignored, and fields whose tags are absent keep their current values, so
        /// defaults from Initialize survive for anything the XML leaves out.
        /// </summary>
        public void ReadFromXml(XmlNode xmlNode)
        {
            string version = StringTable.LazyString53();
            // A missing attribute (GetNamedItem returns null) or a node with no attribute
            // collection (Attributes is null) throws here. The empty catch then keeps the default
            // version.
            try
            {
                version = xmlNode.Attributes.GetNamedItem(StringTable.LazyString140()).Value;
            }
            catch
            {
            }
            // With formatVersion at 0, any stored version other than "0" marks the config as
            // changed. The flag is raised even when the early return below skips the children.
            if (version != this.formatVersion.ToString())
            {
                this.changed = true;
            }
            IEnumerator enumerator = xmlNode.ChildNodes.GetEnumerator();
            // A non-empty version other than the accepted one returns before any child is read,
            // leaving every field as it was.
            if (version != string.Empty && version != StringTable.LazyString141())
            {
                return;
            }
            while (enumerator.MoveNext())
            {
                XmlNode current = (XmlNode) enumerator.Current;
                string name = current.Name;
                if (name == StringTable.LazyString142())
                {
                    // NumberStyles.Any with the invariant culture reads back the invariant text
                    // that WriteToXml writes; for example, "900.5" gives 900.5 whatever the
                    // thread's culture. Text that does not parse throws FormatException out of
                    // this method, with earlier fields already overwritten.
                    this.height = new Parameter(double.Parse(current.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                }
                else if (name == StringTable.LazyString143())
                {
                    this.heightName = current.InnerText;
                }
                else if (name == StringTable.LazyString146())
                {
                    // The lookup uses whatever heightName has been read so far, which is why
                    // WriteToXml puts the name element before the id. Guid.Parse throws on
                    // malformed text.
                    this.heightId = Guid.Parse(current.InnerText);
                    j.ElementHandle heightHandle = e.ConnectorFactory.A(this.heightId.ToString(), this.modelContext, this.heightName, null);
                    if (heightHandle != null)
                    {
                        this.heightElement = heightHandle;
                    }
                    else
                    {
                        // When the lookup gives null, the previous handle is kept and heightId is
                        // replaced by what that handle's A() returns, so the id read from XML is
                        // discarded.
                        this.heightId = this.heightElement.A();
                    }
                }
                else if (name == StringTable.LazyString144())
                {
                    this.depth = new Parameter(double.Parse(current.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                }
                else if (name == StringTable.LazyString147())
                {
                    this.depthName = current.InnerText;
                }
                else if (name == StringTable.LazyString151())
                {
                    // Same pattern as the height id: the lookup uses the depth name read so far,
                    // and a null result keeps the held handle.
                    this.depthId = Guid.Parse(current.InnerText);
                    j.ElementHandle depthHandle = e.ConnectorFactory.A(this.depthId.ToString(), this.modelContext, this.depthName, null);
                    if (depthHandle != null)
                    {
                        this.depthElement = depthHandle;
                    }
                    else
                    {
                        this.depthId = this.depthElement.A();
                    }
                }
                else if (name == StringTable.LazyString148())
                {
                    this.offset = new Parameter(double.Parse(current.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                }
                else if (name == StringTable.LazyString149())
                {
                    this.offsetName = current.InnerText;
                }
                else if (name == StringTable.LazyString152())
                {
                    // Same pattern again for the offset, using offsetName.
                    this.offsetId = Guid.Parse(current.InnerText);
                    j.ElementHandle offsetHandle = e.ConnectorFactory.A(this.offsetId.ToString(), this.modelContext, this.offsetName, null);
                    if (offsetHandle != null)
                    {
                        this.offsetElement = offsetHandle;
                    }
                    else
                    {
                        this.offsetId = this.offsetElement.A();
                    }
                }
                else if (name == StringTable.LazyString153())
                {
                    // The payload parses its own subtree and updates its fields in place.
                    this.nestedData.ReadXml(current);
                }
                else if (name == StringTable.LazyString150())
                {
                    this.thickness = new Parameter(double.Parse(current.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture));
                }
                else if (name == StringTable.LazyString145())
                {
                    // ParseRotation maps unknown text to Back, so an unexpected value reads as
                    // Back rather than failing.
                    this.kind = ParseRotation(current.InnerText);
                }
                else if (name == StringTable.LazyString154())
                {
                    // StairDimensions does its own version check, which can raise its changed flag
                    // but never stops it from reading.
                    this.dimensions.ReadFromXml(current);
                }
            }
        }

        /// <summary>
        /// Builds one element whose name is the fixed tag plus postfix and stamps formatVersion on
        /// it as the version attribute. The children are appended in a fixed order: value, name and
        /// id for height, depth and offset, then the nested payload, thickness, kind and
        /// dimensions. ReadFromXml matches children by tag rather than by position, but it does
        /// need each name before its id, and this order provides that.
        /// </summary>
        public void WriteToXml(XmlNode xmlNode, string postfix = "")
        {
            // OwnerDocument creates every node here, so xmlNode must not be an XmlDocument itself,
            // whose OwnerDocument is null.
            XmlNode newChild = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString155() + postfix);
            XmlAttribute attribute = xmlNode.OwnerDocument.CreateAttribute(StringTable.LazyString140());
            attribute.InnerText = this.formatVersion.ToString(CultureInfo.InvariantCulture);
            newChild.Attributes.Append(attribute);
            XmlNode node2 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString142());
            // Written in the invariant culture so that ReadFromXml's invariant parse reads the
            // same number back in any locale.
            node2.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(this.height).ToString(CultureInfo.InvariantCulture);
            newChild.AppendChild(node2);
            XmlNode node3 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString143());
            node3.InnerText = this.heightName;
            newChild.AppendChild(node3);
            XmlNode node4 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString146());
            // Guid.ToString() gives the default hyphenated form, which Guid.Parse accepts on read.
            node4.InnerText = this.heightId.ToString();
            newChild.AppendChild(node4);
            XmlNode node5 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString144());
            node5.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(this.depth).ToString(CultureInfo.InvariantCulture);
            newChild.AppendChild(node5);
            XmlNode node6 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString147());
            node6.InnerText = this.depthName;
            newChild.AppendChild(node6);
            XmlNode node7 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString151());
            node7.InnerText = this.depthId.ToString();
            newChild.AppendChild(node7);
            XmlNode node8 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString148());
            node8.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(this.offset).ToString(CultureInfo.InvariantCulture);
            newChild.AppendChild(node8);
            XmlNode node9 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString149());
            node9.InnerText = this.offsetName;
            newChild.AppendChild(node9);
            XmlNode node10 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString152());
            node10.InnerText = this.offsetId.ToString();
            newChild.AppendChild(node10);
            // The nested payload and the dimensions append their own elements directly under
            // newChild, between the offset id and the thickness.
            this.nestedData.WriteXml(newChild, StringTable.LazyString53());
            XmlNode node11 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString150());
            node11.InnerText = global::App.Controls.ParameterExtensions.GetDoubleValue(this.thickness).ToString(CultureInfo.InvariantCulture);
            newChild.AppendChild(node11);
            XmlNode node12 = xmlNode.OwnerDocument.CreateElement(StringTable.LazyString145());
            // Written as the enum member's name. Reading it back depends on ParseRotation's
            // strings, and anything they do not match becomes Back.
            node12.InnerText = this.kind.ToString();
            newChild.AppendChild(node12);
            this.dimensions.WriteToXml(newChild, StringTable.LazyString53());
            // Attached last, so xmlNode gains nothing if an earlier step throws.
            xmlNode.AppendChild(newChild);
        }

        /// <summary>
        /// Checks three strings in order. Every other input, including null or empty, falls through
        /// to Back.
        /// </summary>
        private static Rotation ParseRotation(string s)
        {
            if (s == StringTable.LazyString156())
            {
                return Rotation.Neutral;
            }
            if (s == StringTable.LazyString157())
            {
                return Rotation.Forward;
            }
            if (s == StringTable.LazyString158())
            {
                return Rotation.Extended;
            }
            return Rotation.Back;
        }

        public Parameter GetHeight()
        {
            return this.height;
        }

        /// <summary>
        /// The setters store the references they are given, without the cloning that CopyFrom does.
        /// Changing an id or name here does not refresh the matching element handle.
        /// </summary>
        public void SetHeight(Parameter value)
        {
            this.height = value;
        }

        public Guid GetHeightId()
        {
            return this.heightId;
        }

        public void SetHeightId(Guid value)
        {
            this.heightId = value;
        }

        public string GetHeightName()
        {
            return this.heightName;
        }

        public void SetHeightName(string value)
        {
            this.heightName = value;
        }

        public j.ElementHandle GetHeightElement()
        {
            return this.heightElement;
        }

        public void SetHeightElement(j.ElementHandle value)
        {
            this.heightElement = value;
        }

        public Parameter GetDepth()
        {
            return this.depth;
        }

        public void SetDepth(Parameter value)
        {
            this.depth = value;
        }

        public Guid GetDepthId()
        {
            return this.depthId;
        }

        public void SetDepthId(Guid value)
        {
            this.depthId = value;
        }

        public string GetDepthName()
        {
            return this.depthName;
        }

        public void SetDepthName(string value)
        {
            this.depthName = value;
        }

        public j.ElementHandle GetDepthElement()
        {
            return this.depthElement;
        }

        public void SetDepthElement(j.ElementHandle value)
        {
            this.depthElement = value;
        }

        public Parameter GetOffset()
        {
            return this.offset;
        }

        public void SetOffset(Parameter value)
        {
            this.offset = value;
        }

        public Guid GetOffsetId()
        {
            return this.offsetId;
        }

        public void SetOffsetId(Guid value)
        {
            this.offsetId = value;
        }

        public string GetOffsetName()
        {
            return this.offsetName;
        }

        public void SetOffsetName(string value)
        {
            this.offsetName = value;
        }

        public j.ElementHandle GetOffsetElement()
        {
            return this.offsetElement;
        }

        public void SetOffsetElement(j.ElementHandle value)
        {
            this.offsetElement = value;
        }

        public Parameter GetThickness()
        {
            return this.thickness;
        }

        public void SetThickness(Parameter value)
        {
            this.thickness = value;
        }

        public Rotation GetKind()
        {
            return this.kind;
        }

        public void SetKind(Rotation value)
        {
            this.kind = value;
        }

        public StairDimensions GetDimensions()
        {
            return this.dimensions;
        }

        /// <summary>
        /// Replaces the dimensions object itself. CopyFrom, GetChanges and ReadFromXml then act on
        /// whatever instance was set here.
        /// </summary>
        public void SetDimensions(StairDimensions value)
        {
            this.dimensions = value;
        }

        public FavoritePayload GetNestedData()
        {
            return this.nestedData;
        }

        public void SetNestedData(FavoritePayload value)
        {
            this.nestedData = value;
        }

        public bool GetChanged()
        {
            return this.changed;
        }

        /// <summary>
        /// Lets callers clear the flag that ReadFromXml raises. Apart from this, only Initialize
        /// clears it.
        /// </summary>
        public void SetChanged(bool value)
        {
            this.changed = value;
        }

        /// <summary>
        /// Gives every field a value, so the in-place calls in CopyFrom, GetChanges and ReadFromXml
        /// have objects to act on. The defaults are height 900, depth, offset and thickness 0, kind
        /// Neutral, and a fresh payload and dimensions.
        /// </summary>
        private void Initialize()
        {
            this.height = new Parameter(900.0);
            // Height and depth start on the same ProfileGuid and default name, so their lookups
            // get identical inputs. Offset instead takes a GUID built from a table string, and the
            // Guid constructor throws FormatException if that string is not a valid GUID.
            this.heightId = SpiralStairsKeys.ProfileGuid;
            this.heightName = h.DefaultStrings.alr;
            this.heightElement = e.ConnectorFactory.A(this.heightId.ToString(), this.modelContext, this.heightName, null);
            this.depth = new Parameter(0.0);
            this.depthId = SpiralStairsKeys.ProfileGuid;
            this.depthName = h.DefaultStrings.alr;
            this.depthElement = e.ConnectorFactory.A(this.depthId.ToString(), this.modelContext, this.depthName, null);
            this.offset = new Parameter(0.0);
            this.offsetId = new Guid(StringTable.LazyString139());
            this.offsetName = h.DefaultStrings.alr;
            this.offsetElement = e.ConnectorFactory.A(this.offsetId.ToString(), this.modelContext, this.offsetName, null);
            this.thickness = new Parameter(0.0);
            // Straight after creation the payload's StepConnection is set, through its
            // ConnectorParameters2 view, to start at Axis.None.
            this.nestedData = new FavoritePayload();
            ((ConnectorParameters2)this.nestedData).StepConnection = Axis.None;
            this.kind = Rotation.Neutral;
            this.dimensions = new StairDimensions();
            this.changed = false;
            // ReadFromXml compares the stored version text against this value, and WriteToXml
            // stamps it on its output.
            this.formatVersion = 0;
        }

        // The names the spiral stair's builder reads these under: the keys it writes them to are those its fragment
        // reader reads back into the members named here (255 height, 256 kind, 257 nested data, 258-260 the three
        // elements, each with the parameter the reader pairs with it).
        public Parameter Pitch => GetHeight();

        public Rotation Rotation => GetKind();

        public FavoritePayload Binding => GetNestedData();

        public j.ElementHandle PrimaryElement => GetHeightElement();

        public j.ElementHandle SecondaryElement => GetDepthElement();

        public j.ElementHandle TertiaryElement => GetOffsetElement();

        /// <summary>
        /// The offset aliases shift by one field: PrimaryOffset returns depth, SecondaryOffset
        /// returns offset and TertiaryOffset returns thickness.
        /// </summary>
        public Parameter PrimaryOffset => GetDepth();

        public Parameter SecondaryOffset => GetOffset();

        public Parameter TertiaryOffset => GetThickness();

        /// <summary>
        /// Returns the live StairDimensions, so edits made through Frame change this config and
        /// show up in later GetChanges and WriteToXml calls.
        /// </summary>
        public StairDimensions Frame => GetDimensions();
    }
}
