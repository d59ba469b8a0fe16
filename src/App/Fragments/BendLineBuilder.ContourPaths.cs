/*
 * Builds 3D guide paths along a contour, both between the nodes of fragments and between
 * neighbouring fragment builders, and holds helpers that support this. BuildContourPaths turns
 * each consecutive pair of matching nodes into a two-point polyline or an arc path, shifted
 * sideways when an offset is given. The chain, span and simple builders choose a start fragment,
 * an end fragment and node indices from the current, previous or next builder, then pass them to
 * EdgeDirectionHelper's fillet builders. BuildSimplePath first asks HasCircleCurveEdge and returns
 * an empty list when it reports true. The remaining helpers write connector values onto an LCS,
 * open or close a document in a WinForms panel, derive toggle and visibility flags from settings,
 * and find the first fragment that passes a file-path or attribute filter.
 */
using App.Fragments.Railings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Text.Railings;
using Gui;
using Localization;
using ParameterDialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using StringTable = App.Text.Railings.StringTable;
using VectorMath = App.Config.VectorMath;

namespace App.Fragments
{
    using Options = ParameterDialogs.Options;
    using ConnectorLookup = E.ConnectorLookup;
    using AppPaths = A.AppPaths;
	public static partial class BendLineBuilder
	{
		/// <summary>
		/// Makes one path per consecutive pair of nodes named nodeName, shaped after the single
		/// contour edge selected by edgeIndex and reversed. It returns null when there are no
		/// fragments or fewer than two matching nodes. Otherwise it returns a list, which may be
		/// empty. Only pairs that yield a path with at least one segment are added.
		/// </summary>
		public static List<Path3D> BuildContourPaths(List<Fragment3D> fragments, bool trimEnds, bool trimStart, bool trimEnd, Path3D contour, bool reversed, int edgeIndex, string nodeName, double offset)
		{
			if (fragments == null || fragments.Count < 1)
			{
				return null;
			}
			Document document = fragments[0].Document;
			ApplyEdgeFlags(fragments);
			List<Node3D> list = FindNodesByName(fragments, nodeName);
			if (list == null || list.Count < 2)
			{
				return null;
			}
			List<Path3D> list2 = new List<Path3D>();
			int num = 0;
			// An edgeIndex outside the first contour loop falls back to edge 0 and is not
			// rejected.
			if (edgeIndex >= 0 && edgeIndex < contour.Geometry.Contour[0].Edges.Length)
			{
				num = edgeIndex;
			}
			// Reversal mirrors the index from the other end. With 5 edges and edgeIndex 1, num
			// becomes 5 - 1 - 1 = 3.
			if (reversed)
			{
				num = contour.Geometry.Contour[0].Edges.Length - num - 1;
			}
			global::I.CurveSegment segment = EdgeDirectionHelper.CreateSegment(contour.Geometry.Contour[0].Edges[num], num);
			if (reversed)
			{
				segment.D();
			}
			// Pair i joins node i to node i+1, so with n nodes the loop runs i = 0..n-2. Trimming
			// drops the first or last pair, and only when trimEnds is set. With 4 nodes and both
			// trims on, only i = 1 remains, which is the pair of nodes 1 and 2.
			int num2 = 0;
			int num3 = list.Count - 1;
			if (trimEnds)
			{
				if (trimStart)
				{
					num2++;
				}
				if (trimEnd)
				{
					num3--;
				}
			}
			// The world Z axis. Crossing it with a tangent gives a sideways vector in the XY
			// plane, and the offset is applied along that vector.
			Direction direction = new Direction(0.0, 0.0, 1.0);
			for (int i = num2; i < num3; i++)
			{
				Path3D path3D = null;
				if (segment is global::j.LineEdgeWrapper)
				{
					path3D = new PolylineSplinePath3D(document);
					// Offsets with a magnitude of 1E-05 or less are treated as zero, and the raw
					// node points are used instead.
					if (Math.Abs(offset) > 1E-05)
					{
						Direction up = segment.C();
						Direction direction2 = global::App.Config.VectorMath.A(direction.CrossProduct(up));
						CoordinateNode3D coordinateNode3D = new CoordinateNode3D(contour.Document);
						// The node point moves along direction2 by -offset times DocumentHelper.A
						// of the fragments' document. The result is then divided by
						// DocumentHelper.A of the contour's document before it is written into the
						// coordinate node, and the node's regenerated point is the one added to
						// the polyline.
						Point3D point3D = list[i].Geometry.Point + direction2 * -offset * global::a.DocumentHelper.A(document);
						coordinateNode3D.X = point3D.X / global::a.DocumentHelper.A(contour.Document);
						coordinateNode3D.Y = point3D.Y / global::a.DocumentHelper.A(contour.Document);
						coordinateNode3D.Z = point3D.Z / global::a.DocumentHelper.A(contour.Document);
						coordinateNode3D.Regenerate(false);
						((path3D as PolylineSplinePath3D).Points as GeometricArray).Add(coordinateNode3D.Geometry.Point);
						Point3D point3D2 = list[i + 1].Geometry.Point + direction2 * -offset * global::a.DocumentHelper.A(document);
						CoordinateNode3D coordinateNode3D2 = new CoordinateNode3D(contour.Document);
						coordinateNode3D2.X = point3D2.X / global::a.DocumentHelper.A(contour.Document);
						coordinateNode3D2.Y = point3D2.Y / global::a.DocumentHelper.A(contour.Document);
						coordinateNode3D2.Z = point3D2.Z / global::a.DocumentHelper.A(contour.Document);
						coordinateNode3D2.Regenerate(false);
						((path3D as PolylineSplinePath3D).Points as GeometricArray).Add(coordinateNode3D2.Geometry.Point);
					}
					else
					{
						((path3D as PolylineSplinePath3D).Points as GeometricArray).Add(list[i].Geometry.Point);
						((path3D as PolylineSplinePath3D).Points as GeometricArray).Add(list[i + 1].Geometry.Point);
					}
					// A segment that is neither a line nor an arc leaves path3D null, and the
					// check below drops it.
					path3D.Regenerate(false);
				}
				else if (segment is global::j.ArcEdge)
				{
					// The per-pair endpoints are written into the arc-typed object returned by
					// CloneSegment, not into segment, which is shared by every pass of the loop.
					global::j.ArcEdge arcEdge = EdgeDirectionHelper.CloneSegment(segment) as global::j.ArcEdge;
					if (Math.Abs(offset) > 1E-05)
					{
						// The start point is shifted along Z × B(start). The end uses B(end) × Z,
						// with the operands in the opposite order, so its cross product points the
						// opposite way before the same -offset scaling is applied.
						Direction direction3 = (arcEdge as global::I.CurveSegment).B(list[i].Geometry.Point);
						Direction direction4 = global::App.Config.VectorMath.A(direction.CrossProduct(direction3));
						(arcEdge as global::I.CurveSegment).A(list[i].Geometry.Point + direction4 * -offset * global::a.DocumentHelper.A(contour.Document));
						Direction direction5 = global::App.Config.VectorMath.A((arcEdge as global::I.CurveSegment).B(list[i + 1].Geometry.Point).CrossProduct(direction));
						(arcEdge as global::I.CurveSegment).a(list[i + 1].Geometry.Point + direction5 * -offset * global::a.DocumentHelper.A(contour.Document));
					}
					else
					{
						(arcEdge as global::I.CurveSegment).A(list[i].Geometry.Point);
						(arcEdge as global::I.CurveSegment).a(list[i + 1].Geometry.Point);
					}
					// These three calls run after both endpoints are set and before the
					// three-point arc path is built from A(), a() and F().
					arcEdge.I();
					arcEdge.i();
					arcEdge.J();
					path3D = EdgeDirectionHelper.CreateArcPathFromThreePoints((arcEdge as global::I.CurveSegment).A(), (arcEdge as global::I.CurveSegment).a(), arcEdge.F(), document);
				}
				if (path3D != null && path3D.Path3DSegments != null && path3D.Path3DSegments.Length != 0)
				{
					list2.Add(path3D);
				}
			}
			return list2;
		}

