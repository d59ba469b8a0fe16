/*
 * Sorts model operations into profile categories and builds the matching connector or section
 * objects for them. ClassifyOperation is the common step behind CreateOperation,
 * CreateAndRunOperation, CreateOperationForKind and ApplyOperationResult. It compares an
 * operation's source tag, a fragment variable, its top operation or a nested fragment against four
 * static name lists, and the static constructor puts one constant into each list.
 * OperationDefaults supplies fixed default section values for each element kind. The remaining
 * helpers do geometry work: boundary edges of a sketch, a moved coordinate system, an axis
 * intersection, and reading profile parameters from fragment properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using A;
using App.Config;
using App.Dialogs;
using App.Fragments;
using App.Model.Processing;
using App.Ranges;
using Geometry;
using C;
using D;
using Dialogs;
using Dimensioning;
using Fragments;
using Localization;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using a;
using ParameterValue = A.ParameterValue;

namespace App.Geometry.Contracts
{
	public static class OperationDefaults
	{
		/// <summary>
		/// Starts from a zeroed SurfaceParameters, so any kind without a case comes back all zeros.
		/// Kinds grouped under one case share the same values. For example, Pipe gives
		/// firstParameter 42.4 and seventhParameter 3.2, and every other field is 0.
		/// </summary>
		public static SurfaceParameters GetDefaults(ElementKind kind)
		{
			SurfaceParameters result = default(SurfaceParameters);
			// The explicit zero assignments in each case only restate the zeroed start value; only
			// the non-zero ones change the result.
			switch (kind)
			{
			case ElementKind.FlatBar:
				result.secondParameter = 15d;
				result.firstParameter = 100d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 0d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.RectangularTube:
				result.secondParameter = 120d;
				result.firstParameter = 60d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 3.2;
				result.eighthParameter = 0d;
				break;
			case ElementKind.UnequalAngle:
			case ElementKind.BentUnequalAngle:
			case ElementKind.CustomUnequalAngle:
				result.secondParameter = 100d;
				result.firstParameter = 50d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 5d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.Pipe:
				result.secondParameter = 0d;
				result.firstParameter = 42.4;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 3.2;
				result.eighthParameter = 0d;
				break;
			case ElementKind.IBeam:
				result.secondParameter = 100d;
				result.firstParameter = 50d;
				result.thirdParameter = 0d;
				result.fourthParameter = 4.5;
				result.fifthParameter = 2.7;
				result.sixthParameter = 4.5;
				result.seventhParameter = 6.8;
				result.eighthParameter = 0d;
				break;
			case ElementKind.ZProfile:
				result.secondParameter = 100d;
				result.firstParameter = 50d;
				result.thirdParameter = 8d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 6d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.RoundBar:
				result.secondParameter = 0d;
				result.firstParameter = 20d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 0d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.HexBar:
				result.secondParameter = 0d;
				result.firstParameter = 30d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 0d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.SquareBar:
				result.secondParameter = 0d;
				result.firstParameter = 25d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 0d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.WideFlangeBeam:
				result.secondParameter = 100d;
				result.firstParameter = 100d;
				result.thirdParameter = 11d;
				result.fourthParameter = 5.5;
				result.fifthParameter = 3d;
				result.sixthParameter = 11d;
				result.seventhParameter = 11d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.Channel:
				result.secondParameter = 100d;
				result.firstParameter = 50d;
				result.thirdParameter = 0d;
				result.fourthParameter = 6d;
				result.fifthParameter = 3d;
				result.sixthParameter = 6d;
				result.seventhParameter = 8.5;
				result.eighthParameter = 0d;
				break;
			case ElementKind.TBeam:
				result.secondParameter = 100d;
				result.firstParameter = 55d;
				result.thirdParameter = 0d;
				result.fourthParameter = 8d;
				result.fifthParameter = 4d;
				result.sixthParameter = 6.5;
				result.seventhParameter = 8d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.EqualAngle:
			case ElementKind.BentAngle:
			case ElementKind.CustomAngle:
				result.secondParameter = 0d;
				result.firstParameter = 50d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 5d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.SquareTube:
				result.secondParameter = 100d;
				result.firstParameter = 100d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 6d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.Sheet:
				result.secondParameter = 30d;
				result.firstParameter = 0d;
				result.thirdParameter = 0d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 2d;
				result.eighthParameter = 0d;
				break;
			case ElementKind.BentChannel:
				result.secondParameter = 100d;
				result.firstParameter = 50d;
				result.thirdParameter = 6d;
				result.fourthParameter = 0d;
				result.fifthParameter = 0d;
				result.sixthParameter = 0d;
				result.seventhParameter = 6d;
				result.eighthParameter = 0d;
				break;
			}
			return result;
		}
	}

	public static class OperationRegistry
	{
		public static List<string> SolidOperationNames { get; private set; }

		public static List<string> ExternalOperationNames { get; private set; }

		public static List<string> SheetOperationNames { get; private set; }

		public static List<string> SurfaceOperationNames { get; private set; }

		public static IOperationBuilder CurrentHost { get; set; }

		public static INotchFactory CurrentSession { get; set; }

		public static IFeatureResolver CurrentDocumentView { get; set; }

		public static bool IsBusy { get; set; }

		/// <summary>
		/// Only the Round category yields a FragmentConnector, and every other category returns
		/// null. The connector is built from the operation that classification resolved, which can
		/// be the top operation or a nested fragment rather than frag itself. If that resolved
		/// operation is not a Fragment3D, the cast passes null to the constructor.
		/// </summary>
		public static IComponentFactory CreateOperation(Operation frag, global::Profiles.IRecordRepository blankType, BasePoint3D ex = null)
		{
			IComponentFactory result = null;
			ProfileType ztype = OperationRegistry.ClassifyOperation(frag, out Operation operation);
			if (ztype == ProfileType.Round)
			{
				result = new FragmentConnector(operation as Fragment3D, blankType, ex);
			}
			return result;
		}

		/// <summary>
		/// For the Round category this builds a ConnectorFragment and calls Complete on it. Custom
		/// and every other category return null. Any exception is logged with its message only and
		/// null is returned, so a half-built connector is dropped.
		/// </summary>
		public static IFeatureElement CreateAndRunOperation(Operation frag, global::Profiles.IRecordRepository blankType, BasePoint3D ex = null)
		{
			IFeatureElement result = null;
			try
			{
				ProfileType ztype = OperationRegistry.ClassifyOperation(frag, out Operation operation);
				switch (ztype)
				{
				case ProfileType.Round:
					result = new ConnectorFragment(operation as Fragment3D, blankType, ex);
					break;
				case ProfileType.Custom:
					// result is still null here, so Custom exits without calling Complete.
					return result;
				}
				if (result != null)
				{
					result.Complete();
				}
			}
			catch (Exception ex2)
			{
				TFlex.Log.Error(ex2.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Round builds a ConnectorFragment and completes it. Custom builds a SectionFragment and
		/// refreshes it with UpdateFeature(false); note that this constructor takes the base point
		/// before the repository. Other categories return null, and any exception is logged and
		/// turned into a null result.
		/// </summary>
		public static IOperationBody CreateOperationForKind(Operation frag, global::Profiles.IRecordRepository blankType, BasePoint3D ex = null)
		{
			IOperationBody result = null;
			try
			{
				ProfileType ztype = OperationRegistry.ClassifyOperation(frag, out Operation operation);
				switch (ztype)
				{
				case ProfileType.Round:
				{
					ConnectorFragment connector = new ConnectorFragment(operation as Fragment3D, blankType, ex);
					if (connector != null)
					{
						connector.Complete();
						result = connector;
					}
					break;
				}
				case ProfileType.Custom:
					result = new SectionFragment(operation as Fragment3D, ex, blankType);
					result.UpdateFeature(false);
					break;
				}
			}
			catch (Exception ex2)
			{
				TFlex.Log.Error(ex2.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Writes a finished operation back into the document according to its category, and does
		/// nothing for categories other than Round and Square. A fragment id of 0 means the element
		/// has no fragment, so the method returns early. It also returns early when the id resolves
		/// to nothing or to an object that is not an Operation.
		/// </summary>
		public static void ApplyOperationResult(IProfileSource source, IFeatureElement element, Document document)
		{
			uint num = element.FragmentId();
			if (num == 0u)
			{
				return;
			}
			ModelObject objectById = document.GetObjectById(num);
			if (objectById == null || !(objectById is Operation))
			{
				return;
			}
			ProfileType ztype = OperationRegistry.ClassifyOperation(objectById as Operation, out Operation operation);
			switch (ztype)
			{
			case ProfileType.Round:
				// Source values are written into the fragment before the element is detached and
				// refreshed.
				source.C().WriteValues(operation as Fragment3D, document);
				element.Detach();
				element.UpdateFeature(false);
				break;
			case ProfileType.Square:
			{
				// The Square path continues only for an ExternalOperation whose VolatileObject
				// implements IProfileOperation; any other shape leaves the document untouched.
				if (!(operation is ExternalOperation externalOperation) || !(externalOperation.VolatileObject is IProfileOperation profileOperation))
				{
					break;
				}
				ContourSegment dm = ProfileSheet.LoadOrCreate(source, document);
				// An OwnerId of 0 means the profile sheet has no owner, so nothing is bound.
				// Otherwise the owner object is bound to the operation's Offset parameter and the
				// element is refreshed.
				if (dm != null && dm.OwnerId != 0u)
				{
					ModelObject objectById2 = document.GetObjectById(dm.OwnerId);
					if (objectById2 != null)
					{
						((IStore<ParameterId>)profileOperation).Bind((ModelObject.Reference)objectById2, ParameterId.Offset);
						element.UpdateFeature(false);
					}
				}
				break;
			}
			}
		}

		/// <summary>
		/// Clones the coordinate system and makes its transformations relative to the current LCS.
		/// It then adds a named group that moves the clone by the fragment's 2D position: X and Y
		/// are passed to the move transforms as they are, and Z is left alone. A second, empty base
		/// group is appended after the move group.
		/// </summary>
		public static PointsLCS BuildMovedLcs(LCS lcs, FragmentBase fragment)
		{
			_ = new UnitConverter(((ModelObject)lcs).Document);
			TFlex.Drawing.Point point = fragment.GetPosition();
			PointsLCS pointsLCS = Model3DExtensions.ClonePointsLcs(lcs);
			pointsLCS.Transformations.SourceCSType = TransformationLCSType.CurrentLCS;
			TransformationGroup transformationGroup = pointsLCS.Transformations.AddBaseTransfGroup();
			transformationGroup.Name = ResourceStrings2.ResourceString179();
			transformationGroup.AddMoveTransf(TransformationCoordinate.X, point.X);
			transformationGroup.AddMoveTransf(TransformationCoordinate.Y, point.Y);
			pointsLCS.Transformations.AddBaseTransfGroup();
			return pointsLCS;
		}

		public static IReferenceWriter<IFeatureElement> CreateBuilder()
		{
			return new PlaneDecorator();
		}

		/// <summary>
		/// Checks are made in a fixed order and the first category found stops the later stages. A
		/// null input gives Unknown with a null out value. Otherwise, whenever the result is
		/// Unknown, seo ends up as so itself; when a category is found, seo is the operation that
		/// matched, which can be so, its top operation or a nested fragment.
		/// </summary>
		public static ProfileType ClassifyOperation(Operation so, out Operation seo, bool searchInHierarchy = true)
		{
			Operation operation = null;
			ProfileType result = ProfileType.Unknown;
			if (so == null)
			{
				seo = operation;
				return result;
			}
			Attributes attributes = so.GetAttributes();
			if (attributes != null)
			{
				// The source tag is compared against the Solid, Sheet, Surface and External lists
				// in that order, giving Round, Custom, Composite and Square. The first matching
				// list wins, so a name placed in two lists takes the earlier category.
				string textAttribute = attributes.GetTextAttribute(OperationBase.SourceTag);
				foreach (string item in OperationRegistry.SolidOperationNames)
				{
					if (textAttribute == item)
					{
						result = ProfileType.Round;
						operation = so;
						break;
					}
				}
				if (result == ProfileType.Unknown)
				{
					foreach (string item2 in OperationRegistry.SheetOperationNames)
					{
						if (textAttribute == item2)
						{
							result = ProfileType.Custom;
							operation = so;
							break;
						}
					}
				}
				if (result == ProfileType.Unknown)
				{
					foreach (string item3 in OperationRegistry.SurfaceOperationNames)
					{
						if (textAttribute == item3)
						{
							result = ProfileType.Composite;
							operation = so;
							break;
						}
					}
				}
				if (result == ProfileType.Unknown)
				{
					foreach (string item4 in OperationRegistry.ExternalOperationNames)
					{
						if (textAttribute == item4)
						{
							result = ProfileType.Square;
							operation = so;
							break;
						}
					}
				}
			}
			if (result == ProfileType.Unknown && so is Fragment3D)
			{
				ParameterValue n = AttributeFinder.GetFragmentVariableValue(so as Fragment3D, FragmentHelper.LookupKey024, false, false, true);
				if (n != null && n.HasValue())
				{
					// These checks do not exit early, so a later match overwrites an earlier one.
					// The constants kn and kP are the single entries the static constructor puts
					// into the sheet and surface lists. This stage matches only those fixed
					// constants, not any names added to those lists later.
					if ((n.GetValue() as string) == TextValues.kn)
					{
						result = ProfileType.Custom;
						operation = so as Fragment3D;
					}
					foreach (string item5 in OperationRegistry.SolidOperationNames)
					{
						if ((n.GetValue() as string) == item5)
						{
							result = ProfileType.Round;
							operation = so;
							break;
						}
					}
					if ((n.GetValue() as string) == TextValues.kP)
					{
						result = ProfileType.Composite;
						operation = so as Fragment3D;
					}
				}
			}
			// Recursion stops at an operation that has no top operation or whose top operation has
			// its own ObjectId. If the top operation also stays Unknown, the out value it sets is
			// reset to so at the end.
			if (result == ProfileType.Unknown && so.TopOperation != null && so.ObjectId != so.TopOperation.ObjectId)
			{
				result = OperationRegistry.ClassifyOperation(so.TopOperation, out operation, searchInHierarchy);
			}
			if (result == ProfileType.Unknown && searchInHierarchy)
			{
				List<Fragment3D> list = new List<Fragment3D>();
				// The collector fills the list with fragments found below so, and only the first
				// one is inspected. It counts as Round when its variable matches a solid name or
				// when it is a sheet fragment.
				OperationCollector collector = new OperationCollector(so);
				((IModelBuilder)collector).Reset();
				((IModelBuilder)collector).Apply(list);
				if (list.Count > 0)
				{
					ParameterValue n = AttributeFinder.GetFragmentVariableValue(list[0], FragmentHelper.LookupKey023, false, false, true);
					if (n != null && n.HasValue())
					{
						foreach (string item6 in OperationRegistry.SolidOperationNames)
						{
							if ((n.GetValue() as string) == item6)
							{
								result = ProfileType.Round;
								operation = list[0];
								break;
							}
						}
					}
					if (result == ProfileType.Unknown && FragmentBinding.IsSheetFragment(list[0]))
					{
						result = ProfileType.Round;
						operation = list[0];
					}
				}
			}
			if (result == ProfileType.Unknown)
			{
				operation = so;
			}
			seo = operation;
			return result;
		}

		/// <summary>
		/// The sheet's size is computed with the shared curve sampler before it is returned, so
		/// callers receive a segment whose size is already set.
		/// </summary>
		public static ContourSegment WrapProfile(Profile p)
		{
			ProfileSheet sheet = new ProfileSheet(p);
			sheet.UpdateSize(GeometryTools.CurveSampler.GetInstance());
			return sheet;
		}

		/// <summary>
		/// Maps the sketch's bounding rectangle onto the profile plane and returns its four sides
		/// as closed pairs in the order top, right, bottom, left. For example, points (0,0) and
		/// (10,5) give the corners (0,5), (10,5), (10,0) and (0,0). An empty sketch makes Min throw
		/// InvalidOperationException, and any axis kind other than Line or Circle gives an empty
		/// list.
		/// </summary>
		public static IReadOnlyList<KeyValuePair<Axis2, Axis2>> BuildBoundaryEdges(List<Point2D> profileSketch, Axis2 faceLocalAxis, CoordinateSystem profilePlane)
		{
			List<KeyValuePair<Axis2, Axis2>> list = new List<KeyValuePair<Axis2, Axis2>>();
			double xMin = profileSketch.Min((Point2D z) => z.X);
			double xMax = profileSketch.Max((Point2D z) => z.X);
			double yMin = profileSketch.Min((Point2D z) => z.Y);
			double yMax = profileSketch.Max((Point2D z) => z.Y);
			// The plane and its axes are rebuilt when XyPlane is missing, because the corner
			// mapping below needs it.
			if (profilePlane.XyPlane == null)
			{
				profilePlane.RebuildPlanesAndAxes();
			}
			Point3D point3D = profilePlane.XyPlane.ToPoint3D(new TFlex.Drawing.Point(xMin, yMax));
			Point3D point3D2 = profilePlane.XyPlane.ToPoint3D(new TFlex.Drawing.Point(xMax, yMax));
			Point3D point3D3 = profilePlane.XyPlane.ToPoint3D(new TFlex.Drawing.Point(xMax, yMin));
			Point3D point3D4 = profilePlane.XyPlane.ToPoint3D(new TFlex.Drawing.Point(xMin, yMin));
			if (faceLocalAxis.Kind == CurveKind2.Line)
			{
				// For a straight face axis, each corner gets an axis running along the plane's X
				// direction.
				Axis2 ch = new Axis2(point3D, profilePlane.DirectionX);
				Axis2 ch2 = new Axis2(point3D2, profilePlane.DirectionX);
				Axis2 point = new Axis2(point3D3, profilePlane.DirectionX);
				Axis2 point2 = new Axis2(point3D4, profilePlane.DirectionX);
				list.Add(new KeyValuePair<Axis2, Axis2>(ch, ch2));
				list.Add(new KeyValuePair<Axis2, Axis2>(ch2, point));
				list.Add(new KeyValuePair<Axis2, Axis2>(point, point2));
				list.Add(new KeyValuePair<Axis2, Axis2>(point2, ch));
			}
			else if (faceLocalAxis.Kind == CurveKind2.Circle)
			{
				// For a circular face axis, that same axis is restarted at each corner instead of
				// building new straight axes.
				Axis2 obj = faceLocalAxis;
				Axis2 point1 = obj.RestartAt(point3D, true);
				Axis2 point3 = obj.RestartAt(point3D2, true);
				Axis2 point4 = obj.RestartAt(point3D3, true);
				Axis2 source = obj.RestartAt(point3D4, true);
				list.Add(new KeyValuePair<Axis2, Axis2>(point1, point3));
				list.Add(new KeyValuePair<Axis2, Axis2>(point3, point4));
				list.Add(new KeyValuePair<Axis2, Axis2>(point4, source));
				list.Add(new KeyValuePair<Axis2, Axis2>(source, point1));
			}
			return list.AsReadOnly();
		}

		/// <summary>
		/// Looks up a Profile by a fixed name inside the fragment's reference and returns null when
		/// the name is missing or the object found is not a Profile.
		/// </summary>
		public static ContourSegment WrapNamedProfile(Fragment3D p)
		{
			string refName = FragmentHelper.LookupKey086;
			if (!(p.Reference.FindByName(refName) is Profile p2))
			{
				return null;
			}
			ContourSegment dm = WrapProfile(p2);
			return dm;
		}

		/// <summary>
		/// Each name list starts with exactly one constant, and ClassifyOperation depends on these
		/// entries being present. IsBusy starts as false.
		/// </summary>
		static OperationRegistry()
		{
			SolidOperationNames = new List<string>();
			ExternalOperationNames = new List<string>();
			SheetOperationNames = new List<string>();
			SurfaceOperationNames = new List<string>();
			IsBusy = false;
			SolidOperationNames.Add(TextValues.kO);
			ExternalOperationNames.Add(TextValues.ko);
			SheetOperationNames.Add(TextValues.kn);
			SurfaceOperationNames.Add(TextValues.kP);
		}

		/// <summary>
		/// Builds an axis from p0 and direction n, and returns the first point that the element's
		/// start interval reports as nearest to that axis. The float components are widened to
		/// double.
		/// </summary>
		public static Point3D IntersectAxis(FloatVector p0, FloatVector n, IFeatureElement op)
		{
			return op.Builder().GetStartInterval().NearestPoints(new Axis(new Point3D(p0.x, p0.y, p0.z), new Direction(n.x, n.y, n.z)))[0];
		}

		/// <summary>
		/// Four optional real properties are applied as End, Max, Start and Min in that order. A
		/// property with no value leaves its setter uncalled, so the set keeps its own value for
		/// that slot.
		/// </summary>
		public static IDimensionSet ReadProfileParameters(Fragment3D f)
		{
			App.Fragments.ParameterSet parameterSet = new App.Fragments.ParameterSet();
			double? realProperty = f.GetRealProperty(FragmentHelper.LookupKey001);
			double? realProperty2 = f.GetRealProperty(FragmentHelper.LookupKey002);
			double? realProperty3 = f.GetRealProperty(FragmentHelper.LookupKey003);
			double? realProperty4 = f.GetRealProperty(FragmentHelper.LookupKey004);
			if (realProperty.HasValue)
			{
				parameterSet.SetEndValue(realProperty.Value);
			}
			if (realProperty2.HasValue)
			{
				parameterSet.SetMaxValue(realProperty2.Value);
			}
			if (realProperty3.HasValue)
			{
				parameterSet.SetStartValue(realProperty3.Value);
			}
			if (realProperty4.HasValue)
			{
				parameterSet.SetMinValue(realProperty4.Value);
			}
			return parameterSet;
		}
	}

	/// <summary>
	/// CreateDefault gives the same values the constructor sets: an empty engine and a Scale of
	/// 1000.
	/// </summary>
	public class ProcessingOptions
	{
		public ItemBuilder Engine { get; set; }

		public double Scale { get; set; }

		public ProcessingOptions()
		{
			Engine = ItemBuilder.CreateEmpty();
			Scale = 1000.0;
		}

		public static ProcessingOptions CreateDefault()
		{
			ProcessingOptions options = new ProcessingOptions();
			options.Engine = ItemBuilder.CreateEmpty();
			options.Scale = 1000.0;
			return options;
		}
	}
}
