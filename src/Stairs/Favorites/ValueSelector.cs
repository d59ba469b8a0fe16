using App.Utilities;


namespace Stairs.Favorites {
	/// <summary>
	/// Picks which flange length is the part's side length.
	/// </summary>
	public static class ValueSelector {
		/// <summary>
		/// Функция вычисляет размер в зависимости от типа детали
		/// </summary>
		/// <param name="flangeType">Тип фланца</param>
		/// <param name="isLengthAttached">Способ сопряжения по длине</param>
		/// <param name="isInvert">Положение первого фланца (поворот)</param>
		/// <param name="fLength">Длина первого фланца</param>
		/// <param name="sLength">Длина второго фланца</param>
		public static double SelectValue(ProfileShape flangeType, Side isLengthAttached, bool isInvert, double fLength, double sLength) {
			// Straight and U-shaped profiles always use the first flange. Unknown shapes yield 0.
			if (flangeType == ProfileShape.Rectangle) {
				return fLength;
			} else if (flangeType == ProfileShape.UForm) {
				return fLength;
			} else if (flangeType == ProfileShape.LForm) {
				// For an L profile, inverting the first flange swaps which side maps to which
				// length. Left uses sLength when inverted and fLength when not.
				if (isInvert == true) {
					if (isLengthAttached == Side.Left) {
						return sLength;
					} else {
						return fLength;
					}
				} else {
					if (isLengthAttached == Side.Left) {
						return fLength;
					} else {
						return sLength;
					}
				}
			} else {
				return 0;
			}

		}
	}
}
