// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model
{
    /// <summary>Named real and text values that a connector passes to the fragments fixed to it.</summary>
    public class ConnectorParameters
    {
        private readonly List<Entry> entries = new List<Entry>();

        public int Count => entries.Count;

        public int Find(string name) => entries.FindIndex(e => e.Name == name);

        public string GetParameter(int index) => entries[index].Name;

        public bool IsReal(int index) => !entries[index].IsText;

        public bool IsText(int index) => entries[index].IsText;

        public string GetTextValue(int index) => entries[index].Variable != null ? entries[index].Variable.TextValue : entries[index].Text;

        public double GetRealValue(int index) => entries[index].Variable != null ? entries[index].Variable.RealValue : entries[index].Real;

        public Variable GetVariable(int index) => entries[index].Variable;

        public void SetRealValue(string name, Parameter value)
        {
            Entry entry = Get(name, false);
            entry.Real = value?.Value ?? 0.0;
            entry.Variable = value?.Variable;
        }

        public void SetRealValue(string name, Variable variable)
        {
            Get(name, false).Variable = variable;
        }

        public void SetTextValue(string name, string value)
        {
            Entry entry = Get(name, true);
            entry.Text = value;
            entry.Variable = null;
        }

        public void SetTextValue(string name, Variable variable)
        {
            Get(name, true).Variable = variable;
        }

        internal void CopyFrom(ConnectorParameters other)
        {
            entries.AddRange(other.entries.Select(e => new Entry { Name = e.Name, IsText = e.IsText, Real = e.Real, Text = e.Text, Variable = e.Variable }));
        }

        private Entry Get(string name, bool isText)
        {
            Entry entry = entries.FirstOrDefault(e => e.Name == name);
            if (entry == null)
            {
                entry = new Entry { Name = name, IsText = isText };
                entries.Add(entry);
            }
            return entry;
        }

        private class Entry
        {
            public string Name;
            public bool IsText;
            public double Real;
            public string Text;
            public Variable Variable;
        }
    }
}
