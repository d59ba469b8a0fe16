// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>
    /// A named variable of a document; it keeps the value set on it.
    /// </summary>
    public class Variable : ModelObject
    {
        public string Name { get; set; }

        public double RealValue { get; set; }
    }
}
