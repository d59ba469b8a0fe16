// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>A named attribute of a document or an object.</summary>
    public class ModelAttribute
    {
        public ModelAttribute(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }

        /// <summary>The kind of the value: a whole number, a real or a text.</summary>
        public AttributeType Type => Value is int ? AttributeType.Int : Value is double ? AttributeType.Real : AttributeType.Text;
    }
}
