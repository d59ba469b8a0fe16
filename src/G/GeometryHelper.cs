using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace G
{
    /// <summary>
    /// Tells the profile parts of a model and what they are: an operation is a profile when it is (or, asked for its
    /// top operation, belongs to) a fragment that carries the five profile variables (e.VariableKeys); its geometry
    /// is read from them. The files call these under two sets of names (A/a and GetOperationKind, CreateGeometry,
    /// GetBaseGeometry).
    /// </summary>
    public static class GeometryHelper
    {
        public static OperationKind GetOperationKind(Operation operation, out Operation baseOperation, bool top)
        {
            Fragment3D fragment = FindProfileFragment(operation, top);
            baseOperation = fragment ?? operation;
            return fragment != null ? OperationKind.Profile : OperationKind.None;
        }

        public static OperationKind A(Operation operation, out Operation baseOperation, bool top) => GetOperationKind(operation, out baseOperation, top);

        /// <summary>
        /// The profile part's geometry; null when the operation is no profile part. Its section's catalogue profile (and
        /// with it the section's width) is the one the export context's catalogue holds under its designation and standard.
        /// </summary>
        public static J.BaseGeometry CreateGeometry(Operation operation, D.ExportContext context, BasePoint3D startPoint)
        {
            Fragment3D fragment = FindProfileFragment(operation, true);
            if (fragment == null)
                return null;
            var geometry = new GeometryInfo();
            geometry.Section.Designation = Text(fragment, e.VariableKeys.sG);
            geometry.Section.Name = geometry.Section.Designation;
            geometry.Section.Standard = Text(fragment, e.VariableKeys.sg);
            geometry.Material = Text(fragment, e.VariableKeys.sH);
            geometry.Dimensions.Length = Real(fragment, e.VariableKeys.sh);
            geometry.Dimensions.Height = Real(fragment, e.VariableKeys.sI);
            geometry.Section.Profile = context?.Find(geometry.Section.Designation, geometry.Section.Standard);
            geometry.Dimensions.Width = geometry.Section.Profile?.Dimensions?.Width ?? 0;
            return geometry;
        }

        public static J.BaseGeometry a(Operation operation, D.ExportContext context, BasePoint3D startPoint) => CreateGeometry(operation, context, startPoint);

        public static J.BaseGeometry GetBaseGeometry(Operation operation, D.ExportContext context, BasePoint3D startPoint) => CreateGeometry(operation, context, startPoint);

        private static Fragment3D FindProfileFragment(Operation operation, bool top)
        {
            Fragment3D fragment = operation as Fragment3D ?? (top ? operation?.TopOperation as Fragment3D : null);
            if (fragment == null)
                return null;
            foreach (string name in new[] { e.VariableKeys.sG, e.VariableKeys.sg, e.VariableKeys.sH, e.VariableKeys.sh, e.VariableKeys.sI })
                if (fragment.GetVariableValue(name, false) == null)
                    return null;
            return fragment;
        }

        private static string Text(Fragment3D fragment, string name)
        {
            FragmentVariableValue value = fragment.GetVariableValue(name, false);
            return value.IsText ? value.TextValue : value.RealValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private static double Real(Fragment3D fragment, string name)
        {
            FragmentVariableValue value = fragment.GetVariableValue(name, false);
            return value.IsReal ? value.RealValue.Value : 0.0;
        }
    }
}
