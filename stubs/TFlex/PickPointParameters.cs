// Stand-in of the CAD host's API (see README).

namespace TFlex
{
    /// <summary>The parameters of picking a point in a view.</summary>
    public class PickPointParameters
    {
    }
}
