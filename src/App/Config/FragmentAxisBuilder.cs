/*
 * Builds new 3D fragments along an axis taken from an existing fragment's anchor, using
 * operations, faces, on-surface points or workplanes as input. The Add methods fill one list each
 * and switch Source, so the last kind added decides which list Build reads. Build asks
 * CollectSegments for a list of PathSegment objects ordered along the axis; each end of a segment
 * is a node, a plane or a neighbouring fragment binding, and an end may be empty. Depending on
 * Mode, Build then extends the open outer ends or attaches the anchor fragment to them. When
 * BridgeEach is set, it creates one fragment per segment and projects or aligns both ends onto
 * faces or neighbours. The anchor's MainLcs, StartLcs and EndLcs origins and three fragment
 * variables set the search axis, its range and the reference points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using a;
using App.Dialogs;
using App.Fragments;
using Dimensioning;
using Localization;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
	public partial class FragmentAxisBuilder
	{
		public enum ExtentMode
		{
			Directed,
			Infinite
		}

		public enum SideMode
		{
			Start,
			End
		}

		public enum InputKind
		{
			Operations,
			Points,
			Faces,
			Workplanes,
			Unset
		}

		[Flags]
		public enum ExtendFlags
		{
			ExtendStart = 1,
			BridgeEach = 2,
			ExtendEnd = 4
		}

		/// <summary>
		/// One stretch of the path between two consecutive hits on the axis. A null start or end
		/// means the segment is open on that side, which is how the outermost segments before the
		/// first hit and after the last hit are marked. An end can be a node, with an optional
		/// plane when it came from a workplane, or a FragmentBinding when it came from a sheet
		/// fragment.
		/// </summary>
		private class PathSegment
		{
			private Node3D startNode;

			private Node3D endNode;

			private Plane startPlane;

			private Plane endPlane;

			private FragmentBinding startElement;

			private FragmentBinding endElement;

			public FragmentBinding StartElement
			{
				get
				{
					return startElement;
				}
				set
				{
					startElement = value;
				}
			}

			public FragmentBinding EndElement
			{
				get
				{
					return endElement;
				}
				set
				{
					endElement = value;
				}
			}

			public Node3D StartNode
			{
				get
				{
					return startNode;
				}
				set
				{
					startNode = value;
				}
			}

			public Node3D EndNode
			{
				get
				{
					return endNode;
				}
				set
				{
					endNode = value;
				}
			}

			public Plane StartPlane
			{
				get
				{
					return startPlane;
				}
				set
				{
					startPlane = value;
				}
			}

			public Plane EndPlane
			{
				get
				{
					return endPlane;
				}
				set
				{
					endPlane = value;
				}
			}

			/// <summary>
			/// Member-wise copy: the new segment holds the same node, plane and binding references,
			/// so changing a property of the copy does not touch the original, but the referenced
			/// objects themselves are shared.
			/// </summary>
			public PathSegment Clone()
			{
				return new PathSegment
				{
					startElement = this.startElement,
					startPlane = this.startPlane,
					startNode = this.startNode,
					endElement = this.endElement,
					endPlane = this.endPlane,
					endNode = this.endNode
				};
			}

			/// <summary>
			/// Swaps all six fields between the two segments, keeping each direction as it was:
			/// first [A,B] and second [C,D] become first [C,D] and second [A,B]. Both segments are
			/// copied before any write, so no value is read after it has been overwritten.
			/// </summary>
			public static void ExchangeStarts(PathSegment first, PathSegment second)
			{
				PathSegment firstCopy = first.Clone();
				PathSegment secondCopy = second.Clone();
				first.StartNode = secondCopy.StartNode;
				first.StartElement = secondCopy.StartElement;
				first.StartPlane = secondCopy.StartPlane;
				first.EndNode = secondCopy.EndNode;
				first.EndElement = secondCopy.EndElement;
				first.EndPlane = secondCopy.EndPlane;
				second.StartNode = firstCopy.StartNode;
				second.StartElement = firstCopy.StartElement;
				second.StartPlane = firstCopy.StartPlane;
				second.EndNode = firstCopy.EndNode;
				second.EndElement = firstCopy.EndElement;
				second.EndPlane = firstCopy.EndPlane;
			}

			/// <summary>
			/// Each segment takes the other's fields with start and end reversed: first [A,B] and
			/// second [C,D] become first [D,C] and second [B,A]. Build calls this with list[0] and
			/// the last list entry, which are the same object when the list has one segment; the
			/// copies taken first then make the call reverse that segment in place, [A,B] to [B,A].
			/// Without them the second half would read fields the first half had already
			/// overwritten.
			/// </summary>
			public static void ExchangeEnds(PathSegment first, PathSegment second)
			{
				PathSegment firstCopy = first.Clone();
				PathSegment secondCopy = second.Clone();
				first.StartNode = secondCopy.EndNode;
				first.StartElement = secondCopy.EndElement;
				first.StartPlane = secondCopy.EndPlane;
				first.EndNode = secondCopy.StartNode;
				first.EndElement = secondCopy.StartElement;
				first.EndPlane = secondCopy.StartPlane;
				second.StartNode = firstCopy.EndNode;
				second.StartElement = firstCopy.EndElement;
				second.StartPlane = firstCopy.EndPlane;
				second.EndNode = firstCopy.StartNode;
				second.EndElement = firstCopy.StartElement;
				second.EndPlane = firstCopy.StartPlane;
			}
		}

		private bool normalize;

		private bool reverseOrder;

		private double spacing;

		private FragmentBinding binding;

		private FragmentBase fragment;

		/// <summary>
		/// Scale for the start extension node in Infinite mode: each component of the unit
		/// direction is multiplied by this value, so with the default 1000 a direction of (-1,0,0)
		/// gives X = -1000, Y = 0, Z = 0.
		/// </summary>
		private int startLength = 1000;

		/// <summary>
		/// Same scale for the extension node placed after the last hit.
		/// </summary>
		private int endLength = 1000;

		private List<Operation> operations = new List<Operation>();

		private Document document;

		private List<ModelFace> faces = new List<ModelFace>();

		private List<OnSurfacePoint> points = new List<OnSurfacePoint>();

		private List<Workplane> workplanes = new List<Workplane>();

		/// <summary>
		/// Infinite searches the whole line and lengthens the open outer ends; Directed limits the
		/// search to the anchor's own length behind StartLcs and attaches the anchor fragment at
		/// both ends.
		/// </summary>
		private ExtentMode mode = ExtentMode.Infinite;

		/// <summary>
		/// All three flags are set by default; the two Extend bits are tested only in Infinite
		/// mode, while BridgeEach gates the per-segment fragment loop at the end of Build in both
		/// modes.
		/// </summary>
		private ExtendFlags extend = ExtendFlags.ExtendStart | ExtendFlags.BridgeEach | ExtendFlags.ExtendEnd;

		/// <summary>
		/// Stays Unset until an Add method runs; with Unset, CollectSegments returns an empty list
		/// and Build does nothing.
		/// </summary>
		private InputKind source = InputKind.Unset;

		/// <summary>
		/// Copy of the anchor's origin-axis direction. Only the binding constructor sets it, and
		/// both the axis search and the side test in AddProjection depend on it.
		/// </summary>
		private Direction axisDirection;

		/// <summary>
		/// Passed on when CollectSegments has to derive the template fragment from the binding.
		/// </summary>
		private global::Profiles.IRecordRepository context;

		public double Spacing
		{
			get
			{
				return spacing;
			}
			set
			{
				spacing = value;
			}
		}

		public bool ReverseOrder
		{
			get
			{
				return reverseOrder;
			}
			set
			{
				reverseOrder = value;
			}
		}

		public bool Normalize
		{
			get
			{
				return normalize;
			}
			set
			{
				normalize = value;
			}
		}

		public int StartLength
		{
			get
			{
				return startLength;
			}
			set
			{
				startLength = value;
			}
		}

		public int EndLength
		{
			get
			{
				return endLength;
			}
			set
			{
				endLength = value;
			}
		}

		public InputKind Source
		{
			get
			{
				return source;
			}
			set
			{
				source = value;
			}
		}

		public ExtentMode Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
			}
		}

		public ExtendFlags Extend
		{
			get
			{
				return extend;
			}
			set
			{
				extend = value;
			}
		}

		public FragmentBase Fragment
		{
			get
			{
				return fragment;
			}
			set
			{
				fragment = value;
			}
		}

		/// <summary>
		/// Binding-based setup: document and axis direction are both read from the binding's
		/// anchor, so the binding must have an anchor with a context fragment and an origin axis.
		/// </summary>
		public FragmentAxisBuilder(FragmentBinding binding, global::Profiles.IRecordRepository context)
		{
			this.context = context;
			this.binding = binding;
			document = this.binding.GetAnchor().Context.Fragment.Document;
			axisDirection = new Direction(this.binding.GetAnchor().OriginAxis.Direction);
		}

		/// <summary>
		/// Template-based setup: binding stays null, so HasEndpointsOnBothSides returns false,
		/// CollectSegments builds no search axis and the Infinite extension step is skipped.
		/// </summary>
		public FragmentAxisBuilder(FragmentBase fragment, Document document)
		{
			this.fragment = fragment;
			this.document = document;
			mode = ExtentMode.Infinite;
		}

		/// <summary>
		/// Appends and switches Source. The other lists are not cleared, so after AddFace followed
		/// by AddPoint only the points are read and the face stays unused in its list.
		/// </summary>
		public void AddOperation(Operation operation)
		{
			operations.Add(operation);
			source = InputKind.Operations;
		}

		public void AddFace(ModelFace face)
		{
			faces.Add(face);
			source = InputKind.Faces;
		}

		public void AddWorkplane(Workplane workplane)
		{
			workplanes.Add(workplane);
			source = InputKind.Workplanes;
		}

		public void AddPoint(OnSurfacePoint point)
		{
			points.Add(point);
			source = InputKind.Points;
		}

		/// <summary>
		/// Reports whether the segment endpoints fall on both sides along the axis: each end is
		/// turned into an offset from a reference origin and sorted by AddProjection. It returns
		/// true only when both the near list and the far list get at least one entry; with no
		/// binding the result is false.
		/// </summary>
		private bool HasEndpointsOnBothSides(List<PathSegment> segments)
		{
			bool result = false;
			if (binding != null)
			{
				Point3D origin = new Point3D(binding.GetAnchor().Context.MainLcs.Geometry.Origin);
				List<double> nearDistances = new List<double>();
				List<double> farDistances = new List<double>();
				// With more than two segments every end is measured from MainLcs. With one or two
				// segments starts are measured from StartLcs and ends from EndLcs. Example with
				// axis +X, StartLcs at x=0, EndLcs at x=100 and a single workplane hit at x=40:
				// the start offset 40 goes to far and the end offset -60 goes to near, so the
				// result is true; at x=150 both offsets are positive and the result is false.
				if (segments.Count > 2)
				{
					segments.ForEach(segment =>
					{
						if (segment.StartNode != null)
						{
							AddProjection((BasePoint3D)segment.StartNode.Geometry.Point - (BasePoint3D)origin, nearDistances, farDistances);
						}
						if (segment.EndNode != null)
						{
							AddProjection((BasePoint3D)segment.EndNode.Geometry.Point - (BasePoint3D)origin, nearDistances, farDistances);
						}
					});
				}
				else
				{
					segments.ForEach(segment =>
					{
						if (segment.StartNode != null)
						{
							AddProjection((BasePoint3D)segment.StartNode.Geometry.Point - (BasePoint3D)binding.GetAnchor().Context.StartLcs.Geometry.Origin, nearDistances, farDistances);
						}
						if (segment.EndNode != null)
						{
							AddProjection((BasePoint3D)segment.EndNode.Geometry.Point - (BasePoint3D)binding.GetAnchor().Context.EndLcs.Geometry.Origin, nearDistances, farDistances);
						}
					});
				}
				if (nearDistances.Count > 0 && farDistances.Count > 0)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Sorts an offset by the sign of its dot product with the axis direction. Values below
		/// 1e-08, zero and negatives included, go to near and values above it go to far; a value of
		/// exactly 1e-08 is added to neither list.
		/// </summary>
		private void AddProjection(Direction offset, List<double> nearDistances, List<double> farDistances)
		{
			double projection = VectorMath.Dot(offset, axisDirection);
			if (projection < 1e-08)
			{
				nearDistances.Add(projection);
			}
			else if (projection > 1e-08)
			{
				farDistances.Add(projection);
			}
		}

		/// <summary>
		/// Runs the whole pipeline: collect segments, check the workplane side rule, adjust the
		/// outer ends by Mode, then bridge each segment. Later steps read the segments that earlier
		/// steps changed: Infinite mode writes first.StartNode and last.EndNode, so the outer
		/// segments become closed and are bridged in the loop below.
		/// </summary>
		public void Build()
		{
			List<PathSegment> list = CollectSegments();
			// Nothing was found on the axis, or Source is Unset; nothing is created and no
			// diagnostic is written.
			if (list == null || list.Count <= 0)
			{
				return;
			}
			bool bothSides = HasEndpointsOnBothSides(list);
			// Workplane input goes ahead only when HasEndpointsOnBothSides succeeds; otherwise
			// control falls through to the error diagnostic at the end. Other sources always go
			// ahead.
			if (source != InputKind.Workplanes || (source == InputKind.Workplanes & bothSides))
			{
				if (mode == ExtentMode.Infinite && binding != null)
				{
					PathSegment first = list[0];
					PathSegment last = list[list.Count - 1];
					// Case of plain nodes at both open ends, as produced by points, faces or
					// workplanes. Each extension node is based on an outer hit and aimed along the
					// line through MainLcs.
					if (first.EndNode != null && first.StartNode == null && last.StartNode != null && last.EndNode == null)
					{
						Direction startDirection = null;
						Direction endDirection = null;
						Node3D startNode = null;
						Node3D endNode = null;
						Point3D origin = new Point3D(binding.GetAnchor().Context.MainLcs.Geometry.Origin);
						// Without hits on both sides, the outer hit nearer to MainLcs becomes the
						// start base. Example: origin at 0, first.EndNode at x=10, last.StartNode
						// at x=-30: 10 < 30, so the start base is first.EndNode and startDirection
						// is (-1,0,0).
						if (!bothSides)
						{
							if (first.EndNode.Geometry.Point.Distance(origin) < last.StartNode.Geometry.Point.Distance(origin))
							{
								endNode = last.StartNode;
								startNode = first.EndNode;
								// Unit vector from the start base toward the origin; the end
								// direction below runs from the origin toward the end base.
								startDirection = (BasePoint3D)origin - (BasePoint3D)first.EndNode.Geometry.Point;
								startDirection = startDirection.NormalizedVector();
								endDirection = (BasePoint3D)last.StartNode.Geometry.Point - (BasePoint3D)origin;
								endDirection = endDirection.NormalizedVector();
							}
							else
							{
								startNode = last.StartNode;
								endNode = first.EndNode;
								startDirection = (BasePoint3D)origin - (BasePoint3D)last.StartNode.Geometry.Point;
								startDirection = startDirection.NormalizedVector();
								endDirection = (BasePoint3D)first.EndNode.Geometry.Point - (BasePoint3D)origin;
								endDirection = endDirection.NormalizedVector();
							}
						}
						else
						{
							endNode = last.StartNode;
							startNode = first.EndNode;
							startDirection = (BasePoint3D)origin - (BasePoint3D)first.EndNode.Geometry.Point;
							startDirection = startDirection.NormalizedVector();
							endDirection = (BasePoint3D)last.StartNode.Geometry.Point - (BasePoint3D)origin;
							endDirection = endDirection.NormalizedVector();
						}
						// The extension nodes are always stored in first.StartNode and
						// last.EndNode, whichever hit was chosen as base, which closes both outer
						// segments for the bridging loop.
						if ((extend & ExtendFlags.ExtendStart) == ExtendFlags.ExtendStart)
						{
							GeometryNode3D startExtension = new GeometryNode3D(document);
							startExtension.BasePoint = startNode.Geometry.Point;
							startExtension.X = new Parameter(startDirection.X * (double)StartLength);
							startExtension.Y = new Parameter(startDirection.Y * (double)StartLength);
							startExtension.Z = new Parameter(startDirection.Z * (double)StartLength);
							first.StartNode = startExtension;
						}
						if ((extend & ExtendFlags.ExtendEnd) == ExtendFlags.ExtendEnd)
						{
							GeometryNode3D endExtension = new GeometryNode3D(document);
							endExtension.BasePoint = endNode.Geometry.Point;
							endExtension.X = new Parameter(endDirection.X * (double)EndLength);
							endExtension.Y = new Parameter(endDirection.Y * (double)EndLength);
							endExtension.Z = new Parameter(endDirection.Z * (double)EndLength);
							last.EndNode = endExtension;
						}
					}
					else if (first.EndElement != null || last.StartElement != null)
					{
						Point3D startPoint = null;
						Point3D endPoint = null;
						Point3D origin = new Point3D(binding.GetAnchor().Context.MainLcs.Geometry.Origin);
						if (first.EndElement != null)
						{
							SketchFace startContact = ProfileFrame.BuildContact(binding.GetAnchor(), first.EndElement.GetAnchor());
							if (startContact != null)
							{
								startPoint = new Point3D(startContact.PrimaryFrame.Origin);
							}
						}
						else if (first.EndNode != null)
						{
							startPoint = new Point3D(first.EndNode.Geometry.Point);
						}
						if (last.StartElement != null)
						{
							SketchFace endContact = ProfileFrame.BuildContact(binding.GetAnchor(), last.StartElement.GetAnchor());
							if (endContact != null)
							{
								endPoint = new Point3D(endContact.PrimaryFrame.Origin);
							}
						}
						else if (last.StartNode != null)
						{
							endPoint = new Point3D(last.StartNode.Geometry.Point);
						}
						Direction startOffset = null;
						Direction endOffset = null;
						Node3D startBase = null;
						Node3D endBase = null;
						// The nearer point becomes the start. New coordinate nodes are made where
						// no node can be reused, because a contact point exists only as a Point3D.
						if (startPoint != null && endPoint != null && origin != null)
						{
							if (startPoint.Distance(origin) < endPoint.Distance(origin))
							{
								if (first.EndNode != null)
								{
									startBase = first.EndNode;
									CoordinateNode3D endCoordinate = new CoordinateNode3D(document);
									// Geometry coordinates are divided by the document's
									// unit-to-meter factor to become parameters: with a factor of
									// 0.001 a coordinate of 0.25 becomes 250.
									endCoordinate.X = new Parameter(endPoint.X / UnitScale.GetUnitToMeter(document));
									endCoordinate.Y = new Parameter(endPoint.Y / UnitScale.GetUnitToMeter(document));
									endCoordinate.Z = new Parameter(endPoint.Z / UnitScale.GetUnitToMeter(document));
									endCoordinate.Regenerate(false);
									endBase = endCoordinate;
								}
								else
								{
									CoordinateNode3D startCoordinate = new CoordinateNode3D(document);
									startCoordinate.X = new Parameter(startPoint.X / UnitScale.GetUnitToMeter(document));
									startCoordinate.Y = new Parameter(startPoint.Y / UnitScale.GetUnitToMeter(document));
									startCoordinate.Z = new Parameter(startPoint.Z / UnitScale.GetUnitToMeter(document));
									startCoordinate.Regenerate(false);
									CoordinateNode3D endCoordinate = new CoordinateNode3D(document);
									endCoordinate.X = new Parameter(endPoint.X / UnitScale.GetUnitToMeter(document));
									endCoordinate.Y = new Parameter(endPoint.Y / UnitScale.GetUnitToMeter(document));
									endCoordinate.Z = new Parameter(endPoint.Z / UnitScale.GetUnitToMeter(document));
									endCoordinate.Regenerate(false);
									endBase = endCoordinate;
									startBase = startCoordinate;
								}
							}
							else
							{
								// The end point was nearer, so the outer segments are swapped and
								// reversed; last.StartNode now holds what was first.EndNode. In
								// this branch, when that node exists only startBase is set.
								PathSegment.ExchangeEnds(first, last);
								if (last.StartNode != null)
								{
									startBase = last.StartNode;
								}
								else
								{
									CoordinateNode3D startCoordinate = new CoordinateNode3D(document);
									startCoordinate.X = new Parameter(endPoint.X / UnitScale.GetUnitToMeter(document));
									startCoordinate.Y = new Parameter(endPoint.Y / UnitScale.GetUnitToMeter(document));
									startCoordinate.Z = new Parameter(endPoint.Z / UnitScale.GetUnitToMeter(document));
									startCoordinate.Regenerate(false);
									CoordinateNode3D endCoordinate = new CoordinateNode3D(document);
									endCoordinate.X = new Parameter(startPoint.X / UnitScale.GetUnitToMeter(document));
									endCoordinate.Y = new Parameter(startPoint.Y / UnitScale.GetUnitToMeter(document));
									endCoordinate.Z = new Parameter(startPoint.Z / UnitScale.GetUnitToMeter(document));
									endCoordinate.Regenerate(false);
									endBase = endCoordinate;
									startBase = startCoordinate;
								}
							}
							// Nothing is extended unless both bases resolve.
							if (origin != null && startBase != null && endBase != null)
							{
								// Same direction rule as in the node-only case: toward the origin
								// at the start and away from it at the end. The lengths are read
								// from the fields rather than the properties.
								startOffset = (BasePoint3D)origin - (BasePoint3D)startBase.Geometry.Point;
								startOffset = startOffset.NormalizedVector();
								endOffset = (BasePoint3D)endBase.Geometry.Point - (BasePoint3D)origin;
								endOffset = endOffset.NormalizedVector();
								if (startOffset != null && endOffset != null)
								{
									GeometryNode3D startExtension = new GeometryNode3D(document);
									startExtension.BasePoint = startBase.Geometry.Point;
									startExtension.X = new Parameter(startOffset.X * (double)startLength);
									startExtension.Y = new Parameter(startOffset.Y * (double)startLength);
									startExtension.Z = new Parameter(startOffset.Z * (double)startLength);
									GeometryNode3D endExtension = new GeometryNode3D(document);
									endExtension.BasePoint = endBase.Geometry.Point;
									endExtension.X = new Parameter(endOffset.X * (double)endLength);
									endExtension.Y = new Parameter(endOffset.Y * (double)endLength);
									endExtension.Z = new Parameter(endOffset.Z * (double)endLength);
									startExtension.Regenerate(false);
									endExtension.Regenerate(false);
									first.StartNode = startExtension;
									last.EndNode = endExtension;
								}
							}
						}
					}
				}
				else if (mode == ExtentMode.Directed)
				{
					FragmentVariableValue firstValue = binding.GetAnchor().Context.Fragment.GetVariableValue(FragmentHelper.PositiveVariableName, false);
					FragmentVariableValue secondValue = binding.GetAnchor().Context.Fragment.GetVariableValue(FragmentHelper.LookupKey008, false);
					FragmentVariableValue thirdValue = binding.GetAnchor().Context.Fragment.GetVariableValue(FragmentHelper.LookupKey007, false);
					// Only the three values are read here and the results are thrown away;
					// CollectSegments uses the same three variables to set the search range.
					_ = firstValue.RealValue.Value;
					_ = secondValue.RealValue.Value;
					_ = thirdValue.RealValue.Value;
					PathSegment first = list[0];
					PathSegment last = list[list.Count - 1];
					// Both outer ends are plain nodes. The one nearer to StartLcs is treated as
					// near and gets the anchor fragment; the other gets a new fragment that starts
					// at originNode.
					if (first.EndNode != null && first.StartNode == null && first.StartElement == null && last.StartNode != null && last.EndNode == null && last.EndElement == null)
					{
						Node3D nearNode = null;
						Node3D farNode = null;
						Plane nearPlane = null;
						Plane farPlane = null;
						CoordinateNode3D originNode = new CoordinateNode3D(document);
						Point3D referencePoint = new Point3D(binding.GetAnchor().Context.StartLcs.Geometry.Origin);
						if (first.EndNode.Geometry.Point.Distance(referencePoint) < last.StartNode.Geometry.Point.Distance(referencePoint))
						{
							nearNode = first.EndNode;
							nearPlane = first.EndPlane;
							farNode = last.StartNode;
							farPlane = last.StartPlane;
							originNode.X = new Parameter(((BasePoint3D)binding.GetAnchor().Context.EndLcs.Geometry.Origin).X / UnitScale.GetUnitToMeter(document));
							originNode.Y = new Parameter(((BasePoint3D)binding.GetAnchor().Context.EndLcs.Geometry.Origin).Y / UnitScale.GetUnitToMeter(document));
							originNode.Z = new Parameter(((BasePoint3D)binding.GetAnchor().Context.EndLcs.Geometry.Origin).Z / UnitScale.GetUnitToMeter(document));
							originNode.Regenerate(false);
						}
						else
						{
							// The far case measures from EndLcs instead and reverses the outer
							// segments. After ExchangeEnds, nearNode and nearPlane are again the
							// original first.EndNode and first.EndPlane, now read from last; only
							// the reference point and the LCS used for originNode change.
							referencePoint = new Point3D(binding.GetAnchor().Context.EndLcs.Geometry.Origin);
							PathSegment.ExchangeEnds(first, last);
							nearNode = last.StartNode;
							farNode = first.EndNode;
							nearPlane = last.StartPlane;
							farPlane = first.EndPlane;
							originNode.X = new Parameter(((BasePoint3D)binding.GetAnchor().Context.StartLcs.Geometry.Origin).X / UnitScale.GetUnitToMeter(document));
							originNode.Y = new Parameter(((BasePoint3D)binding.GetAnchor().Context.StartLcs.Geometry.Origin).Y / UnitScale.GetUnitToMeter(document));
							originNode.Z = new Parameter(((BasePoint3D)binding.GetAnchor().Context.StartLcs.Geometry.Origin).Z / UnitScale.GetUnitToMeter(document));
							originNode.Regenerate(false);
						}
						// A node counts as lying on a face only if it is an OnSurfacePoint whose
						// surface owner is a TopolReference to a ModelFace; otherwise the stored
						// plane, which only workplane hits carry, is used.
						OnSurfacePoint nearSurfacePoint = nearNode as OnSurfacePoint;
						OnSurfacePoint farSurfacePoint = farNode as OnSurfacePoint;
						if (nearSurfacePoint != null && nearSurfacePoint.Surface.Owner is TopolReference)
						{
							Object3D nearOwner = nearSurfacePoint.Surface.Owner;
							ModelTopol nearTopol = (nearOwner as TopolReference).Topol;
							ModelFace nearFace = nearTopol as ModelFace;
							if (nearFace != null)
							{
								// A fresh binding of the anchor's own fragment at the reference
								// point is projected onto the near face, with offset 0.0.
								FragmentBinding.Create(binding.GetAnchor().Context.Fragment, referencePoint)?.ProjectFace(nearFace, FragmentHelper.ToggleOption.Primary, 0.0);
							}
						}
						else if (nearPlane != null)
						{
							FragmentBinding.Create(binding.GetAnchor().Context.Fragment, referencePoint)?.ProjectOntoPlane(nearPlane, 0.0, null);
						}
						if (farSurfacePoint != null && farSurfacePoint.Surface.Owner is TopolReference)
						{
							// The new far fragment runs from originNode to the far node. It is
							// regenerated and the document changes are applied before it is bound
							// at originNode, so the binding works on the built fragment.
							Fragment3D createdFragment = fragment.CreateFragment(document, originNode, farSurfacePoint, true, ResourceStrings.CachedText004(), false, ResourceStrings.CachedText004());
							if (createdFragment != null)
							{
								createdFragment.Regenerate(false);
								document.ApplyChanges();
								FragmentBinding createdBinding = FragmentBinding.Create(createdFragment, new Point3D(originNode.Geometry.Point));
								if (createdBinding != null)
								{
									Object3D farOwner = farSurfacePoint.Surface.Owner;
									ModelTopol farTopol = (farOwner as TopolReference).Topol;
									ModelFace farFace = farTopol as ModelFace;
									if (farFace != null)
									{
										createdBinding.ProjectFace(farFace, FragmentHelper.ToggleOption.Primary, 0.0);
									}
								}
							}
						}
						else if (farNode != null && farNode is CoordinateNode3D && farPlane != null)
						{
							Fragment3D planeFragment = fragment.CreateFragment(document, originNode, farNode, true, ResourceStrings.CachedText004(), false, ResourceStrings.CachedText004());
							if (planeFragment != null)
							{
								planeFragment.Regenerate(false);
								document.ApplyChanges();
								FragmentBinding.Create(planeFragment, new Point3D(originNode.Geometry.Point))?.ProjectOntoPlane(farPlane, 0.0, null);
							}
						}
					}
					else if (first.EndElement != null && first.StartElement == null && first.StartNode == null || last.StartElement != null && last.EndElement == null && last.EndNode == null)
					{
						Point3D startPoint = null;
						Point3D endPoint = null;
						if (first.EndElement != null)
						{
							SketchFace startContact = ProfileFrame.BuildContact(binding.GetAnchor(), first.EndElement.GetAnchor());
							if (startContact != null)
							{
								startPoint = new Point3D(startContact.PrimaryFrame.Origin);
							}
						}
						else
						{
							startPoint = new Point3D(first.EndNode.Geometry.Point);
						}
						if (last.StartElement != null)
						{
							SketchFace endContact = ProfileFrame.BuildContact(binding.GetAnchor(), last.StartElement.GetAnchor());
							if (endContact != null)
							{
								endPoint = new Point3D(endContact.PrimaryFrame.Origin);
							}
						}
						else
						{
							endPoint = new Point3D(last.StartNode.Geometry.Point);
						}
						if (startPoint != null && endPoint != null)
						{
							PathSegment startSegment = null;
							PathSegment endSegment = null;
							CoordinateNode3D originNode = new CoordinateNode3D(document);
							Point3D referencePoint = new Point3D(binding.GetAnchor().Context.StartLcs.Geometry.Origin);
							if (startPoint.Distance(binding.GetAnchor().Context.StartLcs.Geometry.Origin) < endPoint.Distance(binding.GetAnchor().Context.StartLcs.Geometry.Origin))
							{
								// Clones keep the edits below off the list segments, which the
								// BridgeEach loop walks afterwards.
								startSegment = first.Clone();
								endSegment = last.Clone();
								originNode.X = new Parameter(((BasePoint3D)binding.GetAnchor().Context.EndLcs.Geometry.Origin).X / UnitScale.GetUnitToMeter(document));
								originNode.Y = new Parameter(((BasePoint3D)binding.GetAnchor().Context.EndLcs.Geometry.Origin).Y / UnitScale.GetUnitToMeter(document));
								originNode.Z = new Parameter(((BasePoint3D)binding.GetAnchor().Context.EndLcs.Geometry.Origin).Z / UnitScale.GetUnitToMeter(document));
								originNode.Regenerate(false);
							}
							else
							{
								originNode.X = new Parameter(((BasePoint3D)binding.GetAnchor().Context.StartLcs.Geometry.Origin).X / UnitScale.GetUnitToMeter(document));
								originNode.Y = new Parameter(((BasePoint3D)binding.GetAnchor().Context.StartLcs.Geometry.Origin).Y / UnitScale.GetUnitToMeter(document));
								originNode.Z = new Parameter(((BasePoint3D)binding.GetAnchor().Context.StartLcs.Geometry.Origin).Z / UnitScale.GetUnitToMeter(document));
								originNode.Regenerate(false);
								// Reversed case: the last segment is turned so its start data
								// moves to the end, and the first segment's end element moves to
								// its start, so both clones face the same way as in the direct
								// case.
								startSegment = last.Clone();
								startSegment.EndElement = startSegment.StartElement;
								startSegment.StartElement = null;
								startSegment.EndNode = startSegment.StartNode;
								startSegment.StartNode = null;
								endSegment = first.Clone();
								endSegment.StartElement = endSegment.EndElement;
								endSegment.EndElement = null;
								referencePoint = new Point3D(binding.GetAnchor().Context.EndLcs.Geometry.Origin);
							}
							// The far segment's end becomes the opposite LCS origin, so the bridge
							// fragment below runs from there to the contact point with the
							// neighbour.
							endSegment.EndNode = originNode;
							if (startSegment.EndElement != null)
							{
								// The anchor's own fragment, bound at the reference point, is
								// aligned to the neighbouring element through their contact face;
								// IsFlipped is cleared before AlignPair.
								FragmentBinding ownBinding = FragmentBinding.Create(binding.GetAnchor().Context.Fragment, referencePoint);
								SketchFace alignFace = ProfileFrame.BuildContact(ownBinding.GetAnchor(), startSegment.EndElement.GetAnchor());
								alignFace.IsFlipped = false;
								FragmentBinding.AlignPair(ownBinding, startSegment.EndElement, alignFace, false, null, false, null, true, 0.0);
							}
							else if (startSegment.EndNode != null && startSegment.EndNode is OnSurfacePoint)
							{
								OnSurfacePoint surfacePoint = startSegment.EndNode as OnSurfacePoint;
								if (surfacePoint.Surface.Owner is TopolReference)
								{
									Object3D owner = surfacePoint.Surface.Owner;
									ModelTopol topol = (owner as TopolReference).Topol;
									ModelFace face = topol as ModelFace;
									if (face != null)
									{
										FragmentBinding.Create(binding.GetAnchor().Context.Fragment, referencePoint).ProjectFace(face, FragmentHelper.ToggleOption.Primary, 0.0);
									}
								}
							}
							if (endSegment.StartElement != null)
							{
								// For a neighbour at the far end, the contact face between the
								// anchor and that neighbour gives the point where the new bridge
								// fragment ends; the bridge is then aligned to the neighbour like
								// the near side.
								FragmentBinding endBinding = FragmentBinding.Create(binding.GetAnchor().Context.Fragment, new Point3D(endSegment.EndNode.Geometry.Point));
								FragmentBinding neighbourBinding = FragmentBinding.Create(endSegment.StartElement.GetAnchor().Context.Fragment, new Point3D(endSegment.StartElement.GetAnchor().Context.StartLcs.Geometry.Origin));
								SketchFace contact = ProfileFrame.BuildContact(endBinding.GetAnchor(), neighbourBinding.GetAnchor());
								if (contact != null)
								{
									CoordinateNode3D contactNode = new CoordinateNode3D(document);
									contactNode.X = new Parameter(contact.PrimaryFrame.Origin.X / UnitScale.GetUnitToMeter(document));
									contactNode.Y = new Parameter(contact.PrimaryFrame.Origin.Y / UnitScale.GetUnitToMeter(document));
									contactNode.Z = new Parameter(contact.PrimaryFrame.Origin.Z / UnitScale.GetUnitToMeter(document));
									contactNode.Regenerate(false);
									Fragment3D bridgeFragment = fragment.CreateFragment(document, endSegment.EndNode, contactNode, true, ResourceStrings.CachedText004(), false, ResourceStrings.CachedText004());
									if (bridgeFragment != null)
									{
										bridgeFragment.Regenerate(false);
										FragmentBinding bridgeBinding = FragmentBinding.Create(bridgeFragment, new Point3D(endSegment.EndNode.Geometry.Point));
										SketchFace bridgeContact = ProfileFrame.BuildContact(bridgeBinding.GetAnchor(), endSegment.StartElement.GetAnchor());
										bridgeContact.IsFlipped = false;
										FragmentBinding.AlignPair(bridgeBinding, endSegment.StartElement, bridgeContact, false, null, false, null, true, 0.0);
									}
								}
							}
						}
					}
				}
				// Without BridgeEach, Build stops here: the end adjustments above are kept and no
				// diagnostic is written.
				if ((extend & ExtendFlags.BridgeEach) != ExtendFlags.BridgeEach)
				{
					return;
				}
				{
					foreach (PathSegment item in list)
					{
						// Closed node-to-node segment: one fragment between the two nodes, then
						// each end that lies on a model face is projected onto it.
						if (item.StartNode != null && item.EndNode != null)
						{
							Fragment3D bridge = fragment.CreateFragment(document, item.StartNode, item.EndNode, true, ResourceStrings.CachedText004(), false, ResourceStrings.CachedText004());
							if (bridge != null)
							{
								bridge.Regenerate(false);
								document.ApplyChanges();
								FragmentBinding bridgeBinding = FragmentBinding.Create(bridge, null);
								if (bridgeBinding == null)
								{
									continue;
								}
								OnSurfacePoint startSurfacePoint = item.StartNode as OnSurfacePoint;
								OnSurfacePoint endSurfacePoint = item.EndNode as OnSurfacePoint;
								if (startSurfacePoint != null && startSurfacePoint.Surface.Owner is TopolReference)
								{
									Object3D startOwner = startSurfacePoint.Surface.Owner;
									ModelTopol startTopol = (startOwner as TopolReference).Topol;
									ModelFace startFace = startTopol as ModelFace;
									if (startFace != null)
									{
										bridgeBinding.ProjectFace(startFace, FragmentHelper.ToggleOption.Primary, 0.0);
									}
								}
								if (endSurfacePoint != null && endSurfacePoint.Surface.Owner is TopolReference)
								{
									Object3D endOwner = endSurfacePoint.Surface.Owner;
									ModelTopol endTopol = (endOwner as TopolReference).Topol;
									ModelFace endFace = endTopol as ModelFace;
									if (endFace != null)
									{
										bridgeBinding.ProjectFace(endFace, FragmentHelper.ToggleOption.Primary, 0.0);
									}
								}
							}
						}
						else
						{
							// Segments with an open side and no element, such as the outer
							// segments left open in Directed mode, are skipped.
							if (item.StartElement == null && item.EndElement == null)
							{
								continue;
							}
							bool hasStartElement = false;
							bool hasEndElement = false;
							Node3D startNode = null;
							Node3D endNode = null;
							if (item.StartElement != null)
							{
								hasStartElement = true;
								// An element end is turned into a coordinate node at the
								// contact-face origin between the anchor (bound at StartLcs) and
								// that neighbour. If no contact is found, that end stays null and
								// the segment is skipped below.
								FragmentBinding ownBinding = FragmentBinding.Create(binding.GetAnchor().Context.Fragment, new Point3D(binding.GetAnchor().Context.StartLcs.Geometry.Origin));
								FragmentBinding neighbourBinding = FragmentBinding.Create(item.StartElement.GetAnchor().Context.Fragment, new Point3D(item.StartElement.GetAnchor().Context.StartLcs.Geometry.Origin));
								SketchFace contact = ProfileFrame.BuildContact(ownBinding.GetAnchor(), neighbourBinding.GetAnchor());
								if (contact != null)
								{
									CoordinateNode3D contactNode = new CoordinateNode3D(document);
									contactNode.X = new Parameter(contact.PrimaryFrame.Origin.X / UnitScale.GetUnitToMeter(document));
									contactNode.Y = new Parameter(contact.PrimaryFrame.Origin.Y / UnitScale.GetUnitToMeter(document));
									contactNode.Z = new Parameter(contact.PrimaryFrame.Origin.Z / UnitScale.GetUnitToMeter(document));
									contactNode.Regenerate(false);
									startNode = contactNode;
								}
							}
							else
							{
								startNode = item.StartNode;
							}
							if (item.EndElement != null)
							{
								hasEndElement = true;
								FragmentBinding ownBinding = FragmentBinding.Create(binding.GetAnchor().Context.Fragment, new Point3D(binding.GetAnchor().Context.StartLcs.Geometry.Origin));
								FragmentBinding neighbourBinding = FragmentBinding.Create(item.EndElement.GetAnchor().Context.Fragment, new Point3D(item.EndElement.GetAnchor().Context.StartLcs.Geometry.Origin));
								SketchFace contact = ProfileFrame.BuildContact(ownBinding.GetAnchor(), neighbourBinding.GetAnchor());
								if (contact != null)
								{
									CoordinateNode3D contactNode = new CoordinateNode3D(document);
									contactNode.X = new Parameter(contact.PrimaryFrame.Origin.X / UnitScale.GetUnitToMeter(document));
									contactNode.Y = new Parameter(contact.PrimaryFrame.Origin.Y / UnitScale.GetUnitToMeter(document));
									contactNode.Z = new Parameter(contact.PrimaryFrame.Origin.Z / UnitScale.GetUnitToMeter(document));
									contactNode.Regenerate(false);
									endNode = contactNode;
								}
							}
							else
							{
								endNode = item.EndNode;
							}
							if (!(startNode != null) || !(endNode != null))
							{
								continue;
							}
							Fragment3D bridge = fragment.CreateFragment(document, startNode, endNode, true, ResourceStrings.CachedText004(), false, ResourceStrings.CachedText004());
							FragmentBinding bridgeBinding = null;
							if (bridge != null)
							{
								bridge.Regenerate(false);
								bridgeBinding = FragmentBinding.Create(bridge, null);
							}
							if (bridgeBinding == null)
							{
								continue;
							}
							// Element ends are aligned to their neighbour through a fresh contact
							// face; node ends are projected onto their face when they are
							// on-surface points.
							if (hasStartElement)
							{
								SketchFace startContact = ProfileFrame.BuildContact(bridgeBinding.GetAnchor(), item.StartElement.GetAnchor());
								startContact.IsFlipped = false;
								FragmentBinding.AlignPair(bridgeBinding, item.StartElement, startContact, false, null, false, null, true, 0.0);
							}
							else if (startNode is OnSurfacePoint)
							{
								OnSurfacePoint startSurfacePoint = startNode as OnSurfacePoint;
								if (startSurfacePoint.Surface.Owner is TopolReference)
								{
									Object3D startOwner = startSurfacePoint.Surface.Owner;
									ModelTopol startTopol = (startOwner as TopolReference).Topol;
									ModelFace startFace = startTopol as ModelFace;
									if (startFace != null)
									{
										bridgeBinding.ProjectFace(startFace, FragmentHelper.ToggleOption.Primary, 0.0);
									}
								}
							}
							if (hasEndElement)
							{
								SketchFace endContact = ProfileFrame.BuildContact(bridgeBinding.GetAnchor(), item.EndElement.GetAnchor());
								endContact.IsFlipped = false;
								FragmentBinding.AlignPair(bridgeBinding, item.EndElement, endContact, false, null, false, null, true, 0.0);
							}
							else
							{
								if (!(endNode is OnSurfacePoint))
								{
									continue;
								}
								OnSurfacePoint endSurfacePoint = endNode as OnSurfacePoint;
								if (endSurfacePoint.Surface.Owner is TopolReference)
								{
									Object3D endOwner = endSurfacePoint.Surface.Owner;
									ModelTopol endTopol = (endOwner as TopolReference).Topol;
									ModelFace endFace = endTopol as ModelFace;
									if (endFace != null)
									{
										bridgeBinding.ProjectFace(endFace, FragmentHelper.ToggleOption.Primary, 0.0);
									}
								}
							}
						}
					}
					return;
				}
			}
			// Reached only for workplane input whose hits are not on both sides; the error is
			// written to the document's diagnostics.
			DiagnosticsMessage message = new DiagnosticsMessage(DiagnosticsMessageType.Error, LocalizedStrings.LocalizedText92());
			document.Diagnostics.Add(message);
		}

		/// <summary>
		/// Produces the ordered segments for the current Source. A template fragment is needed even
		/// without a binding; when only a binding was given, the template is derived from the
		/// binding's fragment and kept in the field for the bridging steps.
		/// </summary>
		private List<PathSegment> CollectSegments()
		{
			List<PathSegment> list = new List<PathSegment>();
			if (binding != null || fragment != null)
			{
				if (fragment == null)
				{
					fragment = FragmentBase.CreateFromFragment(binding.GetAnchor().Context.Fragment, context, ResourceStrings.CachedText004());
				}
				if (fragment != null)
				{
					double minParameter = double.MinValue;
					double maxParameter = double.MaxValue;
					Axis axis = null;
					Axis searchAxis = null;
					if (binding != null)
					{
						// The search line starts at the anchor's origin axis; its direction is
						// normalised so axis parameters match distances along it.
						axis = new Axis(binding.GetAnchor().OriginAxis.Origin, axisDirection);
						axis.Direction = axis.Direction.NormalizedVector();
						double farOffset = 1000000.0;
						FragmentVariableValue firstValue = binding.GetAnchor().Context.Fragment.GetVariableValue(FragmentHelper.PositiveVariableName, false);
						FragmentVariableValue secondValue = binding.GetAnchor().Context.Fragment.GetVariableValue(FragmentHelper.LookupKey008, false);
						FragmentVariableValue thirdValue = binding.GetAnchor().Context.Fragment.GetVariableValue(FragmentHelper.LookupKey007, false);
						// Total length is the sum of the three fragment variables times the
						// document's unit-to-meter factor. Example: 100 + 50 + 50 with a factor of
						// 0.001 gives 0.2, so Directed mode searches parameters -0.2 to 0.
						double length = firstValue.RealValue.Value + secondValue.RealValue.Value + thirdValue.RealValue.Value;
						length *= UnitScale.GetUnitToMeter(document);
						minParameter = (0.0 - length) / 2.0;
						maxParameter = length / 2.0;
						switch (mode)
						{
						case ExtentMode.Directed:
							searchAxis = new Axis(new Point3D(binding.GetAnchor().Context.StartLcs.Geometry.Origin), axis.Direction);
							minParameter = 0.0 - length;
							maxParameter = 0.0;
							break;
						case ExtentMode.Infinite:
							// The Infinite search line starts 1,000,000 units behind the anchor
							// origin, so sorting hits by distance from its origin orders them
							// along the direction. Example: hits at -5 and +5 are both 5 from the
							// anchor origin but 999995 and 1000005 from the shifted origin.
							searchAxis = new Axis(new Point3D(axis.Origin.X + axis.Direction.X * (0.0 - farOffset), axis.Origin.Y + axis.Direction.Y * (0.0 - farOffset), axis.Origin.Z + axis.Direction.Z * (0.0 - farOffset)), axis.Direction);
							minParameter = double.MinValue;
							maxParameter = double.MaxValue;
							break;
						}
					}
					List<PathSegment> segments = new List<PathSegment>();
					// Unset matches no case and leaves the empty list. Without a binding
					// searchAxis stays null, and only the points case does not read it.
					switch (source)
					{
					case InputKind.Operations:
						segments = CollectFromOperations(searchAxis, minParameter, maxParameter);
						break;
					case InputKind.Points:
						segments = CollectFromPoints(searchAxis);
						break;
					case InputKind.Faces:
						segments = CollectFromFaces(searchAxis, minParameter, maxParameter);
						break;
					case InputKind.Workplanes:
						segments = CollectFromWorkplanes(searchAxis);
						break;
					}
					list = segments;
				}
			}
			return list;
		}

		/// <summary>
		/// Merges two kinds of hit, on-surface nodes from solid operations and whole sheet
		/// fragments, sorted by distance from the axis origin, then cuts them into segments. A node
		/// closes the open segment or opens a new one; a fragment binding closes the current
		/// segment and starts the next one at the same binding.
		/// </summary>
		private List<PathSegment> CollectFromOperations(Axis axis, double minParameter, double maxParameter)
		{
			List<PathSegment> list = new List<PathSegment>();
			List<Node3D> nodes = new List<Node3D>();
			List<Pair<List<Point3D>, FragmentBinding>> intersections = new List<Pair<List<Point3D>, FragmentBinding>>();
			operations.ForEach(operation => CollectIntersections(operation, axis, minParameter, maxParameter, nodes, intersections));
			List<Pair<double, object>> sortedEntries = new List<Pair<double, object>>();
			nodes.ForEach(node => sortedEntries.Add(new Pair<double, object>(node.Geometry.Point.Distance(axis.Origin), node)));
			intersections.ForEach(entry =>
			{
				// A sheet fragment is placed by its nearest hit point along the axis.
				double minDistance = double.MaxValue;
				entry.Key.ForEach(point =>
				{
					double distance = point.Distance(axis.Origin);
					if (distance < minDistance)
					{
						minDistance = distance;
					}
				});
				sortedEntries.Add(new Pair<double, object>(minDistance, entry.Value));
			});
			sortedEntries.Sort((left, right) => left.Key.CompareTo(right.Key));
			PathSegment segment = null;
			// Example with nodes only: N1, N2, N3, N4 give [-,N1], [N2,N3], [N4,-]. With N1, N2,
			// N3 the last node closes [N2,N3] and no open trailing segment is made. With N1, E,
			// N2, where E is a binding, the result is [-,N1], [E,N2].
			for (int i = 0; i < sortedEntries.Count; i++)
			{
				Pair<double, object> current = sortedEntries[i];
				if (i == 0)
				{
					segment = new PathSegment();
					if (current.Value is Node3D)
					{
						segment.EndNode = current.Value as Node3D;
						list.Add(segment);
						segment = null;
					}
					else if (current.Value is FragmentBinding)
					{
						segment.EndElement = current.Value as FragmentBinding;
						list.Add(segment);
						segment = new PathSegment();
						segment.StartElement = current.Value as FragmentBinding;
						if (i == sortedEntries.Count - 1)
						{
							list.Add(segment);
						}
					}
				}
				else if (segment == null && i == sortedEntries.Count - 1)
				{
					if (current.Value is Node3D)
					{
						segment = new PathSegment();
						segment.StartNode = current.Value as Node3D;
						list.Add(segment);
					}
					else if (current.Value is FragmentBinding)
					{
						segment = new PathSegment();
						segment.StartElement = current.Value as FragmentBinding;
						list.Add(segment);
					}
				}
				else if (segment != null && i == sortedEntries.Count - 1)
				{
					if (current.Value is Node3D)
					{
						segment.EndNode = current.Value as Node3D;
						list.Add(segment);
						segment = null;
					}
					else if (current.Value is FragmentBinding)
					{
						segment.EndElement = current.Value as FragmentBinding;
						list.Add(segment);
						segment = new PathSegment();
						segment.StartElement = current.Value as FragmentBinding;
						list.Add(segment);
						segment = null;
					}
				}
				else if (segment == null)
				{
					segment = new PathSegment();
					if (current.Value is Node3D)
					{
						segment.StartNode = current.Value as Node3D;
					}
					else if (current.Value is FragmentBinding)
					{
						segment.StartElement = current.Value as FragmentBinding;
					}
				}
				else if (current.Value is Node3D)
				{
					segment.EndNode = current.Value as Node3D;
					list.Add(segment);
					segment = null;
				}
				else if (current.Value is FragmentBinding)
				{
					segment.EndElement = current.Value as FragmentBinding;
					list.Add(segment);
					segment = new PathSegment();
					segment.StartElement = current.Value as FragmentBinding;
				}
			}
			return list;
		}

		/// <summary>
		/// Adds the operation's axis hits to one of the two output lists. An operation whose result
		/// is exactly one sheet fragment counts as one element with all its hit points; any other
		/// operation adds one OnSurfacePoint per hit. Operations without solid bodies add nothing.
		/// </summary>
		private void CollectIntersections(Operation operation, Axis axis, double minParameter, double maxParameter, List<Node3D> nodes, List<Pair<List<Point3D>, FragmentBinding>> intersections)
		{
			if (operation.Geometry.Solid == null || ((ModelBodies)operation.Geometry.Solid).Length <= 0)
			{
				return;
			}
			List<Fragment3D> fragments = new List<Fragment3D>();
			OperationCollector collector = new OperationCollector(operation);
			((IModelBuilder)collector).Reset();
			((IModelBuilder)collector).Apply<Fragment3D>(fragments);
			// The faces come from the collected fragment's own solid, and the pair is kept only if
			// at least one hit has a point.
			if (fragments.Count == 1 && FragmentBinding.IsSheetFragment(fragments[0]))
			{
				FragmentBinding fragmentBinding = FragmentBinding.Create(fragments[0], null);
				List<Point3D> hitPoints = new List<Point3D>();
				ForEachReferencedFace((ModelBodies)((Operation)fragments[0]).Geometry.Solid, face =>
				{
					FaceCurveIntersectionData data = IntersectWithAxis(face, axis, minParameter, maxParameter);
					if (data != null && data.Intersections.Count() > 0)
					{
						foreach (FaceCurveIntersectionItem item in data.Intersections)
						{
							if (item.IntersectionPoint != null)
							{
								hitPoints.Add(new Point3D(item.IntersectionPoint));
							}
						}
					}
				});
				if (hitPoints.Count > 0)
				{
					intersections.Add(new Pair<List<Point3D>, FragmentBinding>(hitPoints, fragmentBinding));
				}
			}
			else
			{
				ForEachReferencedFace((ModelBodies)operation.Geometry.Solid, face => AddSurfacePoints(face, IntersectWithAxis(face, axis, minParameter, maxParameter), nodes));
			}
		}

		/// <summary>
		/// Runs the action on each face of every body through a fresh topology reference. Null
		/// bodies, bodies without faces, non-ModelFace faces and faces whose reference is null are
		/// skipped.
		/// </summary>
		private static void ForEachReferencedFace(ModelBodies bodies, Action<ModelFace> action)
		{
			for (int bodyIndex = 0; bodyIndex < bodies.Length; bodyIndex++)
			{
				ModelBody body = bodies[bodyIndex];
				if (body == null || ((BaseBody)body).Faces == null)
				{
					continue;
				}
				for (int faceIndex = 0; faceIndex < ((BaseBody)body).Faces.Count; faceIndex++)
				{
					ModelFace face = ((BaseBody)body).Faces[faceIndex] as ModelFace;
					if (face != null && ((ModelTopol)face).CreateReference() != null)
					{
						action(((ModelTopol)face).CreateReference().Topol as ModelFace);
					}
				}
			}
		}

		/// <summary>
		/// Intersects the face with a straight line built from a copy of the axis, limited to the
		/// given parameter range; Infinite mode passes the full double range.
		/// </summary>
		private static FaceCurveIntersectionData IntersectWithAxis(ModelFace face, Axis axis, double minParameter, double maxParameter)
		{
			LineCurve curve = new LineCurve(new Axis(axis));
			return face.IntersectCurve(curve, minParameter, maxParameter);
		}

		private void AddSurfacePoints(ModelFace face, FaceCurveIntersectionData data, List<Node3D> nodes)
		{
			if (data == null || data.Intersections.Count() <= 0)
			{
				return;
			}
			foreach (FaceCurveIntersectionItem item in data.Intersections)
			{
				// Only hits with both U and V non-zero become nodes; a hit at UV (0.0, 0.4) is
				// dropped. Each node is regenerated before being added.
				if (item.SurfaceUV.U != 0.0 && item.SurfaceUV.V != 0.0)
				{
					OnSurfacePoint surfacePoint = new OnSurfacePoint(document);
					surfacePoint.U = new Parameter(item.SurfaceUV.U);
					surfacePoint.V = new Parameter(item.SurfaceUV.V);
					surfacePoint.Surface = face.Geometry.Surface;
					surfacePoint.Regenerate(false);
					nodes.Add(surfacePoint);
				}
			}
		}

		/// <summary>
		/// Uses the points in the order they were added, without measuring them against the axis.
		/// </summary>
		private List<PathSegment> CollectFromPoints(Axis axis)
		{
			List<PathSegment> list = new List<PathSegment>();
			// A single point yields two open segments, one ending at it and one starting at it, so
			// Build sees an open end on each side.
			if (points.Count == 1)
			{
				PathSegment leading = new PathSegment();
				leading.EndNode = points[0];
				PathSegment trailing = new PathSegment();
				trailing.StartNode = points[0];
				list.Add(leading);
				list.Add(trailing);
			}
			else
			{
				PathSegment segment = null;
				for (int i = 0; i < points.Count; i++)
				{
					if (segment == null)
					{
						segment = new PathSegment();
						segment.StartNode = points[i];
					}
					else
					{
						segment.EndNode = points[i];
						list.Add(segment);
						segment = null;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Each workplane that crosses the axis adds a coordinate node at the crossing, converted
		/// to document units and kept with its plane; workplanes parallel to the axis add nothing.
		/// Hits keep the order in which workplanes were added.
		/// </summary>
		private List<PathSegment> CollectFromWorkplanes(Axis axis)
		{
			List<PathSegment> list = new List<PathSegment>();
			List<Pair<Node3D, Workplane>> hits = new List<Pair<Node3D, Workplane>>();
			if (workplanes.Count > 0)
			{
				workplanes.ForEach(workplane =>
				{
					Point3D point = ((BasePlane)workplane.Geometry.Plane).LineIntersection(axis);
					if (point != null)
					{
						CoordinateNode3D node = new CoordinateNode3D(document);
						node.X = new Parameter(point.X / UnitScale.GetUnitToMeter(document));
						node.Y = new Parameter(point.Y / UnitScale.GetUnitToMeter(document));
						node.Z = new Parameter(point.Z / UnitScale.GetUnitToMeter(document));
						node.Regenerate(false);
						Pair<Node3D, Workplane> hit = new Pair<Node3D, Workplane>();
						hit.Key = node;
						hit.Value = workplane;
						hits.Add(hit);
					}
				});
			}
			if (hits.Count > 0)
			{
				PathSegment segment = null;
				// Hits are chained rather than paired: H1, H2, H3 give [-,H1], [H1,H2], [H2,H3],
				// [H3,-], and a single hit gives [-,H1], [H1,-]. Each end keeps its own copy of
				// the workplane plane.
				for (int i = 0; i < hits.Count; i++)
				{
					if (i == 0)
					{
						PathSegment leading = new PathSegment();
						leading.EndNode = hits[i].Key;
						leading.EndPlane = new Plane(hits[i].Value.Geometry.Plane);
						list.Add(leading);
						segment = new PathSegment();
						segment.StartNode = hits[i].Key;
						segment.StartPlane = new Plane(hits[i].Value.Geometry.Plane);
					}
					else if (segment == null)
					{
						segment = new PathSegment();
						segment.StartNode = hits[i].Key;
						segment.StartPlane = new Plane(hits[i].Value.Geometry.Plane);
					}
					else
					{
						segment.EndNode = hits[i].Key;
						segment.EndPlane = new Plane(hits[i].Value.Geometry.Plane);
						list.Add(segment);
						segment = new PathSegment();
						segment.StartNode = hits[i].Key;
						segment.StartPlane = new Plane(hits[i].Value.Geometry.Plane);
					}
					if (i == hits.Count - 1 && segment != null)
					{
						list.Add(segment);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Intersects each added face, through a fresh reference, with the axis and turns the hits
		/// into on-surface nodes.
		/// </summary>
		private List<PathSegment> CollectFromFaces(Axis axis, double minParameter, double maxParameter)
		{
			List<PathSegment> list = new List<PathSegment>();
			List<Node3D> nodes = new List<Node3D>();
			if (faces.Count > 0)
			{
				faces.ForEach(face =>
				{
					ModelFace referencedFace = ((ModelTopol)face).CreateReference().Topol as ModelFace;
					AddSurfacePoints(referencedFace, IntersectWithAxis(referencedFace, axis, minParameter, maxParameter), nodes);
				});
			}
			// Fewer than two hits give an empty list, so Build does nothing. More hits are sorted
			// by distance from the axis origin and paired like operation nodes: four hits give
			// [-,n0], [n1,n2], [n3,-], and three give [-,n0], [n1,n2].
			if (nodes.Count > 1)
			{
				nodes.Sort((left, right) => left.Geometry.Point.Distance(axis.Origin).CompareTo(right.Geometry.Point.Distance(axis.Origin)));
				PathSegment segment = null;
				for (int i = 0; i < nodes.Count; i++)
				{
					if (i == 0)
					{
						segment = new PathSegment();
						segment.EndNode = nodes[i];
						list.Add(segment);
						segment = null;
					}
					else if (segment == null && i == nodes.Count - 1)
					{
						segment = new PathSegment();
						segment.StartNode = nodes[i];
						list.Add(segment);
					}
					else if (segment == null)
					{
						segment = new PathSegment();
						segment.StartNode = nodes[i];
					}
					else
					{
						segment.EndNode = nodes[i];
						list.Add(segment);
						segment = null;
					}
				}
			}
			return list;
		}
	}
}
