namespace App.Utilities
{
	/// <summary>Модель расчета распределения косоуров.</summary>
	public class StepSegment
	{
		#region Свойства

		/// <summary>Доля.</summary>
		private readonly int _part;

		/// <summary>Длина доли.</summary>
		private readonly double _partLength;

		/// <summary>Установочных элементов в доле.</summary>
		private readonly int _partsQty;

		/// <summary>Доля.</summary>
		public int Count
		{
			get { return this._part; }
		}

		/// <summary>Длина доли.</summary>
		public double Length
		{
			get { return this._partLength; }
		}

		/// <summary>Установочных элементов в доле.</summary>
		public int PreviousIndex
		{
			get { return this._partsQty; }
		}

		#endregion

		#region Конструкторы

		/// <summary>Инициализирует экземпляр класса <see cref="StepSegment"/>.</summary>
		/// <param name="part">Доля.</param>
		/// <param name="partLength">Длина доли.</param>
		/// <param name="partsQty">Установочных элементов в доле.</param>
		public StepSegment(int part, double partLength, int partsQty)
        {
            this._part = part;
            this._partLength = partLength;
            this._partsQty = partsQty;
        }

		#endregion
	}
}
