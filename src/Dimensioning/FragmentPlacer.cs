/*
 * Builds a chain of angular dimensions along a fragment's axis, split wherever added model objects
 * cut across it. The constructor and the Fragment setter call Rebuild, which derives the axis
 * midpoint, length, reversed unit direction and eight parallel probe lines from the fragment's
 * anchor frame. AddObject and RemoveObject only mark the placer dirty. Update then turns each
 * object into plane sections, sorts them along the axis and creates one dimension per gap between
 * them. GetDecorations and BuildFragments read that dimension list, so Update must run after
 * object changes for them to see the new layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Config;
using App.Dialogs;
using App.Fragments;
using App.Geometry.Contracts;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using Axis = TFlex.Model.Model3D.Geometry.Axis;
using ModelObject = TFlex.Model.ModelObject;
using Operation = TFlex.Model.Model3D.Operation;
using Plane = TFlex.Model.Model3D.Geometry.Plane;

namespace Dimensioning
{
	public class FragmentPlacer
	{
		/// <summary>
		/// The context is stored before Rebuild runs. Rebuild does not read it, but later section
		/// building and fragment creation do.
		/// </summary>
		public FragmentPlacer(Fragment3D fragment, global::Profiles.IRecordRepository context)
		{
			this.context = context;
			this.fragment = fragment;
			this.Rebuild();
		}

		public Fragment3D Fragment
		{
			get
			{
				return this.fragment;
			}
			// Assigning a fragment recomputes the axis and marks the placer dirty, so the next
			// Update rebuilds the dimensions against the new geometry.
			set
			{
				this.fragment = value;
				this.isDirty = true;
				this.Rebuild();
			}
		}

		/// <summary>
		/// Duplicates are ignored, so adding the same object twice neither grows the list nor marks
		/// the placer dirty.
		/// </summary>
		public void AddObject(ModelObject k)
		{
			if (this.objects.Find((ModelObject l) => l == k) == null)
			{
				this.objects.Add(k);
				this.isDirty = true;
			}
		}

		/// <summary>
		/// Removing an object that is not in the list leaves the dirty flag unchanged.
		/// </summary>
		public void RemoveObject(ModelObject k)
		{
			ModelObject mp = this.objects.Find((ModelObject l) => l == k);
			if (mp != null)
			{
				this.objects.Remove(mp);
				this.isDirty = true;
			}
		}

		/// <summary>
		/// Returns a new array, so callers cannot change the internal list through it.
		/// </summary>
		public ModelObject[] Objects
		{
			get
			{
				return this.objects.ToArray();
			}
		}

		/// <summary>
		/// Derives all the axis geometry used by the section builders from the fragment's anchor.
		/// The existing dimensions are dropped here but are not rebuilt until Update runs.
		/// </summary>
		private void Rebuild()
		{
			this.dimensions.Clear();
			this.binding = FragmentBinding.Create(this.fragment, new Point3D(this.fragment.TargetLCS.Geometry.Origin));
			// The binding is created a second time, anchored at the SecondLcs origin of the first
			// binding's anchor. Frame and all later reads use this second binding.
			this.binding = FragmentBinding.Create(this.fragment, new Point3D(this.binding.GetAnchor().Context.SecondLcs.Geometry.Origin));
			this.frame = this.binding.GetAnchor();
			// Without both LCSs the method returns before length, direction, center and the curves
			// are assigned, so those fields keep whatever they held before.
			if (this.frame.Context.StartLcs == null || this.frame.Context.EndLcs == null)
			{
				return;
			}
			this.length = this.frame.Context.StartLcs.Geometry.Origin.Distance(this.frame.Context.EndLcs.Geometry.Origin);
			this.direction = this.frame.Context.EndLcs.Geometry.Origin - this.frame.Context.StartLcs.Geometry.Origin;
			this.center = this.frame.Context.StartLcs.Geometry.Origin + this.direction / 2.0;
			// The direction is reversed and normalized after the midpoint is found, so it points
			// from EndLcs toward StartLcs. With Start (0,0,0) and End (10,0,0) this gives length
			// 10, center (5,0,0) and direction (-1,0,0).
			this.direction = (this.direction * -1.0).NormalizedVector();
			// Fewer than four contour edges leaves edgeCurves and axisCurve unchanged. On a fresh
			// placer that means an empty probe array and no axis curve.
			if (this.frame.ContourEdges.Count >= 4)
			{
				Axis[] axes = new Axis[]
				{
					new Axis(this.frame.ContourEdges[0].Plane().Origin, this.direction),
					new Axis(this.frame.ContourEdges[1].Plane().Origin, this.direction),
					new Axis(this.frame.ContourEdges[2].Plane().Origin, this.direction),
					new Axis(this.frame.ContourEdges[3].Plane().Origin, this.direction),
					new Axis(this.frame.ContourEdges[0].Center(), this.direction),
					new Axis(this.frame.ContourEdges[1].Center(), this.direction),
					new Axis(this.frame.ContourEdges[2].Center(), this.direction),
					new Axis(this.frame.ContourEdges[3].Center(), this.direction)
				};
				this.edgeCurves = new LineCurve[8];
				// Each probe axis is moved to the projection of the center onto it. All eight
				// lines then share the center's station along the direction, so intersection
				// parameters from different probes can be compared, and the range of half the
				// length either side spans the fragment.
				foreach (Axis axis in axes)
				{
					Point3D projection = axis.PointProjection(this.center);
					axis.Origin = projection;
				}
				for (int index = 0; index < 8; index++)
				{
					this.edgeCurves[index] = new LineCurve(axes[index]);
				}
				this.axisCurve = new LineCurve(new Axis(this.center, this.direction));
			}
		}

		/// <summary>
		/// Returns an empty array until Update has produced dimensions. The options object is
		/// passed unchanged to each dimension.
		/// </summary>
		public Decoration[] GetDecorations(DecorationStyle options = null)
		{
			List<Decoration> decorations = new List<Decoration>();
			if (this.dimensions != null)
			{
				this.dimensions.ForEach(dimension => decorations.AddRange(dimension.BuildDecorations(options)));
			}
			return decorations.ToArray();
		}

		/// <summary>
		/// Used by Update with plus and minus half the length to reach the two ends of the span
		/// around the center.
		/// </summary>
		private BasePoint3D PointAt(double parameter)
		{
			return this.axisCurve.Eval(parameter);
		}

		/// <summary>
		/// Maps one object to zero or one section. Round, oval and hexagon profile operations
		/// become cutouts from a contact face. Any other operation becomes a through cut found by
		/// probing its solid. Workplanes, and references to planar faces, become zero-thickness
		/// boundaries. Anything else yields an empty array.
		/// </summary>
		private PlaneSection[] GetSections(ModelObject obj)
		{
			List<PlaneSection> sections = new List<PlaneSection>();
			if (obj is Operation)
			{
				Operation operation = obj as Operation;
				Operation baseOperation = null;
				ProfileType profileType = OperationRegistry.ClassifyOperation(operation, out baseOperation, true);
				if (profileType == ProfileType.Round || profileType == ProfileType.Oval || profileType == ProfileType.Hexagon)
				{
					// The operation is created and run to get a tool fragment. If the result is
					// not a Fragment3D, or no contact face can be built, no section is added.
					Fragment3D tool = OperationRegistry.CreateAndRunOperation(operation, this.context, null).Operation() as Fragment3D;
					if (tool != null)
					{
						FragmentBinding toolBinding = FragmentBinding.Create(tool, null);
						SketchFace contact = ProfileFrame.BuildContact(this.frame, toolBinding.GetAnchor());
						if (contact != null)
						{
							this.AddCutoutSection(sections, operation, contact);
						}
					}
				}
				else
				{
					this.AddThroughSection(sections, operation);
				}
			}
			else if (obj is Workplane)
			{
				Workplane workplane = obj as Workplane;
				if (workplane.Geometry.Plane != null)
				{
					this.AddBoundarySection(sections, workplane.Geometry.Plane);
				}
			}
			else
			{
				TopolReference reference = obj as TopolReference;
				if (reference != null)
				{
					ModelFace face = reference.Topol as ModelFace;
					if (face != null && face.Geometry.Plane != null)
					{
						this.AddBoundarySection(sections, face.Geometry.Plane);
					}
				}
			}
			return sections.ToArray();
		}

		/// <summary>
		/// The contact's two edge planes are placed where they cross the axis and ordered by axis
		/// parameter, so StartPlane always has the lower parameter. For example, parameters 3 and
		/// -2 are swapped so the section runs from -2 to 3.
		/// </summary>
		private void AddCutoutSection(List<PlaneSection> sections, Operation operation, SketchFace contact)
		{
			Plane startPlane = new Plane(contact.StartEdge.Plane());
			Plane endPlane = new Plane(contact.ExtraEdge.Plane());
			Point3D startPoint = startPlane.LineIntersection(new Axis(this.axisCurve.Line));
			Point3D endPoint = endPlane.LineIntersection(new Axis(this.axisCurve.Line));
			double startParameter = this.axisCurve.Parameterize(startPoint);
			double endParameter = this.axisCurve.Parameterize(endPoint);
			if (startParameter > endParameter)
			{
				Plane swapped = new Plane(startPoint, startPlane.Normal, startPlane.XAxis);
				startPlane = new Plane(endPoint, endPlane.Normal, endPlane.XAxis);
				endPlane = swapped;
			}
			else
			{
				startPlane = new Plane(startPoint, startPlane.Normal, startPlane.XAxis);
				endPlane = new Plane(endPoint, endPlane.Normal, endPlane.XAxis);
			}
			// The section is kept only if at least one probe line meets a face of the operation's
			// solid within the fragment span. The three nested breaks stop at the first hit found.
			bool intersects = false;
			foreach (LineCurve edgeCurve in this.edgeCurves)
			{
				foreach (ModelBody body in operation.Geometry.Solid)
				{
					foreach (ModelFace face in body.Faces)
					{
						FaceCurveIntersectionData data = face.IntersectCurve(edgeCurve, -this.length / 2.0, this.length / 2.0);
						if (data != null && data.Intersections.Count() > 0)
						{
							intersects = true;
							break;
						}
					}
					if (intersects)
					{
						break;
					}
				}
				if (intersects)
				{
					break;
				}
			}
			if (!intersects)
			{
				return;
			}
			PlaneSection section = new PlaneSection();
			section.StartPlane = startPlane;
			section.EndPlane = endPlane;
			section.Offset = 0.0;
			// StartPlane already sits on the axis, so this intersection gives back its own origin
			// and the parameter matches the lower one found above.
			Point3D point = startPlane.LineIntersection(new Axis(this.axisCurve.Line));
			section.Parameter = this.axisCurve.Parameterize(point);
			sections.Add(section);
		}

		/// <summary>
		/// Finds one through cut by collecting, across all probe lines, the points where each line
		/// meets the operation's faces. Each hit is tagged by the sign of the face normal dotted
		/// with the line direction. The first Negative hit becomes the entry and the last Positive
		/// hit after it becomes the exit.
		/// </summary>
		private void AddThroughSection(List<PlaneSection> sections, Operation operation)
		{
			List<CurveHitSet> hitSets = new List<CurveHitSet>();
			foreach (LineCurve edgeCurve in this.edgeCurves)
			{
				CurveHitSet hitSet = new CurveHitSet();
				hitSet.Curve = edgeCurve;
				foreach (ModelBody body in operation.Geometry.Solid)
				{
					foreach (ModelFace face in body.Faces)
					{
						FaceCurveIntersectionData data = face.IntersectCurve(edgeCurve, -this.length / 2.0, this.length / 2.0);
						if (data == null)
						{
							continue;
						}
						foreach (FaceCurveIntersectionItem item in data.Intersections)
						{
							// Faces whose normal is exactly perpendicular to the probe give a zero
							// product and are recorded on neither side.
							if (face.Geometry.PlaneDirection * edgeCurve.Line.Direction < 0.0)
							{
								hitSet.Hits.Add(new CurveHitSet.CurveHit { Side = CurveHitSet.HitSide.Negative, Intersection = item, Face = face });
							}
							else if (face.Geometry.PlaneDirection * edgeCurve.Line.Direction > 0.0)
							{
								hitSet.Hits.Add(new CurveHitSet.CurveHit { Side = CurveHitSet.HitSide.Positive, Intersection = item, Face = face });
							}
						}
					}
				}
				hitSet.SortHits();
				hitSets.Add(hitSet);
			}
			// Hits on faces whose normal is perpendicular to the axis, after rounding to five
			// places, are discarded before the hits from all probes are merged.
			foreach (CurveHitSet hitSet in hitSets)
			{
				hitSet.RemoveParallelHits(this.direction);
			}
			List<CurveHitSet.CurveHit> hits = new List<CurveHitSet.CurveHit>();
			foreach (CurveHitSet hitSet in hitSets)
			{
				hits.AddRange(hitSet.GetSortedHits());
			}
			hits.Sort((first, second) => first.Intersection.ParametersOnCurve.CompareTo(second.Intersection.ParametersOnCurve));
			CurveHitSet.CurveHit entry = null;
			CurveHitSet.CurveHit exit = null;
			// Entry locks on the first Negative hit, while exit keeps being overwritten by every
			// later Positive hit. For sides N, N, P, N, P this gives entry = hit 0 and exit = hit
			// 4.
			for (int index = 0; index < hits.Count; index++)
			{
				if (hits[index].Side == CurveHitSet.HitSide.Negative && entry == null)
				{
					entry = hits[index];
				}
				else if (entry != null && hits[index].Side == CurveHitSet.HitSide.Positive)
				{
					exit = hits[index];
				}
			}
			// With no Negative hit, or no Positive hit after it, the operation adds no section.
			if (entry == null || exit == null)
			{
				return;
			}
			// The plane normals are the reversed face normals, and the X axes are the axis
			// direction crossed with the face normal. They are rebuilt at the axis crossing so
			// that both section planes lie on the axis.
			Plane entryPlane = new Plane(entry.Intersection.IntersectionPoint, entry.Face.Geometry.PlaneDirection * -1.0, this.direction.CrossProduct(entry.Face.Geometry.PlaneDirection));
			Plane exitPlane = new Plane(exit.Intersection.IntersectionPoint, exit.Face.Geometry.PlaneDirection * -1.0, this.direction.CrossProduct(exit.Face.Geometry.PlaneDirection));
			Point3D entryPoint = entryPlane.LineIntersection(new Axis(this.axisCurve.Line));
			Point3D exitPoint = exitPlane.LineIntersection(new Axis(this.axisCurve.Line));
			Plane startPlane = new Plane(entryPoint, entry.Face.Geometry.PlaneDirection * -1.0, this.direction.CrossProduct(entry.Face.Geometry.PlaneDirection));
			Plane endPlane = new Plane(exitPoint, exit.Face.Geometry.PlaneDirection * -1.0, this.direction.CrossProduct(exit.Face.Geometry.PlaneDirection));
			// Offset is the exit parameter minus the entry parameter along the probes. Stepping
			// half of it from entryPoint gives the midpoint used to sort this section.
			double offset = exit.Intersection.ParametersOnCurve - entry.Intersection.ParametersOnCurve;
			PlaneSection section = new PlaneSection();
			section.Offset = offset;
			section.StartPlane = startPlane;
			section.EndPlane = endPlane;
			Point3D middle = entryPoint + this.direction * offset / 2.0;
			section.Parameter = this.axisCurve.Parameterize(middle);
			sections.Add(section);
		}

		/// <summary>
		/// A plane counts only if it crosses the ray from StartLcs along EndLcs's X direction in
		/// front of StartLcs and closer than the StartLcs–EndLcs distance. The alignment test
		/// allows a cosine within 0.001 of 1.
		/// </summary>
		private void AddBoundarySection(List<PlaneSection> sections, BasePlane plane)
		{
			LineCurve baseLine = new LineCurve(new Axis(this.binding.GetAnchor().Context.StartLcs.Geometry.Origin, this.binding.GetAnchor().Context.EndLcs.Geometry.DirectionX));
			Point3D hit = plane.LineIntersection(new Axis(baseLine.Line));
			if (hit == null)
			{
				return;
			}
			double span = this.binding.GetAnchor().Context.StartLcs.Geometry.Origin.Distance(this.binding.GetAnchor().Context.EndLcs.Geometry.Origin);
			BaseDirection spanDirection = this.binding.GetAnchor().Context.EndLcs.Geometry.Origin - this.binding.GetAnchor().Context.StartLcs.Geometry.Origin;
			BaseDirection hitDirection = hit - this.binding.GetAnchor().Context.StartLcs.Geometry.Origin;
			double alignment = spanDirection.NormalizedVector() * hitDirection.NormalizedVector();
			// The resulting section has zero thickness. Both planes are built from the same plane,
			// and one copy is reversed so that StartPlane faces along the reversed axis direction.
			if (1.0 - alignment < 0.001 && hit.Distance(this.binding.GetAnchor().Context.StartLcs.Geometry.Origin) < span)
			{
				// After rounding to five places, a zero value means the plane is parallel to the
				// axis, and no section is added.
				double orientation = plane.Normal * this.direction;
				orientation = Math.Round(orientation, 5);
				if (orientation > 0.0)
				{
					sections.Add(this.CreateBoundarySection(this.ReversePlane(plane), new Plane(plane)));
				}
				else if (orientation < 0.0)
				{
					sections.Add(this.CreateBoundarySection(new Plane(plane), this.ReversePlane(plane)));
				}
			}
		}

		private Plane ReversePlane(BasePlane plane)
		{
			return new Plane(plane.Origin, plane.Normal * -1.0, plane.XAxis * -1.0);
		}

		/// <summary>
		/// Moves both planes onto the axis, sets the offset to zero, and takes the sort parameter
		/// from the start plane's point on the axis.
		/// </summary>
		private PlaneSection CreateBoundarySection(Plane startPlane, Plane endPlane)
		{
			startPlane = new Plane(startPlane.LineIntersection(new Axis(this.axisCurve.Line)), startPlane.Normal, startPlane.XAxis);
			endPlane = new Plane(endPlane.LineIntersection(new Axis(this.axisCurve.Line)), endPlane.Normal, endPlane.XAxis);
			PlaneSection section = new PlaneSection();
			section.StartPlane = startPlane;
			section.EndPlane = endPlane;
			section.Offset = 0.0;
			Point3D projection = this.axisCurve.Line.PointProjection(startPlane.Origin);
			section.Parameter = this.axisCurve.Parameterize(projection);
			return section;
		}

		/// <summary>
		/// Rebuilds the dimensions only when dirty or forced. The dirty flag is cleared either way,
		/// so a call that found no sections leaves an empty list until the next change.
		/// </summary>
		public void Update(bool force = false)
		{
			if (force)
			{
				this.isDirty = true;
			}
			if (this.isDirty)
			{
				this.dimensions.Clear();
				List<PlaneSection> sections = new List<PlaneSection>();
				this.objects.ForEach(obj => sections.AddRange(this.GetSections(obj)));
				if (sections.Count > 0)
				{
					// With n sorted sections, n+1 dimensions are made: axis start to the first
					// section, one per pair of neighbouring sections, and the last section to the
					// axis end. For example, two sections give three dimensions.
					sections.Sort((first, second) => first.Parameter.CompareTo(second.Parameter));
					CoordinateSystem coordinateSystem = new CoordinateSystem(this.binding.GetAnchor().Context.MainLcs);
					coordinateSystem.RebuildPlanesAndAxes();
					FragmentBase source = FragmentBase.CreateFromFragment(this.fragment, this.context, ResourceStrings.CachedText004());
					AngularDimension dimension = new AngularDimension(source, coordinateSystem);
					dimension.Anchor = AngularDimension.AnchorPosition.Center;
					// The first dimension starts at the axis end at minus half the length. It is
					// the only one that takes the primary angle and tilt, read from LookupKey002
					// and LookupKey004, with the angle negated.
					dimension.StartPoint = this.PointAt(-this.length / 2.0);
					dimension.EndPoint = sections[0].StartPlane.Origin;
					global::A.ParameterValue startValue = global::A.AttributeFinder.GetFragmentVariableValue(this.fragment, FragmentHelper.LookupKey002, false, false, true);
					global::A.ParameterValue endValue = global::A.AttributeFinder.GetFragmentVariableValue(this.fragment, FragmentHelper.LookupKey004, false, false, true);
					dimension.PrimaryAngle = -global::a.ParameterUtil.ToDouble(startValue.GetParameter());
					dimension.PrimaryTilt = global::a.ParameterUtil.ToDouble(endValue.GetParameter());
					dimension.UpdateSpanAndFrame();
					dimension.ComputeAnglesFromPlane(sections[0].StartPlane);
					// The anchor is copied only after the first dimension's span and angle
					// updates, and every later dimension reuses it.
					AngularDimension.AnchorPosition anchor = dimension.Anchor;
					this.dimensions.Add(dimension);
					dimension = new AngularDimension(source, coordinateSystem);
					dimension.StartPoint = sections[0].EndPlane.Origin;
					dimension.Anchor = anchor;
					// Each middle dimension runs from the previous section's EndPlane origin to
					// the next section's StartPlane origin. Its angles are computed from both of
					// those planes in that order.
					for (int index = 1; index < sections.Count; index++)
					{
						dimension.EndPoint = sections[index].StartPlane.Origin;
						dimension.UpdateSpanAndFrame();
						dimension.ComputeAnglesFromPlane(sections[index - 1].EndPlane);
						dimension.ComputeAnglesFromPlane(sections[index].StartPlane);
						this.dimensions.Add(dimension);
						dimension = new AngularDimension(source, coordinateSystem);
						dimension.Anchor = anchor;
						dimension.StartPoint = sections[index].EndPlane.Origin;
					}
					// The last dimension ends at plus half the length. It alone takes the
					// secondary angle and tilt, from LookupKey001 and LookupKey003.
					dimension.EndPoint = this.PointAt(this.length / 2.0);
					startValue = global::A.AttributeFinder.GetFragmentVariableValue(this.fragment, FragmentHelper.LookupKey001, false, false, true);
					endValue = global::A.AttributeFinder.GetFragmentVariableValue(this.fragment, FragmentHelper.LookupKey003, false, false, true);
					dimension.SecondaryAngle = -global::a.ParameterUtil.ToDouble(startValue.GetParameter());
					dimension.SecondaryTilt = global::a.ParameterUtil.ToDouble(endValue.GetParameter());
					dimension.UpdateSpanAndFrame();
					dimension.ComputeAnglesFromPlane(sections[sections.Count - 1].EndPlane);
					this.dimensions.Add(dimension);
				}
			}
			this.isDirty = false;
		}

		/// <summary>
		/// Applies the first dimension to the placed fragment itself and builds new fragments only
		/// for the rest. All of them share the placed fragment's file path.
		/// </summary>
		public Fragment3D[] BuildFragments(Document document)
		{
			List<Fragment3D> fragments = new List<Fragment3D>();
			string filePath = null;
			if (this.dimensions != null && this.dimensions.Count > 0)
			{
				// The primary values are read again here, so changes to the fragment variables
				// made after Update are applied.
				global::A.ParameterValue startValue = global::A.AttributeFinder.GetFragmentVariableValue(this.fragment, FragmentHelper.LookupKey002, false, false, true);
				global::A.ParameterValue endValue = global::A.AttributeFinder.GetFragmentVariableValue(this.fragment, FragmentHelper.LookupKey004, false, false, true);
				this.dimensions[0].PrimaryAngle = -global::a.ParameterUtil.ToDouble(startValue.GetParameter());
				this.dimensions[0].PrimaryTilt = global::a.ParameterUtil.ToDouble(endValue.GetParameter());
				// The secondary values are read with a different first flag from the one Update
				// uses. They are stored here and written out after the loop.
				global::A.ParameterValue secondaryStart = global::A.AttributeFinder.GetFragmentVariableValue(this.fragment, FragmentHelper.LookupKey001, true, false, true);
				global::A.ParameterValue secondaryEnd = global::A.AttributeFinder.GetFragmentVariableValue(this.fragment, FragmentHelper.LookupKey003, true, false, true);
				double secondaryStartValue = global::a.ParameterUtil.ToDouble(secondaryStart.GetParameter());
				double secondaryEndValue = global::a.ParameterUtil.ToDouble(secondaryEnd.GetParameter());
				this.dimensions[0].ApplyTransformations(this.fragment, true);
				filePath = this.fragment.FilePath;
				FragmentVariableValue variableValue = this.fragment.GetVariableValue(ResourceStrings.aBo(), true);
				if (variableValue != null)
				{
					variableValue.AttachedVariable = null;
					variableValue.RealValue = new Parameter(0);
				}
				// The first dimension is removed from the list, so a repeated call without Update
				// works on the shortened list.
				this.dimensions.RemoveAt(0);
				this.dimensions.ForEach(dimension =>
				{
					// A null result is skipped, so fewer fragments than remaining dimensions can
					// be returned.
					Fragment3D fragment3D = dimension.BuildFragment(document, true, null, ResourceStrings.yW(), true, filePath);
					if (fragment3D != null)
					{
						FragmentVariableValue firstValue = fragment3D.GetVariableValue(ResourceStrings.aBo(), true);
						if (firstValue != null)
						{
							firstValue.AttachedVariable = null;
							firstValue.RealValue = new Parameter(0);
						}
						FragmentVariableValue secondValue = fragment3D.GetVariableValue(ResourceStrings.aBN(), true);
						if (secondValue != null)
						{
							secondValue.AttachedVariable = null;
							secondValue.RealValue = new Parameter(0);
						}
						fragment3D.Regenerate(true);
						fragments.Add(fragment3D);
					}
				});
				// The secondary values go onto the last built fragment. If every BuildFragment
				// returns null, the list is empty here and nothing is written.
				if (fragments.Count > 0)
				{
					ConnectorParameters parameters = fragments[fragments.Count - 1].TargetLCS.ChangeConnectorParameters();
					parameters.SetRealValue(FragmentHelper.LookupKey001, secondaryStartValue);
					parameters.SetRealValue(FragmentHelper.LookupKey003, secondaryEndValue);
				}
			}
			return fragments.ToArray();
		}

		private Fragment3D fragment;

		/// <summary>
		/// Starts true so that the first Update builds dimensions without being forced.
		/// </summary>
		private bool isDirty = true;

		/// <summary>
		/// One entry per gap between sorted sections. It is cleared by Rebuild and Update and
		/// shortened by BuildFragments.
		/// </summary>
		private List<AngularDimension> dimensions = new List<AngularDimension>();

		private List<ModelObject> objects = new List<ModelObject>();

		private ProfileFrame frame;

		private FragmentBinding binding;

		/// <summary>
		/// Midpoint between the anchor's StartLcs and EndLcs origins, and the origin of axisCurve.
		/// </summary>
		private BasePoint3D center;

		private double length;

		/// <summary>
		/// Unit vector from EndLcs toward StartLcs. It is used for the probe lines, the
		/// parallel-face filter and boundary orientation.
		/// </summary>
		private BaseDirection direction;

		/// <summary>
		/// Empty until Rebuild finds at least four contour edges. Until then the probe loops in the
		/// section builders find nothing.
		/// </summary>
		private LineCurve[] edgeCurves = new LineCurve[0];

		private LineCurve axisCurve;

		private global::Profiles.IRecordRepository context;

		/// <summary>
		/// StartPlane and EndPlane both lie on the axis. Parameter is the sort key along axisCurve.
		/// Offset is the through-cut length and is zero for cutouts and boundaries.
		/// </summary>
		private class PlaneSection
		{
			public Plane StartPlane;

			public Plane EndPlane;

			public double Offset;

			public double Parameter;
		}

		/// <summary>
		/// Holds the intersections of one probe line with an operation's faces, with the side of
		/// each hit.
		/// </summary>
		private class CurveHitSet
		{
			public void SortHits()
			{
				this.Hits.Sort((first, second) => first.Intersection.ParametersOnCurve.CompareTo(second.Intersection.ParametersOnCurve));
			}

			/// <summary>
			/// Deleting a hit steps the index back so that the following hit is not skipped. Faces
			/// without a normal, or with a zero-length normal, are kept.
			/// </summary>
			public void RemoveParallelHits(BaseDirection k)
			{
				for (int i = 0; i < this.Hits.Count; i++)
				{
					if (this.Hits[i].Face.Geometry.PlaneDirection != null && this.Hits[i].Face.Geometry.PlaneDirection.Magnitude != 0.0 && Math.Round(k * this.Hits[i].Face.Geometry.PlaneDirection, 5) == 0.0)
					{
						this.Hits.RemoveAt(i);
						i--;
					}
				}
			}

			/// <summary>
			/// Returns the hit with the smallest non-negative parameter distance from k, or null if
			/// none is at or after k. For parameters 1, 4 and 7 with k = 3 it returns the hit at 4,
			/// and a hit exactly at k wins with distance 0.
			/// </summary>
			public CurveHit FindNextHit(double k)
			{
				CurveHit bip = null;
				double num = double.NaN;
				foreach (CurveHit hit in this.Hits)
				{
					double num2 = hit.Intersection.ParametersOnCurve - k;
					if (num2 >= 0.0)
					{
						if (double.IsNaN(num))
						{
							num = num2;
							bip = hit;
						}
						else if (num > num2)
						{
							num = num2;
							bip = hit;
						}
					}
				}
				return bip;
			}

			/// <summary>
			/// Sorts the list in place before copying it, so Hits itself is left in parameter
			/// order.
			/// </summary>
			public CurveHit[] GetSortedHits()
			{
				this.SortHits();
				return this.Hits.ToArray();
			}

			public List<CurveHit> Hits = new List<CurveHit>();

			public LineCurve Curve;

			public enum HitSide
			{
				Negative,
				Positive
			}

			public class CurveHit
			{
				public CurveHitSet.HitSide Side;

				public FaceCurveIntersectionItem Intersection;

				public ModelFace Face;
			}
		}
	}
}
