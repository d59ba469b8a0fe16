// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>A table of a document (its internal databases are of this kind).</summary>
    public class Database : ModelObject
    {
    }
}
