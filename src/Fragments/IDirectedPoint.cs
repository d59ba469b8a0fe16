/*
 * Supplies a point with a direction and a ready flag, where the point and direction sources are
 * set separately as untyped objects.
 */
using System.Runtime.CompilerServices;
using App.Model.Processing;
using TFlex.Model.Model3D.Geometry;

namespace Fragments
{
	public interface IDirectedPoint : IEnableable
	{
		[SpecialName]
		bool IsEnabled();
		[SpecialName]
		void SetReady(bool value);
		[SpecialName]
		BasePoint3D Point();
		[SpecialName]
		BaseDirection Direction();
		void SetPointSource(object source);
		void SetDirectionSource(object source);
	}
}
