using System;
using System.Globalization;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// What 006's railing code asks of a document or a built fragment: the document's length unit in metres
    /// (A/GetUnitScale/GetScale/GetLengthFactor: model lengths are divided by it to give the document's numbers, 000's
    /// UnitScale), the document's id a command is built with (GetView/GetModelDocument), and the document's variables:
    /// whether it has one of a name (b), its text (C) and its number (c).
    /// </summary>
    internal static partial class DocumentHelper
    {
        public static double A(Document document) => UnitScale.GetUnitToMeter(document);

        public static double GetUnitScale(Document document) => A(document);

        public static double GetScale(Document document) => A(document);

        public static double GetLengthFactor(Document document) => A(document);

        public static Guid GetView(Document document) => a(document);

        public static Guid GetModelDocument(Document document) => a(document);

        public static bool b(Document document, string name) => document?.FindVariable(name) != null;

        public static string C(Document document, string name)
        {
            Variable variable = document?.FindVariable(name);
            if (variable == null)
                return string.Empty;
            return variable.IsText ? variable.TextValue : variable.RealValue.ToString(CultureInfo.InvariantCulture);
        }

        public static double c(Document document, string name)
        {
            Variable variable = document?.FindVariable(name);
            return variable == null || variable.IsText ? 0.0 : variable.RealValue;
        }
    }
}
