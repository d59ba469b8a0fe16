using TFlex.Model;

namespace App.ExternalImport
{
    /// <summary>Copies a value read from a fragment into a label's parameter (its variable when it has one, else its number), and takes a parameter's number.</summary>
    internal static class ValueWriter
    {
        public static void Assign(Parameter target, Parameter source)
        {
            if (target == null || source == null)
                return;
            target.Variable = source.Variable;
            if (source.Variable == null)
                target.Value = source.Value;
        }

        public static double Extract(Parameter source) => source?.Value ?? 0.0;
    }
}
