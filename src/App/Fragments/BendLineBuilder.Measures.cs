/*
 * Turns curve segments and paths into measurements for the parameter dialog: inclination against
 * the document's Z axis, signed arc height with its bulge side, length in document units, and
 * signed bend angles to the next segment. Arc height is taken either straight from edge points or
 * by placing auxiliary on-wire points in the model. A group of value helpers starts from a primary
 * or secondary parameter value and recomputes it in calculated check mode according to the flange
 * stage kind. The remaining helpers order things along a bend line. Reference nodes of a fragment
 * are grouped, extended with named lead and last nodes, and matched into a sequence that
 * BuildFragmentPaths joins into straight polylines. Fragments are reordered by marker names and
 * then by an index parsed from their LCS names.
 */
using a;
using App.Text.Railings;
using e;
using Gui;
using H;
using I;
using j;
using Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using StringTable = App.Text.Railings.StringTable;
using VectorMath = App.Config.VectorMath;
using DirectionMath = App.Config.VectorMath;

namespace App.Fragments
{
    using Options = ParameterDialogs.Options;
    using ConnectorLookup = E.ConnectorLookup;
	public static partial class BendLineBuilder
	{
		/// <summary>
		/// Fills a dialog options object for one segment, returning early in stages. A missing or
		/// near-zero direction gives default options, and directionOnly stops once inclination and
		/// kind are set. Otherwise it adds arc height and side, length in document units, and start
		/// and end angles measured against nextSegment. fallbackSegment stands in when this segment
		/// runs along the base axis. 180 is the value written whenever no angle is measured.
		/// </summary>
		public static ParameterDialogs.Options BuildAngleData(CurveSegment segment, CurveSegment nextSegment, CurveSegment fallbackSegment, BendConstants.DimensionOptions dimensionOptions, bool directionOnly, Document document, BendConstants.DimensionSettings dimensionSettings)
		{
			ParameterDialogs.Options options = new ParameterDialogs.Options();
			Direction direction = null;
			Direction nextDirection = null;
			Direction endDirection = null;
			Direction nextEndDirection = null;
			if (segment != null)
			{
				direction = segment.GetDirection();
			}
			// The 0.00001 threshold treats a degenerate segment like a missing one. Past this
			// point segment is non-null, which the length call below relies on.
			if (direction == null || direction.Magnitude < 0.00001)
			{
				return options;
			}
			LCS lCS = GetDocumentLcs(document);
			// Inclination is measured from the document LCS Z axis when the document has one,
			// otherwise from world Z (0,0,1).
			BaseDirection baseDirection = ((lCS != null) ? lCS.Geometry.DirectionZ : new Direction(0.0, 0.0, 1.0));
			// Rounded to five decimals, so 89.9999999 becomes 90.
			options.Inclination = Math.Round(GetAngleDegrees(baseDirection, direction), 5);
			options.Kind = CurveKind.Line;
			if (segment is ArcEdge)
			{
				options.Kind = CurveKind.Arc;
			}
			if (directionOnly)
			{
				return options;
			}
			if (segment != null)
			{
				endDirection = segment.GetEndDirection();
			}
			if (segment is ArcEdge)
			{
				// side starts at 1 and is overwritten by MeasureArcSegment with +1 or -1; height
				// carries the same sign.
				int side = 1;
				double height = MeasureArcSegment(segment as ArcEdge, ref side, document);
				options.ArcHeight = height;
				options.ArcSide = side;
			}
			// Dividing by the document length factor converts model units, so a factor of 1000
			// turns 2500 into 2.5.
			options.Length = segment.GetLength() / DocumentHelper.GetLengthFactor(document);
			if (nextSegment != null)
			{
				nextDirection = nextSegment.GetStartDirection();
				nextEndDirection = nextSegment.GetEndDirection();
			}
			if (nextDirection != null)
			{
				// Both angles are measured from this segment only when neither direction is
				// parallel to the base axis. They are taken about the contour normal at the
				// segment's start and at its end.
				if (!AreParallel(direction, baseDirection) && !AreParallel(nextDirection, baseDirection))
				{
					BaseDirection startNormal = GetContourNormalDirection(segment, document, true, true);
					BaseDirection endNormal = GetContourNormalDirection(segment, document, false, true);
					options.Angle = Math.Round(GetSignedAngle(direction, nextDirection, startNormal), 1);
					options.EndAngle = Math.Round(GetSignedAngle(endDirection, nextEndDirection, endNormal), 1);
					// Subtracting 360 once folds larger results down, so 360.0 becomes 0.0 and
					// 370.5 becomes 10.5.
					if (options.Angle >= 360.0)
					{
						options.Angle -= 360.0;
					}
					if (options.EndAngle >= 360.0)
					{
						options.EndAngle -= 360.0;
					}
				}
				else if (AreParallel(direction, baseDirection))
				{
					// A segment along the base axis borrows the direction and end direction of
					// fallbackSegment. endDirection is replaced even if the fallback direction
					// then proves too short.
					Direction fallbackDirection = null;
					if (fallbackSegment != null)
					{
						fallbackDirection = fallbackSegment.GetDirection();
						endDirection = fallbackSegment.GetEndDirection();
					}
					if (fallbackDirection != null && fallbackDirection.Magnitude > 0.00001)
					{
						BaseDirection startNormal = GetContourNormalDirection(fallbackSegment, document, true, true);
						BaseDirection endNormal = GetContourNormalDirection(fallbackSegment, document, false, true);
						options.Angle = Math.Round(GetSignedAngle(fallbackDirection, nextDirection, startNormal), 1);
						options.EndAngle = Math.Round(GetSignedAngle(endDirection, nextEndDirection, endNormal), 1);
						if (options.Angle >= 360.0)
						{
							options.Angle -= 360.0;
						}
						if (options.EndAngle >= 360.0)
						{
							options.EndAngle -= 360.0;
						}
					}
					else
					{
						// With no usable fallback direction, both angles get the default 180.
						options.Angle = 180.0;
						options.EndAngle = 180.0;
					}
				}
				else
				{
					// Reached when only the next segment is parallel to the base axis.
					options.Angle = 180.0;
					options.EndAngle = 180.0;
				}
			}
			else
			{
				// Without a next segment there is nothing to measure against, so both angles
				// default to 180.
				options.Angle = 180.0;
				options.EndAngle = 180.0;
			}
			options.Dimension = dimensionOptions;
			return options;
		}

