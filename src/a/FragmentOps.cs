using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// What the railing builders do with a built fragment: read its variables (GetNumber/GetWholeNumber: a number, IsVariableSet: a flag, GetText: a text), set
    /// one (SetVariable / A(fragment, name, value, expression)), find its coordinate system by name (FindLcs), put parts
    /// at its connectors (InsertConnectors / A(fragment, parts, ...)), and mark it as one of the railing's parts
    /// (Initialize / RemoveAttributes) and finish it once built (FinishFragment / a(fragment): its connectors hidden).
    /// </summary>
    public static class FragmentOps
    {
        /// <summary>The name of the attribute that marks a fragment as a railing part.</summary>
        public const string PartAttribute = nameof(PartAttribute);

        /// <summary>
        /// The fragment's number variable of that name. A fragment without it gives 0 when asked for a default; asked
        /// for none, it gives NaN, which compares false with every bound.
        /// </summary>
        public static double GetNumber(Fragment3D fragment, string name, bool defaultValueIfParametersNotExist = true)
        {
            FragmentVariableValue value = fragment?.GetVariableValue(name, false);
            if (value == null || value.IsText)
                return defaultValueIfParametersNotExist ? 0.0 : double.NaN;
            return value.RealValue.Value;
        }

        /// <summary>
        /// The fragment's number variable of the first name it has, else of the second; a fragment with neither takes the
        /// number its connector (the coordinate system it is fixed to) hands under the connector name; without any of
        /// them 0 when asked for a default, NaN when not (the bend builder reads a post's offset so, by its old and new
        /// variable names and the connector's).
        /// </summary>
        public static double GetNumber(Fragment3D fragment, string name, bool defaultValueIfParametersNotExist, string alternateName, string connectorName)
        {
            foreach (string candidate in new[] { name, alternateName })
            {
                FragmentVariableValue value = fragment?.GetVariableValue(candidate, false);
                if (value != null && !value.IsText)
                    return value.RealValue.Value;
            }
            ConnectorParameters parameters = fragment?.TargetLCS?.ConnectorParameters;
            int index = parameters == null ? -1 : parameters.Find(connectorName);
            if (index >= 0 && parameters.IsReal(index))
                return parameters.GetRealValue(index);
            return defaultValueIfParametersNotExist ? 0.0 : double.NaN;
        }

        /// <summary>
        /// The fragment's whole-number variable of that name (a count, an index, a kind), as the railing builders read
        /// counts and kinds by the two-argument form; 0 when it has none.
        /// </summary>
        public static int GetWholeNumber(Fragment3D fragment, string name) => (int)Math.Round(GetNumber(fragment, name, true));

        /// <summary>Whether the fragment's number variable of that name is set (not 0).</summary>
        public static bool IsVariableSet(Fragment3D fragment, string name)
        {
            double value = GetNumber(fragment, name, true);
            return Math.Abs(value) > 1e-9;
        }

        /// <summary>The fragment's text variable of that name (a number variable as its text); empty when it has none.</summary>
        public static string GetText(Fragment3D fragment, string name)
        {
            FragmentVariableValue value = fragment?.GetVariableValue(name, false);
            if (value == null)
                return string.Empty;
            return value.IsText ? value.TextValue : value.RealValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Sets the fragment's number variable: to the expression when one is given, else to the value.</summary>
        public static void SetVariable(Fragment3D fragment, string name, double value, string expression)
        {
            FragmentVariableValue variable = fragment?.GetVariableValue(name, true);
            if (variable == null)
                return;
            if (!string.IsNullOrEmpty(expression))
                variable.RealValue = new Parameter(new Variable(fragment.Document) { Expression = expression });
            else
                variable.RealValue = new Parameter(value);
        }

        public static void A(Fragment3D fragment, string name, double value, string expression) => SetVariable(fragment, name, value, expression);

        /// <summary>Rebuilds the fragment with the values set on it.</summary>
        public static void ApplyChanges(Fragment3D fragment) => fragment?.Regenerate(false);

        /// <summary>The fragment's coordinate system whose name holds the given name (056's lookup), or null.</summary>
        public static LCS FindLcs(Fragment3D fragment, string name)
        {
            if (fragment == null)
                return null;
            return App.Config.VectorMath.FindFragmentLcs(fragment, fragment.Document, name);
        }

        /// <summary>Marks a fragment the railing builders made as one of the railing's parts.</summary>
        public static void Initialize(Fragment3D fragment)
        {
            ((ModelObject)fragment)?.GetAttributes().SetTextAttribute(PartAttribute, PartAttribute);
        }

        /// <summary>Takes the railing-part mark off the fragment (the flags are the product's; nothing else is kept).</summary>
        public static void RemoveAttributes(Fragment3D fragment, bool recursive, bool regenerate)
        {
            ((ModelObject)fragment)?.GetAttributes().DeleteAttribute(PartAttribute);
            if (regenerate)
                fragment.Regenerate(false);
        }

        /// <summary>A built part: its connectors are hidden in the model.</summary>
        public static void FinishFragment(Fragment3D fragment)
        {
            if (fragment != null)
                fragment.HideConnectors = true;
        }

        public static void a(Fragment3D fragment) => FinishFragment(fragment);

        /// <summary>The railing builder's name of Initialize (a new fragment it made, marked as a railing part).</summary>
        public static void A(Fragment3D fragment) => Initialize(fragment);

        /// <summary>The builders' name of RemoveAttributes (a fragment let go of, or one placed and to be rebuilt).</summary>
        public static void A(Fragment3D fragment, bool recursive, bool regenerate) => RemoveAttributes(fragment, recursive, regenerate);

        /// <summary>
        /// Puts each part at the fragment's connector of its name: a fragment of the part's file (its name after the
        /// prefix) fixed by the part's coordinate system to that connector (or placed at it when not to be fixed), built,
        /// put in the model group (the folder every caller hands: the railing's group of 3D objects) and added to the
        /// result. A part whose connector the fragment lacks is left out. The other flags are the product's.
        /// </summary>
        public static void InsertConnectors(Fragment3D fragment, List<ConnectorDescriptor> parts, bool fix, List<Fragment3D> result, Model3DObjectGroup folder, string prefix, bool flag1, bool flag2, bool flag3, bool flag4, object tag)
        {
            if (fragment == null || parts == null)
                return;
            foreach (ConnectorDescriptor part in parts)
            {
                LCS connector = FindLcs(fragment, part.GetConnector());
                if (connector == null)
                    continue;
                string file = prefix + part.GetFile();
                Fragment3D placed = new Fragment3D(file, fragment.Document);
                if (fix)
                    placed.FixByFragmentLCSToConnector(part.GetPartLcs(), connector);
                else
                    placed.FixByFragmentLCS(part.GetPartLcs(), connector);
                placed.Regenerate(false);
                Initialize(placed);
                folder?.Add(placed);
                result?.Add(placed);
            }
        }

        public static void A(Fragment3D fragment, List<ConnectorDescriptor> parts, bool fix, List<Fragment3D> result, Model3DObjectGroup folder, string prefix, bool flag1, bool flag2, bool flag3, bool flag4, object tag)
            => InsertConnectors(fragment, parts, fix, result, folder, prefix, flag1, flag2, flag3, flag4, tag);
    }
}
