/*
 * A named text entry with a count. Name starts as ax.ParameterNames.aF() and can only be changed
 * inside the assembly, Value starts empty, Count starts at 0, and DefaultKey comes from
 * ParameterKeys.KeyTertiary.
 */
namespace App.Parameters
{
    public class NamedValueEntry
    {
        private string name;
        private int count;
        public string Name
        {
            get { return this.name; }
            internal set { this.name = value; }
        }
        public string Value
        {
            get { return this.text; }
            set { this.text = value; }
        }
        public int Count
        {
            get { return this.count; }
            set { this.count = value; }
        }

        public readonly string DefaultKey = ParameterKeys.KeyTertiary;
        public readonly string InitialName = ax.ParameterNames.aF();
        string text = string.Empty;
        public NamedValueEntry()
        {
            this.Name = this.InitialName;
        }
        /// <summary>
        /// Empties Value only; Name and Count keep their current values.
        /// </summary>
        public void Clear()
        {
            this.Value = string.Empty;
        }
    }
}
