// Stand-in of the CAD host's API (see README).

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

        public override bool Equals(object obj) => obj is ObjectId other && other.value == value;

        public override int GetHashCode() => value;

        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
