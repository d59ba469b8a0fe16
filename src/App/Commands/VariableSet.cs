/*
 * A named group of variable entries: the params array given to the constructor is kept and
 * returned by GetVariables, so a call with no entries yields an empty sequence.
 */
using System.Collections.Generic;

namespace App.Commands
{
    public class VariableSet
    {
        private readonly string _name;
        private readonly IEnumerable<VariableEntry> _variables;

        public VariableSet(string name, params VariableEntry[] variables)
        {
            _name = name;
            _variables = variables;
        }

        public string GetName()
        {
            return _name;
        }

        public IEnumerable<VariableEntry> GetVariables()
        {
            return _variables;
        }
    }
}
