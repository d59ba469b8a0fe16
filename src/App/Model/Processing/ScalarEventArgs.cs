/*
 * Event arguments carrying one double value, which only the same assembly can set.
 */
using System;

namespace App.Model.Processing
{
	public class ScalarEventArgs : EventArgs
	{
		/// <summary>
		/// Свойство параметра
		/// </summary>
		public Double Value { get; internal set; }

		internal ScalarEventArgs(Double param)
		{
			Value = param;
		}
	}
}
