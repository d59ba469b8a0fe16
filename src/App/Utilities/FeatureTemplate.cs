/*
 * Holds a fixed description of one selection template: a required name, a list of ItemIdentity
 * rules, a Quality kind, two flags and optional text labels. The constructor snapshots the passed
 * sequences and exposes them read-only, so an instance does not change after creation.
 */
using System.Collections.Generic;
using System.Linq;
using Stairs.Resources;

namespace App.Utilities
{
    /// <summary>
    /// Параметры подбора одного шаблона таблицы размеров.
    /// </summary>
    public sealed class FeatureTemplate
    {
        private readonly string _name;
        private readonly IReadOnlyList<ItemIdentity> _rules;
        private readonly Quality _kind;
        private readonly bool _isFixed;
        private readonly bool _isExclusive;
        private readonly IReadOnlyList<string> _labels;
        public FeatureTemplate(
            string name,
            IEnumerable<ItemIdentity> rules,
            Quality kind,
            bool isFixed,
            bool isExclusive,
            IEnumerable<string> labels = null)
        {
            // A null or empty name throws ArgumentException before any field is set, while rules
            // and labels may be null.
            if (string.IsNullOrEmpty(name)) throw new System.ArgumentException(StringTable.LazyString461(), StringTable.LazyString462());
            _name = name;
            // ToList copies the elements into a new list, so later changes to the caller's
            // collection are not seen; null becomes an empty list, so Rules is never null.
            _rules = (rules != null ? rules.ToList() : new List<ItemIdentity>()).AsReadOnly();
            _kind = kind;
            _isFixed = isFixed;
            _isExclusive = isExclusive;
            _labels = (labels != null ? labels.ToList() : new List<string>()).AsReadOnly();
        }

        /// <summary>
        /// Обобщённое имя шаблона подбора.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Варьируемые параметры.
        /// </summary>
        public IReadOnlyList<ItemIdentity> Rules => _rules;

        /// <summary>
        /// Вид шаблона подбора.
        /// </summary>
        public Quality Kind => _kind;

        public bool IsFixed => _isFixed;

        public bool IsExclusive => _isExclusive;

        /// <summary>
        /// Дополнительные обобщённые параметры готового изделия.
        /// </summary>
        public IReadOnlyList<string> Labels => _labels;
    }
}
