// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>The context of editing a fragment inside its assembly: the assembly's document.</summary>
    public class AssemblyContextData
    {
        public Document AssemblyDocument { get; set; }
    }
}
