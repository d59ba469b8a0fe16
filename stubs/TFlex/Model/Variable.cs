using System.Globalization;
using System.Linq;
using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>
    /// A named variable of a document; it keeps the value set on it.
    /// </summary>
    public class Variable : ModelObject
    {
        public string Name { get; set; }

        private string expression = "0";
        private double realValue;
        private string textValue = string.Empty;

        public Variable(Document document) : base(document)
        {
            IsReal = true;
        }

        public Variable(Document document, bool isText) : base(document)
        {
            IsReal = !isText;
            if (isText)
                expression = "\"\"";
        }

        public Variable(Document document, string name, string expression) : this(Named(document, name))
        {
            Name = name;
            Expression = expression;
        }

        public bool IsReal { get; private set; }

        public bool IsText => !IsReal;

        /// <summary>A number, a quoted text or the name of another variable of the document.</summary>
        public string Expression
        {
            get => expression;
            set
            {
                expression = value ?? string.Empty;
                Evaluate();
            }
        }

        public double RealValue
        {
            get => realValue;
            set
            {
                realValue = value;
                expression = value.ToString("R", CultureInfo.InvariantCulture);
            }
        }

        public string TextValue
        {
            get => IsText ? textValue : realValue.ToString(CultureInfo.CurrentCulture);
            set
            {
                textValue = value ?? string.Empty;
                expression = "\"" + textValue + "\"";
            }
        }

        public override void Regenerate(bool updateOnly)
        {
            Evaluate();
        }

        private void Evaluate()
        {
            string text = expression.Trim();
            Variable other = Document?.GetVariables().FirstOrDefault(v => v != this && !string.IsNullOrEmpty(v.Name) && v.Name == text);
            if (IsText)
                textValue = other != null ? other.TextValue : text.Trim('"');
            else if (other != null)
                realValue = other.RealValue;
            else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                realValue = value;
        }
        public Variable(Document document, string name, double value) : this(Named(document, name)) { Name = name; RealValue = value; }

        /// <summary>The host makes no variable without a name: it refuses an empty one before the variable is made.</summary>
        private static Document Named(Document document, string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("A variable needs a name.", nameof(name));
            return document;
        }

        public Variable(Document document, string name, string expression, bool external) : this(document, name, expression) { External = external; }

        /// <summary>Renames the variable (the stand-in keeps no references to rename along).</summary>
        public void SetName(string name, bool renameReferences) { Name = name; }
    
        /// <summary>True for a variable shown to the outside (a parameter of the document when it is inserted as a fragment).</summary>
        public bool External { get; set; }

        /// <summary>The values of the variable's list (a variable with a list of values to pick from).</summary>
        private readonly List<string> valueList = new List<string>();

        public int ValueListCount => valueList.Count;

        public string GetValueListString(int index) => valueList[index];

        /// <summary>The group the variable is listed under in the variables editor.</summary>
        public string GroupName { get; set; }

        /// <summary>Whether the variable is shown in the parameters window.</summary>
        public bool Visible { get; set; } = true;

        /// <summary>Whether the variable is hidden in the variables editor.</summary>
        public bool Hidden { get; set; }
}
}
