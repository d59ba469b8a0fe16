/*
 * Lists the generic parameters that can be read from a finished product and resolves each one from
 * measured values. Each ParameterBinding holds ordered primary keys, ordered secondary keys and a
 * fixed default. TryResolveNumber tries the primary dictionary with the primary keys, then the
 * secondary dictionary with the secondary keys, then the default. TryResolveText follows the same
 * two steps but has no default. A value counts only if IsUsableNumber or IsUsableText accepts it,
 * and bindings marked positive also skip values near zero.
 */
using System;
using System.Collections.Generic;
using Stairs.Resources;

namespace App.Utilities
{
    /// <summary>
    /// Каталог обобщённых имён параметров готового изделия и шаблона подбора.
    /// </summary>
    public static class ParameterRules
    {
        /// <summary>
        /// Порог для отсечения мусорных значений.
        /// </summary>
        public const double MaxMagnitude = 1e12;

        /// <summary>
        /// Параметры, по которым можно получить размеры готового изделия.
        /// </summary>
        public static IEnumerable<ParameterBinding> GetBindings()
        {
            // Every binding here passes true for isPositive, so each numeric lookup skips values
            // near zero. A NaN default means no fallback, so resolution fails when neither
            // dictionary has a usable value.
            yield return new ParameterBinding(StringTable.LazyString230(), new[] { StringTable.LazyString654(), StringTable.LazyString655() }, new[] { StringTable.LazyString54() }, double.NaN, true);
            // Empty primary keys mean only the secondary dictionary is searched; if it yields
            // nothing usable, the fixed 3.0 is returned.
            yield return new ParameterBinding(StringTable.LazyString656(), Array.Empty<string>(), new[] { StringTable.LazyString656(), StringTable.LazyString657() }, 3.0, true);
            yield return new ParameterBinding(StringTable.LazyString360(), new[] { StringTable.LazyString360() }, new[] { StringTable.LazyString360(), StringTable.LazyString658() }, double.NaN, true);
            yield return new ParameterBinding(StringTable.LazyString659(), new[] { StringTable.LazyString660() }, new[] { StringTable.LazyString659(), StringTable.LazyString661() }, double.NaN, true);
            yield return new ParameterBinding(StringTable.LazyString662(), new[] { StringTable.LazyString663() }, new[] { StringTable.LazyString662(), StringTable.LazyString664() }, double.NaN, true);
            // The default of 180.0 applies when neither key list finds a usable value.
            yield return new ParameterBinding(StringTable.LazyString292(), new[] { StringTable.LazyString665() }, new[] { StringTable.LazyString292(), StringTable.LazyString666() }, 180.0, true);
            yield return new ParameterBinding(StringTable.LazyString367(), new[] { StringTable.LazyString667() }, new[] { StringTable.LazyString367(), StringTable.LazyString668() }, double.NaN, true);
            yield return new ParameterBinding(StringTable.LazyString669(), new[] { StringTable.LazyString670() }, new[] { StringTable.LazyString669(), StringTable.LazyString671() }, double.NaN, true);
            // With no primary keys and a NaN default, this binding resolves only from the
            // secondary dictionary.
            yield return new ParameterBinding(StringTable.LazyString366(), Array.Empty<string>(), new[] { StringTable.LazyString366(), StringTable.LazyString672() }, double.NaN, true);
            yield return new ParameterBinding(StringTable.LazyString673(), Array.Empty<string>(), new[] { StringTable.LazyString673(), StringTable.LazyString674() }, double.NaN, true);
            yield return new ParameterBinding(StringTable.LazyString675(), Array.Empty<string>(), new[] { StringTable.LazyString675(), StringTable.LazyString676() }, double.NaN, true);
            yield return new ParameterBinding(StringTable.LazyString361(), new[] { StringTable.LazyString361() }, new[] { StringTable.LazyString361(), StringTable.LazyString677() }, double.NaN, true);
            yield return new ParameterBinding(StringTable.LazyString678(), new[] { StringTable.LazyString678() }, new[] { StringTable.LazyString678(), StringTable.LazyString679() }, double.NaN, true);
        }

