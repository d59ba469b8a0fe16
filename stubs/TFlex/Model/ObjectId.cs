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

namespace TFlex.Model
{
    /// <summary>Identifier of a model object within the session.</summary>
    public class ObjectId
    {
        private readonly int value;

        public ObjectId(int value)
        {
            this.value = value;
        }

        public static ObjectId Create(uint value) => new ObjectId(value);

        public bool IsValid => this.value != 0U;

        public static explicit operator ObjectId(uint value) => new ObjectId(value);

        public static explicit operator uint(ObjectId id) => id.value;
        public override bool Equals(object obj) => obj is ObjectId other && other.value == value;

        public override int GetHashCode() => value;

        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public struct ObjectId
    {
        private uint value;
        public ObjectId(uint value) { this.value = value; }
        public static explicit operator uint(ObjectId id) => id.value;
    }
}
