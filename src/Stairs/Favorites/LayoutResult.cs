namespace Stairs.Favorites {
	/// <summary>
	/// Output of LayoutCalculator. Angle is in radians, as returned by Math.Atan, not degrees.
	/// </summary>
	public class LayoutResult {
		/// <summary>
		/// Высота ступеней
		/// </summary>
		private double step;

		/// <summary>
		/// Длина ступеней
		/// </summary>
		private double outerExtent;

		/// <summary>
		/// Ширина лестницы (дальние края ступеней (внешние при допустимости вылета ступеней за пределы марша))
		/// </summary>
		private double remainder;

		/// <summary>
		/// Ширина марша (ближние края ступеней (внутренние в случае вылета за пределы марша))
		/// </summary>
		private double total;

		/// <summary>
		/// Угол наклона ступеней к горизонтали (положительное значение)
		/// </summary>
		private double angle;

		/// <summary>
		/// Высота ступеней
		/// </summary>
		public double Step {
			get {
				return this.step;
			}
			set {
				this.step = value;
			}
		}

		/// <summary>
		/// Длина ступеней
		/// </summary>
		public double OuterExtent {
			get {
				return this.outerExtent;
			}
			set {
				this.outerExtent = value;
			}
		}

		/// <summary>
		/// Ширина лестницы (дальние края ступеней (внешние при допустимости вылета ступеней за пределы марша))
		/// </summary>
		public double Remainder {
			// In the straight layout this is Span minus the step and may be negative. In the
			// spiral layout it is StartOffset unchanged.
			get {
				return this.remainder;
			}
			set {
				this.remainder = value;
			}
		}

		/// <summary>
		/// Ширина марша (ближние края ступеней (внутренние в случае вылета за пределы марша))
		/// </summary>
		public double Total {
			// In the straight layout this is the original Length, before gaps are removed. In the
			// spiral layout it is the step run plus any enabled gaps.
			get {
				return this.total;
			}
			set {
				this.total = value;
			}
		}

		/// <summary>
		/// Угол наклона ступеней к горизонтали (положительное значение)
		/// </summary>
		public double Angle {
			get {
				return this.angle;
			}
			set {
				this.angle = value;
			}
		}
	}
}
