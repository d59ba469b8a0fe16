/*
 * Describes a resettable, cloneable numeric range made of start, end, minimum, maximum, step and
 * tolerance values, with enabled, modified and valid flags.
 */
using System.Runtime.CompilerServices;
using App.Model.Processing;

namespace Fragments
{
	public interface IDimensionSet : IEnableable
	{
		[SpecialName]
		bool IsEnabled();
		[SpecialName]
		bool IsModified();
		[SpecialName]
		bool IsValid();
		/// <summary>
		/// Each value is read by a plain method and written by a matching Set method, not through a
		/// property.
		/// </summary>
		[SpecialName]
		double StartValue();
		[SpecialName]
		void SetStartValue(double value);
		[SpecialName]
		double EndValue();
		[SpecialName]
		void SetEndValue(double value);
		[SpecialName]
		double MinValue();
		[SpecialName]
		void SetMinValue(double value);
		[SpecialName]
		double MaxValue();
		[SpecialName]
		void SetMaxValue(double value);
		[SpecialName]
		double Step();
		[SpecialName]
		void SetStep(double value);
		[SpecialName]
		double Tolerance();
		[SpecialName]
		void SetTolerance(double value);
		void Reset();
		IDimensionSet Clone();
	}
}
