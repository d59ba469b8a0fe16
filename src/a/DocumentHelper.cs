using System;
using System.Globalization;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// What 006's railing code asks of a document or a built fragment: the document's length unit in metres
    /// (A/GetUnitScale/GetScale/GetLengthFactor, 000's UnitScale: model lengths are divided by it to give the document's
    /// numbers, as the bend builder's measured spans and the nodes' coordinates are; the document's lengths are multiplied
    /// by it to give model ones, as the connector sizes, step offsets and sweep offsets are), the document's id a command is
    /// built with (GetView/GetModelDocument), and the document's variables:
    /// whether it has one of a name (HasVariable), its text (GetVariableText) and its number (GetVariableNumber, C).
    /// </summary>
    internal static partial class DocumentHelper
    {
        public static double A(Document document) => UnitScale.GetUnitToMeter(document);

        public static double GetUnitScale(Document document) => A(document);

        public static double GetScale(Document document) => A(document);

        public static double GetLengthFactor(Document document) => A(document);

        public static Guid GetView(Document document) => a(document);

        public static Guid GetModelDocument(Document document) => a(document);

        public static bool HasVariable(Document document, string name) => document?.FindVariable(name) != null;

        /// <summary>
        /// The document's variable of that name as text (a number as its text); empty when it has none. The bend builder
        /// reads a part document's texts by GetVariableText and its numbers by C, as it reads a part fragment's by FragmentOps.GetText and GetNumber
        /// (the label's code, variable 130, is a text; its angle, variable 124, a number: the path builder writes them so).
        /// </summary>
        public static string GetVariableText(Document document, string name)
        {
            Variable variable = document?.FindVariable(name);
            if (variable == null)
                return string.Empty;
            return variable.IsText ? variable.TextValue : variable.RealValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The document's number variable of that name; 0 when it has none or it holds a text.</summary>
        public static double C(Document document, string name) => GetVariableNumber(document, name);

        public static double GetVariableNumber(Document document, string name)
        {
            Variable variable = document?.FindVariable(name);
            return variable == null || variable.IsText ? 0.0 : variable.RealValue;
        }
    }
}
