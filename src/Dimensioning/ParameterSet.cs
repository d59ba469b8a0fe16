/*
 * Holds one set of dimensioning settings: nine numeric Parameters such as length, angle and pitch,
 * a category and four enum choices, all starting from fixed defaults. Sets are compared, hashed
 * and cloned by their Parameter values rather than by reference. The same fields go out and come
 * back in two forms: an XML element with a version attribute and one child per field, and a fixed
 * binary layout on a stream. AppendNodeContent first resets to defaults, then applies only the
 * children it recognises, and only when the version text is empty or legacy.
 */
using App.Model.Processing;
using Dialogs;
using Localization2;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using TFlex.Model;

namespace Dimensioning
{
    /// <summary>
    /// The version field is used only in the XML form; neither it nor isModified takes part in
    /// equality, hashing, cloning or the binary form.
    /// </summary>
    [Obfuscation(Exclude = false)]
    public class ParameterSet : IXmlWriter, IStreamable
    {
        /// <summary>
        /// Each field below gets a default in Initialize and is written in this same order by
        /// AppendElement and Write.
        /// </summary>
        private ItemFormat category;
        private Parameter length;
        private Parameter offset;
        private Parameter angle;
        private Parameter depth;
        private Parameter radius;
        private Parameter thickness;
        private Parameter pitch;
        private Parameter bias;
        private Parameter clearance;
        private ShapeKind shape;
        /// <summary>
        /// A SideKind, unlike shape and side, which are both ShapeKind values.
        /// </summary>
        private SideKind mode;
        private ShapeKind side;
        private AlignKind alignment;
        /// <summary>
        /// Never assigned in this class, so it stays 0 and AppendElement writes "0" as the version
        /// attribute.
        /// </summary>
        private int version;

        public ItemFormat GetCategory()
        {
            return category;
        }
        public void SetCategory(ItemFormat value)
        {
            category = value;
        }

        public Parameter GetLength()
        {
            return length;
        }
        /// <summary>
        /// Setters store the Parameter object itself rather than a copy, so two sets can share one;
        /// a null here makes GetHashCode, AppendElement and Write throw when they read Value.
        /// </summary>
        public void SetLength(Parameter value)
        {
            length = value;
        }

        public Parameter GetOffset()
        {
            return offset;
        }
        public void SetOffset(Parameter value)
        {
            offset = value;
        }

        public Parameter GetAngle()
        {
            return angle;
        }
        public void SetAngle(Parameter value)
        {
            angle = value;
        }

        public Parameter GetDepth()
        {
            return depth;
        }
        public void SetDepth(Parameter value)
        {
            depth = value;
        }
        public Parameter GetRadius() {
            return radius;
        }
        public void SetRadius(Parameter value) {
            radius = value;
        }

        public Parameter GetThickness()
        {
            return thickness;
        }
        public void SetThickness(Parameter value)
        {
            thickness = value;
        }

        public Parameter GetPitch() {
            return pitch;
        }

        public void SetPitch(Parameter value)
        {
            pitch = value;
        }
        public Parameter GetBias() {
            return bias;
        }
        public void SetBias(Parameter value)
        {
            bias = value;
        }

        public Parameter GetClearance()
        {
            return clearance;
        }
        public void SetClearance(Parameter value)
        {
            clearance = value;
        }

        public ShapeKind GetShape()
        {
            return shape;
        }
        public void SetShape(ShapeKind value)
        {
            shape = value;
        }

        public SideKind GetMode()
        {
            return mode;
        }
        public void SetMode(SideKind value)
        {
            mode = value;
        }


        public ShapeKind GetSide()
        {
            return side;
        }
        public void SetSide(ShapeKind value)
        {
            side = value;
        }

        public AlignKind GetAlignment()
        {
            return alignment;
        }
        public void SetAlignment(AlignKind value)
        {
            alignment = value;
        }

