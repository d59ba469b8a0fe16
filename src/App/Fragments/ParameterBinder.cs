using System.Globalization;
using D;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// The length binding of a straight beam, as 038's placement editor casts a beam to it: the length bound to a
    /// parameter (A(parameter)), to a point (A(point, out variable): a new variable
    /// whose value is the point's distance along the beam's axis from its start, in document units, the axis as its
    /// coordinate system stands once regenerated) and the length's
    /// expression (a(kind)), which a tied beam's length variable takes.
    /// </summary>
    public class ParameterBinder
    {
        private readonly FeatureHandle feature;

        private ParameterBinder(FeatureHandle feature)
        {
            this.feature = feature;
        }

        public static explicit operator ParameterBinder(FeatureHandle feature) => new ParameterBinder(feature);

        public void A(Parameter parameter) => feature.BindParameter(parameter);

        public void BindLengthToPoint(ModelPoint3D point, out Variable variable)
        {
            // the beam's axis as its coordinate system now stands (a point it was just turned to included)
            feature.RegenerateLcs();
            Document document = feature.GetObject().Document;
            double scale = new UnitConverter(document).Scale;
            CoordinateFrame axis = feature.GetPlacement().C();
            double distance = axis.GetDistanceAlong(new BasePoint3D(point.X, point.Y, point.Z)) / scale;
            variable = new Variable(document) { Expression = distance.ToString(CultureInfo.InvariantCulture) };
            feature.BindParameter(variable);
        }

        /// <summary>The expression of the bound length: its variable's name (or expression), else its value.</summary>
        public ExpressionResult GetLengthExpression(BindingKind kind)
        {
            Parameter length = feature.GetLength();
            Variable variable = length?.Variable;
            string text = variable == null
                ? ParameterValues.GetValue(length).ToString(CultureInfo.InvariantCulture)
                : string.IsNullOrEmpty(variable.Name) ? variable.Expression : variable.Name;
            return new ExpressionResult(text);
        }
    }
}