		/// <summary>
		/// Returns the start direction of the first edge of the first contour. It returns null when
		/// the path is null or its contour array or first contour's edges are absent or empty. The
		/// two methods below apply the same rule to the overall and end directions.
		/// </summary>
		private static Direction FirstEdgeStartDirection(Path3D path)
		{
			Direction direction = null;
			if (path != null && path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Edges.Length > 0)
			{
				direction = EdgeDirectionHelper.CreateSegment(path.Geometry.Contour[0].Edges[0], 0).GetStartDirection();
			}
			return direction;
		}

		private static Direction FirstEdgeDirection(Path3D path)
		{
			Direction direction = null;
			if (path != null && path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Edges.Length > 0)
			{
				direction = EdgeDirectionHelper.CreateSegment(path.Geometry.Contour[0].Edges[0], 0).GetDirection();
			}
			return direction;
		}

		private static Direction FirstEdgeEndDirection(Path3D path)
		{
			Direction direction = null;
			if (path != null && path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Edges.Length > 0)
			{
				direction = EdgeDirectionHelper.CreateSegment(path.Geometry.Contour[0].Edges[0], 0).GetEndDirection();
			}
			return direction;
		}

		/// <summary>
		/// Measures the signed height of an arc path by building auxiliary model points: on-wire
		/// points at parameters 0 and 1, a chord polyline between them, and points at parameter 0.5
		/// on both chord and arc. The height is the distance between the two middle points in
		/// document units, positive when the arc bulges toward (start - end) × Z. Both middle nodes
		/// are returned through the ref arguments. When the first edge is not a circle curve,
		/// height is 0 and side and the nodes keep their incoming values.
		/// </summary>
		public static double MeasureArcWithNodes(Path3D path, ref int side, ref Node3D arcMiddleNode, ref Node3D chordMiddleNode)
		{
			double height = 0.0;
			if (path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Edges != null && path.Geometry.Contour[0].Edges.Length > 0 && path.Geometry.Contour[0].Edges[0].Curve is CircleCurve)
			{
				PolylineSplinePath3D chord = new PolylineSplinePath3D(path.Document);
				OnWirePoint endPoint = new OnWirePoint(path.Document);
				endPoint.Path = path.Geometry.Wire;
				endPoint.Reference = default(OnWirePoint.ReferenceType);
				endPoint.Param = 1.0;
				endPoint.Regenerate(false);
				endPoint.Auxiliary = true;
				OnWirePoint startPoint = new OnWirePoint(path.Document);
				startPoint.Path = path.Geometry.Wire;
				startPoint.Reference = default(OnWirePoint.ReferenceType);
				startPoint.Param = 0.0;
				startPoint.Regenerate(false);
				startPoint.Auxiliary = true;
				// The chord joins the arc's start and end points, so its 0.5 point lies on that
				// straight segment.
				chord.Points.Add(startPoint.Geometry.Point);
				chord.Points.Add(endPoint.Geometry.Point);
				chord.Regenerate(false);
				chord.Auxiliary = true;
				OnWirePoint chordMiddle = new OnWirePoint(path.Document);
				chordMiddle.Path = chord.Geometry.Wire;
				chordMiddle.Reference = default(OnWirePoint.ReferenceType);
				chordMiddle.Param = 0.5;
				chordMiddle.Regenerate(false);
				chordMiddle.Auxiliary = true;
				OnWirePoint arcMiddle = new OnWirePoint(path.Document);
				arcMiddle.Path = path.Geometry.Wire;
				arcMiddle.Reference = default(OnWirePoint.ReferenceType);
				arcMiddle.Param = 0.5;
				arcMiddle.Regenerate(false);
				arcMiddle.Auxiliary = true;
				Direction up = new Direction(0.0, 0.0, 1.0);
				// Worked example: start (0,0,0) and end (10,0,0) normalise to (-1,0,0), and
				// crossing with Z gives (0,1,0). An arc middle at (5,2,0) over chord middle
				// (5,0,0) gives bulge (0,1,0) and a positive dot product, so side is +1 and height
				// is 2 for a length factor of 1.
				Direction chordNormal = VectorMath.Normalize(startPoint.Geometry.Point - (BasePoint3D)endPoint.Geometry.Point).CrossProduct(up);
				Direction bulge = VectorMath.Normalize(arcMiddle.Geometry.Point - (BasePoint3D)chordMiddle.Geometry.Point);
				int sign = 1;
				// The normal uses world Z, not the document LCS, so the side is judged in the
				// world XY plane.
				if (DirectionMath.Dot(bulge, chordNormal) < 0.0)
				{
					sign = -1;
				}
				height = VectorMath.Distance(arcMiddle.Geometry.Point, chordMiddle.Geometry.Point) / DocumentHelper.GetLengthFactor(path.Document) * (double)sign;
				side = sign;
				arcMiddleNode = arcMiddle;
				chordMiddleNode = chordMiddle;
			}
			return height;
		}

