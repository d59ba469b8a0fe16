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

        private readonly Stack<int> openGroups = new Stack<int>();

        /// <summary>Opens a group: the messages added until EndGroup belong to it (groups nest).</summary>
        public void StartGroup()
        {
            openGroups.Push(Count);
        }

        /// <summary>Closes the group opened last; with none open, nothing happens.</summary>
        public void EndGroup()
        {
            if (openGroups.Count > 0) openGroups.Pop();
        }
    }
}