		/// <summary>
		/// Builds one fillet path between two fragments, either inside the current builder or
		/// across the previous and current builders. It returns null when no valid pair is found or
		/// when the helper returns null.
		/// </summary>
		internal static List<Path3D> BuildChainPath(FragmentBuilder current, FragmentBuilder previous, ConnectorFragmentBuilder builder, Path3D contour, int edgeIndex, bool joinPrevious, bool hasExtra, bool reversed, double offset)
		{
			if (current == null || current.Fragments == null || current.Fragments.Count == 0)
			{
				return null;
			}
			List<Path3D> result = null;
			Fragment3D fragment3D = null;
			Fragment3D fragment3D2 = null;
			int startIndex = 0;
			int endIndex = 0;
			// hasExtra counts as one more fragment. Example: with 2 fragments and no extra,
			// fragments 0 and 1 are used and endIndex becomes LastIndex. With 2 fragments plus an
			// extra, the total is 3 and endIndex stays 0. With 1 fragment plus an extra, the total
			// is 2 but there is no second fragment, so no path is built.
			if (!joinPrevious)
			{
				int num = 0;
				if (hasExtra)
				{
					num++;
				}
				fragment3D = current.Fragments.First();
				startIndex = current.GetSettings().FirstIndex;
				if (current.Fragments.Count + num > 1)
				{
					fragment3D2 = (current.Fragments.Count > 1) ? current.Fragments[1] : null;
					if (current.Fragments.Count + num == 2)
					{
						endIndex = current.GetSettings().LastIndex;
					}
				}
			}
			else
			{
				if (previous != null && previous.Fragments != null && previous.Fragments.Count > 0)
				{
					fragment3D = previous.Fragments.Last();
					startIndex = previous.GetSettings().LastIndex;
					// The previous builder's last fragment is only used when its TargetLCS name
					// contains BendConstants.adS. Otherwise the join is skipped.
					if (!fragment3D.TargetLCS.Name.Contains(BendConstants.adS))
					{
						fragment3D = null;
					}
				}
				fragment3D2 = current.Fragments.First();
				if (current.Fragments.Count == 1)
				{
					endIndex = current.GetSettings().LastIndex;
				}
			}
			if (fragment3D != null && fragment3D2 != null)
			{
				// endIndex is passed before startIndex, in the order the helper's parameters
				// expect.
				Path3D path3D = EdgeDirectionHelper.BuildFilletPathByName(fragment3D, fragment3D2, contour, edgeIndex, endIndex, startIndex, reversed, FragmentLabel(builder.GetParameters()), offset);
				if (path3D != null)
				{
					result = new List<Path3D>(1)
					{
						path3D
					};
				}
			}
			return result;
		}

