using System.Collections.Generic;

using TFlex.Model.Model3D;

namespace Stairs.Favorites {
	/// <summary>
	/// Структура, представляющая набор ЛСК
	/// </summary>
	public struct CoordinateTriad {

		/// <summary>
		/// База ЛСК 
		/// </summary>
		private readonly TFlex.Model.Model3D.LCS first;

		/// <summary>
		/// ЛСК
		/// </summary>
		private readonly TFlex.Model.Model3D.LCS second;

		/// <summary>
		/// Исходная-ЛСК 
		/// </summary>
		private readonly TFlex.Model.Model3D.LCS third;

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="CoordinateTriad"/>
		/// </summary>
		/// <param name="database">База ЛСК </param>
		/// <param name="local">ЛСК</param>
		/// <param name="origin">Исходная-ЛСК </param>
		public CoordinateTriad(TFlex.Model.Model3D.LCS database, TFlex.Model.Model3D.LCS local, TFlex.Model.Model3D.LCS origin) {
			// Any of the three frames may be null. The Resolve methods supply the fallbacks.
			this.first = database;
			this.second = local;
			this.third = origin;
		}

		/// <summary>
		/// База ЛСК 
		/// </summary>
		public TFlex.Model.Model3D.LCS First {
			get {
				return this.first;
			}
		}

		/// <summary>
		/// ЛСК
		/// </summary>
		public TFlex.Model.Model3D.LCS Second {
			get {
				return this.second;
			}
		}

		/// <summary>
		/// Исходная-ЛСК 
		/// </summary>
		public TFlex.Model.Model3D.LCS Third {
			get {
				return this.third;
			}
		}

		/// <summary>
		/// Возвращает ЛСК
		/// </summary>
		/// <returns>ЛСК</returns>
		public TFlex.Model.Model3D.LCS ResolveStart() {
			// Falls back to Third when First is null. The result is null only if both are null.
			return First ?? Third;
		}

		/// <summary>
		/// Возвращает ЛСК
		/// </summary>
		/// <returns>ЛСК</returns>
		public TFlex.Model.Model3D.LCS ResolveEnd() {
			// Falls back to the start frame, so start and end may be the same frame.
			return Second ?? ResolveStart();
		}

		/// <summary>
		/// Возвращает перечислимый тип по набору ЛСК
		/// </summary>
		/// <returns>Перечислимый тип</returns>
		public IEnumerable<TFlex.Model.Model3D.LCS> EnumerateResolved() {
			// Always yields exactly two items, which may be the same frame or null.
			yield return ResolveStart();
			yield return ResolveEnd();
		}
	}
}
