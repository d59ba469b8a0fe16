/*
 * Gathers the state and actions of a built feature element in one contract: its operation, LCS,
 * interval, input and output dimension sets, points, bodies, faces and flags, plus calls that
 * attach, detach, update, validate and complete it. It extends the notch surface, notch plane,
 * frame, parameter set and operation body contracts, so an implementation must also provide those
 * members.
 */
using System;
using System.Runtime.CompilerServices;
using D;
using App.Fragments;
using App.Geometry.Contracts;
using App.Ranges;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace Fragments
{
	public interface IFeatureElement : IHasNotchSurface, IHasNotchPlane, IHasFrame, IParameterSet, IOperationBody
	{
		[SpecialName]
		Operation Operation();
		[SpecialName]
		LCS Lcs();
		[SpecialName]
		INotchProfile Builder();
		[SpecialName]
		BaseInterval Interval();
		[SpecialName]
		IDimensionSet OutputParameters();
		[SpecialName]
		FragmentBase Context();
		[SpecialName]
		BasePoint3D OriginPoint();
		[SpecialName]
		BasePoint3D TargetPoint();
		[SpecialName]
		IDimensionSet InputParameters();
		[SpecialName]
		Guid Identifier();
		[SpecialName]
		bool IsHidden();
		[SpecialName]
		bool IsLocked();
		[SpecialName]
		void SetHidden(bool value);
		[SpecialName]
		bool IsSelected();
		[SpecialName]
		void SetSelected(bool value);
		[SpecialName]
		BasePoint3D StartPoint();
		[SpecialName]
		BasePoint3D EndPoint();
		[SpecialName]
		App.Dialogs.IParameterSet PrimaryBody();
		[SpecialName]
		App.Dialogs.IParameterSet SecondaryBody();
		[SpecialName]
		INotchSurface Face();
		[SpecialName]
		INotchSurface FaceSet();
		[SpecialName]
		ProfileType Category();
		[SpecialName]
		Parameter Dimension();
		[SpecialName]
		bool IsFinished();
		[SpecialName]
		uint FragmentId();
		/// <summary>
		/// Changed is exposed as add and remove methods, so a subscriber unsubscribes by passing
		/// the same handler to RemoveChanged.
		/// </summary>
		[SpecialName]
		void AddChanged(EventHandler handler);
		[SpecialName]
		void RemoveChanged(EventHandler handler);
		void Detach();
		void ApplyStyle(DocumentEventArgs args);
		object ResolveItem(ParameterId id);
		void Complete();
		/// <summary>
		/// This repeats the IOperationBody declaration with the same optional force flag, so one
		/// method can serve both.
		/// </summary>
		void UpdateFeature(bool force = false);
		void RebuildJoins();
		void Validate();
		void Attach(App.Dialogs.IParameterSet parameters, bool update = true);
		Decoration[] CreateDecorations(Document document);
		void ApplyNames(string[] names);
	}
}
