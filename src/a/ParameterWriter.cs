using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Reads and writes a fragment's variables (the values it gives its source's variables): a
    /// number or a text by name, whether it has a set of variables, the LCS or value of a name, and
    /// the insertion of part fragments at the LCSs of a fragment. A name the fragment's source does
    /// not have is left alone (reads give 0 or null). Units are the values' own: the values are
    /// written as given.
    /// </summary>
    public static class ParameterWriter
    {
        private static FragmentVariableValue Variable(Fragment3D fragment, string name) => fragment?.GetVariableValue(name, true);

        /// <summary>Writes a number into the variable (as text into a text variable).</summary>
        public static void A(Fragment3D fragment, string name, double value, string unit)
        {
            FragmentVariableValue variable = Variable(fragment, name);
            if (variable == null)
                return;
            if (variable.IsText)
                variable.TextValue = value.ToString(CultureInfo.InvariantCulture);
            else
                variable.RealValue = new Parameter(value);
        }

        /// <summary>Writes a text into the variable (parsed into a real variable when it is a number).</summary>
        public static void A(Fragment3D fragment, string name, string value)
        {
            FragmentVariableValue variable = Variable(fragment, name);
            if (variable == null)
                return;
            if (variable.IsText)
                variable.TextValue = value ?? string.Empty;
            else if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                variable.RealValue = new Parameter(number);
        }

        /// <summary>Writes a value of any kind: a number or flag as a number, anything else as its text.</summary>
        public static void A(Fragment3D fragment, string name, object value, string unit)
        {
            switch (value)
            {
                case null:
                    A(fragment, name, (string)null);
                    break;
                case bool flag:
                    A(fragment, name, flag ? 1.0 : 0.0, unit);
                    break;
                case string text:
                    A(fragment, name, text);
                    break;
                case IConvertible number when !(value is Enum) && !(value is char):
                    A(fragment, name, number.ToDouble(CultureInfo.InvariantCulture), unit);
                    break;
                default:
                    A(fragment, name, Convert.ToString(value, CultureInfo.InvariantCulture));
                    break;
            }
        }

        /// <summary>The variable's value as a whole number (0 when there is none).</summary>
        public static int GetWholeNumber(Fragment3D fragment, string name, bool forChange) => (int)Math.Round(GetNumber(fragment, name, forChange));

        /// <summary>Whether the fragment has all the variables (or, when false, any of them).</summary>
        public static bool HasVariables(Fragment3D fragment, string[] names, bool all)
        {
            if (fragment == null || names == null)
                return false;
            Func<string, bool> has = name => fragment.GetVariableValue(name, false) != null;
            return all ? names.All(has) : names.Any(has);
        }

        /// <summary>Brings the fragment up to date with the values written (fully when the second flag is set).</summary>
        public static void Regenerate(Fragment3D fragment, bool partial, bool full)
        {
            fragment?.Regenerate(full);
        }

        /// <summary>The fragment's LCS of the name, else the variable's value (a number or a text); null when neither.</summary>
        public static dynamic GetLcsOrValue(Fragment3D fragment, string name)
        {
            LCS lcs = e.FragmentOps.A(fragment, name);
            if (lcs != null)
                return lcs;
            FragmentVariableValue variable = fragment?.GetVariableValue(name, false);
            if (variable == null)
                return null;
            return variable.IsText ? (object)variable.TextValue : variable.RealValue.Value;
        }

        /// <summary>The variable's number, in the value's own unit (the units named are those it may be given in).</summary>
        public static double A(Fragment3D fragment, string name, bool forChange, string[] units) => GetNumber(fragment, name, forChange);

        /// <summary>The unit of the variable's value: the values are kept as given, so none.</summary>
        public static string GetUnit(Fragment3D fragment, string name) => string.Empty;

        /// <summary>The variable's number (a text variable's parsed number); 0 when there is none.</summary>
        public static double GetNumber(Fragment3D fragment, string name, bool forChange)
        {
            FragmentVariableValue variable = fragment?.GetVariableValue(name, forChange);
            if (variable == null)
                return 0;
            if (variable.IsReal)
                return variable.RealValue.Value;
            return double.TryParse(variable.TextValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : 0;
        }

        /// <summary>The variable's text (a number's text when it is a number); an empty text when the fragment gives it no value.</summary>
        public static string GetValue(Fragment3D fragment, string name)
        {
            FragmentVariableValue variable = fragment?.GetVariableValue(name, false);
            if (variable == null)
                return string.Empty;
            return variable.IsText ? variable.TextValue : variable.RealValue?.Value.ToString(CultureInfo.InvariantCulture);
        }

        public static LCS GetLCSByName(Fragment3D fragment, string name) => e.FragmentOps.A(fragment, name);

        /// <summary>The profiles of the fragment's source whose names contain the text.</summary>
        public static IEnumerable<Profile> GetProfiles(Fragment3D fragment, string name)
        {
            if (fragment == null)
                return Enumerable.Empty<Profile>();
            return fragment.Reference.OfType<Profile>().Where(profile => profile.Name != null && profile.Name.Contains(name ?? string.Empty)).ToList();
        }

        public static void SET_STRICTVALUE(Fragment3D fragment, string name, string value) => A(fragment, name, value);

        public static void SET_STRICTVALUE(Fragment3D fragment, string name, double value, string unit) => A(fragment, name, value, unit);

        public static void SetPropForLCS(Fragment3D fragment, string name, double value, string unit) => A(fragment, name, value, unit);

        public static void SetText(Fragment3D fragment, string name, object value) => A(fragment, name, value, string.Empty);

        public static void SetText(Fragment3D fragment, string name, object value, string unit) => A(fragment, name, value, unit);

        /// <summary>
        /// Inserts the part fragments the bindings name: each part's file is fixed by its own LCS at the
        /// fragment's LCS of the binding (a binding whose LCS the fragment lacks inserts nothing),
        /// added to the group and collected in inserted.
        /// </summary>
        public static void InsertParts(Fragment3D fragment, List<e.ParameterBinding> bindings, bool useStoredAttributes, List<Fragment3D> inserted, Model3DObjectGroup group, string prefix, bool isSvarniy, bool meldNachAlsVST, bool use_old_attributes_from_catalog, bool createFullPathInfo, object options, bool removeAttribWithWiederholung)
        {
            if (fragment == null || bindings == null)
                return;
            foreach (e.ParameterBinding binding in bindings)
            {
                LCS target = e.FragmentOps.A(fragment, binding.TargetLcs);
                if (target == null)
                    continue;
                var part = new Fragment3D(binding.FilePath, fragment.Document);
                part.FixByFragmentLCS(binding.PartLcs, target);
                if (!string.IsNullOrEmpty(prefix))
                    part.Name = prefix + part.Name;
                group?.Add(part);
                inserted?.Add(part);
            }
        }
    }
}
