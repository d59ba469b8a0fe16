/*
 * Mutable pair of strings, both set by the constructor and changeable afterwards through the
 * setters; neither value is checked.
 */
namespace App.Commands
{
    public class NameValuePair
    {
        private string name;
        private string value;

        public string GetName()
        {
            return this.name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public string GetValue()
        {
            return this.value;
        }

        public void SetValue(string value)
        {
            this.value = value;
        }

        public NameValuePair(string name, string value)
        {
            this.SetName(name);
            this.SetValue(value);
        }
    }
}