        /// <summary>
        /// Текстовые обобщённые параметры готового изделия.
        /// </summary>
        public static IEnumerable<StringParameterBinding> GetStringBindings()
        {
            // Text bindings take no default, so TryResolveText fails when neither key list finds
            // usable text; the second binding has only secondary keys.
            yield return new StringParameterBinding(StringTable.LazyString235(), new[] { StringTable.LazyString235() }, new[] { StringTable.LazyString235(), StringTable.LazyString680() });
            yield return new StringParameterBinding(StringTable.LazyString681(), Array.Empty<string>(), new[] { StringTable.LazyString681(), StringTable.LazyString682() });
        }

        /// <summary>
        /// Проверяет, что значение параметра читаемое и не является мусорным.
        /// </summary>
        public static bool IsUsableNumber(double value)
        {
            // Rejects NaN, both infinities and any magnitude of 1e12 or more. The bound is strict,
            // so 1e12 itself fails while -9.9e11 passes.
            return !double.IsNaN(value) && !double.IsInfinity(value) && Math.Abs(value) < MaxMagnitude;
        }

        /// <summary>
        /// Проверяет, что строковое значение параметра пригодно к использованию.
        /// </summary>
        public static bool IsUsableText(string value)
        {
            // Text is rejected when it is blank, or when it contains the LazyString430 text
            // anywhere, compared ordinally and case-sensitively.
            if (string.IsNullOrWhiteSpace(value)) return false;
            if (value.IndexOf(StringTable.LazyString430(), StringComparison.Ordinal) >= 0) return false;
            return true;
        }

