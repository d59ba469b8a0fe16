using System;

using App.Utilities;
using Stairs.Resources;

namespace Stairs.Favorites {
	/// <summary>
	/// Stateless calculator; one instance can be reused for any number of inputs.
	/// </summary>
	public class LayoutCalculator {

		/// <summary>
		/// Вычисляет параметры лестницы
		/// </summary>
		/// <param name="parameters">Параметры, пользовательские требования к лестнице</param>
		/// <returns>Вычисленные параметры</returns>
		/// <exception cref="ArgumentNullException"> parameters is null</exception>
		public LayoutResult Calculate(LayoutInput parameters) {
			if (parameters == null) {
				throw new ArgumentNullException(StringTable.LazyString629());
			}
			// Only two layout kinds exist. Any other Mode value is rejected with
			// InvalidOperationException rather than given a default.
			if (parameters.Mode == Variant.First) {
				return this.CalculateStraight(parameters);

			} else if (parameters.Mode == Variant.Second) {
				return this.CalculateSpiral(parameters);

			} else {
				throw new InvalidOperationException(string.Format(StringTable.LazyString630(), parameters.Mode));
			}
		}


		/// <summary>
		/// Вычисляет параметры лестницы с прямыми пролетами
		/// </summary>
		/// <param name="parameters">Параметры, пользовательские требования к лестнице</param>
		/// <returns>Вычисленные параметры</returns>
		private LayoutResult CalculateStraight(LayoutInput parameters) {
			// Enabled gaps are taken off the run before it is split into steps. Example: Length
			// 3000, StartGap 100, EndGap 200, Turns 10 gives a run of 2700 and a step of 270.
			double length = parameters.Length;
			if (parameters.HasStartGap) {
				length -= parameters.StartGap;
			}
			if (parameters.HasEndGap) {
				length -= parameters.EndGap;
			}
			double step = length / parameters.Turns;
			double remainder = parameters.Span - step;
			if (remainder > 0) {
				step = parameters.Span - remainder;
			}
			// Outer extent is the step plus Radius on both sides. Example: Radius 40 and step 270
			// give 350.
			double outerExtent = 2.0 * parameters.Radius + step;
			double angle = this.CalculateAngle(parameters, step, length);
			LayoutResult result = new LayoutResult();
			result.Step = step;
			result.OuterExtent = outerExtent;
			result.Remainder = remainder;
			// Total keeps the requested Length including gaps, not the reduced run.
			result.Total = parameters.Length;
			result.Angle = angle;
			return result;
		}




		/// <summary>
		/// Вычисляет параметры лестницы с винтовыми маршами
		/// </summary>
		/// <param name="parameters">Параметры, пользовательские требования к лестнице</param>
		/// <returns>Вычисленные параметры</returns>
		private LayoutResult CalculateSpiral(LayoutInput parameters) {
			// In a spiral, the step is the span minus the offset. Example: Span 300, StartOffset
			// 50 gives 250, and Turns 12 gives a run of 3000. Gaps of 100 each then make Total
			// 3200.
			double step = parameters.Span - parameters.StartOffset;
			double length = step * parameters.Turns;
			double total = length;
			if (parameters.HasStartGap) {
				total += parameters.StartGap;
			}
			if (parameters.HasEndGap) {
				total += parameters.EndGap;
			}
			double outerExtent = 2.0 * parameters.Radius + step;
			double angle = this.CalculateAngle(parameters, step, length);
			LayoutResult result = new LayoutResult();
			result.Step = step;
			result.OuterExtent = outerExtent;
			result.Remainder = parameters.StartOffset;
			result.Total = total;
			result.Angle = angle;
			return result;
		}





		/// <summary>
		/// Вычисляет угол наклона ступеней
		/// </summary>
		/// <param name="parameters">Пользовательские параметры лестницы</param>
		/// <param name="stepLength">Рассчитанная длина ступеней</param>
		/// <param name="totalLength">Рассчитанная длина лестницы</param>
		private double CalculateAngle(LayoutInput parameters, double stepLength, double totalLength) {
			double height = parameters.Pitch;
			// The general formula divides by (length − step), which is 0 for a single step in the
			// straight layout. One step therefore uses Radius over step instead.
			if (parameters.Turns == 1) {
				return Math.Atan(parameters.Radius / stepLength);
			}
			double length = totalLength;
			// For each closed end (StartOpen or EndOpen false), Radius is taken off the height.
			// Example: Pitch 3000, Radius 40, both closed, run 2700, step 270 gives
			// atan(2920/2430).
			if (parameters.StartOpen && parameters.EndOpen) {
				return Math.Atan(height / (length - stepLength));
			}
			if (!parameters.StartOpen && !parameters.EndOpen) {
				return Math.Atan((height - 2.0 * parameters.Radius) / (length - stepLength));
			} else {
				return Math.Atan((height - parameters.Radius) / (length - stepLength));
			}
		}
	}
}