        /// <summary>
        /// Raised by AppendNodeContent when the stored version text differs from this object's
        /// version; nothing in this class clears it.
        /// </summary>
        private bool isModified;
        public bool IsModified()
        {
            return isModified;
        }

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public ParameterSet()
        {
            // Fills every field with its default, so no Parameter is null after construction.
            Initialize();
        }
        /// <summary>
        /// Инициализация класса по умолчанию.
        /// </summary>
        private void Initialize()
        {
            // AppendNodeContent calls this too, so any field the XML omits, or fails to reach,
            // keeps these values; version and isModified are left untouched.
            category = ItemFormat.Default;
            length = new Parameter(33);
            offset = new Parameter(3);
            angle = new Parameter(90);
            depth = new Parameter(3);
            radius = new Parameter(45);
            thickness = new Parameter(20);
            pitch = new Parameter(13.5);
            bias = new Parameter(0.0);
            clearance = new Parameter(20);
            shape = ShapeKind.ToBase;
            mode = SideKind.Forward;
            side = ShapeKind.ToBase;
            alignment = AlignKind.ToLcsBase;
        }
        /// <summary>
        /// Копирует класс и возвращает его копию.
        /// </summary>
        public ParameterSet Clone()
        {
            // Each Parameter is duplicated through ParameterExtensions.Clone so that the clone does not
            // share them with the source. Enum fields are copied by value. The version and
            // modified flag are not copied.
            return new ParameterSet()
            {
                category = this.category,
                length = App.Controls.ParameterExtensions.Clone(this.length),
                offset = App.Controls.ParameterExtensions.Clone(this.offset),
                angle = App.Controls.ParameterExtensions.Clone(this.angle),
                depth = App.Controls.ParameterExtensions.Clone(this.depth),
                radius = App.Controls.ParameterExtensions.Clone(this.radius),
                thickness = App.Controls.ParameterExtensions.Clone(this.thickness),
                pitch = App.Controls.ParameterExtensions.Clone(this.pitch),
                bias = App.Controls.ParameterExtensions.Clone(this.bias),
                clearance = App.Controls.ParameterExtensions.Clone(this.clearance),
                shape = shape,
                mode = mode,
                side = side,
                alignment = alignment
            };
        }

