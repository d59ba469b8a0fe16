using System;

namespace App.Model.Processing
{
	using TFlex.Model;
	using TFlex.Model.Model3D;
	using TFlex.Model.Model3D.Geometry;

	/// <summary>
	/// Аргумент события для создания параметра на ручке
	/// </summary>
	public class ParameterPointEventArgs : EventArgs
	{
		/// <summary>
		/// Свойство параметра
		/// </summary>
		public TFlex.Model.Parameter Parameter { get; internal set; }
		/// <summary>
		/// Свойство точки
		/// </summary>
		public ModelPoint3D Point { get; set; }

		/// <summary>
		/// Only this assembly can create the argument; Point can still be changed by handlers.
		/// </summary>
		internal ParameterPointEventArgs(TFlex.Model.Parameter param, ModelPoint3D p)
		{
			Parameter = param;
			Point = p;
		}
	}
}
