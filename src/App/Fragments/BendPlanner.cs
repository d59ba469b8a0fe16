/*
 * Groups an ordered list of FragmentLayout segments into runs and builds one SweepPath for each
 * run from the 3D fragments the segments point to. BuildPaths first renumbers the segments with
 * NumberSegments, then cuts the list wherever the level changes and hands each run to BuildPath.
 * For a single segment, BuildPath only looks up named paths on that segment's fragment. For a
 * longer run, it may build a closed polyline spline from the segments' start and end nodes,
 * gathers guide and profile edges from every fragment, and joins small gaps between consecutive
 * guide edges inside a document change block. The edge-joining helpers share one vertex-matching
 * step, and the list they are given is changed in place.
 */
using App.Fragments.Railings;
namespace App.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using a;
    using App.Text.Railings;
    using App.Naming;
    using I;
    using j;
    using Localization;
    using Gui;
    using StringTable = App.Text.Railings.StringTable;
    using VectorMath = App.Config.VectorMath;
    using ConnectorLookup = E.ConnectorLookup;
    using DocumentHelper = App.Naming.DocumentHelper;

    /// <summary>
    /// Класс фрагмента с 3д путем.
    /// </summary>
    public class BendPlanner
    {
        #region Наименования ПП для 3D путей
        private const string ПП_ПУТЬ_ЗАПОЛНЕНИЯ = "3D-Pfad_Fuellstabrahmen";
        private const string ПП_КРАЙНЯЯ_ВЕРХ = "Füllung_Kante_Oben";
        private const string ПП_КРАЙНЯЯ_НИЗ = "Füllung_Kante_Unten";
        #endregion

        #region Конструкторы
        /// <summary>
        /// Инициализирует экземпляр класса "Фрагмент с 3d путем".
        /// </summary>
        public BendPlanner()
        {
            // The list is created here, so Links, AddLink and the numbering and building code work
            // on a non-null list for any instance built with this constructor.
            links = new List<FragmentLayout>();
        }
        #endregion

        #region Атрибуты
        #region Сегменты с 3д путем
        /// <summary>
        /// Order matters: numbering and grouping compare each segment only with the one before it.
        /// </summary>
        private List<FragmentLayout> links;
        #endregion
        #endregion

        #region Свойства
        /// <summary>
        /// Сегменты с 3д путем.
        /// </summary>
        public List<FragmentLayout> Links
        {
            get
            {
                // Returns the live list rather than a copy, so changes made by callers affect the
                // next numbering and build.
                return links;
            }
        }

        /// <summary>
        /// Количество сегментов с 3д путем.
        /// </summary>
        public int LinkCount
        {
            get
            {
                if (links == null)
                {
                    return 0;
                }

                // Guards against a null list even though the constructor always creates one.
                return links.Count;
            }
        }
        #endregion

        #region Методы
        /// <summary>
        /// Добавляет сегмент с 3д путем.
        /// </summary>
        public void AddLink(FragmentLayout link)
        {
            // Appends in call order, and that order defines the neighbours used by NumberSegments
            // and BuildPaths.
            links.Add(link);
        }

        /// <summary>The bend builder's names: Add = AddLink, Count() = LinkCount.</summary>
        public void Add(FragmentLayout link) => AddLink(link);

        /// <summary>
        /// Has the same result as LinkCount, including 0 when the list is null.
        /// </summary>
        public int Count() => LinkCount;

        #region Вычисление ключа группы для горизонтальных сегментов 3D путей
        /// <summary>
        /// Вычисляет ключа группы для горизонтальных сегментов 3D путей.
        /// </summary>
        public void NumberSegments()
        {
            // An empty or null list is left as it is and gets no levels.
            if (links == null || links.Count == 0)
            {
                return;
            }

            // The first segment always starts at level 0. Every later level is decided from the
            // segment just before it.
            links[0].SetLevel(0);
            // Running level counter. It only ever increases, so levels along the list never go
            // down.
            int num = 0;

            for (int i = 1; i < links.Count; i++)
            {
                // A predecessor whose quadrant is Висевший or Стоявший always starts a new level
                // for the current segment.
                if (links[i - 1].GetQuadrant() == BendConstants.QuadrantKind.Висевший || links[i - 1].GetQuadrant() == BendConstants.QuadrantKind.Стоявший)
                {
                    num++;
                }
                else if (Math.Abs(Math.Abs(links[i - 1].GetWidth()) % 180.0) > 1E-05 && links[i - 1].GetAnchor() != ParameterDialogs.Settings.Kind.Continuous || Math.Abs(Math.Abs(links[i - 1].GetMargin()) - 90.0) < 1E-05)
                {
                    // Reached when the predecessor's GetWidth value is not a whole multiple of 180
                    // (within 1e-5) and its anchor is not Continuous, or when its GetMargin value
                    // is ±90. && binds tighter than ||, so a margin of 90 is enough by itself.
                    // Example: widths 0, 90, 0 with non-Continuous anchors and margin 0 give
                    // levels 0, 0, 1, because only the second segment's width of 90 (90 % 180 =
                    // 90) raises the level of the third.
                    num++;
                }

                // Consecutive segments with equal levels later form one run in BuildPaths.
                links[i].SetLevel(num);
            }
        }

        /// <summary>
        /// Computes a normal for each layout as the cross product of (start node 0 − start node 1)
        /// and (start node 0 − end node 0), then asks BendLineBuilder.AreParallel about the two
        /// normals. Example: start nodes (0,0,0) and (0,0,1) with end node (1,0,0) give vectors
        /// (0,0,−1) and (−1,0,0), whose cross product points along Y.
        /// </summary>
        private bool HaveParallelNormals(FragmentLayout first, FragmentLayout second)
        {
            // Both layouts need at least two start nodes and two end nodes, or there is nothing to
            // build a normal from.
            if (first.GetStartNodeCount() < 2 || first.GetEndNodeCount() < 2 || second.GetStartNodeCount() < 2 || second.GetEndNodeCount() < 2)
            {
                return false;
            }

            Direction direction = new Direction(first.GetStartNodes()[0].A().Geometry.Point - first.GetStartNodes()[1].A().Geometry.Point);
            Direction direction2 = new Direction(first.GetStartNodes()[0].A().Geometry.Point - first.GetEndNodes()[0].A().Geometry.Point);
            // Coincident points (length under 1e-5) give no usable direction, so the answer is
            // false rather than a comparison with a zero vector.
            if (direction == null || direction2 == null || direction.Magnitude < 1E-05 || direction2.Magnitude < 1E-05)
            {
                return false;
            }

            Direction direction3 = direction.CrossProduct(direction2);
            // Collinear node vectors give a zero cross product and therefore no normal.
            if (direction3 == null || direction3.Magnitude < 1E-05)
            {
                return false;
            }

            Direction direction4 = new Direction(second.GetStartNodes()[0].A().Geometry.Point - second.GetStartNodes()[1].A().Geometry.Point);
            Direction direction5 = new Direction(second.GetStartNodes()[0].A().Geometry.Point - second.GetEndNodes()[0].A().Geometry.Point);
            if (direction4 == null || direction5 == null || direction4.Magnitude < 1E-05 || direction5.Magnitude < 1E-05)
            {
                return false;
            }

            Direction direction6 = direction4.CrossProduct(direction5);
            if (direction6 == null || direction6.Magnitude < 1E-05)
            {
                return false;
            }

            return BendLineBuilder.AreParallel(direction3, direction6);
        }
        #endregion

        #region Построение 3D путей
        /// <summary>
        /// Returns null, not an empty list, when there are no fragments or no segments. Each
        /// segment's GetSlot value is used as an index into fragment3D.
        /// </summary>
        internal List<SweepPath> BuildPaths(List<Fragment3D> fragment3D)
        {
            if (fragment3D == null || fragment3D.Count == 0)
            {
                return null;
            }

            if (links.Count == 0)
            {
                return null;
            }

            // Levels are recomputed on every call, which overwrites any levels set earlier.
            NumberSegments();
            List<SweepPath> list = new List<SweepPath>();
            List<FragmentLayout> list2 = new List<FragmentLayout>();
            // The first run always starts with the first segment.
            list2.Add(links[0]);
            links[0].GetProfile();

            for (int i = 1; i < links.Count; i++)
            {
                // A level change closes the current run. Example: levels 0, 0, 1, 1, 1 give the
                // runs [0, 1] and [2, 3, 4], so there are two BuildPath calls.
                if (links[i].GetLevel() != links[i - 1].GetLevel())
                {
                    // Runs that BuildPath rejects are dropped, so the result can hold fewer paths
                    // than there are runs, or none at all.
                    SweepPath tF = BuildPath(list2, fragment3D);
                    if (tF != null)
                    {
                        list.Add(tF);
                    }

                    // BuildPath reads the run only during the call, so the same list can be
                    // cleared and refilled for the next run.
                    list2.Clear();
                    links[i].GetProfile();
                }

                list2.Add(links[i]);
                if (links[i].GetProfile() == CurveKind.Edges)
                {
                    links[i].GetProfile();
                }
            }

            // The last run has no following level change, so it is flushed here after the loop.
            SweepPath tF2 = BuildPath(list2, fragment3D);
            if (tF2 != null)
            {
                list.Add(tF2);
            }

            list2.Clear();
            return list;
        }

        /// <summary>
        /// Builds one SweepPath for a run of segments. It returns null for an empty run, for
        /// missing fragments, or for any segment that is null or has unequal or zero start and end
        /// node counts.
        /// </summary>
        private SweepPath BuildPath(List<FragmentLayout> part, List<Fragment3D> fragment3D)
        {
            if (part == null || part.Count == 0)
            {
                return null;
            }

            if (fragment3D == null || fragment3D.Count == 0)
            {
                return null;
            }

            foreach (FragmentLayout item in part)
            {
                // One bad segment rejects the whole run, because the polyline below pairs start
                // nodes with end nodes.
                if (item == null || item.GetStartNodeCount() == 0 || item.GetEndNodeCount() == 0 || item.GetEndNodeCount() != item.GetStartNodeCount())
                {
                    return null;
                }
            }

            SweepPath tF = new SweepPath();
            tF.IsReversed = false;
            // A single segment creates no geometry and opens no change block. It only reuses paths
            // already named on its fragment, and it leaves IsClosed unset.
            if (part.Count == 1)
            {
                if (part[0].GetProfile() == CurveKind.Polyline)
                {
                    // The profile path is looked up only when the segment's profile is Polyline.
                    // Otherwise ProfilePath stays unset.
                    Path3D path3D = FindPath(fragment3D[part[0].GetSlot()], part[0].GetQuadrant(), part[0].GetMode(), StringTable.GetString591());
                    tF.ProfilePath = path3D;
                }

                // The first path of the pair supplies the guide Edges and the second supplies
                // ProfileEdges. Every edge of every contour is flattened into one list in contour
                // order.
                PathPair<Path3D, Path3D> eX = FindEdgePaths(fragment3D[part[0].GetSlot()], part[0].GetQuadrant(), part[0].GetMode());
                if (eX.GetFirst() != null)
                {
                    List<BaseEdge> list = new List<BaseEdge>();
                    for (int j = 0; j < eX.GetFirst().Geometry.Contour.Length; j++)
                    {
                        foreach (BaseEdge edge in eX.GetFirst().Geometry.Contour[j].Edges)
                        {
                            list.Add(edge);
                        }
                    }

                    tF.Edges = list;
                }

                if (eX.GetSecond() != null)
                {
                    List<BaseEdge> list2 = new List<BaseEdge>();
                    for (int k = 0; k < eX.GetSecond().Geometry.Contour.Length; k++)
                    {
                        foreach (BaseEdge edge2 in eX.GetSecond().Geometry.Contour[k].Edges)
                        {
                            list2.Add(edge2);
                        }
                    }

                    tF.ProfileEdges = list2;
                }

                tF.Plane = part[0].GetProfile();
                // An offset larger than 1e-5 in either direction marks the sweep as reversed.
                if (Math.Abs(part[0].GetOffset()) > 1E-05)
                {
                    tF.IsReversed = true;
                }

                return tF;
            }

            // Multi-segment runs create objects in the document of the first fragment.
            Document document = fragment3D[0].Document;
            bool flag = false;
            // A change block is opened only if none is already open. The flag records that this
            // call owns the block and must end or cancel it.
            if (!document.IsChanging())
            {
                flag = true;
                document.BeginChanges(BendConstants.adF);
            }

            // One Edges segment is enough to make the whole run Edges, and one non-zero offset is
            // enough to reverse the whole run.
            CurveKind gP = CurveKind.Polyline;
            bool flag2 = false;
            for (int l = 0; l < part.Count; l++)
            {
                if (part[l].GetProfile() == CurveKind.Edges)
                {
                    gP = CurveKind.Edges;
                }

                if (Math.Abs(part[l].GetOffset()) > 1E-05)
                {
                    flag2 = true;
                }
            }

            // For Polyline runs, the loop runs along all start nodes in segment order and returns
            // along all end nodes in reverse order, giving one closed outline.
            if (gP == CurveKind.Polyline)
            {
                List<ModelPoint3D> list3 = new List<ModelPoint3D>();
                ModelPoint3D modelPoint3D = null;
                for (int m = 0; m < part.Count; m++)
                {
                    FragmentLayout tn = part[m];
                    for (int n = 0; n < tn.GetStartNodeCount(); n++)
                    {
                        ModelPoint3D point = tn.GetStartNodes()[n].A().Geometry.Point;
                        // A point is skipped when its VectorMath.A value against the last kept
                        // point is below 0.01. The first point is always kept.
                        if (!(modelPoint3D != null) || VectorMath.A(modelPoint3D, point) >= 0.01)
                        {
                            list3.Add(point);
                            modelPoint3D = point;
                        }
                    }
                }

                List<ModelPoint3D> list4 = new List<ModelPoint3D>();
                // modelPoint3D is not reset, so the first end point is compared with the last
                // start point. Example: two segments with start nodes a0, a1 and b0, b1 and end
                // nodes A0, A1 and B0, B1 give the order a0, a1, b0, b1, B1, B0, A1, A0.
                for (int num = part.Count - 1; num >= 0; num--)
                {
                    FragmentLayout tn2 = part[num];
                    for (int num2 = tn2.GetEndNodeCount() - 1; num2 >= 0; num2--)
                    {
                        ModelPoint3D point2 = tn2.GetEndNodes()[num2].A().Geometry.Point;
                        if (!(modelPoint3D != null) || VectorMath.A(modelPoint3D, point2) >= 0.01)
                        {
                            list4.Add(point2);
                            modelPoint3D = point2;
                        }
                    }
                }

                PolylineSplinePath3D polylineSplinePath3D = new PolylineSplinePath3D(document);
                foreach (ModelPoint3D item2 in list3)
                {
                    polylineSplinePath3D.Points.Add(item2);
                }

                foreach (ModelPoint3D item3 in list4)
                {
                    polylineSplinePath3D.Points.Add(item3);
                }

                // Periodic closes the spline from the last end point back to the first start
                // point.
                polylineSplinePath3D.Periodic = true;
                polylineSplinePath3D.Level = -1;
                // The spline is regenerated before it is stored, so its geometry exists when the
                // sweep uses it.
                polylineSplinePath3D.Regenerate(updateOnly: false);
                tF.ProfilePath = polylineSplinePath3D;
                tF.Plane = CurveKind.Polyline;
            }

            List<BaseEdge> list5 = new List<BaseEdge>();
            List<BaseEdge> path3DEdges = new List<BaseEdge>();
            // Guide and profile edges of all segments are concatenated in run order. Segments with
            // no paths add nothing.
            for (int num3 = 0; num3 < part.Count; num3++)
            {
                PathPair<Path3D, Path3D> eX2 = FindEdgePaths(fragment3D[part[num3].GetSlot()], part[num3].GetQuadrant(), part[num3].GetMode());
                if (eX2.GetFirst() != null)
                {
                    for (int num4 = 0; num4 < eX2.GetFirst().Geometry.Contour.Length; num4++)
                    {
                        foreach (BaseEdge edge3 in eX2.GetFirst().Geometry.Contour[num4].Edges)
                        {
                            list5.Add(edge3);
                        }
                    }
                }

                if (eX2.GetSecond() != null)
                {
                    for (int num5 = 0; num5 < eX2.GetSecond().Geometry.Contour.Length; num5++)
                    {
                        foreach (BaseEdge edge4 in eX2.GetSecond().Geometry.Contour[num5].Edges)
                        {
                            path3DEdges.Add(edge4);
                        }
                    }
                }
            }

            // The path counts as closed only if at least one guide edge was found. That flag
            // decides below whether the change block is kept.
            if (list5.Count > 0)
            {
                tF.IsClosed = true;
            }

            if (list5.Count > 1)
            {
                // With sru true and only false, ConnectEdges only rebuilds edges that almost
                // touch; it does not insert bridges over larger gaps.
                ConnectEdges(list5, path3DEdges, document, sru: true, only: false);
            }

            tF.Edges = list5;
            tF.ProfileEdges = path3DEdges;
            tF.Plane = gP;
            tF.IsReversed = flag2;
            DocumentHelper.RedrawDocument(document);
            if (flag)
            {
                // When this call opened the block and no guide edge was found, everything created
                // in it is cancelled, including the polyline spline, and no profile path is returned.
                if (!tF.IsClosed)
                {
                    document.CancelChanges();
                    tF.ProfilePath = null;
                }
                else
                {
                    // Commits the spline and any rebuilt edges made in the block this call opened.
                    document.EndChanges();
                }
            }

            // When a caller owns the change block, nothing is cancelled here even if no guide edge
            // was found. Ending or cancelling the block is then left to that caller.
            return tF;
        }

        /// <summary>
        /// Walks consecutive edge pairs and, depending on the two flags, rebuilds the current edge
        /// onto an almost-touching neighbour or inserts a straight bridge. Nothing happens when
        /// both flags are false.
        /// </summary>
        private void ConnectEdges(List<BaseEdge> pathEdges, List<BaseEdge> path3DEdges, Document document, bool sru, bool only)
        {
            if (!sru && !only)
            {
                return;
            }

            // Each pair compares the previous edge's two vertices with the current edge's two
            // vertices. The case chosen is the one whose VectorMath.A value is smallest: 1 is prev
            // v1 to cur v0, 2 is prev v0 to cur v0, 3 is prev v1 to cur v1, 4 is prev v0 to cur
            // v1.
            for (int i = 1; i < pathEdges.Count; i++)
            {
                BaseEdge baseEdge = pathEdges[i - 1];
                BaseEdge baseEdge2 = pathEdges[i];
                BasePoint3D point = baseEdge.Vertices[0].Point;
                BasePoint3D point2 = baseEdge.Vertices[1].Point;
                BasePoint3D point3 = baseEdge2.Vertices[0].Point;
                BasePoint3D point4 = baseEdge2.Vertices[1].Point;
                int num = 1;
                double num2 = VectorMath.A(point2, point3);
                double num3 = VectorMath.A(point, point3);
                double num4 = VectorMath.A(point2, point4);
                double num5 = VectorMath.A(point, point4);
                double num6 = num2;
                // Strict comparisons keep the earlier case on ties. Example: values 0.5, 0.2, 0.3,
                // 0.2 pick case 2, because the final 0.2 is not smaller than 0.2.
                if (num6 > num3)
                {
                    num6 = num3;
                    num = 2;
                }

                if (num6 > num4)
                {
                    num6 = num4;
                    num = 3;
                }

                if (num6 > num5)
                {
                    num6 = num5;
                    num = 4;
                }

                // Only a gap strictly between 0 and 1e-4 is rebuilt. A gap of exactly 0 leaves the
                // pair untouched.
                if (sru && num6 > 0.0 && num6 < 0.0001)
                {
                    ModelPoint3D modelPoint3D = null;
                    ModelPoint3D modelPoint3D2 = null;
                    // Picks the previous edge's matched vertex and the current edge's far vertex
                    // as the new end points of the current edge.
                    switch (num)
                    {
                        case 1:
                            modelPoint3D = point2 as ModelPoint3D;
                            modelPoint3D2 = point4 as ModelPoint3D;
                            break;
                        case 2:
                            modelPoint3D = point as ModelPoint3D;
                            modelPoint3D2 = point4 as ModelPoint3D;
                            break;
                        case 3:
                            modelPoint3D = point2 as ModelPoint3D;
                            modelPoint3D2 = point3 as ModelPoint3D;
                            break;
                        case 4:
                            modelPoint3D = point as ModelPoint3D;
                            modelPoint3D2 = point3 as ModelPoint3D;
                            break;
                    }

                    if (modelPoint3D != null && modelPoint3D2 != null)
                    {
                        Path3D path3D = null;
                        // The new segment is made from the current edge, so it keeps that edge's
                        // kind, such as line or arc, and only its end points change.
                        CurveSegment im = EdgeDirectionHelper.CreateSegment(baseEdge2, 0);
                        if (im != null)
                        {
                            im.A(modelPoint3D);
                            im.a(modelPoint3D2);
                            // In cases 3 and 4 the current edge meets the previous one at its
                            // vertex 1, so the segment's F state is toggled through A.
                            if (num == 3 || num == 4)
                            {
                                im.A(!im.F());
                            }

                            if (im is ArcEdge)
                            {
                                ArcEdge jb2 = im as ArcEdge;
                                jb2.I();
                                jb2.i();
                                jb2.J();
                            }

                            // Turns the adjusted segment into a new Path3D in the document.
                            path3D = EdgeDirectionHelper.ToPath(im, document);
                        }

                        if (path3D != null && path3D.Path3DSegments != null && path3D.Path3DSegments.Length != 0)
                        {
                            // The list is changed in place, so the next pass compares against the
                            // rebuilt edge.
                            pathEdges[i] = path3D.Geometry.Contour[0].Edges[0];
                        }
                    }
                }

                // For larger gaps, a straight bridge between the two matched vertices is inserted
                // at i. The next pass then compares the bridge with the original current edge,
                // which has moved to i + 1.
                if (only && num6 >= 0.0001)
                {
                    ModelPoint3D modelPoint3D3 = null;
                    ModelPoint3D modelPoint3D4 = null;
                    switch (num)
                    {
                        case 1:
                            modelPoint3D3 = point2 as ModelPoint3D;
                            modelPoint3D4 = point3 as ModelPoint3D;
                            break;
                        case 2:
                            modelPoint3D3 = point as ModelPoint3D;
                            modelPoint3D4 = point3 as ModelPoint3D;
                            break;
                        case 3:
                            modelPoint3D3 = point2 as ModelPoint3D;
                            modelPoint3D4 = point4 as ModelPoint3D;
                            break;
                        case 4:
                            modelPoint3D3 = point as ModelPoint3D;
                            modelPoint3D4 = point4 as ModelPoint3D;
                            break;
                    }

                    if (modelPoint3D3 != null && modelPoint3D4 != null)
                    {
                        Path3D path3D2 = EdgeDirectionHelper.ToPath(new LineEdgeWrapper(modelPoint3D3, modelPoint3D4), document);
                        pathEdges.Insert(i, path3D2.Geometry.Contour[0].Edges[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same vertex matching as ConnectEdges, but also flips edges whose Sense
        /// disagrees with the matched vertices. When insertOnly is true, only gaps of 1e-4 or more
        /// are handled, by inserting bridges.
        /// </summary>
        private void OrientEdges(List<BaseEdge> pathEdges, List<BaseEdge> path3DEdges, Document document, bool insertOnly)
        {
            for (int i = 1; i < pathEdges.Count; i++)
            {
                BaseEdge baseEdge = pathEdges[i - 1];
                BaseEdge baseEdge2 = pathEdges[i];
                BasePoint3D point = baseEdge.Vertices[0].Point;
                BasePoint3D point2 = baseEdge.Vertices[1].Point;
                BasePoint3D point3 = baseEdge2.Vertices[0].Point;
                BasePoint3D point4 = baseEdge2.Vertices[1].Point;
                int num = 1;
                double num2 = VectorMath.A(point2, point3);
                double num3 = VectorMath.A(point, point3);
                double num4 = VectorMath.A(point2, point4);
                double num5 = VectorMath.A(point, point4);
                double num6 = num2;
                if (num6 > num3)
                {
                    num6 = num3;
                    num = 2;
                }

                if (num6 > num4)
                {
                    num6 = num4;
                    num = 3;
                }

                if (num6 > num5)
                {
                    num6 = num5;
                    num = 4;
                }

                // Only on the first pair can the first edge be reversed. Later edges are handled
                // as the current edge of their own pair.
                if (!insertOnly && i == 1)
                {
                    // A first edge with Sense true that matches at its vertex 0 (cases 2 and 4),
                    // or with Sense false that matches at its vertex 1 (cases 1 and 3), is
                    // replaced by a reversed copy.
                    if (baseEdge.Sense)
                    {
                        if (num == 2 || num == 4)
                        {
                            Path3D path3D = ConnectorLookup.A(baseEdge, document, false, false);
                            path3D.Reverse = true;
                            path3D.Regenerate(updateOnly: false);
                            pathEdges[0] = path3D.Geometry.Contour[0].Edges[0];
                        }
                    }
                    else if (num == 1 || num == 3)
                    {
                        Path3D path3D2 = ConnectorLookup.A(baseEdge, document, false, false);
                        path3D2.Reverse = true;
                        path3D2.Regenerate(updateOnly: false);
                        pathEdges[0] = path3D2.Geometry.Contour[0].Edges[0];
                    }
                }

                // For touching edges (gap below 1e-5), the current edge is reversed by the same
                // Sense rule. Sense true flips in cases 3 and 4, and Sense false flips in cases 1
                // and 2.
                if (!insertOnly && num6 < 1E-05)
                {
                    if (baseEdge2.Sense)
                    {
                        if (num == 3 || num == 4)
                        {
                            Path3D path3D3 = ConnectorLookup.A(baseEdge2, document, false, false);
                            path3D3.Reverse = true;
                            path3D3.Regenerate(updateOnly: false);
                            pathEdges[i] = path3D3.Geometry.Contour[0].Edges[0];
                        }
                    }
                    else if (num == 1 || num == 2)
                    {
                        Path3D path3D4 = ConnectorLookup.A(baseEdge2, document, false, false);
                        path3D4.Reverse = true;
                        path3D4.Regenerate(updateOnly: false);
                        pathEdges[i] = path3D4.Geometry.Contour[0].Edges[0];
                    }
                }
                else if (!insertOnly && num6 < 0.0001)
                {
                    // Reached for gaps from 1e-5 up to below 1e-4, where the current edge is
                    // rebuilt onto the matched end points as in ConnectEdges.
                    ModelPoint3D modelPoint3D = null;
                    ModelPoint3D modelPoint3D2 = null;
                    switch (num)
                    {
                        case 1:
                            modelPoint3D = point2 as ModelPoint3D;
                            modelPoint3D2 = point4 as ModelPoint3D;
                            break;
                        case 2:
                            modelPoint3D = point as ModelPoint3D;
                            modelPoint3D2 = point4 as ModelPoint3D;
                            break;
                        case 3:
                            modelPoint3D = point2 as ModelPoint3D;
                            modelPoint3D2 = point3 as ModelPoint3D;
                            break;
                        case 4:
                            modelPoint3D = point as ModelPoint3D;
                            modelPoint3D2 = point3 as ModelPoint3D;
                            break;
                    }

                    if (modelPoint3D != null && modelPoint3D2 != null)
                    {
                        Path3D path3D5 = null;
                        CurveSegment im = EdgeDirectionHelper.CreateSegment(baseEdge2, 0);
                        if (im != null)
                        {
                            im.A(modelPoint3D);
                            im.a(modelPoint3D2);
                            if (num == 3 || num == 4)
                            {
                                im.A(!im.F());
                            }

                            if (im is ArcEdge)
                            {
                                ArcEdge jb2 = im as ArcEdge;
                                jb2.I();
                                jb2.i();
                                jb2.J();
                            }

                            path3D5 = EdgeDirectionHelper.ToPath(im, document);
                        }

                        if (path3D5 != null && path3D5.Path3DSegments != null && path3D5.Path3DSegments.Length != 0)
                        {
                            // The rebuilt edge is read back as a segment so that its end points
                            // and F state can be checked.
                            CurveSegment im2 = EdgeDirectionHelper.CreateSegment(path3D5.Geometry.Contour[0].Edges[0], 0);
                            if (pathEdges.Count > 0)
                            {
                                // Compares vertex 1 of the list's final edge with the rebuilt
                                // segment's end points and toggles Reverse when the segment's F
                                // state and the point that is too far apart call for it.
                                if (VectorMath.A(pathEdges.Last().Vertices[1].Point, im2.A()) > 1E-05 && im2.F())
                                {
                                    path3D5.Reverse = !path3D5.Reverse;
                                    path3D5.Regenerate(updateOnly: false);
                                }
                                else if (VectorMath.A(pathEdges.Last().Vertices[1].Point, im2.a()) > 1E-05 && !im2.F())
                                {
                                    path3D5.Reverse = !path3D5.Reverse;
                                    path3D5.Regenerate(updateOnly: false);
                                }

                                pathEdges[i] = path3D5.Geometry.Contour[0].Edges[0];
                            }
                        }
                    }
                }
                else if (num6 >= 0.0001)
                {
                    // Gaps of 1e-4 or more get a straight bridge whatever insertOnly is. The loop
                    // does not skip past the bridge, so the next pass compares the bridge with the
                    // shifted current edge.
                    ModelPoint3D modelPoint3D3 = null;
                    ModelPoint3D modelPoint3D4 = null;
                    switch (num)
                    {
                        case 1:
                            modelPoint3D3 = point2 as ModelPoint3D;
                            modelPoint3D4 = point3 as ModelPoint3D;
                            break;
                        case 2:
                            modelPoint3D3 = point as ModelPoint3D;
                            modelPoint3D4 = point3 as ModelPoint3D;
                            break;
                        case 3:
                            modelPoint3D3 = point2 as ModelPoint3D;
                            modelPoint3D4 = point4 as ModelPoint3D;
                            break;
                        case 4:
                            modelPoint3D3 = point as ModelPoint3D;
                            modelPoint3D4 = point4 as ModelPoint3D;
                            break;
                    }

                    if (modelPoint3D3 != null && modelPoint3D4 != null)
                    {
                        Path3D path3D6 = EdgeDirectionHelper.ToPath(new LineEdgeWrapper(modelPoint3D3, modelPoint3D4), document);
                        pathEdges.Insert(i, path3D6.Geometry.Contour[0].Edges[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same vertex matching as the two methods above, then turns the match into three
        /// decisions: reverse the first edge, rebuild the current edge, or insert a bridge.
        /// </summary>
        private void ChainEdges(List<BaseEdge> pathEdges, List<BaseEdge> path3DEdges, Document document)
        {
            for (int i = 1; i < pathEdges.Count; i++)
            {
                BaseEdge baseEdge = pathEdges[i - 1];
                BaseEdge baseEdge2 = pathEdges[i];
                BasePoint3D point = baseEdge.Vertices[0].Point;
                BasePoint3D point2 = baseEdge.Vertices[1].Point;
                BasePoint3D point3 = baseEdge2.Vertices[0].Point;
                BasePoint3D point4 = baseEdge2.Vertices[1].Point;
                int num = 1;
                double num2 = VectorMath.A(point2, point3);
                double num3 = VectorMath.A(point, point3);
                double num4 = VectorMath.A(point2, point4);
                double num5 = VectorMath.A(point, point4);
                double num6 = num2;
                if (num6 > num3)
                {
                    num6 = num3;
                    num = 2;
                }

                if (num6 > num4)
                {
                    num6 = num4;
                    num = 3;
                }

                if (num6 > num5)
                {
                    num6 = num5;
                    num = 4;
                }

                // bridge requires a gap strictly above 1e-4. adjust covers gaps above 1e-5 up to
                // 1e-4, and cases 3 and 4 always force adjust.
                bool adjust = false;
                bool reverseFirst = false;
                bool bridge = false;
                ModelPoint3D segmentStart = null;
                ModelPoint3D segmentEnd = null;
                ModelPoint3D bridgeStart = null;
                ModelPoint3D bridgeEnd = null;
                if (num6 > 0.0001)
                {
                    bridge = true;
                }

                if (num6 > 1E-05 && !bridge)
                {
                    adjust = true;
                }

                // Example: a gap of 0 in case 3 sets adjust but not bridge, so the current edge is
                // rebuilt from prev v1 to cur v0 and its direction is toggled.
                switch (num)
                {
                    case 1:
                        segmentStart = point2 as ModelPoint3D;
                        segmentEnd = point4 as ModelPoint3D;
                        bridgeStart = point2 as ModelPoint3D;
                        bridgeEnd = point3 as ModelPoint3D;
                        break;
                    case 2:
                        segmentStart = point as ModelPoint3D;
                        segmentEnd = point4 as ModelPoint3D;
                        bridgeStart = point as ModelPoint3D;
                        bridgeEnd = point3 as ModelPoint3D;
                        reverseFirst = true;
                        break;
                    case 3:
                        segmentStart = point2 as ModelPoint3D;
                        segmentEnd = point3 as ModelPoint3D;
                        bridgeStart = point2 as ModelPoint3D;
                        bridgeEnd = point4 as ModelPoint3D;
                        adjust = true;
                        break;
                    case 4:
                        segmentStart = point as ModelPoint3D;
                        segmentEnd = point3 as ModelPoint3D;
                        bridgeStart = point as ModelPoint3D;
                        bridgeEnd = point4 as ModelPoint3D;
                        adjust = true;
                        reverseFirst = true;
                        break;
                }

                // Only for the first pair, and only in cases 2 and 4, is the first edge rebuilt.
                // Both its segment state and its path Reverse flag are toggled.
                if (i == 1 && reverseFirst)
                {
                    Path3D firstPath = null;
                    CurveSegment firstSegment = EdgeDirectionHelper.CreateSegment(baseEdge, 0);
                    if (firstSegment != null)
                    {
                        if (num == 2 || num == 4)
                        {
                            firstSegment.A(!firstSegment.F());
                        }

                        if (firstSegment is ArcEdge)
                        {
                            ArcEdge firstArc = firstSegment as ArcEdge;
                            firstArc.I();
                            firstArc.i();
                            firstArc.J();
                        }

                        firstPath = EdgeDirectionHelper.ToPath(firstSegment, document);
                    }

                    if (firstPath != null)
                    {
                        if (num == 2 || num == 4)
                        {
                            firstPath.Reverse = !firstPath.Reverse;
                            firstPath.Regenerate(updateOnly: false);
                        }

                        pathEdges[i - 1] = firstPath.Geometry.Contour[0].Edges[0];
                    }
                }

                // A bridge takes priority over adjusting. The bridge runs between the matched
                // vertex pair listed for this method, which differs from ConnectEdges in cases 3
                // and 4.
                if (bridge && bridgeStart != null && bridgeEnd != null)
                {
                    Path3D bridgePath = EdgeDirectionHelper.ToPath(new LineEdgeWrapper(bridgeStart, bridgeEnd), document);
                    pathEdges.Insert(i, bridgePath.Geometry.Contour[0].Edges[0]);
                    // Skips the inserted bridge, so the next pass compares the original current
                    // edge with the edge after it, and the bridge itself is never compared.
                    i++;
                }
                else if (adjust && segmentStart != null && segmentEnd != null)
                {
                    // The current edge is rebuilt onto segmentStart and segmentEnd, keeping its
                    // own curve kind.
                    Path3D segmentPath = null;
                    CurveSegment segment = EdgeDirectionHelper.CreateSegment(baseEdge2, 0);
                    if (segment != null)
                    {
                        segment.A(segmentStart);
                        segment.a(segmentEnd);
                        if (num == 3 || num == 4)
                        {
                            segment.A(!segment.F());
                        }

                        if (segment is ArcEdge)
                        {
                            ArcEdge arc = segment as ArcEdge;
                            arc.I();
                            arc.i();
                            arc.J();
                        }

                        segmentPath = EdgeDirectionHelper.ToPath(segment, document);
                    }

                    if (segmentPath != null)
                    {
                        // Cases 3 and 4 also toggle the new path's Reverse flag, on top of the
                        // segment toggle above.
                        if (num == 3 || num == 4)
                        {
                            segmentPath.Reverse = !segmentPath.Reverse;
                            segmentPath.Regenerate(updateOnly: false);
                        }

                        pathEdges[i] = segmentPath.Geometry.Contour[0].Edges[0];
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null fragment. Otherwise it looks up ppName through
        /// ConnectorLookup.D.
        /// </summary>
        private static Path3D FindPath(Fragment3D fr, BendConstants.QuadrantKind swing, BendConstants.CheckMode type, string ppName)
        {
            if (fr == null)
            {
                return null;
            }

            Path3D path3D = ConnectorLookup.D(fr, ppName);
            // Only in Extended mode is a miss retried, with a name made of ppName, the
            // GetString592 text and the integer value of swing. Example: a quadrant whose value is
            // 3 produces a name ending in "3".
            if (path3D == null && type == BendConstants.CheckMode.Extended)
            {
                path3D = ConnectorLookup.D(fr, ppName + StringTable.GetString592() + ((int)swing).ToString());
            }

            return path3D;
        }

        /// <summary>
        /// Pairs the guide path (GetString593 name) with the profile path (GetString594 name).
        /// Either half can be null when its name is not found. The pair itself is null for a null
        /// fragment.
        /// </summary>
        private static PathPair<Path3D, Path3D> FindEdgePaths(Fragment3D fr, BendConstants.QuadrantKind swing, BendConstants.CheckMode type)
        {
            if (fr != null)
            {
                return new PathPair<Path3D, Path3D>(FindPath(fr, swing, type, StringTable.GetString593()), FindPath(fr, swing, type, StringTable.GetString594()));
            }

            return null;
        }
        #endregion
        #endregion
    }
}
