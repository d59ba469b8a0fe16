/*
 * Turns a placed feature into 2D drawing projections of a T-FLEX document. BuildWorkplane makes a
 * hidden local coordinate system from the placer's origin and axes, using ToModelPoint and
 * BuildPointsLcs, and orients it by DimensionContext. That workplane supplies the view plane for
 * CreateProjection and CreateDrawingProjection, which each place an ElementProjection on a named
 * page and layer, tied to a free node at 0,0. For face-based projections, CollectVisibleFaces
 * keeps only the faces lying wholly on one side of a plane, pushed along the workplane normal by
 * ComputeOffset, a distance that depends on the profile kind and the view. The outline helpers
 * gather projection outlines into ContourBuilder groups, optionally dropping outlines that
 * AreOutlinesEqual reports as duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using a;
using Geometry;
using Localization2;
using App.Dialogs;
using App.Model.Processing;
using App.Controls;
using DimensionKind = App.Placement.DimensionKind;
using ResourceStrings = Localization2.ResourceStrings;
using App.Placement;

namespace Fragments
{
	public partial class ProjectionBuilder : IXmlWriter
	{
		/// <summary>
		/// Returns null when the placer, its source operation, that operation's top operation or
		/// the node is missing. The origin is the placer's origin, falling back to the node's
		/// coordinate-system origin when ToModelPoint yields null; the axes always come from the
		/// placer.
		/// </summary>
		private Workplane BuildWorkplane(Document document, FeaturePlacer placer, IGeometryNode node, DimensionContext context)
		{
			if (placer == null || placer.SourceOperation == null || placer.SourceOperation.TopOperation == null || node == null)
			{
				return null;
			}
			LCSWorkplane lcsworkplane = new LCSWorkplane(document);
			lcsworkplane.SetUniqueName(ResourceStrings.LookupString4254());
			// createNew is false here, so an origin that is already a ModelPoint3D is used
			// directly instead of getting a new coordinate node.
			ModelPoint3D origin = this.ToModelPoint(placer.Origin, document, false);
			if (origin == null)
			{
				origin = this.ToModelPoint(node.GetCoordinateSystem().Geometry.Origin, document, false);
			}
			PointsLCS pl = this.BuildPointsLcs(origin, placer.AxisX, placer.AxisY, document);
			// Front and Right2 use XY, Back and Bottom2 use ZX, Left2 and Bottom3 use YZ. Every
			// listed context except Bottom2 gets a pair of SwitchAroundZ calls, and Right2 and
			// Left2 also get a pair of SwitchAroundX calls. Any other context keeps the
			// workplane's default orientation and an unswitched LCS.
			switch (context)
			{
			case DimensionContext.Front:
			case DimensionContext.Right2:
				lcsworkplane.Orientation = LCSWorkplane.OrientationType.XY;
				pl.SwitchAroundZ();
				pl.SwitchAroundZ();
				if (context == DimensionContext.Right2)
				{
					pl.SwitchAroundX();
					pl.SwitchAroundX();
				}
				break;
			case DimensionContext.Back:
			case DimensionContext.Bottom2:
				lcsworkplane.Orientation = LCSWorkplane.OrientationType.ZX;
				if (context == DimensionContext.Back)
				{
					pl.SwitchAroundZ();
					pl.SwitchAroundZ();
				}
				break;
			case DimensionContext.Left2:
			case DimensionContext.Bottom3:
				lcsworkplane.Orientation = LCSWorkplane.OrientationType.YZ;
				pl.SwitchAroundZ();
				pl.SwitchAroundZ();
				if (context == DimensionContext.Left2)
				{
					pl.SwitchAroundX();
					pl.SwitchAroundX();
				}
				break;
			}
			// The LCS is regenerated after the switches and before it is assigned, then the
			// workplane is regenerated with it; ShowOn3D set to false keeps it out of the 3D view.
			pl.Regenerate(false);
			lcsworkplane.LCS = pl;
			lcsworkplane.ShowOn3D = false;
			lcsworkplane.Regenerate(false);
			return lcsworkplane;
		}

		/// <summary>
		/// Null in, null out. With createNew false, an existing ModelPoint3D is returned as is. Any
		/// other point, or any point when createNew is true, becomes a new CoordinateNode3D whose
		/// coordinates are divided by UnitScale.GetUnitToMeter(document): with a factor of 0.001,
		/// an X of 0.25 is set as 250. The node is regenerated before its geometry point is read.
		/// </summary>
		private ModelPoint3D ToModelPoint(BasePoint3D point, Document document, bool createNew)
		{
			if (point == null)
			{
				return null;
			}
			if (!createNew && point is ModelPoint3D)
			{
				return point as ModelPoint3D;
			}
			CoordinateNode3D coordinateNode3D = new CoordinateNode3D(document)
			{
				X = point.X / UnitScale.GetUnitToMeter(document),
				Y = point.Y / UnitScale.GetUnitToMeter(document),
				Z = point.Z / UnitScale.GetUnitToMeter(document)
			};
			coordinateNode3D.Regenerate(false);
			return coordinateNode3D.Geometry.Point;
		}

		/// <summary>
		/// Returns the input untouched when createNew is false and it is already a ModelDirection.
		/// Otherwise it builds a point node at origin plus direction, both divided by the unit
		/// factor, and an LCS running from the origin toward that point, then returns that LCS's X
		/// direction; origin must be non-null on this path. Example: origin (0.1, 0, 0), direction
		/// (0, 0.05, 0) and factor 0.001 give a node at (100, 50, 0).
		/// </summary>
		private ModelDirection ToModelDirection(BaseDirection direction, ModelPoint3D origin, Document document, bool createNew)
		{
			if (direction == null)
			{
				return null;
			}
			if (!createNew && direction is ModelDirection)
			{
				return direction as ModelDirection;
			}
			double pNumber = UnitScale.GetUnitToMeter(document);
			CoordinateNode3D coordinateNode3D = new CoordinateNode3D(document)
			{
				X = origin.X / pNumber + direction.X / pNumber,
				Y = origin.Y / pNumber + direction.Y / pNumber,
				Z = origin.Z / pNumber + direction.Z / pNumber
			};
			coordinateNode3D.Regenerate(false);
			PointsLCS pointsLCS = new PointsLCS(document)
			{
				PointToOrigin = origin,
				PointToAxisX = coordinateNode3D.Geometry.Point
			};
			pointsLCS.Regenerate(false);
			return pointsLCS.Geometry.DirectionX;
		}

		/// <summary>
		/// Returns null if the origin or either axis is null. An axis that is already a
		/// ModelDirection is bound directly as DirectionToAxisX or DirectionToAxisY. Any other axis
		/// becomes a point node at origin plus axis in document units, bound as PointToAxisX or
		/// PointToAxisY, so the two axes of one LCS can be defined in different ways. Example:
		/// origin (1, 0, 0), a plain axis (0, 1, 0) and factor 1 give a point at (1, 1, 0).
		/// </summary>
		private PointsLCS BuildPointsLcs(ModelPoint3D origin, BaseDirection axisX, BaseDirection axisY, Document document)
		{
			if (origin == null || axisX == null || axisY == null)
			{
				return null;
			}
			double pNumber = UnitScale.GetUnitToMeter(document);
			PointsLCS pointsLCS = new PointsLCS(document)
			{
				PointToOrigin = origin
			};
			if (axisX is ModelDirection)
			{
				pointsLCS.DirectionToAxisX = (axisX as ModelDirection);
			}
			else
			{
				CoordinateNode3D coordinateNode3D = new CoordinateNode3D(document)
				{
					X = origin.X / pNumber + axisX.X / pNumber,
					Y = origin.Y / pNumber + axisX.Y / pNumber,
					Z = origin.Z / pNumber + axisX.Z / pNumber
				};
				coordinateNode3D.Regenerate(false);
				pointsLCS.PointToAxisX = coordinateNode3D.Geometry.Point;
			}
			if (axisY is ModelDirection)
			{
				pointsLCS.DirectionToAxisY = (axisY as ModelDirection);
			}
			else
			{
				CoordinateNode3D coordinateNode3D2 = new CoordinateNode3D(document)
				{
					X = origin.X / pNumber + axisY.X / pNumber,
					Y = origin.Y / pNumber + axisY.Y / pNumber,
					Z = origin.Z / pNumber + axisY.Z / pNumber
				};
				coordinateNode3D2.Regenerate(false);
				pointsLCS.PointToAxisY = coordinateNode3D2.Geometry.Point;
			}
			// Regenerated only once both axes are set, so the geometry reflects the final origin
			// and axis bindings.
			pointsLCS.Regenerate(false);
			return pointsLCS;
		}

		/// <summary>
		/// Wraps the projection in a PageOutlineSet that ToOutlineGroup can enumerate; no filtering
		/// happens here.
		/// </summary>
		private PageOutlineSet GetProjectionOutlines(Projection projection)
		{
			return new PageOutlineSet(projection);
		}

		/// <summary>
		/// Returns false for a null outline or a null or empty list, and true as soon as
		/// AreOutlinesEqual matches any entry. The check is a linear scan, so the calls from
		/// BuildLinearDimensions cost time quadratic in the outline count.
		/// </summary>
		private bool IsOverlappingOutline(Outline outline, List<Outline> outlines)
		{
			bool result;
			if (outline == null || outlines == null || outlines.Count == 0)
			{
				result = false;
			}
			else
			{
				for (int i = 0; i < outlines.Count<Outline>(); i++)
				{
					if (this.AreOutlinesEqual(outline, outlines[i]))
					{
						return true;
					}
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The builder is cleared before use; null entries of the set are skipped and the rest are
		/// added in enumeration order.
		/// </summary>
		private ContourBuilder ToOutlineGroup(PageOutlineSet outlines)
		{
			ContourBuilder by = ContourBuilderFactory.Create();
			by.Clear();
			foreach (Outline outline in outlines)
			{
				if (outline != null)
				{
					by.Add(outline);
				}
			}
			return by;
		}

		/// <summary>
		/// Keeps the first outline of each group that AreOutlinesEqual treats as equal, preserving
		/// input order: for inputs A, B, A' where A' equals A, the group gets A and B. Null
		/// outlines pass the duplicate check and enter the list, then the null check in the second
		/// loop drops them.
		/// </summary>
		private ContourBuilder BuildLinearDimensions(IList<Outline> outlines)
		{
			ContourBuilder by = ContourBuilderFactory.Create();
			by.Clear();
			List<Outline> list = new List<Outline>();
			foreach (Outline outline in outlines)
			{
				if (!this.IsOverlappingOutline(outline, list))
				{
					list.Add(outline);
				}
			}
			foreach (Outline outline2 in list)
			{
				if (outline2 != null)
				{
					by.Add(outline2);
				}
			}
			return by;
		}

		/// <summary>
		/// Returns null when the operation is null. A resource suffix is appended to the page name
		/// when secondary is true. Visible-face mode follows useVisibleFaces, except for RoundTube,
		/// RectangularTube and ProfileSO, which turn it off.
		/// </summary>
		private Projection CreateProjection(Document document, Operation operation, FeaturePlacer placer, IGeometryNode node, Workplane workplane, string pageName, DimensionContext context, DimensionKind kind, bool wholeOperation, bool secondary = false, bool useVisibleFaces = true)
		{
			if (operation == null)
			{
				return null;
			}
			Layer layer = this.GetOrCreateLayer(Document);
			string cPName = pageName;
			if (secondary)
			{
				cPName += ResourceStrings.LookupString4255();
			}
			Page page = this.GetOrCreatePage(Document, cPName, secondary);
			// This free node at 0,0 becomes the projection's tie node through SetTieNode below; it
			// is moved to the page and layer only when they are non-null.
			FreeNode freeNode = new FreeNode(Document, 0.0, 0.0);
			if (page != null)
			{
				freeNode.Page = page;
			}
			if (layer != null)
			{
				freeNode.Layer = layer;
			}
			freeNode.MarkChanged();
			bool flag3 = useVisibleFaces;
			if (kind == DimensionKind.RoundTube || kind == DimensionKind.RectangularTube || kind == DimensionKind.ProfileSO)
			{
				flag3 = false;
			}
			List<ModelFace> list = null;
			// For a partial projection in visible-face mode, faces are collected with opposite set
			// to true and all surface types allowed. An empty or null result returns null before
			// any ElementProjection is created.
			if (!wholeOperation && flag3)
			{
				list = this.CollectVisibleFaces(operation, placer, node, workplane, context, kind, false, true).ToList<ModelFace>();
			}
			if (!wholeOperation)
			{
				if (flag3)
				{
					if (list == null || list.Count == 0)
					{
						return null;
					}
				}
			}
			ElementProjection elementProjection = (page == null) ? ElementProjection.CreateLegacy(Document, page) : ElementProjection.CreateLegacy(Document, page);
			if (workplane != null)
			{
				elementProjection.ViewPlane = workplane.Geometry.Plane;
			}
			// Both the projection and its page are forced to scale 1.0, with a projection
			// precision of 1E-06 and automatic regeneration.
			elementProjection.Scale = 1.0;
			if (elementProjection.Page != null)
			{
				elementProjection.Page.Scale = 1.0;
			}
			elementProjection.Center = false;
			elementProjection.RecognizeLines = true;
			elementProjection.AxisCreate = false;
			elementProjection.OverlapBodies = false;
			elementProjection.Monochrome = true;
			elementProjection.CreateTangentEdges = false;
			elementProjection.CreateThreads = true;
			elementProjection.RecognizeCircles = true;
			elementProjection.ProjectPrecision = 1E-06;
			elementProjection.ProjectionClass = ProjectionClass.Inner;
			elementProjection.RegenerationMode = RegenerationMode.Auto;
			// The Grind element type is used only in visible-face mode; the General type is used
			// otherwise.
			if (flag3)
			{
				elementProjection.SetProjectionsElementsType(Projection.ProjectionsElementsType.Grind, Projection.ProjectionsElements.Visible);
			}
			else
			{
				elementProjection.SetProjectionsElementsType(Projection.ProjectionsElementsType.General, Projection.ProjectionsElements.Visible);
			}
			elementProjection.SetTieNode(freeNode);
			if (page != null)
			{
				elementProjection.Page = page;
			}
			elementProjection.Angle = 0.0;
			// The content comes from one of three sources: the whole operation, the collected
			// faces added one by one, or the operation's top operation when neither
			// whole-operation nor visible-face mode holds.
			if (wholeOperation)
			{
				elementProjection.AddOperation(operation);
			}
			else if (flag3)
			{
				foreach (ModelFace modelFace in list)
				{
					elementProjection.AddGeometry(modelFace);
				}
			}
			else
			{
				elementProjection.AddOperation(operation.TopOperation);
			}
			elementProjection.Regenerate(false);
			return elementProjection;
		}

		/// <summary>
		/// Uses the same setup as CreateProjection without face filtering. Hidden lines are turned
		/// off, the element type is always General, and the content is either the whole operation
		/// or its top operation. The free node is regenerated here rather than marked changed.
		/// </summary>
		private Projection CreateDrawingProjection(Document document, Operation operation, FeaturePlacer placer, IGeometryNode node, Workplane workplane, string pageName, DimensionContext context, DimensionKind kind, bool wholeOperation, bool secondary = false)
		{
			if (operation == null)
			{
				return null;
			}
			Layer layer = this.GetOrCreateLayer(document);
			string cPName = pageName;
			if (secondary)
			{
				cPName += ResourceStrings.LookupString4255();
			}
			Page page = this.GetOrCreatePage(document, cPName, secondary);
			FreeNode freeNode = new FreeNode(document, 0.0, 0.0);
			if (page != null)
			{
				freeNode.Page = page;
			}
			if (layer != null)
			{
				freeNode.Layer = layer;
			}
			freeNode.Regenerate(false);
			ElementProjection elementProjection = (page == null) ? ElementProjection.CreateLegacy(document, page) : ElementProjection.CreateLegacy(document, page);
			if (workplane != null)
			{
				elementProjection.ViewPlane = workplane.Geometry.Plane;
			}
			elementProjection.Scale = 1.0;
			if (elementProjection.Page != null)
			{
				elementProjection.Page.Scale = 1.0;
			}
			elementProjection.Center = false;
			elementProjection.RecognizeLines = true;
			elementProjection.AxisCreate = false;
			elementProjection.CreateHidden = false;
			elementProjection.OverlapBodies = false;
			elementProjection.Monochrome = true;
			elementProjection.CreateTangentEdges = false;
			elementProjection.CreateThreads = true;
			elementProjection.RecognizeCircles = true;
			elementProjection.ProjectPrecision = 1E-06;
			elementProjection.ProjectionClass = ProjectionClass.Inner;
			elementProjection.RegenerationMode = RegenerationMode.Auto;
			elementProjection.SetProjectionsElementsType(Projection.ProjectionsElementsType.General, Projection.ProjectionsElements.Visible);
			elementProjection.SetTieNode(freeNode);
			if (page != null)
			{
				elementProjection.Page = page;
			}
			elementProjection.Angle = 0.0;
			if (wholeOperation)
			{
				elementProjection.AddOperation(operation);
			}
			else
			{
				elementProjection.AddOperation(operation.TopOperation);
			}
			elementProjection.Regenerate(false);
			return elementProjection;
		}

		/// <summary>
		/// Returns a signed distance along the view-plane normal, in the units of the body's
		/// measurements. CollectVisibleFaces uses it to shift its cut plane away from the placer
		/// origin, and opposite selects the value for the other side. Back and Bottom2 give half
		/// the length for every listed kind. The other contexts use half the height, width or
		/// depth, sometimes moved inward by GetScale() or GetDepth(). A kind or context not listed
		/// leaves the result at 0.
		/// </summary>
		private double ComputeOffset(FeaturePlacer placer, DimensionContext context, DimensionKind kind, bool opposite = false)
		{
			double num = 0.0;
			switch (kind)
			{
			// For IBeam, Left2 and Bottom3 use the depth rather than the width: a depth of 120
			// gives 60 with opposite set and -60 without.
			case DimensionKind.IBeam:
				if (opposite)
				{
					switch (context)
					{
					case DimensionContext.Front:
					case DimensionContext.Right2:
						num = placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Back:
					case DimensionContext.Bottom2:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Left2:
					case DimensionContext.Bottom3:
						num = placer.Body.GetDepth() * 0.5;
						break;
					}
				}
				else
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						// Half the size less GetScale(): with GetHeight() = 200 and GetScale() = 10 the plane sits at
						// 90, one GetScale() inside the outer face.
						num = placer.Body.GetHeight() * 0.5 - placer.Body.GetScale();
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
					case DimensionContext.Left2:
						num = -placer.Body.GetDepth() * 0.5;
						break;
					}
				}
				break;
			// With opposite set, Left2 mirrors Front, using the width in place of the height: a
			// width of 100 and a GetScale() of 10 give -45.
			case DimensionKind.Angle:
				if (opposite)
				{
					switch (context)
					{
					case DimensionContext.Right2:
						num = placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Front:
						// Equals -GetHeight()/2 + GetScale()/2: with GetHeight() = 200 and GetScale() = 10 this gives -95.
						num = -placer.Body.GetHeight() * 0.5 + placer.Body.GetScale() - placer.Body.GetScale() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
						num = placer.Body.GetWidth() * 0.5;
						break;
					case DimensionContext.Left2:
						num = -placer.Body.GetWidth() * 0.5 + placer.Body.GetScale() - placer.Body.GetScale() * 0.5;
						break;
					}
				}
				else
				{
					switch (context)
					{
					case DimensionContext.Right2:
						num = placer.Body.GetHeight() * 0.5 - placer.Body.GetScale();
						break;
					case DimensionContext.Front:
						num = -placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
						num = placer.Body.GetWidth() * 0.5 - placer.Body.GetScale();
						break;
					case DimensionContext.Left2:
						num = -placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				break;
			// The tube cases, SquareTube and ProfileSO all give symmetric values: a height of 200
			// gives 100 with opposite set and -100 without.
			case DimensionKind.RoundTube:
			case DimensionKind.RectangularTube:
				if (opposite)
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
					case DimensionContext.Left2:
						num = placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				else
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = -placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
					case DimensionContext.Left2:
						num = -placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				break;
			case DimensionKind.SquareTube:
				if (opposite)
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
					case DimensionContext.Left2:
						num = placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				else
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = -placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
					case DimensionContext.Left2:
						num = -placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				break;
			// With opposite set, Left2 and Bottom3 give 0, so the cut plane passes through the
			// origin; without opposite, both use minus half the depth.
			case DimensionKind.ProfileT:
				if (opposite)
				{
					switch (context)
					{
					case DimensionContext.Right2:
						// With GetHeight() = 200 and GetScale() = 8 this gives -98.
						num = -placer.Body.GetHeight() * 0.5 + placer.Body.GetScale() * 0.25;
						break;
					case DimensionContext.Front:
						num = placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Left2:
						num = 0.0;
						break;
					case DimensionContext.Bottom3:
						num = 0.0;
						break;
					}
				}
				else
				{
					switch (context)
					{
					case DimensionContext.Right2:
						num = placer.Body.GetHeight() * 0.5 - placer.Body.GetScale();
						break;
					case DimensionContext.Front:
						num = -placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
						num = -placer.Body.GetDepth() * 0.5;
						break;
					case DimensionContext.Left2:
						num = -placer.Body.GetDepth() * 0.5;
						break;
					}
				}
				break;
			case DimensionKind.ProfileSO:
				if (opposite)
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
					case DimensionContext.Left2:
						num = placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				else
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = -placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Left2:
					case DimensionContext.Bottom3:
						num = -placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				break;
			// Without opposite, the Tee uses the plain half sizes, so a height of 200 gives -100.
			case DimensionKind.Tee:
				if (opposite)
				{
					switch (context)
					{
					case DimensionContext.Front:
					case DimensionContext.Right2:
						// Two GetScale() inside the outer face: GetHeight() = 200 and GetScale() = 10 give 80.
						num = placer.Body.GetHeight() * 0.5 - 2.0 * placer.Body.GetScale();
						break;
					case DimensionContext.Back:
					case DimensionContext.Bottom2:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Left2:
					case DimensionContext.Bottom3:
						num = placer.Body.GetWidth() * 0.5 - 2.0 * placer.Body.GetScale();
						break;
					}
				}
				else
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = -placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
					case DimensionContext.Left2:
						num = -placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				break;
			// With opposite set, Left2 sits at minus half the width plus the depth: a width of 100
			// and a depth of 40 give -10. Without opposite, Bottom3 is half the width minus the
			// depth, which gives 10.
			case DimensionKind.Channel:
			case DimensionKind.ProfileC:
				if (opposite)
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = placer.Body.GetHeight() * 0.5;
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Left2:
						num = -placer.Body.GetWidth() * 0.5 + placer.Body.GetDepth();
						break;
					case DimensionContext.Bottom3:
						num = placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				else
				{
					switch (context)
					{
					case DimensionContext.Right2:
					case DimensionContext.Front:
						num = placer.Body.GetHeight() * 0.5 - placer.Body.GetScale();
						break;
					case DimensionContext.Bottom2:
					case DimensionContext.Back:
						num = placer.Length.Distance() * 0.5;
						break;
					case DimensionContext.Bottom3:
						num = placer.Body.GetWidth() * 0.5 - placer.Body.GetDepth();
						break;
					case DimensionContext.Left2:
						num = -placer.Body.GetWidth() * 0.5;
						break;
					}
				}
				break;
			}
			return num;
		}

		/// <summary>
		/// Returns an empty list for a null operation. With ownOperation false, the faces come from
		/// the top operation instead. Each solid entry is cast to BaseBody, and all of its faces
		/// are added with no visibility filter.
		/// </summary>
		private IList<ModelFace> CollectFaces(Operation operation, bool ownOperation)
		{
			List<ModelFace> list = new List<ModelFace>();
			if (operation == null)
			{
				return list;
			}
			Operation source = operation;
			if (!ownOperation)
			{
				source = operation.TopOperation;
			}
			foreach (object obj in source.Geometry.Solid)
			{
				BaseBody modelBody = (BaseBody)obj;
				foreach (ModelFace item in modelBody.Faces)
				{
					list.Add(item);
				}
			}
			return list;
		}

		/// <summary>
		/// Returns an empty list if the operation, node, placer, placer origin or workplane is
		/// missing.
		/// </summary>
		private IList<ModelFace> CollectVisibleFaces(Operation operation, FeaturePlacer placer, IGeometryNode node, Workplane workplane, DimensionContext context, DimensionKind kind, bool planarOnly = false, bool opposite = false)
		{
			List<ModelFace> list = new List<ModelFace>();
			if (operation == null || node == null || placer == null || placer.Origin == null || workplane == null)
			{
				return list;
			}
			// The inverse of the move into the placer's frame (its origin, the node normal and the
			// node direction) is applied to the origin, the view normal and every vertex, so all
			// the tests below run in one frame.
			AffineTransformation affineTransformation2 = AffineTransformation.MoveToLCS(placer.Origin, node.GetNormal(), node.GetDirection()).Inverse() as AffineTransformation;
			double pNumber = UnitScale.GetUnitToMeter(sourceDocument);
			BaseDirection modelDirection = App.Config.DirectionUtil.Normalize(((BasePlane)workplane.Geometry.Plane).Normal) * affineTransformation2;
			double num = this.ComputeOffset(placer, context, kind, opposite);
			// The cut-plane point is the transformed origin shifted along the normalized view
			// normal by the ComputeOffset value times the unit factor: an offset of 90 with a
			// factor of 0.001 moves it 0.09.
			BasePoint3D lhs = new Point3D(placer.Origin) * affineTransformation2 + VectorExtensions.ScaleDirection(modelDirection, num * pNumber);
			foreach (object obj in operation.Geometry.Solid)
			{
				BaseBody modelBody = (BaseBody)obj;
				foreach (object obj2 in modelBody.Faces)
				{
					ModelFace modelFace = (ModelFace)obj2;
					// With planarOnly set, only faces on a PlaneSurface are considered; others are
					// skipped without a vertex test.
					if (!planarOnly || modelFace.Surface is PlaneSurface)
					{
						bool flag = false;
						foreach (object obj3 in modelFace.Vertices)
						{
							ModelVertex modelVertex = (ModelVertex)obj3;
							BasePoint3D rhs = modelVertex.Point * affineTransformation2;
							// A face is dropped as soon as any vertex lies behind the plane by
							// more than RouteTolerance.Tolerance, after the dot product is divided
							// by the unit factor. With a factor of 0.001, a vertex 0.0001 behind
							// the plane scores -0.1. Faces whose vertices are all on or in front
							// of the plane are kept, and so are faces with no vertices.
							if (VectorExtensions.DotProduct(modelDirection, (BaseDirection)(rhs - lhs)) / pNumber < -RouteTolerance.Tolerance)
							{
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							list.Add(modelFace);
						}
					}
				}
			}
			return list;
		}
	}
}
