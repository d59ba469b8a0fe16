// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Structure
{
    /// <summary>An element of a document's structure: named parameter values and links to other elements.</summary>
    public class Element
    {
        private readonly Dictionary<string, ElementValue> values = new Dictionary<string, ElementValue>();

        private readonly List<ElementLink> links = new List<ElementLink>();

        /// <summary>The value of the named parameter; an empty value when the element has none of that name.</summary>
        public ElementValue GetValue(string name) => values.TryGetValue(name, out ElementValue value) ? value : new ElementValue(null);

        public IEnumerable<ElementLink> GetLinkedObjects() => links.ToArray();
    }
}
