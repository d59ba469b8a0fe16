using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Reads the values an imported fragment gives to the variables of its source document, by
    /// variable name (the profile setters read its numbers and
    /// texts into a profile's description and dimensions, the fragment copier checks its names).
    /// </summary>
    internal static class AttributeReader
    {
        /// <summary>The number of the named variable; 0 when the fragment gives it no value.</summary>
        public static double ReadNumber(Fragment3D fragment, string name)
        {
            return fragment?.GetVariableValue(name, false)?.RealValue?.Value ?? 0.0;
        }

        /// <summary>The text of the named variable (a number's text when the variable is a number); an empty text when the fragment gives it no value.</summary>
        public static string b(Fragment3D fragment, string name)
        {
            FragmentVariableValue value = fragment?.GetVariableValue(name, false);
            if (value == null)
                return string.Empty;
            return value.IsText ? value.TextValue : value.RealValue?.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>True when the fragment gives a value to each of the named variables (looked up for change when forChange is set).</summary>
        public static bool HasAllAttributes(Fragment3D fragment, string[] names, bool forChange)
        {
            return fragment != null && names.All(name => fragment.GetVariableValue(name, forChange) != null);
        }

        /// <summary>The value of the named group parameter of the fragment (a variable of its source): its text.</summary>
        public static string GetGroupParameterValue(Fragment3D fragment, string name)
        {
            return b(fragment, name);
        }

        /// <summary>True when the fragment's file lies in one of the folders (its path holds the folder's name; compared ignoring case when ignoreCase is set).</summary>
        public static bool IsInFolders(Fragment3D fragment, string[] folders, bool ignoreCase)
        {
            string path = fragment?.FilePath ?? string.Empty;
            return folders.Any(folder => ignoreCase ? path.ToLowerInvariant().Contains(folder.ToLowerInvariant()) : path.Contains(folder));
        }

        /// <summary>The number of the named variable (looked up for change when forChange is set); 0 when the fragment gives it no value.</summary>
        public static double ReadNumber(Fragment3D fragment, string name, bool forChange)
        {
            return fragment?.GetVariableValue(name, forChange)?.RealValue?.Value ?? 0.0;
        }

        /// <summary>The named variable's number as a parameter; a parameter of 0 when the fragment gives it no value.</summary>
        public static Parameter B(Fragment3D fragment, string name)
        {
            return fragment?.GetVariableValue(name, false)?.RealValue ?? new Parameter(0.0);
        }

        /// <summary>True when the fragment gives a value to the named variable (looked up for change when forChange is set).</summary>
        public static bool a(Fragment3D fragment, string name, bool forChange)
        {
            return fragment?.GetVariableValue(name, forChange) != null;
        }

        /// <summary>The text of the named variable (as b gives it).</summary>
        public static string GetValue(Fragment3D fragment, string name) => b(fragment, name);

        /// <summary>True when the fragment gives a value to the named variable (as a tells it).</summary>
        public static bool HasAttribute(Fragment3D fragment, string name, bool forChange) => a(fragment, name, forChange);

        /// <summary>The named variable's number as a parameter (as B gives it).</summary>
        public static Parameter ReadValue(Fragment3D fragment, string name) => B(fragment, name);

        /// <summary>The named variable's text (as b gives it).</summary>
        public static string ReadText(Fragment3D fragment, string name) => b(fragment, name);

        /// <summary>
        /// Copies a fragment into its document: the copy takes
        /// the source's file path with the replacements applied, is fixed where the source is (by
        /// the same fragment coordinate system, at the same target), takes the source's variables
        /// when copyVariables is set, and is added to the list of copies made; the name prefix is
        /// put before the copy's name; regenerated when regenerate is set. The other switches the
        /// callers pass (parent, hidden, fixed, deleted) are taken as given: the copy is not put in
        /// a group, stays visible, stays fixed and the source is kept.
        /// </summary>
        public static void CopyFragment(Fragment3D source, System.Collections.Generic.IEnumerable<FragmentReplacement> replacements, bool copyVariables,
            System.Collections.Generic.List<Fragment3D> created, object parent, string namePrefix, bool hidden, bool keepFixed, bool deleteSource, bool regenerate)
        {
            string path = replacements.Aggregate(source.FilePath ?? string.Empty, (current, replacement) => replacement.Apply(current));
            var copy = new Fragment3D(path, source.Document);
            if (source.TargetLCS != null)
                copy.FixByFragmentLCS(source.FragmentLCSName, source.TargetLCS);
            copy.Name = (namePrefix ?? string.Empty) + source.Name;
            if (copyVariables)
            {
                foreach (FragmentVariableValue variable in source.GetVariables())
                {
                    var binding = App.Commands.BindingFactory.Create(copy, variable.Name, true, false, true);
                    if (variable.AttachedVariable != null)
                        binding.SetVariable(variable.AttachedVariable);
                    else if (variable.IsReal)
                        binding.SetParameter(variable.RealValue);
                    else
                        binding.SetText(variable.TextValue);
                }
            }
            if (regenerate)
                copy.Regenerate(true);
            created.Add(copy);
        }

        /// <summary>Makes a copy ready to be set: regenerated, so that its variables can be read and set.</summary>
        public static void Prepare(Fragment3D fragment) => fragment.Regenerate(false);

        /// <summary>Rebuilds a copy once it is set.</summary>
        public static void Complete(Fragment3D fragment) => fragment.Regenerate(true);

        /// <summary>Writes a text into the named variable of the fragment.</summary>
        public static void WriteVariable(Fragment3D fragment, string name, string text)
        {
            App.Commands.BindingFactory.Create(fragment, name, true, false, true).SetText(text);
        }

        /// <summary>Writes a number into the named variable of the fragment; a non-empty expression is written instead of the number.</summary>
        public static void WriteVariable(Fragment3D fragment, string name, double number, string expression)
        {
            var binding = App.Commands.BindingFactory.Create(fragment, name, true, false, true);
            if (string.IsNullOrEmpty(expression))
                binding.SetParameter(new Parameter(number));
            else
                binding.SetText(expression);
        }
    }
}
