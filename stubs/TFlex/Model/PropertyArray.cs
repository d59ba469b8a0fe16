// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model
{
    /// <summary>The properties a plug-in's object lists to the host: name, group, type, in the order added.</summary>
    public class PropertyArray : List<PropertyArray.Entry>
    {
        /// <summary>The type of a property's value (both spellings the plug-in uses).</summary>
        public enum Type
        {
            Real,
            Text,
            REAL = Real
        }

        public class Entry
        {
            public Entry(string name, string group, Type type)
            {
                Name = name;
                Group = group;
                ValueType = type;
            }

            public string Name { get; }

            public string Group { get; }

            public Type ValueType { get; }
        }

        public void Add(string name, string group, Type type) => Add(new Entry(name, group, type));
    }
}
