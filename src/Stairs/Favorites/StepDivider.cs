/*
 * Splits a length into a whole number of steps and spreads them as evenly as possible over
 * collarsQty entries, returning one StepSegment per entry. GenerateSegments validates the input
 * and logs the start and end. BuildSegments then rounds length divided by step distance to a count
 * and shares it out, giving one extra to each of the first entries. For each segment it derives a
 * length and an element count. Only the injected logger is kept between calls.
 */
using NLog;
using App.Utilities;
using Stairs.Resources;
using c;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stairs.Favorites
{
	/// <summary>Строитель долей распределения косоуров.</summary>
	internal class StepDivider : IProfileSource
	{
		#region Поля

		/// <summary>Логгер.</summary>
		private readonly ILogger _logger;

		#endregion

		#region Конструкторы

		/// <summary>Инициализирует экземпляр класса <see cref="StepDivider"/>.</summary>
		/// <param name="logger">Логгер.</param>
		public StepDivider(ILogger logger)
        {
            // The logger is used without a null check in both methods, so a non-null logger is
            // required.
            _logger = logger;
        }

		#endregion
        
        /// <inheritdoc />
        /// <param name="brushDiameter">Диаметр диска.</param>
        /// <param name="collarsQty">Количество косоуров.</param>
        /// <param name="partDistance">Расстояние между установкой косоуров.</param>
        public IEnumerable<StepSegment> GenerateSegments(double brushDiameter, int collarsQty, double partDistance)
        {
            _logger.Info(StringTable.LazyString637());
            // Zero or negative length or distance, or fewer than one entry, is logged as an error
            // and yields an empty sequence instead of an exception.
            if (brushDiameter <= 0 || collarsQty < 1 || partDistance <= 0)
            {
                Logging.LoggerExtensions.LogError(_logger, StringTable.LazyString638(), null);
                return Enumerable.Empty<StepSegment>();
            }

            var result = this.BuildSegments(brushDiameter, collarsQty, partDistance);

            _logger.Info(StringTable.LazyString639());
            return result;
        }

        private IEnumerable<StepSegment> BuildSegments(double commonLength, int collarsQty, double partDistance)
        {
            // Общее количество разделений
            var totalPartitions = (int)Math.Round(commonLength / partDistance, MidpointRounding.AwayFromZero);

            // The rounded count is 0 when length divided by distance is under 0.5, e.g. 40 / 100;
            // that case is warned about and yields an empty sequence. Midpoints round away from
            // zero, so 650 / 100 = 6.5 gives 7.
            if (totalPartitions == 0)
            {
                this._logger.Warn(StringTable.LazyString640());
                return Enumerable.Empty<StepSegment>();
            }

            int[] distribution;
            if (totalPartitions % collarsQty == 0)
            {
                // Если нет остатка
                var distributionBase = totalPartitions / collarsQty;
                distribution = new int[collarsQty];
                for (var index = 0; index < collarsQty; index++)
                {
                    distribution[index] = distributionBase;
                }
            }
            else
            {
                // Если есть остаток от распределения
                var integer = totalPartitions / collarsQty;
                var fractional = totalPartitions % collarsQty;
                distribution = new int[collarsQty];
                for (var index = 0; index < collarsQty; index++)
                {
                    distribution[index] = integer;
                }
                // The first remainder entries each get one extra. Example: length 1000 and
                // distance 130 give 7.69, rounded to 8; with 3 entries, 8 / 3 is 2 remainder 2, so
                // the counts are 3, 3, 2.
                for (var index = 0; index < fractional; index++)
                {
                    distribution[index]++;
                }
            }

            var distributionResult = new List<StepSegment>();
            foreach (var item in distribution)
            {
                // Считаем длину для распределения
                var partLength = item * partDistance;
                // Считаем количество установочных элементов
                var partsQty = item - 1;
                // With counts 3, 3, 2 at distance 130, lengths are 390, 390, 260 and element
                // counts 2, 2, 1. If the rounded count is below collarsQty, the trailing counts
                // are 0, giving length 0 and -1 elements.
                distributionResult.Add(new StepSegment(item, partLength, partsQty));
            }

            return distributionResult;
        }
    }
}
