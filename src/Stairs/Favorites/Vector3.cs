using System;

using TFlex.Model.Model3D;

namespace Stairs.Favorites {
	/// <summary>
	/// Структура, представляющая трёхмерный вектор
	/// </summary>
	public struct Vector3 {
		/// <summary>
		/// Координата X вектора
		/// </summary>
		private readonly double x;

		/// <summary>
		/// Координата Y вектора
		/// </summary>
		private readonly double y;

		/// <summary>
		/// Координата Z вектора
		/// </summary>
		private readonly double z;

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="Vector3"/>
		/// </summary>
		/// <param name="x">Координата X вектора</param>
		/// <param name="y">Координата Y вектора</param>
		/// <param name="z">Координата Z вектора</param>
		public Vector3(double x, double y, double z) {
			// Immutable value type. default(Vector3) is the zero vector.
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Координата X вектора
		/// </summary>
		public double X {
			get {
				return this.x;
			}
		}

		/// <summary>
		/// Координата Y вектора
		/// </summary>
		public double Y {
			get {
				return this.y;
			}
		}

		/// <summary>
		/// Координата Z вектора
		/// </summary>
		public double Z {
			get {
				return this.z;
			}
		}

		/// <summary>
		/// Вычисляет среднее точек
		/// </summary>
		/// <param name="point1">1-я точка</param>
		/// <param name="point2">2-я точка</param>
		/// <returns>Среднее точек</returns>
		public static Vector3 Midpoint(Vector3 point1, Vector3 point2) {
			// Midpoint is used for points, not directions. Example: (0,0,0) and (2,4,6) give
			// (1,2,3).
			return new Vector3((point1.X + point2.X) * 0.5, (point1.Y + point2.Y) * 0.5, (point1.Z + point2.Z) * 0.5);
		}

		/// <summary>
		/// Определяет оператор для вычисления разности двух векторов
		/// </summary>
		/// <param name="vector1">Первый вектор</param>
		/// <param name="vector2">Второй вектор</param>
		/// <returns>Разность векторов</returns>
		public static Vector3 operator -(Vector3 vector1, Vector3 vector2) {
			return new Vector3(vector1.X - vector2.X, vector1.Y - vector2.Y, vector1.Z - vector2.Z);
		}

		/// <summary>
		/// Вычисляет скалярное произведение двух векторов
		/// </summary>
		/// <param name="vector2">Второй вектор</param>
		/// <returns>Скалярное произведение двух векторов</returns>
		public double Dot(Vector3 vector2) {
			// For unit vectors this is the cosine of the angle between them.
			return this.X * vector2.X + this.Y * vector2.Y + this.Z * vector2.Z;
		}

		/// <summary>
		/// Вычисляет расстояние от данного векторы до заданного
		/// </summary>
		/// <param name="vector2">Заданный вектор</param>
		/// <returns>Расстояние до заданного вектора</returns>
		public double DistanceTo(Vector3 vector2) {
			// Full 3D distance. This differs from the plan-only Distance in NearestFrameFinder.
			double num = X - vector2.X;
			double num2 = Y - vector2.Y;
			double num3 = Z - vector2.Z;
			return Math.Sqrt(num * num + num2 * num2 + num3 * num3);
		}
	}
}
