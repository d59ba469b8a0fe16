/*
 * Exposes an operation together with its replaceable role data and the GUID of its connector.
 */
using System;
using System.Runtime.CompilerServices;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Placement;
using TFlex.Model.Model3D;

namespace Fragments
{
	public interface IOperationSource : IHasNotchSurface, IEnableable
	{
		[SpecialName]
		FragmentData GetRole();
		[SpecialName]
		void SetRole(FragmentData role);
		[SpecialName]
		Guid GetConnectorGuid();
		[SpecialName]
		Operation GetOperation();
	}
}
