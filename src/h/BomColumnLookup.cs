using System;
using TFlex.Model.Data.ProductStructure;

namespace h
{
    /// <summary>
    /// Finds a column of a product structure's scheme by its name or synonym (trimmed, without case): GetColumnId gives its id
    /// (empty when there is none), GetValueType its value type (None when there is none).
    /// </summary>
    public static class BomColumnLookup
    {
        public static Guid GetColumnId(TFlex.Model.ProductStructure structure, string name) => Find(structure, name)?.UID ?? Guid.Empty;

        public static BomValueType GetValueType(TFlex.Model.ProductStructure structure, string name) => Find(structure, name)?.ValueType ?? BomValueType.None;

        private static SchemeParameter Find(TFlex.Model.ProductStructure structure, string name)
        {
            Scheme scheme = structure?.GetScheme();
            if (scheme == null || name == null)
                return null;
            string key = name.Trim();
            return scheme.Parameters.Find(p => string.Equals(p.Name?.Trim(), key, StringComparison.OrdinalIgnoreCase))
                ?? scheme.Parameters.Find(p => string.Equals(p.SynonymName?.Trim(), key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