		/// <summary>
		/// Gives the same height as MeasureArcSegment for the first edge of the first contour. A
		/// non-circle first edge, or a created segment that is not an ArcEdge, yields 0 with side
		/// untouched.
		/// </summary>
		public static double MeasureArc(Path3D path, ref int side, Document document)
		{
			double height = 0.0;
			if (path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Edges != null && path.Geometry.Contour[0].Edges.Length > 0 && path.Geometry.Contour[0].Edges[0].Curve is CircleCurve)
			{
				height = MeasureArcSegment(EdgeDirectionHelper.CreateSegment(path.Geometry.Contour[0].Edges[0], 0) as ArcEdge, ref side, document);
			}
			return height;
		}

		/// <summary>
		/// Computes the signed arc height without creating model objects. The chord midpoint is
		/// averaged from the end points, and sign and distance follow the same rule as
		/// MeasureArcWithNodes. A null arc returns 0 and leaves side unchanged.
		/// </summary>
		public static double MeasureArcSegment(ArcEdge arc, ref int side, Document document)
		{
			double height = 0.0;
			if (arc != null)
			{
				// Chord midpoint: ends (0,0,0) and (10,4,0) give (5,2,0).
				Point3D chordMiddle = new Point3D((arc.GetStartPoint().X + arc.GetEndPoint().X) * 0.5, (arc.GetStartPoint().Y + arc.GetEndPoint().Y) * 0.5, (arc.GetStartPoint().Z + arc.GetEndPoint().Z) * 0.5);
				Direction up = new Direction(0.0, 0.0, 1.0);
				Direction chordNormal = VectorMath.Normalize(arc.GetStartPoint() - arc.GetEndPoint()).CrossProduct(up);
				Direction bulge = VectorMath.Normalize(arc.GetMidPoint() - chordMiddle);
				int sign = 1;
				if (DirectionMath.Dot(bulge, chordNormal) < 0.0)
				{
					sign = -1;
				}
				height = VectorMath.Distance(chordMiddle, arc.GetMidPoint()) / DocumentHelper.GetLengthFactor(document) * (double)sign;
				side = sign;
			}
			return height;
		}

