// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.UDF
{
    public class UDFParameter
    {
        public string Name { get; }
    }
}
