using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>Values of parameters (049's operations store a parameter's current value, its variable's when it has one).</summary>
    public static class ParameterValues
    {
        public static double GetValue(Parameter parameter) => parameter == null ? 0.0 : parameter.Variable != null ? parameter.Variable.RealValue : parameter.Value;

        public static double CastToInternalValue(Parameter parameter) => GetValue(parameter);

        public static double ToValue(Parameter parameter) => GetValue(parameter);

        public static ModelPoint3D ToValue(BasePoint3D point) => point;
    }
}
