/*
 * A named text value whose Name starts as ax.ParameterNames.aF() and can only be changed inside
 * the assembly, with Value starting empty and DefaultKey taken from ParameterKeys.KeyQuaternary.
 */
namespace App.Parameters
{
    public class TextEntry
    {
        private string name;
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
        public readonly string DefaultKey = ParameterKeys.KeyQuaternary;
        public readonly string InitialName = ax.ParameterNames.aF();
        string text = string.Empty;
        public TextEntry()
        {
            this.Name = this.InitialName;
        }
        /// <summary>
        /// Empties Value only; Name is kept.
        /// </summary>
        public void Clear()
        {
            this.Value = string.Empty;
        }
    }
}
