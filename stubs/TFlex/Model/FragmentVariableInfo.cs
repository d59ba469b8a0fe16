// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>What a fragment's variable is: its name.</summary>
    public class FragmentVariableInfo
    {
        public FragmentVariableInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
