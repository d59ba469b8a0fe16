/*
 * Pairs a name with a value that is either a number or text; both constructors box the value into
 * one object field, and ApplyVariables tells them apart by runtime type.
 */
namespace App.Commands
{
    public class VariableEntry
    {
        private readonly string _name;
        private readonly object _value;

        public VariableEntry(string name, double value) : this(name, (object) value)
        {
        }

        public VariableEntry(string name, string value ) : this(name, (object) value)
        {
        }

        private VariableEntry(string name, object value)
        {
            _name = name;
            _value = value;
        }

        public string GetName()
        {
            return _name;
        }

        public object GetValue()
        {
            return _value;
        }
    }
}
