/*
 * Contract pairing each of five Parameter getters with a matching Source getter. It adds a
 * unit-system getter and a grouped flag that is read and written through two separate methods.
 */
using System.Runtime.CompilerServices;
using TFlex.Model;

namespace App.Dialogs
{
	public interface IParameterSet
	{
		[SpecialName]
		Parameter Origin();

		[SpecialName]
		Parameter OriginSource();

		[SpecialName]
		Parameter Offset();

		[SpecialName]
		Parameter OffsetSource();

		[SpecialName]
		Parameter Scale();

		[SpecialName]
		Parameter ScaleSource();

		[SpecialName]
		Parameter Pivot();

		[SpecialName]
		Parameter PivotSource();

		[SpecialName]
		Parameter Limit();

		[SpecialName]
		Parameter LimitSource();

		[SpecialName]
		UnitSystem Group();

		[SpecialName]
		bool IsGrouped();

		[SpecialName]
		void SetIsGrouped(bool value);
	}
}