		/// <summary>
		/// Only the joinPrevious case can produce a path, and only when current has no fragments.
		/// The path then runs from previous's last fragment to next's first fragment. In every
		/// other case the method returns null.
		/// </summary>
		internal static List<Path3D> BuildSpanPath(FragmentBuilder current, FragmentBuilder previous, FragmentBuilder next, ConnectorFragmentBuilder builder, Path3D contour, List<double> radii, int edgeIndex, int startIndex, int endIndex, bool joinPrevious, bool joinNext, bool reversed, bool inclusive, Document document, double offset)
		{
			if (current == null)
			{
				return null;
			}
			List<Path3D> result = null;
			Fragment3D fragment3D = null;
			Fragment3D fragment3D2 = null;
			int num5 = 0;
			int num6 = 0;
			// Direction sign handed to the fillet builder: -1 when reversed, +1 otherwise.
			int num7 = reversed ? (-1) : 1;
			if (joinPrevious)
			{
				if (previous != null && previous.Fragments != null && previous.Fragments.Count > 0)
				{
					fragment3D = previous.Fragments.Last();
					num5 = previous.GetSettings().LastIndex;
				}
				if (current.Fragments == null || current.Fragments.Count == 0)
				{
					if (next.Fragments != null && next.Fragments.Count != 0)
					{
						fragment3D2 = next.Fragments.First();
						// next's LastIndex is used only when next holds exactly one fragment.
						// Otherwise num6 stays 0.
						if (next.Fragments.Count == 1)
						{
							num6 = next.GetSettings().LastIndex;
						}
					}
				}
			}
			if (fragment3D != null && fragment3D2 != null)
			{
				Direction offsetLineDirectionForArcAndLine = new Direction(0.0, 1.0, 0.0);
				// The two boolean arguments are computed the same way, one from the primary
				// settings and one from the secondary settings, each from its frame and legend
				// values.
				Path3D path3D = EdgeDirectionHelper.BuildFilletPath(fragment3D, fragment3D2, contour, radii, startIndex, endIndex, reversed, inclusive, offsetLineDirectionForArcAndLine, num6, num5, document, IsSpecialConnectorMode(builder.GetParameters().PrimarySettings.GetFrame().d(), builder.GetParameters().PrimarySettings.GetFrame().D(), builder.GetParameters().PrimarySettings.GetLegend().aYa), IsSpecialConnectorMode(builder.GetParameters().SecondarySettings.GetFrame().d(), builder.GetParameters().SecondarySettings.GetFrame().D(), builder.GetParameters().SecondarySettings.GetLegend().aYa), num7, FragmentLabel(builder.GetParameters()), offset);
				if (path3D != null && path3D.Path3DSegments.Count() > 0)
				{
					result = new List<Path3D>();
					result.Add(path3D);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns EdgeDirectionHelper.DefaultPageName whatever parameters holds.
		/// </summary>
		internal static string FragmentLabel(PostSettings parameters)
		{
			return EdgeDirectionHelper.DefaultPageName;
		}

		/// <summary>
		/// Mirror of BuildChainPath for the end of a builder. It joins the second-to-last and last
		/// fragments of current, or current's last fragment and next's first fragment when joinNext
		/// is set.
		/// </summary>
		internal static List<Path3D> BuildReversedChainPath(FragmentBuilder current, FragmentBuilder next, ConnectorFragmentBuilder builder, Path3D contour, int edgeIndex, bool hasExtra, bool joinNext, bool reversed, double offset)
		{
			if (current == null || current.Fragments == null || current.Fragments.Count == 0)
			{
				return null;
			}
			List<Path3D> result = null;
			Fragment3D fragment3D = null;
			Fragment3D fragment3D2 = null;
			int startIndex = 0;
			int endIndex = 0;
			if (!joinNext)
			{
				int num2 = 0;
				// The extra only counts when FirstIndex is 1. Example: 2 fragments with FirstIndex
				// 1 and hasExtra set gives 3 > 2, so fragments 0 and 1 are used with startIndex 0.
				// A single fragment never reaches either branch and yields no path.
				if (current.GetSettings().FirstIndex == 1 && hasExtra)
				{
					num2++;
				}
				if (current.Fragments.Count + num2 > 2)
				{
					fragment3D = current.Fragments[current.Fragments.Count - 2];
					startIndex = 0;
				}
				else if (current.Fragments.Count == 2 && current.GetSettings().FirstIndex == 0)
				{
					fragment3D = current.Fragments[current.Fragments.Count - 2];
					startIndex = current.GetSettings().FirstIndex;
				}
				fragment3D2 = current.Fragments.Last();
				endIndex = current.GetSettings().LastIndex;
			}
			else
			{
				fragment3D = current.Fragments.Last();
				startIndex = 0;
				if (next != null && next.Fragments != null && next.Fragments.Count > 0)
				{
					fragment3D2 = next.Fragments.First();
					endIndex = next.GetSettings().FirstIndex;
					// next's first fragment is only kept when its TargetLCS name contains
					// BendConstants.adq.
					if (!fragment3D2.TargetLCS.Name.Contains(BendConstants.adq))
					{
						fragment3D2 = null;
					}
				}
			}
			if (fragment3D != null && fragment3D2 != null)
			{
				Path3D path3D = EdgeDirectionHelper.BuildFilletPathByName(fragment3D, fragment3D2, contour, edgeIndex, endIndex, startIndex, reversed, FragmentLabel(builder.GetParameters()), offset);
				if (path3D != null)
				{
					result = new List<Path3D>(1)
					{
						path3D
					};
				}
			}
			return result;
		}

		/// <summary>
		/// Reports whether any adjacent pair of contour edges within the index range involves a
		/// circle curve whose BuildAngleData result has a CUE magnitude above 1E-05. It returns
		/// false when current, next or the contour geometry is missing.
		/// </summary>
		internal static bool HasCircleCurveEdge(FragmentBuilder current, FragmentBuilder next, Path3D contour, int startIndex, int endIndex, bool reversed, bool inclusive)
		{
			if (current != null && next != null && contour.Geometry != null && contour.Geometry.Contour != null && contour.Geometry.Contour.Length > 0 && contour.Geometry.Contour[0].Edges != null)
			{
				for (int i = 0; i < contour.Geometry.Contour[0].Edges.Length - 1; i++)
				{
					int num3 = i;
					int num4 = i + 1;
					// Reversed scanning walks pairs from the end. With 4 edges, i = 0 gives (3,
					// 2), i = 1 gives (2, 1) and i = 2 gives (1, 0). The range test applies to the
					// first index of each pair.
					if (reversed)
					{
						num3 = contour.Geometry.Contour[0].Edges.Length - i - 1;
						num4 = num3 - 1;
					}
					BaseEdge baseEdge = contour.Geometry.Contour[0].Edges[num3];
					BaseEdge baseEdge2 = contour.Geometry.Contour[0].Edges[num4];
					if (EdgeDirectionHelper.IsIndexInRange(num3, startIndex, endIndex, reversed, inclusive) && baseEdge != null && baseEdge2 != null)
					{
						if (baseEdge.Curve is CircleCurve || baseEdge2.Curve is CircleCurve)
						{
							global::I.CurveSegment segment = EdgeDirectionHelper.CreateSegment(baseEdge, num3);
							global::I.CurveSegment segment2 = EdgeDirectionHelper.CreateSegment(baseEdge2, num4);
							Options options = BuildAngleData(segment, null, null, BendConstants.DimensionOptions.Angle, true, contour.Document, BendConstants.DimensionSettings.Radius);
							Options options2 = BuildAngleData(segment2, null, null, BendConstants.DimensionOptions.Angle, true, contour.Document, BendConstants.DimensionSettings.Radius);
							if (Math.Abs(options.CUE) > 1E-05 || Math.Abs(options2.CUE) > 1E-05)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Builds at most one fillet path from current to next. It returns an empty list, never
		/// null, when either builder is missing or HasCircleCurveEdge is true.
		/// </summary>
		internal static List<Path3D> BuildSimplePath(FragmentBuilder current, FragmentBuilder next, ConnectorFragmentBuilder builder, Path3D contour, List<double> radii, int startIndex, int endIndex, bool reversed, bool inclusive, Document document, double offset)
		{
			List<Path3D> list = new List<Path3D>(1);
			if (current == null || next == null || HasCircleCurveEdge(current, next, contour, startIndex, endIndex, reversed, inclusive))
			{
				return list;
			}
			bool firstIsConnector = IsConnectorType(builder.GetParameters().PrimarySettings.GetFrame().d(), builder.GetParameters().PrimarySettings.GetFrame().D());
			bool secondIsConnector = IsConnectorType(builder.GetParameters().SecondarySettings.GetFrame().d(), builder.GetParameters().SecondarySettings.GetFrame().D());
			int sign = ((!reversed) ? 1 : (-1));
			Fragment3D startFragment = null;
			if (current.Fragments != null && current.Fragments.Count > 0)
			{
				// A connector-type first side starts from current's first fragment instead of its
				// last. A connector-type second side ends at next's last fragment instead of its
				// first.
				startFragment = ((!firstIsConnector) ? current.Fragments.Last() : current.Fragments.First());
			}
			Fragment3D endFragment = null;
			if (next.Fragments != null && next.Fragments.Count > 0)
			{
				endFragment = ((!secondIsConnector) ? next.Fragments.First() : next.Fragments.Last());
			}
			if (startFragment != null && endFragment != null)
			{
				Direction offsetDirection = new Direction(0.0, 1.0, 0.0);
				Path3D path = EdgeDirectionHelper.BuildFilletPath(startFragment, endFragment, contour, radii, startIndex, endIndex, reversed, inclusive, offsetDirection, builder.GetParameters().SecondarySettings.LastIndex, builder.GetParameters().PrimarySettings.FirstIndex, document, firstIsConnector, secondIsConnector, sign, FragmentLabel(builder.GetParameters()), offset);
				if (path != null && path.Path3DSegments.Count() > 0)
				{
					list.Add(path);
				}
			}
			return list;
		}

		/// <summary>
		/// Groups the nodes, then returns group 8 in key order after adding the optional first,
		/// start and end nodes under keys 0, -1 and max+1. It returns null for a null list.
		/// </summary>
		public static List<Node3D> ApplyEdgeFlags(List<Node3D> nodes)
		{
			if (nodes == null)
			{
				return null;
			}
			Dictionary<int, Dictionary<int, Node3D>> groups = global::e.DictionaryGrouping.A(nodes.ToList());
			// Groups 8 and 9 are created when missing, so the indexing below cannot fail on an
			// absent key.
			if (!groups.ContainsKey(8))
			{
				groups.Add(8, new Dictionary<int, Node3D>());
			}
			if (!groups.ContainsKey(9))
			{
				groups.Add(9, new Dictionary<int, Node3D>());
			}
			Node3D firstNode = nodes.Find(DelegateCache.Instance.NodeNameContainsIg);
			if (firstNode != null)
			{
				// Dictionary.Add throws if group 8 already holds this key, so the grouping must
				// not have produced key 0 or key -1 here.
				groups[8].Add(0, firstNode);
			}
			Node3D startNode = nodes.Find(DelegateCache.Instance.NodeNameContainsIh);
			Node3D endNode = nodes.Find(DelegateCache.Instance.NodeNameContainsIi);
			if (startNode != null)
			{
				groups[8].Add(-1, startNode);
			}
			if (endNode != null)
			{
				// The end node goes after the highest existing key. Example: with keys {-1, 0, 1,
				// 2} it gets key 3. With only the start node at -1 it gets key 0, because the
				// search starts at -1.
				int num = -1;
				foreach (KeyValuePair<int, Node3D> item in groups[8])
				{
					if (item.Key > num)
					{
						num = item.Key;
					}
				}
				int key = num + 1;
				groups[8].Add(key, endNode);
			}
			// Group 8 is rebuilt in NodeKeyComparer order, and the loop below reads the nodes out
			// in that order.
			groups[8] = groups[8].OrderBy((KeyValuePair<int, Node3D> pair) => pair.Key, new global::e.DictionaryGrouping.NodeKeyComparer()).ToDictionary((KeyValuePair<int, Node3D> pair) => pair.Key, (KeyValuePair<int, Node3D> pair) => pair.Value);
			List<Node3D> list = new List<Node3D>();
			foreach (KeyValuePair<int, Node3D> item2 in groups[8])
			{
				list.Add(item2.Value);
			}
			return list;
		}

		/// <summary>
		/// Writes each connection onto the LCS connector parameters and then regenerates the LCS
		/// once. A non-empty expression becomes a real value bound to a new Variable. Otherwise
		/// non-empty text is stored as text. Otherwise the plain numeric value is stored.
		/// </summary>
		public static void ApplyConnectorValues(LCS lcs, List<global::I.FragmentConnection> connections)
		{
			if (lcs == null)
			{
				return;
			}
			ConnectorParameters connectorParameters = lcs.ChangeConnectorParameters();
			foreach (global::I.FragmentConnection item in connections)
			{
				if (!string.IsNullOrEmpty(item.GetExpression()))
				{
					Parameter value = new Parameter(new Variable(lcs.Document)
					{
						Expression = item.GetExpression()
					});
					connectorParameters.SetRealValue(item.GetName(), value);
					continue;
				}
				if (!string.IsNullOrEmpty(item.GetText()))
				{
					connectorParameters.SetTextValue(item.GetName(), item.GetText());
					continue;
				}
				connectorParameters.SetRealValue(item.GetName(), item.GetValue());
			}
			lcs.Regenerate(false);
		}

		/// <summary>
		/// Creates a control that fills the panel and opens the resolved document in it. The new
		/// control and the resolved path are assigned to parameters passed by value, so the
		/// caller's variables keep their old values, and the documentPath argument is ignored.
		/// </summary>
		public static void OpenDocumentInPanel(TFlex.Control control, Panel panel, string documentPath, string fileName)
		{
			control = new TFlex.Control();
			control.Dock = DockStyle.Fill;
			panel.Controls.Add(control);
			documentPath = ResolveDocumentPath(fileName);
			if (control.Document == null)
			{
				control.Document = TFlex.Application.OpenDocument(documentPath, false, true);
			}
		}

		/// <summary>
		/// A blank or whitespace name yields StringTable.GetString0(). Otherwise fileName is
		/// appended directly to AppPaths.Ba(), with no separator added.
		/// </summary>
		internal static string ResolveDocumentPath(string fileName)
		{
			if (!string.IsNullOrWhiteSpace(fileName))
			{
				return AppPaths.Ba() + fileName;
			}
			return StringTable.GetString0();
		}

		[Obsolete("wird gelöscht")]
		public static void CloseControlDocument(TFlex.Control control)
		{
			if (control != null)
			{
				if (control.Document != null)
				{
					// Pending changes are cancelled before Close. The control is disposed even
					// when it has no document.
					if (control.Document.IsChanging())
					{
						control.Document.CancelChanges();
					}
					control.Document.Close();
				}
				control.Dispose();
			}
		}

		internal static void ReservedHook(ModelObject modelObject)
		{
		}

		internal static LCS GetDocumentLcs(Document document)
		{
			// Delegates to DocumentHelper.GetGlobalLcs for the given document.
			return global::a.DocumentHelper.GetGlobalLcs(document);
		}

		/// <summary>
		/// Takes the frame's A() settings and b() tail from the builder and converts them to
		/// toggles.
		/// </summary>
		public static ToggleState ToPathOptions(FragmentBuilder builder)
		{
			return BuildPathOptions(builder.GetSettings().GetFrame().A(), builder.GetSettings().GetFrame().b());
		}

		/// <summary>
		/// The first toggle is always true. The second is true only for Left or Center origin with
		/// OffsetY 1 and Angle 1. The third is false only when Count is 1. The fourth is false only
		/// when the tail's start and end indices are both 1.
		/// </summary>
		public static ToggleState BuildPathOptions(ModelSettings settings, BendTail tail)
		{
			bool flag = false;
			if ((settings.GetOrigin() == BendConstants.HorizontalAlign.Left || settings.GetOrigin() == BendConstants.HorizontalAlign.Center) && settings.GetOffsetY() == 1 && settings.GetAngle() == 1)
			{
				flag = true;
			}
			bool flag2 = true;
			if (settings.GetCount() == 1)
			{
				flag2 = false;
			}
			bool flag3 = true;
			if (tail.GetStartIndex() == 1 && tail.GetEndIndex() == 1)
			{
				flag3 = false;
			}
			return new ToggleState(true, flag, flag2, flag3);
		}

		public static VisibilityFlags ToSegmentOptions(ConnectorFragmentBuilder builder)
		{
			return EdgeInfoToSegmentOptions(builder.GetParameters().Profile());
		}

		/// <summary>
		/// A null profile gives default flags. A Vertical layout clears the second flag for the
		/// Horizontal, Inclined and Stepped categories. Custom sets only the sixth flag, and
		/// unknown categories set none.
		/// </summary>
		public static VisibilityFlags EdgeInfoToSegmentOptions(BendParameters parameters)
		{
			if (parameters == null)
			{
				return new VisibilityFlags();
			}
			bool flag = true;
			if (parameters.GetKind() == BendConstants.LayoutKind.Vertical)
			{
				flag = false;
			}
			switch (parameters.GetCategory())
			{
			case BendConstants.CheckMode.Horizontal:
				return new VisibilityFlags(true, flag, true, false, false, false);
			case BendConstants.CheckMode.Inclined:
				return new VisibilityFlags(false, flag, false, false, true, false);
			case BendConstants.CheckMode.Stepped:
				return new VisibilityFlags(false, flag, false, true, true, false);
			case BendConstants.CheckMode.Custom:
				return new VisibilityFlags(false, false, false, false, false, true);
			default:
				return new VisibilityFlags(false, false, false, false, false, false);
			}
		}

		/// <summary>
		/// Finds the first fragment that passes IsExcludedFragment and fills its settings only if
		/// one is found. Otherwise it returns null.
		/// </summary>
		internal static Fragment3D FindFragment(ModelObject modelObject, ViewSettings settings, bool flag, global::D.DisplaySettings displaySettings)
		{
			Fragment3D fragment3D = FindFirstFragment(modelObject);
			if (fragment3D != null)
			{
				FillFragmentSettings(fragment3D, settings, flag, displaySettings);
			}
			return fragment3D;
		}

		/// <summary>
		/// Same pattern as FindFragment, but uses the IsSpecialFragment filter and fills the
		/// classification.
		/// </summary>
		internal static Fragment3D FindFragmentByPath(ModelObject modelObject, PostSettings settings, bool flag, global::D.DisplaySettings displaySettings)
		{
			Fragment3D fragment3D = FindFirstFragmentByPath(modelObject);
			if (fragment3D != null)
			{
				FillFragmentClassification(fragment3D, settings, flag, displaySettings);
			}
			return fragment3D;
		}

		/// <summary>
		/// True when the operation is a Fragment3D whose file path contains table string 726, or
		/// whose aeQ text attribute equals BendConstants.aeq. Any other operation, including null,
		/// gives false.
		/// </summary>
		internal static bool IsExcludedFragment(Operation operation)
		{
			if (operation == null || !(operation is Fragment3D))
			{
				return false;
			}
			Fragment3D fragment3D = operation as Fragment3D;
			if (fragment3D.FilePath.Contains(StringTable.GetString726()))
			{
				return true;
			}
			string textAttribute = fragment3D.GetAttributes().GetTextAttribute(BendConstants.aeQ);
			if (string.IsNullOrEmpty(textAttribute))
			{
				return false;
			}
			if (textAttribute == BendConstants.aeq)
			{
				return true;
			}
			return false;
		}

		internal static bool IsSpecialFragment(Operation operation)
		{
			if (operation == null || !(operation is Fragment3D))
			{
				return false;
			}
			Fragment3D fragment3D = operation as Fragment3D;
			// Matches when the file path contains any one of the five table strings 727 to 731.
			if (fragment3D.FilePath.Contains(StringTable.GetString727()) || fragment3D.FilePath.Contains(StringTable.GetString728()) || fragment3D.FilePath.Contains(StringTable.GetString729()) || fragment3D.FilePath.Contains(StringTable.GetString730()) || fragment3D.FilePath.Contains(StringTable.GetString731()))
			{
				return true;
			}
			return false;
		}

		internal static Fragment3D FindFirstFragment(ModelObject modelObject)
		{
			// A new list is created on each call, so no list is shared between lookups.
			List<ModelObject> list = new List<ModelObject>();
			return ConnectorLookup.A(modelObject, true, IsExcludedFragment, list);
		}

		internal static Fragment3D FindFirstFragmentByPath(ModelObject modelObject)
		{
			List<ModelObject> list = new List<ModelObject>();
			return ConnectorLookup.A(modelObject, true, IsSpecialFragment, list);
		}
	}
}
