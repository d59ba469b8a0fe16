/*
 * Builds planes from notch profiles and fills a profile document from name/value pairs.
 * BuildMidpointFrame puts a plane between two profiles' start axes and adds two opposing planes
 * from each profile. ProfileVariableCommand writes values into the document's variables and
 * regenerates the document. It then returns the first profile whose display name matches one of
 * two resource strings.
 */
using System.Collections.Generic;
using System.Linq;
using App.Fragments;
using App.Geometry.Contracts;
using C;
using D;
using Fragments;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using a;

namespace App.Ranges
{
	public static class PlaneBuilder
	{
		/// <summary>
		/// Only a Fragment3D is wrapped in a SurfaceJoint; any other operation gives null.
		/// </summary>
		public static INotchProfile CreateFragmentOperation(Operation operation, BasePoint3D basePoint)
		{
			if (operation is Fragment3D fragment)
			{
				return new SurfaceJoint(fragment, basePoint);
			}
			return null;
		}

		/// <summary>
		/// Returns null when no bisecting plane can be built. The opposing-plane searches are
		/// crossed: the second profile uses the direction from the first profile's origin to the
		/// plane origin, and the first profile uses the direction from the second's. The four extra
		/// slots are filled only when both searches return exactly two planes.
		/// </summary>
		public static IPlaneSource BuildMidpointFrame(INotchProfile first, INotchProfile second)
		{
			PlaneSet planeSet = new PlaneSet();
			BasePlane basePlane = BuildBisectorPlane(first.GetStartInterval(), second.GetStartInterval());
			if (basePlane != null)
			{
				planeSet.FirstPlane = basePlane;
				Direction obj = basePlane.Origin - first.GetStartInterval().Origin;
				Direction obj2 = basePlane.Origin - second.GetStartInterval().Origin;
				BasePlane[] array = second.FindOpposingPlanes(obj);
				BasePlane[] array2 = first.FindOpposingPlanes(obj2);
				if (array.Length == 2 && array2.Length == 2)
				{
					planeSet.SecondPlane = array[0];
					planeSet.FourthPlane = array[1];
					planeSet.ThirdPlane = array2[0];
					planeSet.FifthPlane = array2[1];
				}
			}
			else
			{
				planeSet = null;
			}
			return planeSet;
		}

		/// <summary>
		/// A plane is built only when the absolute dot product of the unit directions is greater
		/// than epsilon, so perpendicular axes give null. The plane sits at the first axis's
		/// closest point to the second axis. Its in-plane direction points from there to the
		/// midpoint of two unit steps, one from each closest point. Its normal is the cross product
		/// of the two axis directions.
		/// </summary>
		private static BasePlane BuildBisectorPlane(Axis2 first, Axis2 second)
		{
			BasePlane basePlane = null;
			if (System.Math.Abs(first.Direction.NormalizedVector() * second.Direction.NormalizedVector()) > App.Config.Precision.Epsilon)
			{
				Direction normal = ((BaseDirection)first.Direction.NormalizedVector().CrossProduct(second.Direction.NormalizedVector())).NormalizedVector();
				Point3D[] array = { new Axis(first.Origin, first.Direction).LineNearPoints(new Axis(second.Origin, second.Direction)) };
				Point3D[] array2 = { new Axis(second.Origin, second.Direction).LineNearPoints(new Axis(first.Origin, first.Direction)) };
				Direction obj = array[0] - first.Origin;
				Direction obj2 = array2[0] - second.Origin;
				Point3D to = array[0] + obj.NormalizedVector();
				Point3D from = array[0] + obj2.NormalizedVector();
				Direction obj3 = (from - to) * 0.5;
				Direction direction = ((BasePoint3D)to + obj3 - array[0]).NormalizedVector();
				Direction directionX = normal.CrossProduct(direction);
				basePlane = new Plane(array[0], directionX, direction);
			}
			return basePlane;
		}
	}

	internal class ProfileVariableCommand : ProfileDocumentPickService
	{
		private NLog.ILogger logger;

		public ProfileVariableCommand(NLog.ILogger logger, IProfileSource source)
			: base(source)
		{
			this.logger = logger;
		}

		/// <summary>
		/// Variables are applied first, so the profile found below comes from the regenerated
		/// document. The result is null when there is no document or no profile carries either
		/// display name.
		/// </summary>
		public override ContourSegment Execute(IProfileSource source)
		{
			ApplyVariables(source);
			string[] array = new string[2]
			{
				ResourceStrings.aGQ(),
				ResourceStrings.aGq()
			};
			ContourSegment dm = null;
			ICollection<ModelObject> objects = base.ProfileDocument?.GetObjects();
			if (objects != null)
			{
				foreach (ModelObject item in objects)
				{
					if (item is Profile profile && array.Contains(((ModelObject)profile).DisplayName))
					{
						dm = new ProfileSheet(profile);
						dm.UpdateSize(GeometryTools.CurveSampler.GetInstance());
						break;
					}
				}
			}
			return dm;
		}

		private void ApplyVariables(IProfileSource source)
		{
			KeyValuePair<string, object>[] array = (KeyValuePair<string, object>[])(LookupMatch)source;
			if (base.ProfileDocument == null)
			{
				return;
			}
			// A change session is opened only if none is running; it is applied in either case and
			// ended below only when it was opened here.
			bool beganChanges = false;
			if (!base.ProfileDocument.IsChanging())
			{
				base.ProfileDocument.BeginChanges(ResourceStrings.aGR());
				beganChanges = true;
			}
			KeyValuePair<string, object>[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				KeyValuePair<string, object> keyValuePair = array2[i];
				// Each pair is compared with every variable by exact name. A text variable takes
				// the value's string, with null becoming an empty string. A real variable is
				// parsed with double.Parse, which throws on text that cannot be read as a number.
				foreach (Variable variable in base.ProfileDocument.GetVariables())
				{
					if (((ModelObject)variable).Name == keyValuePair.Key)
					{
						if (variable.IsText)
						{
							variable.TextValue = keyValuePair.Value?.ToString() ?? string.Empty;
						}
						if (variable.IsReal)
						{
							variable.RealValue = double.Parse(keyValuePair.Value?.ToString() ?? ResourceStrings.aGr());
						}
					}
				}
			}
			// A full regeneration runs and the changes are applied before any change session
			// opened here is ended.
			base.ProfileDocument.Regenerate(new RegenerateOptions
			{
				Full = true
			});
			base.ProfileDocument.ApplyChanges();
			if (beganChanges)
			{
				base.ProfileDocument.EndChanges();
			}
		}
	}
}
