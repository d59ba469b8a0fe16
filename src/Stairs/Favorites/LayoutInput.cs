using App.Utilities;

namespace Stairs.Favorites {
	/// <summary>
	/// Plain holder of user requirements. Setters do no validation, so ranges are enforced only by
	/// the calculator's arithmetic. Turns must be non-zero for the straight layout, because it
	/// divides by it.
	/// </summary>
	public class LayoutInput {
		/// <summary>
		/// Тип маршей
		/// </summary>
		private Variant mode;

		/// <summary>
		/// Требуемая высота лестницы
		/// </summary>
		private double pitch;

		/// <summary>
		/// Требуемая ширина марша (ось марша идет вдоль ширины)
		/// </summary>
		private double length;

		/// <summary>
		/// Число ступеней в маршах лестницы (в маршах одинаковое число ступеней)
		/// </summary>
		private int turns;

		/// <summary>
		/// Требуемый отступ от оси до внутренней грани ступеней
		/// </summary>
		private double radius;

		/// <summary>
		/// Признак необходимости изменить положение начальной точки относительно лестницы
		/// </summary>
		private bool startOpen;

		/// <summary>
		/// Признак смещения начальной точки к одному из краев лестницы
		/// </summary>
		private bool endOpen;

		/// <summary>
		/// Требуемое смещения начальной точки к одному краю (распределяется между двумя краями)
		/// </summary>
		private double span;

		/// <summary>
		/// Требуемое расстояние от оси ступеней до их боковой (внешней) грани
		/// </summary>
		private double startOffset;

		/// <summary>
		/// Признак необходимости изменить толщину/высоту боковины (справа или слева в зависимости от ориентации метизов - вверх/вниз)
		/// </summary>
		private bool hasStartGap;

		/// <summary>
		/// Требуемая высота боковины
		/// </summary>
		private double startGap;

		/// <summary>
		/// Признак необходимости изменения высоты притупа (справа или слева в зависимости от ориентации метизов - вверх/вниз)
		/// </summary>
		private bool hasEndGap;

		/// <summary>
		/// Требуемая высота притупа
		/// </summary>
		private double endGap;

		/// <summary>
		/// Тип маршей
		/// </summary>
		public Variant Mode {
			// Mode selects the calculation branch. Only Variant.First and Variant.Second are
			// accepted by LayoutCalculator.Calculate; any other value makes it throw.
			get {
				return this.mode;
			}
			set {
				this.mode = value;
			}
		}

		/// <summary>
		/// Требуемая высота лестницы
		/// </summary>
		public double Pitch {
			get {
				return this.pitch;
			}
			set {
				this.pitch = value;
			}
		}

		/// <summary>
		/// Требуемая ширина марша (ось марша идет вдоль ширины)
		/// </summary>
		public double Length {
			get {
				return this.length;
			}
			set {
				this.length = value;
			}
		}

		/// <summary>
		/// Число ступеней в маршах лестницы (в маршах одинаковое число ступеней)
		/// </summary>
		public int Turns {
			// Straight layout divides the usable length by this value. With 0 the double division
			// yields infinity or NaN rather than throwing.
			get {
				return this.turns;
			}
			set {
				this.turns = value;
			}
		}

		/// <summary>
		/// Требуемый отступ от оси до внутренней грани ступеней
		/// </summary>
		public double Radius {
			get {
				return this.radius;
			}
			set {
				this.radius = value;
			}
		}

		/// <summary>
		/// Признак необходимости изменить положение начальной точки относительно лестницы
		/// </summary>
		public bool StartOpen {
			get {
				return this.startOpen;
			}
			set {
				this.startOpen = value;
			}
		}

		/// <summary>
		/// Признак смещения начальной точки к одному из краев лестницы
		/// </summary>
		public bool EndOpen {
			get {
				return this.endOpen;
			}
			set {
				this.endOpen = value;
			}
		}

		/// <summary>
		/// Требуемое смещения начальной точки к одному краю (распределяется между двумя краями)
		/// </summary>
		public double Span {
			get {
				return this.span;
			}
			set {
				this.span = value;
			}
		}

		/// <summary>
		/// Требуемое расстояние от оси ступеней до их боковой (внешней) грани
		/// </summary>
		public double StartOffset {
			get {
				return this.startOffset;
			}
			set {
				this.startOffset = value;
			}
		}

		/// <summary>
		/// Признак необходимости изменить толщину/высоту боковины (справа или слева в зависимости от ориентации метизов - вверх/вниз)
		/// </summary>
		public bool HasStartGap {
			// StartGap is subtracted from, or added to, the length only while this flag is set.
			// The StartGap value is ignored otherwise.
			get {
				return this.hasStartGap;
			}
			set {
				this.hasStartGap = value;
			}
		}

		/// <summary>
		/// Требуемая высота боковины
		/// </summary>
		public double StartGap {
			get {
				return this.startGap;
			}
			set {
				this.startGap = value;
			}
		}

		/// <summary>
		/// Признак необходимости изменения высоты притупа (справа или слева в зависимости от ориентации метизов - вверх/вниз)
		/// </summary>
		public bool HasEndGap {
			// EndGap is subtracted from, or added to, the length only while this flag is set. The
			// EndGap value is ignored otherwise.
			get {
				return this.hasEndGap;
			}
			set {
				this.hasEndGap = value;
			}
		}

		/// <summary>
		/// Требуемая высота притупа
		/// </summary>
		public double EndGap {
			get {
				return this.endGap;
			}
			set {
				this.endGap = value;
			}
		}

		// The letter setters callers use, one a value, in the order the values are declared above.
		public void A(Variant value) { this.Mode = value; }

		public void A(double value) { this.Pitch = value; }

		public void a(double value) { this.Length = value; }

		public void A(int value) { this.Turns = value; }

		public void B(double value) { this.Radius = value; }

		public void A(bool value) { this.StartOpen = value; }

		public void a(bool value) { this.EndOpen = value; }

		public void b(double value) { this.Span = value; }

		public void C(double value) { this.StartOffset = value; }

		public void B(bool value) { this.HasStartGap = value; }

		public void c(double value) { this.StartGap = value; }

		public void b(bool value) { this.HasEndGap = value; }

		public void D(double value) { this.EndGap = value; }
	}
}
