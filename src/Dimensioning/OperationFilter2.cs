using System;
using TFlex;
using TFlex.Model;
using App.Dialogs;
using TFlex.Model.Model3D;
using App.Geometry.Contracts;

namespace Dimensioning
{
	/// <summary>
	/// Selektionsfilter für Fertigungsnutzerobjekte
	/// </summary>
	[Obsolete("APlugin/SeletionTypes nutzen")]
	public class OperationFilter2 : ObjectTypeFilter
	{
		/// <summary>
		/// Prüft alle Objecte auf Fertigungsdaten
		/// </summary>
		/// <param name="obj"></param>
		public bool CanSelectOperation(ModelObject obj)
		{
			bool _Out = false;
			if (obj is Operation)
			{
				Operation _Opt = null;
				// Any nonzero classification result counts as a fabrication operation; objects
				// that are not operations are always rejected.
				if (OperationRegistry.ClassifyOperation(obj as Operation, out _Opt, true) != 0)
				{
					_Out = true;
				}
			}
            return _Out;
		}
	}
}
