// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>The value of one of a fragment's external variables: a real or a text.</summary>
    public class FragmentVariableValue
    {
        public FragmentVariableValue(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsReal { get; private set; }

        public Parameter RealValue
        {
            get => realValue;
            set
            {
                realValue = value;
                IsReal = true;
            }
        }

        public string TextValue
        {
            get => textValue;
            set
            {
                textValue = value;
                IsReal = false;
            }
        }

        private Parameter realValue;

        private string textValue;
    }
}
