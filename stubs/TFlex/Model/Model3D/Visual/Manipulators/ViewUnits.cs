// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Visual.Manipulators
{
    public enum ViewUnits
    {
        Default,
        Degree
    }
}
