/*
 * Declares three small contracts: a distance holder and a direction holder, each fed two points as
 * untyped objects and carrying a ready flag, and a component factory that builds feature data for
 * a document, finds a profile and rebinds to a document.
 */
using System.Runtime.CompilerServices;
using D;
using App.Geometry.Contracts;
using App.Model.Processing;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace Fragments
{
	public interface IValueHolder : IEnableable
	{
		[SpecialName]
		bool IsEnabled();
		[SpecialName]
		void SetReady(bool value);
		[SpecialName]
		double Distance();
		void SetFirstPoint(object point);
		void SetSecondPoint(object point);
	}
	public interface IComponentFactory : IParameterSet, IIdentified
	{
		[SpecialName]
		uint GetId();
		IFeatureElement BuildOperationData(Document document);
		ContourSegment FindProfile();
		void Rebind(Document document);
	}
	public interface IDirectionHolder : IEnableable
	{
		[SpecialName]
		bool IsEnabled();
		[SpecialName]
		void SetReady(bool value);
		[SpecialName]
		BaseDirection Direction();
		void SetFirstPoint(object point);
		void SetSecondPoint(object point);
	}
}
