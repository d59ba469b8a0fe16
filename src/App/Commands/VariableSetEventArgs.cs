/*
 * Event data that carries a single VariableSet, which GetVariableSet returns to handlers
 * unchanged.
 */
using System;

namespace App.Commands
{
    public class VariableSetEventArgs : EventArgs
    {
        private readonly VariableSet _variableSet;

        public VariableSetEventArgs(VariableSet variableSet)
        {
            _variableSet = variableSet;
        }

        public VariableSet GetVariableSet()
        {
            return _variableSet;
        }
    }
}