        /// <summary>
        /// Ищет первое численное значение среди кандидатов в словаре.
        /// </summary>
        private static bool TryFindNumber(IReadOnlyDictionary<string, double> values, IEnumerable<string> keys, bool requirePositive, out double result)
        {
            // Keys are tried in their given order, and the first key present with a usable value
            // wins. Null or empty keys and absent entries are skipped, and result stays 0.0 on
            // failure.
            result = 0.0;
            // A null dictionary or key list counts as a plain miss, not an error.
            if (values == null || keys == null) return false;
            foreach (var key in keys)
            {
                double value;
                if (string.IsNullOrEmpty(key)) continue;
                if (!values.TryGetValue(key, out value)) continue;
                if (!IsUsableNumber(value)) continue;
                // Only magnitudes at or below 1e-9 are skipped, so negative values pass: -5 is
                // accepted, while 1e-10 is skipped and the search moves to the next key.
                if (requirePositive && Math.Abs(value) <= 1e-9) continue;
                result = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ищет первое строковое значение среди кандидатов в словаре.
        /// </summary>
        private static bool TryFindText(IReadOnlyDictionary<string, string> values, IEnumerable<string> keys, out string result)
        {
            // Works like TryFindNumber, with IsUsableText as the only filter and an empty string
            // on failure.
            result = string.Empty;
            if (values == null || keys == null) return false;
            foreach (var key in keys)
            {
                string value;
                if (string.IsNullOrEmpty(key)) continue;
                if (!values.TryGetValue(key, out value)) continue;
                if (!IsUsableText(value)) continue;
                result = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Извлекает обобщённый размер из снятых размеров изделия.
        /// </summary>
        public static bool TryResolveNumber(ParameterBinding binding, IReadOnlyDictionary<string, double> primaryValues, IReadOnlyDictionary<string, double> secondaryValues, out double value)
        {
            // A null binding returns false with value 0.0 instead of throwing.
            if (binding == null)
            {
                value = 0.0;
                return false;
            }
            // Each key list is used only with its own dictionary. Example: primary keys {A},
            // secondary keys {B}, primary A = 0, secondary B = 250 and IsPositive true: A is
            // skipped as zero, so the second step returns 250.
            if (TryFindNumber(primaryValues, binding.PrimaryKeys, binding.IsPositive, out value)) return true;
            if (TryFindNumber(secondaryValues, binding.SecondaryKeys, binding.IsPositive, out value)) return true;
            // The default is used only when both searches fail and it passes IsUsableNumber;
            // IsPositive is not applied to it.
            if (!double.IsNaN(binding.DefaultValue) && IsUsableNumber(binding.DefaultValue))
            {
                value = binding.DefaultValue;
                return true;
            }
            value = 0.0;
            return false;
        }

        /// <summary>
        /// Извлекает обобщённое текстовое свойство из снятых параметров изделия.
        /// </summary>
        public static bool TryResolveText(StringParameterBinding binding, IReadOnlyDictionary<string, string> primaryValues, IReadOnlyDictionary<string, string> secondaryValues, out string value)
        {
            if (binding == null)
            {
                value = string.Empty;
                return false;
            }
            // A usable text in the primary dictionary hides any match in the secondary one.
            if (TryFindText(primaryValues, binding.PrimaryKeys, out value)) return true;
            if (TryFindText(secondaryValues, binding.SecondaryKeys, out value)) return true;
            value = string.Empty;
            return false;
        }
    }

    /// <summary>
    /// Параметр, по которому можно получить размер готового изделия.
    /// </summary>
    public sealed class ParameterBinding
    {
        private readonly string _name;
        private readonly IEnumerable<string> _primaryKeys;
        private readonly IEnumerable<string> _secondaryKeys;
        /// <summary>
        /// NaN means no default, and TryResolveNumber checks for it before falling back.
        /// </summary>
        private readonly double _defaultValue;
        /// <summary>
        /// When true, lookups skip values whose magnitude is at most 1e-9.
        /// </summary>
        private readonly bool _isPositive;
        /// <summary>
        /// A null or empty name throws ArgumentException, and null key lists become empty arrays so
        /// lookups never meet null. The sequences are stored as passed rather than snapshotted with
        /// ToList.
        /// </summary>
        public ParameterBinding(string name, IEnumerable<string> primaryKeys, IEnumerable<string> secondaryKeys, double defaultValue, bool isPositive)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException(StringTable.LazyString431(), StringTable.LazyString432());
            _name = name;
            _primaryKeys = primaryKeys ?? Array.Empty<string>();
            _secondaryKeys = secondaryKeys ?? Array.Empty<string>();
            _defaultValue = defaultValue;
            _isPositive = isPositive;
        }

        /// <summary>
        /// Обобщённое имя параметра.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Имена параметров, которые пробуются в первую очередь.
        /// </summary>
        public IEnumerable<string> PrimaryKeys => _primaryKeys;

        /// <summary>
        /// Имена параметров, которые пробуются раньше фиксированного значения.
        /// </summary>
        public IEnumerable<string> SecondaryKeys => _secondaryKeys;

        /// <summary>
        /// Фиксированное значение.
        /// </summary>
        public double DefaultValue => _defaultValue;

        /// <summary>
        /// Требовать ненулевое значение.
        /// </summary>
        public bool IsPositive => _isPositive;
    }

    /// <summary>
    /// Текстовый обобщённый параметр готового изделия.
    /// </summary>
    public sealed class StringParameterBinding
    {
        private readonly string _name;
        private readonly IEnumerable<string> _primaryKeys;
        private readonly IEnumerable<string> _secondaryKeys;

        /// <summary>
        /// Applies the same name check and null handling as ParameterBinding, without a default or
        /// positivity setting.
        /// </summary>
        public StringParameterBinding(string name, IEnumerable<string> primaryKeys, IEnumerable<string> secondaryKeys)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException(StringTable.LazyString431(), StringTable.LazyString432());
            _name = name;
            _primaryKeys = primaryKeys ?? Array.Empty<string>();
            _secondaryKeys = secondaryKeys ?? Array.Empty<string>();
        }

        /// <summary>
        /// Обобщённое имя параметра.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Имена параметров, которые пробуются в первую очередь.
        /// </summary>
        public IEnumerable<string> PrimaryKeys => _primaryKeys;

        /// <summary>
        /// Имена параметров, которые пробуются во вторую очередь.
        /// </summary>
        public IEnumerable<string> SecondaryKeys => _secondaryKeys;
    }
}