		/// <summary>
		/// Wraps the dimension's current value as the upper threshold and defers to ComputeValue.
		/// </summary>
		public static double ComputeValueWithSettings(BendParameters parameters, LinearDimension dimension, BendFlangeInfo flange, double value, bool option)
		{
			BendParameters bendParameters = parameters;
			ThresholdSetting threshold = new ThresholdSetting();
			threshold.SetUpper(dimension.GetValue());
			return ComputeValue(bendParameters, threshold, flange, value, option);
		}

		/// <summary>
		/// Starts from the primary value and replaces it only in calculated check mode: the offset
		/// stage uses GetStartOffset and the spacing stage ComputeSpacingWithState. Any other stage
		/// kind or check mode returns the primary value as is.
		/// </summary>
		public static double ComputeValue(BendParameters parameters, ThresholdSetting threshold, BendFlangeInfo flange, double value, bool option)
		{
			double result = parameters.GetPrimaryValue();
			if (parameters.GetCheckMode() == BendConstants.CheckMode.Calculated)
			{
				switch (flange.GetStageKind())
				{
				case BendConstants.StageKind.Offset:
					result = GetStartOffset(parameters, threshold, flange, value, option);
					break;
				case BendConstants.StageKind.Spacing:
					result = ComputeSpacingWithState(parameters, threshold, flange, value, option);
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Adds half the base value only for offset stages, so value 100 with base 20 gives 110;
		/// other stages return value unchanged. AddHalfOffsetAlt below computes the same thing.
		/// </summary>
		public static double AddHalfOffset(BendParameters parameters, BendFlangeInfo flange, double value)
		{
			double result = value;
			if (flange.GetStageKind() == BendConstants.StageKind.Offset)
			{
				result += GetBaseValue(parameters, flange) / 2.0;
			}
			return result;
		}

		public static double AddHalfOffsetAlt(BendParameters parameters, BendFlangeInfo flange, double value)
		{
			double result = value;
			if (flange.GetStageKind() == BendConstants.StageKind.Offset)
			{
				result += GetBaseValue(parameters, flange) / 2.0;
			}
			return result;
		}

		/// <summary>
		/// Secondary-value counterpart of ComputeValueWithSettings, delegating to ComputeValueAlt.
		/// </summary>
		public static double ComputeValueWithSettingsAlt(BendParameters parameters, LinearDimension dimension, BendFlangeInfo flange, double value, bool option)
		{
			BendParameters bendParameters = parameters;
			ThresholdSetting threshold = new ThresholdSetting();
			threshold.SetUpper(dimension.GetValue());
			return ComputeValueAlt(bendParameters, threshold, flange, value, option);
		}

		/// <summary>
		/// Like ComputeValue, but starts from the secondary value and uses ComputeOffset for the
		/// offset stage; the spacing stage shares ComputeSpacingWithState.
		/// </summary>
		public static double ComputeValueAlt(BendParameters parameters, ThresholdSetting threshold, BendFlangeInfo flange, double value, bool option)
		{
			double result = parameters.GetSecondaryValue();
			if (parameters.GetCheckMode() == BendConstants.CheckMode.Calculated)
			{
				switch (flange.GetStageKind())
				{
				case BendConstants.StageKind.Offset:
					result = ComputeOffset(parameters, threshold, flange, value, option);
					break;
				case BendConstants.StageKind.Spacing:
					result = ComputeSpacingWithState(parameters, threshold, flange, value, option);
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// A null path, or one with no segments, gives a measure with a null segment. Otherwise the
		/// measure takes the path's document and a segment built from the first edge of its first
		/// contour.
		/// </summary>
		public static ContourMeasure CreateFromPath(Path3D path)
		{
			ContourMeasure measure = new ContourMeasure();
			if (path == null || path.Path3DSegments == null || Enumerable.Count(path.Path3DSegments) == 0)
			{
				measure.SetSegment((CurveSegment)null);
				return measure;
			}
			measure.Document = path.Document;
			measure.SetSegment(EdgeDirectionHelper.CreateSegment(path.Geometry.Contour[0].Edges[0], 0));
			return measure;
		}

		/// <summary>
		/// Wraps an existing segment without checking it; a null segment is passed on to
		/// SetSegment.
		/// </summary>
		public static ContourMeasure CreateFromNode(CurveSegment segment, Document document)
		{
			ContourMeasure measure = new ContourMeasure
			{
				Document = document
			};
			measure.SetSegment(segment);
			return measure;
		}

		/// <summary>
		/// Builds the ordered node chain of a fragment. Reference nodes are grouped by index into
		/// groups 8 and 9, and named nodes are added at keys 0, -1 and one past each group's
		/// current maximum. After both groups are sorted by key, a group 8 node is kept only when
		/// group 9 has the same key. A null fragment returns null.
		/// </summary>
		public static List<Node3D> OrderFragmentNodes(Fragment3D fragment)
		{
			if (fragment == null)
			{
				return null;
			}
			List<ReferenceNode3D> list = ConnectorLookup.FindReferenceNodes(fragment, StringTable.GetString0());
			Dictionary<int, Dictionary<int, Node3D>> dictionary = DictionaryGrouping.GroupByIndex(list.ToList<Node3D>());
			// Both groups are created if absent, so the lookups and Add calls below find their
			// key.
			if (!dictionary.ContainsKey(8))
			{
				dictionary.Add(8, new Dictionary<int, Node3D>());
			}
			if (!dictionary.ContainsKey(9))
			{
				dictionary.Add(9, new Dictionary<int, Node3D>());
			}
			Node3D firstStart = list.Find((ReferenceNode3D r) => r.Name.Contains(StringTable.GetString845()));
			if (firstStart != null)
			{
				// Dictionary.Add throws on a duplicate key, so GroupByIndex must not already have
				// filled key 0 here.
				dictionary[8].Add(0, firstStart);
			}
			Node3D firstEnd = list.Find((ReferenceNode3D r) => r.Name.Contains(StringTable.GetString846()));
			if (firstEnd != null)
			{
				dictionary[9].Add(0, firstEnd);
			}
			Node3D leadStart = list.Find((ReferenceNode3D r) => r.Name.Contains(StringTable.GetString847()));
			Node3D leadEnd = list.Find((ReferenceNode3D r) => r.Name.Contains(StringTable.GetString848()));
			// The lead pair is added only when both nodes exist, keeping key -1 paired in both
			// groups.
			if (leadStart != null && leadEnd != null)
			{
				dictionary[8].Add(-1, leadStart);
				dictionary[9].Add(-1, leadEnd);
			}
			Node3D lastStart = list.Find((ReferenceNode3D r) => r.Name.Contains(StringTable.GetString849()));
			Node3D lastEnd = list.Find((ReferenceNode3D r) => r.Name.Contains(StringTable.GetString850()));
			if (lastStart != null && lastEnd != null)
			{
				// Each group gets its own next key; an empty group leaves the maximum at -1,
				// giving key 0. If group 8 holds keys -1..2 and group 9 holds -1..1, the last
				// start lands at 3 and the last end at 2. Key 3 then has no partner and drops out
				// of the result.
				int maxStartKey = -1;
				int maxEndKey = -1;
				foreach (KeyValuePair<int, Node3D> keyValuePair in dictionary[8])
				{
					if (keyValuePair.Key > maxStartKey)
					{
						maxStartKey = keyValuePair.Key;
					}
				}
				foreach (KeyValuePair<int, Node3D> keyValuePair2 in dictionary[9])
				{
					if (keyValuePair2.Key > maxEndKey)
					{
						maxEndKey = keyValuePair2.Key;
					}
				}
				int nextStartKey = maxStartKey + 1;
				int nextEndKey = maxEndKey + 1;
				dictionary[8].Add(nextStartKey, lastStart);
				dictionary[9].Add(nextEndKey, lastEnd);
			}
			// The groups are rebuilt in NodeKeyComparer order, and the loop below reads group 8 in
			// that order.
			dictionary[8] = dictionary[8].OrderBy((KeyValuePair<int, Node3D> s) => s.Key, new DictionaryGrouping.NodeKeyComparer()).ToDictionary((KeyValuePair<int, Node3D> t) => t.Key, (KeyValuePair<int, Node3D> t) => t.Value);
			dictionary[9] = dictionary[9].OrderBy((KeyValuePair<int, Node3D> s) => s.Key, new DictionaryGrouping.NodeKeyComparer()).ToDictionary((KeyValuePair<int, Node3D> t) => t.Key, (KeyValuePair<int, Node3D> t) => t.Value);
			List<Node3D> ordered = new List<Node3D>();
			// The result follows group 8's order and drops keys missing from group 9; group 9's
			// own nodes are not returned.
			foreach (KeyValuePair<int, Node3D> keyValuePair3 in dictionary[8])
			{
				if (dictionary[9].ContainsKey(keyValuePair3.Key))
				{
					ordered.Add(keyValuePair3.Value);
				}
			}
			return ordered;
		}

		/// <summary>
		/// Reorders fragments in place by the name of their target LCS, using OriginalName for
		/// reference LCS objects. Each name is paired with its original index, so the fragment can
		/// be moved once the names are rearranged.
		/// </summary>
		private static void ApplyEdgeFlags(List<Fragment3D> fragments)
		{
			List<KeyValuePair<int, string>> names = new List<KeyValuePair<int, string>>(fragments.Count);
			for (int i = 0; i < fragments.Count; i++)
			{
				Fragment3D fragment3D = fragments[i];
				ReferenceLCS referenceLCS = fragment3D.TargetLCS as ReferenceLCS;
				if (referenceLCS != null)
				{
					names.Add(new KeyValuePair<int, string>(i, referenceLCS.OriginalName));
				}
				else
				{
					names.Add(new KeyValuePair<int, string>(i, fragment3D.TargetLCS.Name));
				}
			}
			ApplyEdgeFlags(names);
			List<Fragment3D> ordered = Enumerable.Repeat<Fragment3D>(null, fragments.Count).ToList<Fragment3D>();
			for (int index = 0; index < names.Count; index++)
			{
				ordered[index] = fragments[names[index].Key];
			}
			// The caller's list object is refilled rather than replaced, so other holders of it
			// see the new order.
			fragments.Clear();
			fragments.AddRange(ordered);
		}

		/// <summary>
		/// Moves the last name with the start marker to position 0 and the last with the second
		/// marker to position 1, or to 0 when no start marker exists. The last name with the end
		/// marker goes to the final position. The rest are sorted by ParseAngleKey, and an empty
		/// list passes through unchanged.
		/// </summary>
		private static void ApplyEdgeFlags(List<KeyValuePair<int, string>> names)
		{
			int startCount = 0;
			int secondCount = 0;
			int endCount = 0;
			int lastIndex = names.Count - 1;
			int startIndex = 0;
			int secondIndex = 1;
			int endIndex = lastIndex;
			for (int i = 0; i < names.Count; i++)
			{
				if (names[i].Value.Contains(BendConstants.StartMarker))
				{
					startCount++;
					startIndex = i;
				}
				if (names[i].Value.Contains(BendConstants.SecondMarker))
				{
					secondCount++;
					secondIndex = i;
				}
				if (names[i].Value.Contains(BendConstants.EndMarker))
				{
					endCount++;
					endIndex = i;
				}
			}
			// If the second-marked name sat at position 0, the swap moved it to startIndex, so its
			// tracked index follows it.
			if (startCount > 0 && startIndex != 0)
			{
				KeyValuePair<int, string> keyValuePair = names[startIndex];
				names[startIndex] = names[0];
				names[0] = keyValuePair;
				if (secondIndex == 0)
				{
					secondIndex = startIndex;
				}
			}
			if ((secondCount > 0 && startCount > 0 && secondIndex != 1) || (secondCount > 0 && startCount == 0 && secondIndex != 0))
			{
				int target = 1;
				if (startCount == 0)
				{
					target = 0;
				}
				KeyValuePair<int, string> keyValuePair2 = names[secondIndex];
				names[secondIndex] = names[target];
				names[target] = keyValuePair2;
			}
			if (endCount > 0 && endIndex != lastIndex)
			{
				KeyValuePair<int, string> keyValuePair3 = names[endIndex];
				names[endIndex] = names[lastIndex];
				names[lastIndex] = keyValuePair3;
			}
			// Bubble-sorts the range after the startCount + secondCount leading entries and before
			// the endCount trailing ones. Names compared there must yield an angle key, or
			// ParseAngleKey throws.
			int first = startCount + secondCount;
			int limit = names.Count - endCount;
			bool sorted;
			do
			{
				sorted = true;
				for (int index = first; index < limit - 1; index++)
				{
					string current = names[index].Value;
					string next = names[index + 1].Value;
					// Swapping only on strict less-than keeps equal keys in their current order.
					// Keys 3,1,2 become 1,2,3 in the first pass, and the second pass finds nothing
					// to swap.
					bool outOfOrder = IsLessByAngleKey(next, current);
					if (outOfOrder)
					{
						KeyValuePair<int, string> keyValuePair4 = names[index];
						names[index] = names[index + 1];
						names[index + 1] = keyValuePair4;
						sorted = false;
					}
				}
			}
			while (!sorted);
		}

		private static bool IsLessByAngleKey(string left, string right)
		{
			return ParseAngleKey(left) < ParseAngleKey(right);
		}

		/// <summary>
		/// Extracts a numeric sort key from the bracketed part of a name. Every character after the
		/// first '(' except ')' is collected, so text after the closing bracket is included too.
		/// The text is split with a pattern from the string table and must give exactly three
		/// parts; the middle part decides the key. Names lacking either bracket, or splitting into
		/// another number of parts, throw ArgumentException.
		/// </summary>
		private static int ParseAngleKey(string name)
		{
			if (Enumerable.Contains<char>(name, '(') && Enumerable.Contains<char>(name, ')'))
			{
				bool opened = false;
				string text = string.Empty;
				for (int i = 0; i < name.Length; i++)
				{
					if (!opened)
					{
						if (name[i] == '(')
						{
							opened = true;
						}
					}
					else if (name[i] != ')')
					{
						text += name[i].ToString();
					}
				}
				if (opened && !string.IsNullOrEmpty(text))
				{
					string[] parts = Regex.Split(text, StringTable.GetString723());
					if (parts.Length == 3)
					{
						int index = -1;
						// A '+' in the middle part returns 10000000, placing the name after any
						// middle part that parses to a smaller number.
						if (parts[1].Contains('+'))
						{
							return 10000000;
						}
						// int.TryParse sets index to 0 when parsing fails, so a non-numeric middle
						// part returns 0. Only a parsed negative number falls through to the
						// exception.
						int.TryParse(parts[1], out index);
						if (index >= 0)
						{
							return index;
						}
					}
				}
			}
			throw new ArgumentException(StringTable.GetString725());
		}

		/// <summary>
		/// Joins consecutive nodes from OrderFragmentNodes with two-point polyline paths, so n
		/// nodes give n - 1 paths. A null fragment or fewer than two nodes returns null.
		/// </summary>
		public static List<Path3D> BuildFragmentPaths(Fragment3D fragment)
		{
			if (fragment == null)
			{
				return null;
			}
			List<Node3D> nodes = OrderFragmentNodes(fragment);
			if (nodes == null || nodes.Count < 2)
			{
				return null;
			}
			List<Path3D> paths = new List<Path3D>();
			for (int i = 0; i < nodes.Count - 1; i++)
			{
				PolylineSplinePath3D polylineSplinePath3D = new PolylineSplinePath3D(fragment.Document);
				polylineSplinePath3D.Points.Add(nodes[i].Geometry.Point);
				polylineSplinePath3D.Points.Add(nodes[i + 1].Geometry.Point);
				polylineSplinePath3D.Regenerate(false);
				paths.Add(polylineSplinePath3D);
			}
			return paths;
		}

		/// <summary>
		/// Collects the node with the given name from each fragment and skips fragments without
		/// one. The result can therefore be shorter than the input, and its indices need not match
		/// fragment indices. Null or empty input returns null rather than an empty list.
		/// </summary>
		public static List<Node3D> FindNodesByName(List<Fragment3D> fragments, string name)
		{
			if (fragments == null || fragments.Count == 0)
			{
				return null;
			}
			List<Node3D> nodes = new List<Node3D>();
			for (int i = 0; i < fragments.Count; i++)
			{
				Node3D node3D = ConnectorLookup.FindNode(fragments[i], name);
				if (node3D != null)
				{
					nodes.Add(node3D);
				}
			}
			return nodes;
		}
	}
}
