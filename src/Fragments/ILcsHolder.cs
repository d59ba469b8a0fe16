/*
 * Holds an LCS and the parameter set a fragment is built from, with calls to create, refresh and
 * delete that fragment and to write its properties.
 */
using System;
using System.Runtime.CompilerServices;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Placement;
using TFlex.Model.Model3D;

namespace Fragments
{
	public interface ILcsHolder : IHasNotchSurface, IEnableable
	{
		[SpecialName]
		Guid GetGuid();
		[SpecialName]
		ParameterSet GetSourceData();
		[SpecialName]
		void SetSourceData(ParameterSet data);
		[SpecialName]
		Operation GetOperation();
		[SpecialName]
		string GetFragmentName();
		[SpecialName]
		LCS GetLcs();
		[SpecialName]
		void SetLcs(LCS lcs);
		[SpecialName]
		bool IsReadOnly();
		[SpecialName]
		bool CanRun();
		void WriteFragmentProperties();
		bool AlwaysValid();
		/// <summary>
		/// CreateFragment reports success as a bool, and HasFragment lets a caller check for an
		/// existing fragment beforehand.
		/// </summary>
		bool CreateFragment();
		bool HasFragment();
		void DeleteCreatedFragments();
		void RefreshFragment(bool force = false);
		void ApplyAlignment(DimensionBuilder.ToggleState state);
	}
}
