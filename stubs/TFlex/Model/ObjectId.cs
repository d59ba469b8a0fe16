using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>
    /// The id of an object in its document; 0 is no object.
    /// </summary>
    public struct ObjectId
    {
        private readonly uint value;

        private ObjectId(uint value)
        {
            this.value = value;
        }

        public static ObjectId Create(uint value) => new ObjectId(value);

        public bool IsValid => this.value != 0U;

        public static explicit operator ObjectId(uint value) => new ObjectId(value);

        public static explicit operator uint(ObjectId id) => id.value;

        public ObjectId(int value)
        {
            this.value = (uint)value;
        }

        public static bool operator ==(ObjectId a, ObjectId b) => a.value == b.value;

        public static bool operator !=(ObjectId a, ObjectId b) => a.value != b.value;

        public override bool Equals(object obj) => obj is ObjectId other && other.value == value;

        public override int GetHashCode() => (int)value;

        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public static ObjectId Create(ulong value) => new ObjectId((uint)value);

        /// <summary>The id written in the text; the invalid id when the text is no number.</summary>
        public static ObjectId TryParse(string text) => uint.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out uint value) ? new ObjectId(value) : new ObjectId(0U);

        /// <summary>Reads an id written as its number (as ToString writes it); false, with the empty id, when the text is not one.</summary>
        public static bool TryParse(string text, out ObjectId id)
        {
            bool parsed = uint.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out uint number);
            id = new ObjectId(parsed ? number : 0U);
            return parsed;
        }

        /// <summary>The id as the number the plug-in stores (ids of stored references are kept as ulong).</summary>
        public static implicit operator ulong(ObjectId id) => id.value;

        /// <summary>The id written in the text; throws when the text is no number.</summary>
        public static ObjectId Parse(string text) => new ObjectId(uint.Parse(text, System.Globalization.CultureInfo.InvariantCulture));

        /// <summary>An id from its text; no text is the null id (0).</summary>
        public static explicit operator ObjectId(string text) => text == null ? new ObjectId(0U) : Parse(text);
    }
}
