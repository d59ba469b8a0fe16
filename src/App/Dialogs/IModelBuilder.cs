/*
 * Contract for an object that exposes model state through parameterless getters and acts on lists
 * of 3D operations. Each generic method accepts any Operation subtype, as its where clause
 * requires.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Dialogs
{
	public interface IModelBuilder
	{
		[SpecialName]
		Visibility Placement();

		[SpecialName]
		Dimensioning.OperationBounds SourceItem();

		[SpecialName]
		TFlex.Model.Model3D.Operation CurrentOperation();

		[SpecialName]
		TFlex.Model.Model3D.Geometry.ModelTopol ModelTopology();

		[SpecialName]
		TFlex.Model.Model3D.LCS Coordinates();

		/// <summary>
		/// The point comes back through out, so the caller's variable needs no value beforehand and
		/// is assigned on every normal return.
		/// </summary>
		void Compute<T>(TFlex.Model.Document document, List<T> operations, out TFlex.Model.Model3D.Geometry.Point3D point, TFlex.Model.Model3D.View3D view) where T : TFlex.Model.Model3D.Operation;

		void Apply<T>(List<T> operations) where T : TFlex.Model.Model3D.Operation;

		void Reset();

		bool Contains(TFlex.Model.ObjectId id);

		bool Align(TFlex.Model.Model3D.Geometry.Axis axis, TFlex.Model.Document document);

		void Assign(TFlex.Model.Model3D.LCS lcs);
	}
}
