// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    public enum PageType
    {
        Normal,
        Workplane,
        Auxiliary
    }
}
