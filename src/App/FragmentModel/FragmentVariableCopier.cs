/*
 * Replaces an inserted 3D fragment with a new fragment built from a mapped source, then carries
 * the old fragment's parameter values over to it. ImportFragment checks the fragment with
 * IsSuitable and looks up its file path in the map given to the constructor. On a hit it creates
 * the replacement in the same document and calls SetVariables, which copies external real and text
 * values by name and skips the names in ForbiddenParameters. In every other case it returns null.
 */
using NLog;
using System;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using a;
using VarMap = ObjectsConverter.Localization.VariableMap;
using s = StringStore.StringTable;

namespace App.FragmentModel
{
    /// <summary>
    /// Перехватчик параметров вставленных фрагментов.
    /// </summary>
    internal class FragmentVariableCopier : FragmentProcessor
    {
        #region Properties

        /// <summary>
        /// Параметры, значения которых нельзя заносить в словарь.
        /// </summary>
        private static readonly String[] ForbiddenParameters = new[]
        {
            s.NM(), s.Nm()
        };

        #endregion // Properties
        #region Services

        /// <summary>
        /// Keyed by fragment file path; the value found becomes the source of the replacement
        /// fragment.
        /// </summary>
        private readonly VarMap SearchDictionary;
        private readonly ILogger ModifierLogger;

        #endregion // Services
        #region Constructors

        /// <summary>
        /// Создать экземпляр класса <see cref="FragmentVariableCopier"/>.
        /// </summary>
        /// <param name="dict">Словарь для ведения поиска.</param>
        /// <param name="logger">Логгер.</param>
        public FragmentVariableCopier(VarMap dict, ILogger logger)
        {
            SearchDictionary = dict;
            ModifierLogger = logger;
        }

        #endregion // Constructors
        #region FragmentProcessor

        /// <inheritdoc/>
        public Fragment3D ImportFragment(Fragment3D Fragment)
        {
            ModifierLogger.Info(s.NK());
            if (IsSuitable(Fragment))
            {
                // A path missing from the map logs one message here and then falls through to the
                // null return below, so that case writes two log messages.
                if (SearchDictionary.TryGetValue(Fragment.FilePath, out var delegated))
                {
                    var result = new Fragment3D(delegated, Fragment.Document);
                    // Values are copied only after the new fragment exists, because the target
                    // variables are read from it.
                    SetVariables(Fragment, result);
                    ModifierLogger.Info(s.Nk());
                    return result;
                }
                else
                    ModifierLogger.Info(s.NL());
            }
            // Reached both when IsSuitable fails and when the path has no mapping, so callers must
            // handle a null result.
            ModifierLogger.Info(s.Nl());
            return null;
        }
        /// <summary>
        /// Критерии соответствия фрагмента условиям.
        /// </summary>
        /// <param name="Fragment">Экземпляр фрагмента.</param>
        /// <returns>Является ли фрагмент подходящим.</returns>
        private bool IsSuitable(Fragment3D Fragment)
        {
            // Suitability rests entirely on AttributeReader.HasAllAttributes applied to
            // ForbiddenParameters, with false as the third argument.
            return AttributeReader.HasAllAttributes(Fragment, ForbiddenParameters, false);
        }
        /// <summary>
        /// Перенести значения параметров.
        /// </summary>
        /// <param name="From">Из.</param>
        /// <param name="To">В.</param>
        private void SetVariables(Fragment3D From, Fragment3D To)
        {
            var origin = From
                .GetVariables()
                .Where(c => c.IsExternal);
            // ToDictionary throws ArgumentException if the new fragment has two variables with the
            // same name.
            var targets = To
                .GetVariables()
                .ToDictionary(c => c.Name, c => c);
            // Names compare with default case-sensitive string equality, and a source variable
            // with no same-named target is skipped.
            foreach (var variable in origin
                .Where(c => !ForbiddenParameters.Contains(c.Name)))
            {
                if (targets.TryGetValue(variable.Name, out var target))
                {
                    // The two kind checks are independent. A target reporting both kinds gets both
                    // values copied, and one reporting neither is left unchanged.
                    if (target.IsReal)
                    {
                        target.RealValue = variable.RealValue;
                    }
                    if (target.IsText)
                    {
                        target.TextValue = variable.TextValue;
                    }
                }
            }
        }

        #endregion // FragmentProcessor

    }
}
