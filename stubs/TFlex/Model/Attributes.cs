// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model
{
    /// <summary>Named attributes of a document or an object.</summary>
    public class Attributes : IEnumerable<ModelAttribute>
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>The text attribute of that name; null when there is none.</summary>
        public string GetTextAttributeIfExist(string name) => GetTextAttribute(name);

        public string GetTextAttribute(string name) => name != null && texts.TryGetValue(name, out var value) ? value : null;


        public void SetTextAttribute(string name, string value)
        {
            texts[name] = value;
        }

        public bool HaveAttribute(string name) => name != null && (texts.ContainsKey(name) || reals.ContainsKey(name) || ints.ContainsKey(name));

        public void DeleteAttribute(string name)
        {
            texts.Remove(name);
            reals.Remove(name);
            ints.Remove(name);
        }

        /// <summary>The attributes held, by name and value: the texts (whole numbers are held as text), then the reals.</summary>
        public IEnumerator<ModelAttribute> GetEnumerator()
        {
            foreach (KeyValuePair<string, string> pair in texts)
            {
                yield return new ModelAttribute(pair.Key, pair.Value);
            }
            foreach (KeyValuePair<string, double> pair in reals)
            {
                yield return new ModelAttribute(pair.Key, pair.Value);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    
        /// <summary>Keeps a whole number under the name (held as its invariant text).</summary>
        public void SetIntAttribute(string name, int value)
        {
            texts[name] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private readonly Dictionary<string, double> reals = new Dictionary<string, double>();

        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>The real attribute of that name; 0 when there is none.</summary>
        public double GetRealAttribute(string name) => name != null && reals.TryGetValue(name, out var value) ? value : 0.0;

        public void SetRealAttribute(string name, double value)
        {
            reals[name] = value;
        }
        /// <summary>The whole number kept under the name (SetIntAttribute holds it as invariant text); 0 when there is none.</summary>
        public int GetIntAttribute(string name) => name != null && texts.TryGetValue(name, out var text) && int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : 0;
}
}
