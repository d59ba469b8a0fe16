// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class DiagnosticsMessageCollection : List<DiagnosticsMessage>
    {
        private bool enabled = true;

        /// <summary>Switches diagnostics on or off; returns the state before.</summary>
        public bool Enable(bool state)
        {
            bool old = enabled;
            enabled = state;
            return old;
        }

        /// <summary>Removes every message of the document.</summary>
        public void RemoveAll()
        {
            Clear();
        }
    }
}
