/*
 * Chooses a step length for a total length. It tries each whole number of steps whose equal share
 * falls within 150–180. It takes the fewest-step count divisible by countOfAngleDimensionsPerStep;
 * otherwise it takes the share nearest 170. Invalid input, no fitting count or any exception is
 * logged and returns the default of 170.
 */
using App.Core;
using c;
using NLog;
using Stairs.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stairs.Favorites
{
    internal class SpacingCalculator : IEvaluator
    {
        #region Поля
        /// <summary>
        /// Минимальный шаг длины 
        /// </summary>
        const double minLength = 150.0;

        /// <summary>
        /// Максимальный шаг длины.
        /// </summary>
        const double maxLength = 180.0;

        /// <summary>
        /// Дефолтное значения шага длины.
        /// </summary>
        const double defaultLength = 170;

        /// <summary>
        /// Целевое значение шага длины.
        /// </summary>
        const double targetLength = 170;

        /// <summary>
        /// Логгер для логирования ошибок.
        /// </summary>
        private readonly ILogger logger;
        #endregion
        #region Конструкторы
        public SpacingCalculator(ILogger _logger)
        {
            logger = _logger;
        }
        #endregion
        #region Методы
        #region public
        public double Evaluate(double length, int countOfAngleDimensionsPerStep)
        {
            try
            {
                if (length <= 0 || countOfAngleDimensionsPerStep < 1)
                {
                    Logging.LoggerExtensions.LogError(logger, StringTable.LazyString634(), null);
                    return defaultLength;
                }

                // For example, length 1000 gives minSteps = ceil(5.56) = 6 and maxSteps =
                // ceil(6.67) = 7; the shares are 166.67 and 142.86.
                int minSteps = (int)Math.Ceiling(length / maxLength);
                int maxSteps = (int)Math.Ceiling(length / minLength);

                var result = new List<(int count, double value)>();
                for (int i = minSteps; i <= maxSteps; i++)
                {
                    double stepWidth = length / i;
                    // The Ceiling bounds can produce shares outside the range, as 142.86 above, so
                    // each candidate is checked again before it is added.
                    if (stepWidth >= minLength && stepWidth <= maxLength)
                    {
                        result.Add((i, stepWidth));
                    }
                }

                if (result.Count == 0)
                {
                    Logging.LoggerExtensions.LogError(logger, StringTable.LazyString635(), null);
                    return defaultLength;
                }

                // Сначала ищем значения, соответствующие countOfAngleDimensionsPerStep
                var valueMatchingNumberOfAngleDimensions = result.FirstOrDefault(v => v.count % countOfAngleDimensionsPerStep == 0);

                // FirstOrDefault returns (0, 0) when nothing matches, while a real candidate has a
                // count of at least 1. For example, length 1000 with 2 per step matches 6 steps
                // and returns 166.67.
                if (valueMatchingNumberOfAngleDimensions.count != 0 || valueMatchingNumberOfAngleDimensions.value != 0)
                {
                    return valueMatchingNumberOfAngleDimensions.value;
                }

                // Если таких нет, выбираем ближайшие значения
                return result.OrderBy(v => Math.Abs(v.value - targetLength)).First().value;
            }
            catch (Exception ex)
            {
                Logging.LoggerExtensions.LogError(logger, StringTable.LazyString636(), ex);
                return defaultLength;
            }
        }
        #endregion
        #endregion
    }
}
