// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.UDF
{
    /// <summary>An associated parameter that refers to a model object.</summary>
    public class ModelParameter : UDFParameter
    {
        public object Value { get; set; }
    }
}