        /// <summary>
        /// Сравнить два класса
        /// </summary>
        public static bool operator ==(ParameterSet left, ParameterSet right)
        {
            // Casting to object tests for null by reference without calling this operator again.
            bool leftIsNull = (object)left == null;
            bool rightIsNull = (object)right == null;
            // Exactly one null side gives false; both null gives true.
            if (leftIsNull != rightIsNull) return false;
            if (leftIsNull && rightIsNull) return true;
            bool result = true;
            // Both sides are known to be non-null here. This != goes through the overloaded
            // operator, which calls == with one null side, gets false and so yields true.
            if (left != null && right != null)
            {
                // Every field is checked even after a mismatch; category and enum values compare
                // directly.
                if (left.GetCategory() != right.GetCategory()) result = false;
                // Parameters are compared by ParameterExtensions.AreEqual, not by reference, so a clone
                // compares equal to its source.
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetLength(), right.GetLength())) result = false;
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetOffset(), right.GetOffset())) result = false;
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetAngle(), right.GetAngle())) result = false;
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetDepth(), right.GetDepth())) result = false;
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetRadius(), right.GetRadius())) result = false;
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetThickness(), right.GetThickness())) result = false;
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetPitch(), right.GetPitch())) result = false;
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetBias(), right.GetBias())) result = false;
                if (!App.Controls.ParameterExtensions.AreEqual(left.GetClearance(), right.GetClearance())) result = false;
                if (left.GetShape() != right.GetShape()) result = false;
                if (left.GetMode() != right.GetMode()) result = false;
                if (left.GetSide() != right.GetSide()) result = false;
                if (left.GetAlignment() != right.GetAlignment()) result = false;
            }
            return result;
        }
        public static bool operator !=(ParameterSet left, ParameterSet right)
        {
            // Defined as the exact negation, so the two operators always agree.
            return !(left == right);
        }
        public bool MatchesOther(ParameterSet other)
        {
            // Same as this == other, so a null argument gives false.
            return this == other;
        }
        public override bool Equals(object o)
        {
            // Null or any other type gives false; a ParameterSet goes through the value comparison
            // in ==.
            if (o is ParameterSet)
            {
                return this == (ParameterSet)(o);
            }
            return false;
        }
        public override int GetHashCode()
        {
            // Combines fields left to right as the running hash times a fixed multiplier plus the
            // field's hash, starting from a fixed seed.
            int hash = 668592777;
            // unchecked lets the products wrap around 32 bits instead of throwing
            // OverflowException in a checked build.
            unchecked
            {
                hash = (hash * -1521134295) + GetCategory().GetHashCode();
                // Uses the Parameter's Value, so two sets with equal values hash alike even when
                // their Parameter objects differ; a null Parameter throws here.
                hash = (hash * -1521134295) + GetLength().Value.GetHashCode();
                hash = (hash * -1521134295) + GetOffset().Value.GetHashCode();
                hash = (hash * -1521134295) + GetAngle().Value.GetHashCode();
                hash = (hash * -1521134295) + GetDepth().Value.GetHashCode();
                hash = (hash * -1521134295) + GetRadius().Value.GetHashCode();
                hash = (hash * -1521134295) + GetThickness().Value.GetHashCode();
                hash = (hash * -1521134295) + GetPitch().Value.GetHashCode();
                hash = (hash * -1521134295) + GetBias().Value.GetHashCode();
                hash = (hash * -1521134295) + GetClearance().Value.GetHashCode();
                hash = (hash * -1521134295) + GetShape().GetHashCode();
                hash = (hash * -1521134295) + GetMode().GetHashCode();
                hash = (hash * -1521134295) + GetSide().GetHashCode();
                hash = (hash * -1521134295) + GetAlignment().GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Чтение профиля из XML-описания
        /// </summary>
        /// <param name="xmlNode"></param>
        public void AppendNodeContent(XmlNode xmlNode)
        {
            // Resets to defaults first. Fields absent from the XML, or every field when the
            // version text is not accepted below, end up at their defaults rather than at earlier
            // values.
            Initialize();
            // Fallback text, used when the node has no version attribute.
            string versionText = ResourceStrings.CachedText004();
            // A missing attribute, or a node with no attribute collection, makes this lookup chain
            // throw; the empty catch keeps the fallback text.
            try
            {
                versionText = xmlNode.Attributes.GetNamedItem(ResourceStrings.VersionAttribute()).Value;
            }
            catch
            {
            }
            // Any mismatch between the read text and the current version marks the set as
            // modified; a match leaves the flag as it was.
            if (versionText != version.ToString())
            {
                isModified = true;
            }
            var enumerator = xmlNode.ChildNodes.GetEnumerator();
            // Children are applied only for empty or legacy version text; for any other text the
            // method returns with the defaults from Initialize.
            if (versionText == string.Empty || versionText == ResourceStrings.LegacyVersionText())
            {
                while (enumerator.MoveNext())
                {
                    // Each child is matched by name. Unknown names are skipped, and if a name
                    // repeats, the last one wins.
                    var child = (XmlNode)enumerator.Current;
                    var name = child.Name;
                    if (name == ResourceStrings.LookupString4181())
                    {
                        // Numbers are parsed with NumberStyles.Any and the invariant culture, so
                        // "13.5" reads the same under any regional setting. Text that does not
                        // parse throws out of the method, leaving the fields read so far in place.
                        SetCategory((ItemFormat)(int.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture)));
                    }
                    else if (name == ResourceStrings.LengthElement())
                    {
                        // Each numeric child becomes a new Parameter that replaces the default
                        // object rather than changing it.
                        SetLength(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.OffsetElement())
                    {
                        SetOffset(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.AngleElement())
                    {
                        SetAngle(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.DepthElement())
                    {
                        SetDepth(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.RadiusElement())
                    {
                        SetRadius(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.LookupString4185())
                    {
                        SetThickness(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.PitchElement())
                    {
                        SetPitch(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.LookupString4186())
                    {
                        SetBias(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.LookupString4183())
                    {
                        SetClearance(new Parameter((double.Parse(child.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture))));
                    }
                    else if (name == ResourceStrings.LookupString4182())
                    {
                        // Enum children are parsed with int.Parse's default style and the current
                        // culture, then cast without a range check, so an unnamed number is stored
                        // as it is.
                        SetShape((ShapeKind)int.Parse(child.InnerText));
                    }
                    else if (name == ResourceStrings.LookupString4187())
                    {
                        SetMode((SideKind)int.Parse(child.InnerText));
                    }
                    else if (name == ResourceStrings.LookupString4184())
                    {
                        SetSide((ShapeKind)int.Parse(child.InnerText));
                    }
                    else if (name == ResourceStrings.LookupString4188())
                    {
                        SetAlignment((AlignKind)int.Parse(child.InnerText));
                    }
                }
            }
        }

        /// <summary>
        /// Запись параметров полки в XML-описание
        /// </summary>
        /// <param name="xmlNode"></param>
        public void AppendElement(XmlNode xmlNode, string suffix = "")
        {
            // Needs xmlNode to belong to a document, because OwnerDocument is null for an
            // XmlDocument itself. The element name is a resource string plus the suffix, so a
            // suffix of "2" gives a name ending in 2.
            var element = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4175() + suffix);
            // The version field goes out as an attribute, which AppendNodeContent later compares
            // to decide whether to read the children.
            var versionAttribute = xmlNode.OwnerDocument.CreateAttribute(ResourceStrings.VersionAttribute());
            versionAttribute.InnerText = version.ToString(CultureInfo.InvariantCulture);
            element.Attributes.Append(versionAttribute);

            // Each field gets its own child element, created from the owner document so it can be
            // appended to the new element.
            var categoryNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4181());
            var lengthNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LengthElement());
            var offsetNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.OffsetElement());
            var angleNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.AngleElement());
            var depthNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.DepthElement());
            var radiusNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.RadiusElement());
            var thicknessNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4185());
            var pitchNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.PitchElement());
            var biasNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4186());
            var clearanceNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4183());
            var shapeNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4182());
            var modeNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4189());
            var sideNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4184());
            var alignmentNode = xmlNode.OwnerDocument.CreateElement(ResourceStrings.LookupString4188());

            // Numbers are written with the invariant culture, so a value such as 13.5 keeps a dot
            // as its decimal separator; enums go out as their integer values.
            categoryNode.InnerText = ((int)GetCategory()).ToString();
            lengthNode.InnerText = GetLength().Value.ToString(CultureInfo.InvariantCulture);
            offsetNode.InnerText = GetOffset().Value.ToString(CultureInfo.InvariantCulture);
            angleNode.InnerText = GetAngle().Value.ToString(CultureInfo.InvariantCulture);
            depthNode.InnerText = GetDepth().Value.ToString(CultureInfo.InvariantCulture);
            radiusNode.InnerText = GetRadius().Value.ToString(CultureInfo.InvariantCulture);
            thicknessNode.InnerText = GetThickness().Value.ToString(CultureInfo.InvariantCulture);
            pitchNode.InnerText = GetPitch().Value.ToString(CultureInfo.InvariantCulture);
            biasNode.InnerText = GetBias().Value.ToString(CultureInfo.InvariantCulture);
            clearanceNode.InnerText = GetClearance().Value.ToString(CultureInfo.InvariantCulture);
            shapeNode.InnerText = ((int)GetShape()).ToString(CultureInfo.InvariantCulture);
            modeNode.InnerText = ((int)GetMode()).ToString(CultureInfo.InvariantCulture);
            sideNode.InnerText = ((int)GetSide()).ToString(CultureInfo.InvariantCulture);
            alignmentNode.InnerText = ((int)GetAlignment()).ToString(CultureInfo.InvariantCulture);

            element.AppendChild(categoryNode);
            element.AppendChild(lengthNode);
            element.AppendChild(offsetNode);
            element.AppendChild(angleNode);
            element.AppendChild(depthNode);
            element.AppendChild(radiusNode);
            element.AppendChild(thicknessNode);
            element.AppendChild(pitchNode);
            element.AppendChild(biasNode);
            element.AppendChild(clearanceNode);
            element.AppendChild(shapeNode);
            element.AppendChild(modeNode);
            element.AppendChild(sideNode);
            element.AppendChild(alignmentNode);

            // The finished element is attached only after all of its children are in place.
            xmlNode.AppendChild(element);
        }

        /// <summary>
        /// Чтение профиля из потока
        /// </summary>
        /// <param name="stream"></param>
        public void Read(Stream stream)
        {
            // The reader is not disposed, since disposing it would close the caller's stream;
            // reading starts at the stream's current position.
            var reader = new BinaryReader(stream);
            // Fields are read in the exact order Write emits them: one Int32, nine doubles and
            // four Int32 values, 4 + 72 + 16 = 92 bytes in all.
            category = (ItemFormat)reader.ReadInt32();
            // Parameters are rebuilt from raw doubles; a stream that ends early throws
            // EndOfStreamException after the earlier fields have already been replaced.
            length = new Parameter(reader.ReadDouble());
            offset = new Parameter(reader.ReadDouble());
            angle = new Parameter(reader.ReadDouble());
            depth = new Parameter(reader.ReadDouble());
            radius = new Parameter(reader.ReadDouble());
            thickness = new Parameter(reader.ReadDouble());
            pitch = new Parameter(reader.ReadDouble());
            bias = new Parameter(reader.ReadDouble());
            clearance = new Parameter(reader.ReadDouble());
            // Enum values are cast without a range check; version and isModified are not read.
            shape = (ShapeKind)reader.ReadInt32();
            mode = (SideKind)reader.ReadInt32();
            side = (ShapeKind)reader.ReadInt32();
            alignment = (AlignKind)reader.ReadInt32();
        }
        /// <summary>
        /// Запись профиля в поток
        /// </summary>
        /// <param name="stream"></param>
        public void Write(Stream stream)
        {
            // The writer is not disposed, which leaves the caller's stream open; BinaryWriter
            // stores numbers in little-endian order.
            var writer = new BinaryWriter(stream);
            // This layout carries no version marker, so Read and Write must keep the same field
            // order and types.
            writer.Write((int)category);
            writer.Write(length.Value);
            writer.Write(offset.Value);
            writer.Write(angle.Value);
            writer.Write(depth.Value);
            writer.Write(radius.Value);
            writer.Write(thickness.Value);
            writer.Write(pitch.Value);
            writer.Write(bias.Value);
            writer.Write(clearance.Value);
            writer.Write((int)shape);
            writer.Write((int)mode);
            writer.Write((int)side);
            writer.Write((int)alignment);
        }
    }
}
