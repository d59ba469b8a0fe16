using System.Collections.Generic;

namespace j
{
    /// <summary>Named values of a handrail's segment (049's HandrailOperation, whose copies take the original's values).</summary>
    public class AttributeSet : Dictionary<string, double>
    {
        /// <summary>Takes the other set's values.</summary>
        public void CopyFrom(AttributeSet other)
        {
            Clear();
            foreach (KeyValuePair<string, double> entry in other)
                this[entry.Key] = entry.Value;
        }
    }
}
