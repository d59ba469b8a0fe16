/*
 * Computes where a rod connection attaches on one or two linked rods, then builds and places its
 * fragments in the 3D document. ApplyConstraint is the driver. It measures how far each end LCS of
 * the first link (rw for the start, rX for the end) lies from a solved or base point. From that it
 * sets the shared fields AdjustStartOffset, AdjustEndOffset, KeepOrder, PairDistance and
 * ActiveLcs, which the later steps read. It then creates a group, builds fragments, and applies
 * offsets, rotation, counts, the connection, associations and features in that order. AdjustCount
 * increments the per-side count parameters that SyncFragmentLcs reads to decide how many fragments
 * to rebind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;


using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using AlignMode = Kernel.AlignMode;


namespace RodConnections
{
    public partial class RodConnectionBuilder
    {
        /// <summary>
        /// Picks one side of fragment3D: the start side uses the count parameter GetString130 and
        /// LCS rw, the end side uses GetString131 and LCS rX. It then walks every fragment in
        /// fragment3D's document. Each fragment whose TargetLCS is that LCS is fixed onto the
        /// same-named LCS of mFragment3D and keeps its own SourceLCSName. The walk stops once as
        /// many fragments have been fixed as the count says.
        /// </summary>
        private void SyncFragmentLcs(TFlex.Model.Model3D.Fragment3D fragment3D, TFlex.Model.Model3D.Fragment3D mFragment3D, bool startSide)
        {
            if (startSide)
            {
                // This is the same start-side count parameter that AdjustCount adds to.
                int fixCount = global::a.ParameterWriter.GetWholeNumber(fragment3D, App.Strings.StringTable.GetString130(), false);
                // A zero or negative count means nothing was recorded for this side, so no
                // fragment is touched.
                if (fixCount < 1)
                    return;
                TFlex.Model.Model3D.LCS targetLcs = global::a.ParameterWriter.GetLcsOrValue(fragment3D, global::e.LcsNames.rw);
                TFlex.Model.Document fragmentDocument = fragment3D.Document;
                int fixedCount = 0;
                foreach (TFlex.Model.Model3D.Fragment3D fragment in TFlex.Model.Model3D.Document3D.GetFragments3D(fragmentDocument))
                {
                    // The LCS objects are compared directly, so only fragments anchored to this
                    // exact LCS instance match.
                    if (fragment.TargetLCS == targetLcs)
                    {
                        var sourceLcs = global::a.ParameterWriter.GetLcsOrValue(mFragment3D, global::e.LcsNames.rw);
                        fragment.FixByFragmentLCS(fragment.SourceLCSName, sourceLcs);
                        fixedCount++;
                    }
                    // This check runs after every fragment, matched or not. With fixCount 2 the
                    // loop ends right after the second match, and any later matching fragments
                    // keep their current binding.
                    if (fixedCount >= fixCount)
                        break;
                }
            }
            else
            {
                // This branch mirrors the start branch, using the end count parameter and the rX
                // LCS.
                int fixCount = global::a.ParameterWriter.GetWholeNumber(fragment3D, App.Strings.StringTable.GetString131(), false);
                if (fixCount < 1)
                    return;
                TFlex.Model.Model3D.LCS targetLcs = global::a.ParameterWriter.GetLcsOrValue(fragment3D, global::e.LcsNames.rX);
                TFlex.Model.Document fragmentDocument = fragment3D.Document;
                int fixedCount = 0;
                foreach (TFlex.Model.Model3D.Fragment3D fragment in TFlex.Model.Model3D.Document3D.GetFragments3D(fragmentDocument))
                {
                    if (fragment.TargetLCS == targetLcs)
                    {
                        var sourceLcs = global::a.ParameterWriter.GetLcsOrValue(mFragment3D, global::e.LcsNames.rX);
                        fragment.FixByFragmentLCS(fragment.SourceLCSName, sourceLcs);
                        fixedCount++;
                    }
                    if (fixedCount >= fixCount)
                        break;
                }
            }
        }

        /// <summary>
        /// Projects point1 onto axis1 and returns its distance to point2 times 1000. For example, a
        /// projection lying 0.012 from point2 yields 12.
        /// </summary>
        private double AxisDistance(TFlex.Model.Model3D.Geometry.ModelPoint3D point1, TFlex.Model.Model3D.Geometry.ModelPoint3D point2, TFlex.Model.Model3D.Geometry.Axis axis1, TFlex.Model.Model3D.Geometry.Axis axis2)
        {
            return axis1.PointProjection(new TFlex.Model.Model3D.Geometry.Point3D(point1)).Distance(new TFlex.Model.Model3D.Geometry.Point3D(point2)) * 1000;
        }

        /// <summary>
        /// Projects point1 with projector and measures the distance to point2. The result is
        /// divided by the value global::a.DocumentHelper.A returns for targetDocument.
        /// </summary>
        private double ScaledPointDistance(TFlex.Model.Document targetDocument, TFlex.Model.Model3D.Geometry.BasePoint3D point1, TFlex.Model.Model3D.Geometry.BasePoint3D point2, C.PointProjector projector, C.PointProjector otherProjector)
        {
            return projector.ProjectPoint(new TFlex.Model.Model3D.Geometry.Point3D(point1)).Distance(new TFlex.Model.Model3D.Geometry.Point3D(point2)) / global::a.DocumentHelper.A(targetDocument);
        }

        /// <summary>
        /// Returns the association object made for obj2 and dowel2. It returns null when dowel2 is
        /// null or applyAssociations is false, and returns null early when dowel1 is null and type
        /// is None. Along the way it rewrites the shared fields AdjustStartOffset, AdjustEndOffset,
        /// KeepOrder, PairDistance, ActiveLcs and objectGroup. It then works through the shared
        /// Fragments list.
        /// </summary>
        public TFlex.Model.ModelObject ApplyConstraint(global::Kernel.AlignMode type, global::e.AssociationLink dowel1, global::e.AssociationLink dowel2, TFlex.Model.ModelObject obj1, TFlex.Model.ModelObject obj2, TFlex.Model.Model3D.Geometry.ModelFace geometry1, TFlex.Model.Model3D.Geometry.ModelFace geometry2, ParameterDialogs.RodViewModelBase viewModel, string groupSuffix, bool buildPairs, bool applyFeatures, bool rotatePairs, bool applyAssociations, double startOffset)
        {
            TFlex.Model.ModelObject mVar = null;
            string connectionName = global::g.Logger.A(type);
            // These defaults make startDistance <= endDistance. If no measurement below replaces
            // them, the start side is chosen.
            double startDistance = 0;
            double endDistance = 0.000001;
            if (dowel1 != null && dowel2 != null)
            {
                bool solved = false;
                // When a face is given, the first link is solved against that face instead of
                // against the alignment of the two links.
                if (geometry2 != null)
                {
                    F.SolveResult solveResult = dowel1.FindNearerEnd(geometry2, global::e.ParameterNames.ConstraintFlag.Flat, 0d);

                    // Regenerates the fragment so that later LCS reads see the state after the
                    // solve.
                    dowel1.c().a().a().Regenerate(false);

                    if (solveResult != null)
                    {
                        solved = true;

                        // Only the IsAtEnd answer matters here, so tiny distances stand in for it.
                        // At the end, 1e-6 > 0 makes AdjustStartOffset false; otherwise 0 <= 1e-6
                        // makes it true.
                        if (solveResult.IsAtEnd())
                        {
                            startDistance = 0.000001;
                            endDistance = 0;
                        }
                        else
                        {
                            startDistance = 0;
                            endDistance = 0.000001;
                        }
                    }
                }
                else
                {
                    // The log gathers step markers as the alignment work proceeds. It is written
                    // only if this block throws (see the catch below).
                    string log = App.Strings.StringTable.GetString86();
                    try
                    {
                        F.AlignmentInfo alignment = global::e.AlignmentFactory.GetAlignment(dowel1.c(), dowel2.c());
                        if (alignment != null)
                        {
                            F.SolveResult solveResult = null;

                            log += App.Strings.StringTable.GetString132();
                            log += App.Strings.StringTable.GetString133();
                            // The mitre-plane solve is skipped for ConnectionViewModel,
                            // SectionViewModel, ReportStub, and any SectionCalculator whose Height
                            // is true. In those cases solveResult stays null, so the base-point
                            // fallback further down decides the side.
                            if (!(viewModel is RodConnectionCommands.ConnectionViewModel) && !(viewModel is RodConnectionCommands.SectionViewModel) && !(viewModel is RodConnectionCommands.ReportStub))
                            {
                                var calculator = viewModel as RodConnectionCommands.SectionCalculator;
                                if (calculator == null || !calculator.Height)
                                {
                                    solveResult = dowel1.FindNearerEnd(alignment.GetMitrePlane().GetPlane(), 0d, null);
                                    dowel1.c().a().a().Regenerate(false);
                                }
                            }

                            log += App.Strings.StringTable.GetString134();
                            dowel1.c().a().a().Regenerate(false);
                            dowel2.c().a().a().Regenerate(false);
                            // Both links are regenerated and the document changes are applied
                            // before the end LCS positions are read.
                            document.ApplyChanges();

                            if (solveResult != null)
                            {
                                solved = true;

                                try
                                {
                                    // Each distance is read in its own try block. If one lookup
                                    // fails, only that value keeps its earlier setting.
                                    startDistance = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rw).Geometry.Origin.Distance(alignment.G().GetPoint());
                                }
                                catch (Exception exception)
                                {
                                    global::g.Logger.A(exception.Message);
                                }
                                try
                                {
                                    endDistance = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rX).Geometry.Origin.Distance(alignment.G().GetPoint());
                                }
                                catch (Exception exception)
                                {
                                    global::g.Logger.A(exception.Message);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every exception reaching this handler is raised before solved is set, so
                        // the base-point fallback below still runs. The message, inner exception,
                        // stack trace and collected step log are each written as separate entries.
                        TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, App.Strings.StringTable.GetString135() + ex.Message + App.Strings.StringTable.GetString136());
                        TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, App.Strings.StringTable.GetString135() + ex.InnerException?.ToString() + App.Strings.StringTable.GetString136());
                        TFlex.Log.ForceWrite(TFlex.Log.Severity.Error, App.Strings.StringTable.GetString135() + ex.StackTrace + App.Strings.StringTable.GetString136());
                        TFlex.Log.ForceWrite(TFlex.Log.Severity.Info, log);
                    }
                }
                // Without a solve, distances are taken from the link's own base point. A null base
                // point leaves the previous values in place.
                if (!solved)
                {
                    var basePoint = dowel1.GetPoint();
                    if (basePoint != null)
                    {
                        try
                        {
                            startDistance = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rw).Geometry.Origin.Distance(basePoint);
                        }
                        catch (Exception exception)
                        {
                            global::g.Logger.A(exception.Message);
                        }
                        try
                        {
                            endDistance = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rX).Geometry.Origin.Distance(basePoint);
                        }
                        catch (Exception exception)
                        {
                            global::g.Logger.A(exception.Message);
                        }
                    }

                }
            }
            else if (dowel1 != null)
            {
                // With only one link, the side is chosen the same way, from the base point of
                // dowel1.
                var basePoint = dowel1.GetPoint();
                if (basePoint != null)
                {
                    try
                    {
                        startDistance = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rw).Geometry.Origin.Distance(basePoint);
                    }
                    catch (Exception exception)
                    {
                        global::g.Logger.A(exception.Message);
                    }
                    try
                    {
                        endDistance = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rX).Geometry.Origin.Distance(basePoint);
                    }
                    catch (Exception exception)
                    {
                        global::g.Logger.A(exception.Message);
                    }
                }
            }
            else
            {
                // With no links and mode None there is nothing to build, so the method returns
                // before any group or fragment exists. Other modes continue with null links.
                if (type == global::Kernel.AlignMode.None)
                    return null;
            }
            // The start side is chosen when the rw origin is nearer, and ties also go to the
            // start. For example, start 0.02 and end 0.15 give true.
            AdjustStartOffset = startDistance <= endDistance;
            if ((dowel1 != null) && (dowel2 != null))
            {
                // For the pair modes, all four link ends are ordered along dowel1's direction to
                // find which ends face each other.
                if ((global::Kernel.AlignMode.VerticalPair == type) || (global::Kernel.AlignMode.PairCross == type) || (global::Kernel.AlignMode.PairChain == type))
                {
                    try
                    {
                        List<Tuple<TFlex.Model.Model3D.Geometry.ModelPoint3D, AxisSide, double>> points = new List<Tuple<TFlex.Model.Model3D.Geometry.ModelPoint3D, AxisSide, double>>();
                        // Each end origin is turned into a position along the direction taken from
                        // dowel1.c().A(), using GetAxisPosition.
                        TFlex.Model.Model3D.Geometry.BaseDirection direction = dowel1.c().A().Direction;

                        TFlex.Model.Model3D.LCS startLcs1 = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rw);
                        TFlex.Model.Model3D.LCS endLcs1 = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rX);
                        TFlex.Model.Model3D.LCS startLcs2 = global::e.FragmentOps.A(dowel2, global::e.LcsNames.rw);
                        TFlex.Model.Model3D.LCS endLcs2 = global::e.FragmentOps.A(dowel2, global::e.LcsNames.rX);
                        double startValue1 = global::g.Logger.GetAxisPosition(direction, new TFlex.Model.Model3D.Geometry.Direction(startLcs1.Geometry.Origin.X, startLcs1.Geometry.Origin.Y, startLcs1.Geometry.Origin.Z));
                        double startValue2 = global::g.Logger.GetAxisPosition(direction, new TFlex.Model.Model3D.Geometry.Direction(startLcs2.Geometry.Origin.X, startLcs2.Geometry.Origin.Y, startLcs2.Geometry.Origin.Z));
                        double endValue1 = global::g.Logger.GetAxisPosition(direction, new TFlex.Model.Model3D.Geometry.Direction(endLcs1.Geometry.Origin.X, endLcs1.Geometry.Origin.Y, endLcs1.Geometry.Origin.Z));
                        double endValue2 = global::g.Logger.GetAxisPosition(direction, new TFlex.Model.Model3D.Geometry.Direction(endLcs2.Geometry.Origin.X, endLcs2.Geometry.Origin.Y, endLcs2.Geometry.Origin.Z));
                        points.Add(Tuple.Create<TFlex.Model.Model3D.Geometry.ModelPoint3D, AxisSide, double>(startLcs1.Geometry.Origin, AxisSide.FirstNear, startValue1));
                        points.Add(Tuple.Create<TFlex.Model.Model3D.Geometry.ModelPoint3D, AxisSide, double>(startLcs2.Geometry.Origin, AxisSide.SecondNear, startValue2));
                        points.Add(Tuple.Create<TFlex.Model.Model3D.Geometry.ModelPoint3D, AxisSide, double>(endLcs1.Geometry.Origin, AxisSide.FirstFar, endValue1));
                        points.Add(Tuple.Create<TFlex.Model.Model3D.Geometry.ModelPoint3D, AxisSide, double>(endLcs2.Geometry.Origin, AxisSide.SecondFar, endValue2));
                        if (points.Count > 1)
                        {
                            // Sorts by that position in descending order, so index 0 holds the end
                            // furthest along the direction.
                            points.Sort(delegate (Tuple<TFlex.Model.Model3D.Geometry.ModelPoint3D, AxisSide, double> d1, Tuple<TFlex.Model.Model3D.Geometry.ModelPoint3D, AxisSide, double> d2)
                            {
                                return d2.Item3.CompareTo(d1.Item3);
                            });
                            // KeepOrder becomes false when the two outermost ends belong to
                            // different links. This code never sets it back to true, so otherwise
                            // it keeps its earlier value.
                            if ((points.ElementAt(0).Item2 == AxisSide.FirstNear || points.ElementAt(0).Item2 == AxisSide.FirstFar) && (points.ElementAt(1).Item2 == AxisSide.SecondNear || points.ElementAt(1).Item2 == AxisSide.SecondFar) || (points.ElementAt(0).Item2 == AxisSide.SecondNear || points.ElementAt(0).Item2 == AxisSide.SecondFar) && (points.ElementAt(1).Item2 == AxisSide.FirstNear || points.ElementAt(1).Item2 == AxisSide.FirstFar))
                            {
                                KeepOrder = false;
                            }
                        }
                        if (points.Count > 2)
                        {
                            int index1 = 1, index2 = 2;
                            // Indexes 1 and 2 are the two inner ends. For positions FirstNear 0,
                            // FirstFar 10, SecondNear 12 and SecondFar 20, the sorted order is
                            // SecondFar, SecondNear, FirstFar, FirstNear. The inner pair is then
                            // SecondNear and FirstFar, which gives AdjustEndOffset true and
                            // AdjustStartOffset false.
                            if (((points.ElementAt(index1).Item2 == AxisSide.FirstNear || points.ElementAt(index1).Item2 == AxisSide.FirstFar) && (points.ElementAt(index2).Item2 == AxisSide.SecondNear || points.ElementAt(index2).Item2 == AxisSide.SecondFar)) || ((points.ElementAt(index1).Item2 == AxisSide.SecondNear || points.ElementAt(index1).Item2 == AxisSide.SecondFar) && (points.ElementAt(index2).Item2 == AxisSide.FirstNear || points.ElementAt(index2).Item2 == AxisSide.FirstFar)))
                            {
                                // PairDistance is the gap between the two inner ends, scaled by
                                // AxisDistance. A First* end sets AdjustStartOffset and a Second*
                                // end sets AdjustEndOffset: Near gives true and Far gives false.
                                PairDistance = AxisDistance(points.ElementAt(index1).Item1, points.ElementAt(index2).Item1, dowel1.c().A(), dowel2.c().A());
                                switch (points.ElementAt(index1).Item2)
                                {
                                    case (AxisSide.FirstNear):
                                        AdjustStartOffset = true;
                                        break;
                                    case (AxisSide.SecondNear):
                                        AdjustEndOffset = true;
                                        break;
                                    case (AxisSide.FirstFar):
                                        AdjustStartOffset = false;
                                        break;
                                    case (AxisSide.SecondFar):
                                        AdjustEndOffset = false;
                                        break;
                                }
                                switch (points.ElementAt(index2).Item2)
                                {
                                    case (AxisSide.FirstNear):
                                        AdjustStartOffset = true;
                                        break;
                                    case (AxisSide.SecondNear):
                                        AdjustEndOffset = true;
                                        break;
                                    case (AxisSide.FirstFar):
                                        AdjustStartOffset = false;
                                        break;
                                    case (AxisSide.SecondFar):
                                        AdjustEndOffset = false;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            global::g.Logger.A(App.Strings.StringTable.GetString137());
                        }
                    }
                    catch (Exception exception)
                    {
                        global::g.Logger.A(exception.Message);
                    }
                }
            }
            // Nearest mode compares the four straight-line distances between the ends of the two
            // links. The AxisSide tags act as labels here: FirstNear is start-start, SecondNear is
            // start-end, FirstFar is end-start and SecondFar is end-end.
            if ((dowel1 != null) && (dowel2 != null) && (global::Kernel.AlignMode.Nearest == type))
            {
                try
                {
                    List<Tuple<double, AxisSide>> distances = new List<Tuple<double, AxisSide>>();
                    TFlex.Model.Model3D.LCS startLcs1 = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rw);
                    TFlex.Model.Model3D.LCS endLcs1 = global::e.FragmentOps.A(dowel1, global::e.LcsNames.rX);

                    TFlex.Model.Model3D.LCS startLcs2 = global::e.FragmentOps.A(dowel2, global::e.LcsNames.rw);

                    TFlex.Model.Model3D.LCS endLcs2 = global::e.FragmentOps.A(dowel2, global::e.LcsNames.rX);

                    double startStart = startLcs1.Geometry.Origin.Distance(startLcs2.Geometry.Origin);

                    double startEnd = startLcs1.Geometry.Origin.Distance(endLcs2.Geometry.Origin);

                    double endStart = endLcs1.Geometry.Origin.Distance(startLcs2.Geometry.Origin);

                    double endEnd = endLcs1.Geometry.Origin.Distance(endLcs2.Geometry.Origin);

                    distances.Add(Tuple.Create(startStart, AxisSide.FirstNear));
                    distances.Add(Tuple.Create(startEnd, AxisSide.SecondNear));
                    distances.Add(Tuple.Create(endStart, AxisSide.FirstFar));
                    distances.Add(Tuple.Create(endEnd, AxisSide.SecondFar));
                    // Tuple comparison takes the smallest distance, and ties fall to the AxisSide
                    // value. AdjustStartOffset becomes true when the closest pair uses dowel1's
                    // start, and AdjustEndOffset becomes true when it uses dowel2's start. This
                    // overrides the choice made from startDistance and endDistance.
                    switch (distances.Min().Item2)
                    {
                        case (AxisSide.FirstNear):
                            AdjustStartOffset = true;
                            AdjustEndOffset = true;
                            break;
                        case (AxisSide.SecondNear):
                            AdjustStartOffset = true;
                            AdjustEndOffset = false;
                            break;
                        case (AxisSide.FirstFar):
                            AdjustStartOffset = false;
                            AdjustEndOffset = true;
                            break;
                        case (AxisSide.SecondFar):
                            AdjustStartOffset = false;
                            AdjustEndOffset = false;
                            break;
                    }
                }
                catch (Exception exception)
                {
                    global::g.Logger.A(exception.Message);
                }
            }

            if ((dowel1 != null))
            {
                bool offsetVertical;
                // Offsets under 1e-5 in magnitude are ignored. Otherwise the offset is added to
                // the current parameter value: sj on the start side or sK on the end side. For
                // example, sj at 5 with startOffset 2 becomes 7.
                if (Math.Abs(startOffset) > 0.00001d)
                {
                    if (!AdjustStartOffset)
                    {
                        var param_value = startOffset;
                        var par1 = global::A.ParameterFactory.CreateHandle(dowel1.c().a().a(), global::e.ParameterNames.sK, true, false, true);
                        par1.SetValue(par1.GetValue().Value + param_value);
                    }
                    else
                    {
                        var param_value = startOffset;
                        var par1 = global::A.ParameterFactory.CreateHandle(dowel1.c().a().a(), global::e.ParameterNames.sj, true, false, true);
                        par1.SetValue(par1.GetValue().Value + param_value);
                    }
                }

                // The vertical modes and Nearest use the rx and rY LCS pair instead of rw and rX.
                offsetVertical = NeedsAlignment(type);

                try
                {
                    // There are four outcomes: start and not vertical gives rw, start and vertical
                    // gives rx, end and not vertical gives rX, end and vertical gives rY.
                    string par_lcs = AdjustStartOffset == true ? (offsetVertical == false ? global::e.LcsNames.rw : global::e.LcsNames.rx) : (offsetVertical == false ? global::e.LcsNames.rX : global::e.LcsNames.rY);

                    TFlex.Model.Model3D.LCS result_lcs = null;
                    try
                    {

                        result_lcs = global::e.FragmentOps.A(dowel1, par_lcs);
                    } 
                    catch (Exception exception) {
                        global::g.Logger.A(exception.Message);
                    }

                    // If the lookup threw, ActiveLcs is set to null rather than keeping its
                    // previous value.
                    ActiveLcs = result_lcs;
                }
                catch { 

                }
            }
            // The group is cleared on every call, so any mode that creates no group leaves
            // objectGroup null.
            objectGroup = null;
            // A group is made for every mode except None. Single, SingleChain and SingleCross get
            // one only when buildPairs is true.
            if (type != global::Kernel.AlignMode.None && (type != global::Kernel.AlignMode.Single || buildPairs) && (type != global::Kernel.AlignMode.SingleChain || buildPairs) && (type != global::Kernel.AlignMode.SingleCross || buildPairs))
            {
                // Lantern reuses a single group, found by its fixed name among ActiveDocument's
                // objects. It is created only on first use, so repeated Lantern calls share it.
                if (global::Kernel.AlignMode.Lantern == type)
                {
                    var lantern_group = global::h.GroupNames.aMB;
                    // ищу группу
                    foreach (var item in ActiveDocument.GetObjects())
                    {
                        if (item is TFlex.Model.Model3D.Model3DObjectGroup && item.Name == lantern_group)
                        {
                            objectGroup = item as TFlex.Model.Model3D.Model3DObjectGroup;
                            break;
                        }
                    }
                    if (objectGroup == null)
                    {
                        objectGroup = new TFlex.Model.Model3D.Model3DObjectGroup(document, lantern_group, TFlex.Model.ObjectType.ModelObject3DGroup);
                    }
                }
                else
                {
                    // Делаю уникальное имя для группы
                    string groupName = E.ResourceStrings.NE();
                    // A fresh name is derived from the base name and groupSuffix. If FindGroupName
                    // throws, it returns an empty string and that string becomes the group name.
                    groupName = FindGroupName(document, groupName, groupSuffix);
                    objectGroup = new TFlex.Model.Model3D.Model3DObjectGroup(document, groupName, TFlex.Model.ObjectType.ModelObject3DGroup);
                }
                // Добавляю группу в основную
                GetOrCreateGroup().Add(objectGroup);
            }

            if (buildPairs)
            {
                // Fragment building uses the PairDistance and KeepOrder values computed above.
                List<TFlex.Model.Model3D.Fragment3D> fr3d = BuildFragments(dowel1, dowel2, connectionName, viewModel, PairDistance, KeepOrder);

                // Each built fragment gets two feature passes, start side first, and the fragment
                // returned by the first pass is fed into the second. The passes are skipped when
                // fr3d is null, when the mode is Fixed, or when rotatePairs is false.
                if ((fr3d != null) && (type != global::Kernel.AlignMode.Fixed) && (rotatePairs == true))
                {
                    foreach (TFlex.Model.Model3D.Fragment3D fragment in fr3d)
                    {
                        ApplyFeatureOperation(ApplyFeatureOperation(fragment, fragment, viewModel, Fragments, true), fragment, viewModel, Fragments, false);
                    }

                }
            }

            // Offsets are computed first, then the fragments are rotated, then the link's per-side
            // count grows by Fragments.Count. The side for the rotation and the count comes from
            // AdjustStartOffset.
            if (Fragments != null && Fragments.Count > 0)
            {
                ComputeOffsets(dowel1, dowel2, viewModel, PairDistance, KeepOrder);
                RotateFragments(Fragments, dowel1, AdjustStartOffset, type);
                AdjustCount(dowel1, Fragments.Count, AdjustStartOffset);
            }
            if (dowel1 != null)
            {
                // The association made for obj1 is discarded; only the one for obj2 is returned.
                ApplyConnection(dowel1, viewModel, AdjustStartOffset);
                if (applyAssociations)
                {
                    ApplyAssociation(obj1, dowel1, viewModel, Fragments, true);
                }
            }
            if (dowel2 != null && applyAssociations)
            {
                mVar = ApplyAssociation(obj2, dowel2, viewModel, Fragments, false);
            }
            // Features are applied for the start side and then for the end side.
            if (applyFeatures)
            {
                ApplyFeature(viewModel, Fragments, true);
                ApplyFeature(viewModel, Fragments, false);
            }
            // Clears the selection and commits everything the steps above changed.
            document.Selection.DeselectAll();
            document.ApplyChanges();
            return mVar;
        }

        /// <summary>
        /// Acts only for Vertical, VerticalPair, VerticalChain and VerticalCross; Nearest is
        /// excluded even though NeedsAlignment accepts it. The angle comes from parameter sh when
        /// AdjustStartOffset is true, otherwise from sI. An angle within 1e-5 of zero adds nothing.
        /// </summary>
        private void RotateFragments(List<TFlex.Model.Model3D.Fragment3D> fragments, global::e.AssociationLink link, bool startSide, global::Kernel.AlignMode type)
        {
            if ((link == null) || (type == global::Kernel.AlignMode.Nearest) || !NeedsAlignment(type))
            {
                return;
            }
            string str = global::e.ParameterNames.sI;
            if (AdjustStartOffset)
            {
                str = global::e.ParameterNames.sh;
            }
            double angle = global::a.ParameterWriter.A(link.c().a().a(), str, false, Array.Empty<string>());
            if (Math.Abs(angle) <= 0.00001)
            {
                return;
            }
            foreach (TFlex.Model.Model3D.Fragment3D fragment in fragments)
            {
                // Every call adds a new base transformation group bound to the fragment's target
                // LCS, with a rotation about X. Calling it twice stacks two rotations.
                fragment.Transformations.SourceCSType = TFlex.Model.Model3D.TransformationLCSType.TargetLCS;
                TFlex.Model.Model3D.TransformationGroup transformationGroup = fragment.Transformations.AddBaseTransfGroup();
                transformationGroup.SetLCS(fragment.TargetLCS, false);
                transformationGroup.AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.X, new TFlex.Model.Parameter(angle));
            }
        }

        /// <summary>
        /// Follows the same rules as RotateFragments, but reads the angle from the fragment that
        /// end.l() returns.
        /// </summary>
        private void RotateFragmentsOf(List<TFlex.Model.Model3D.Fragment3D> fragments, J.ConnectionEnd end, bool startSide, global::Kernel.AlignMode type)
        {
            if ((end == null) || (type == global::Kernel.AlignMode.Nearest) || !NeedsAlignment(type))
            {
                return;
            }
            string str = global::e.ParameterNames.sI;
            if (AdjustStartOffset)
            {
                str = global::e.ParameterNames.sh;
            }
            double angle = global::a.ParameterWriter.A(end.l() as TFlex.Model.Model3D.Fragment3D, str, false, Array.Empty<string>());
            if (Math.Abs(angle) <= 0.00001)
            {
                return;
            }
            foreach (TFlex.Model.Model3D.Fragment3D fragment in fragments)
            {
                fragment.Transformations.SourceCSType = TFlex.Model.Model3D.TransformationLCSType.TargetLCS;
                TFlex.Model.Model3D.TransformationGroup transformationGroup = fragment.Transformations.AddBaseTransfGroup();
                transformationGroup.SetLCS(fragment.TargetLCS, false);
                transformationGroup.AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.X, new TFlex.Model.Parameter(angle));
            }
        }

        /// <summary>
        /// Adds count to the link fragment's stored start count (GetString130) or end count
        /// (GetString131). For example, a stored 3 plus 2 new fragments writes 5. Repeated calls
        /// keep adding, and SyncFragmentLcs reads these totals.
        /// </summary>
        private void AdjustCount(global::e.AssociationLink link, int count, bool startSide)
        {
            if (link == null)
                return;
            if (startSide == true)
            {
                TFlex.Model.Model3D.Fragment3D f = link.c().a().a();
                int _val = global::a.ParameterWriter.GetWholeNumber(f, App.Strings.StringTable.GetString130(), false);
                global::a.ParameterWriter.A(f, App.Strings.StringTable.GetString130(), _val + count, App.Strings.StringTable.GetString86());
            }
            else
            {
                TFlex.Model.Model3D.Fragment3D f = link.c().a().a();
                int _val = global::a.ParameterWriter.GetWholeNumber(f, App.Strings.StringTable.GetString131(), false);
                global::a.ParameterWriter.A(f, App.Strings.StringTable.GetString131(), _val + count, App.Strings.StringTable.GetString86());
            }
        }

        /// <summary>
        /// Works like AdjustCount for a connection end, and does nothing when end.l() is not a
        /// Fragment3D.
        /// </summary>
        private void AdjustCountOf(J.ConnectionEnd end, int count, bool startSide)
        {
            if (end == null)
                return;
            var fragment = end.l() as TFlex.Model.Model3D.Fragment3D;
            if (fragment == null)
            {
                return;
            }
            if (startSide == true)
            {
                int _val = global::a.ParameterWriter.GetWholeNumber(fragment, App.Strings.StringTable.GetString130(), false);
                global::a.ParameterWriter.A(fragment, App.Strings.StringTable.GetString130(), _val + count, App.Strings.StringTable.GetString86());
            }
            else
            {
                int _val = global::a.ParameterWriter.GetWholeNumber(fragment, App.Strings.StringTable.GetString131(), false);
                global::a.ParameterWriter.A(fragment, App.Strings.StringTable.GetString131(), _val + count, App.Strings.StringTable.GetString86());
            }
        }

        /// <summary>
        /// True for the four vertical modes and for Nearest.
        /// </summary>
        private bool NeedsAlignment(global::Kernel.AlignMode type)
        {
            if (type == global::Kernel.AlignMode.Vertical || type == global::Kernel.AlignMode.VerticalPair || type == global::Kernel.AlignMode.VerticalChain || type == global::Kernel.AlignMode.VerticalCross || type == global::Kernel.AlignMode.Nearest)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds a key from the name, a separator string and the suffix, then collects the groups
        /// DocumentHelper.A finds for a prefixed key. NameHelper.A is tried on those groups alone
        /// first. If that gives a blank result, NameHelper.A is called again with the key. Any
        /// exception is logged and an empty string is returned.
        /// </summary>
        private string FindGroupName(TFlex.Model.Document targetDocument, string name, string suffix)
        {
            try
            {
                string key = name + App.Strings.StringTable.GetString138() + suffix;
                string str_group = string.Empty;
                TFlex.Model.Model3D.Model3DObjectGroup[] groups = global::a.DocumentHelper.A(targetDocument, App.Strings.StringTable.GetString139() + key).ToArray();
                str_group = global::a.NameHelper.A(groups);
                if (string.IsNullOrWhiteSpace(str_group))
                {
                    str_group = global::a.NameHelper.A(groups, key);
                }

                return str_group;
            }
            catch (Exception ex)
            {
                global::g.Logger.A(ex.Message);
                return string.Empty;
            }
        }
    }
}
