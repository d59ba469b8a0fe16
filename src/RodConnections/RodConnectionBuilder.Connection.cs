/*
 * BuildConnection decides which end of the first rod (and, where two rods are given, the second)
 * faces the joint, and then builds the connection objects around that choice. The decision is
 * stored in the builder's shared state: AdjustStartOffset, AdjustEndOffset, KeepOrder,
 * PairDistance and ActiveLcs. BuildFragments, ApplyEndOffsets, RotateFragmentsOf, AdjustCountOf
 * and ApplyConnection later read that state. It is set by a cut against a face or a joint plane,
 * by an axis ordering, or by nearest endpoints. Afterwards the method groups the new objects,
 * builds fragments and applies features and links, then deselects everything and commits the
 * document.
 */
namespace RodConnections
{
    using A;
    using a;
    using App.Strings;
    using C;
    using e;
    using E;
    using f;
    using G;
    using g;
    using h;
    using J;
    using ParameterDialogs;
    using RodConnectionCommands;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using AlignMode = Kernel.AlignMode;
    using GC = G.GC;
    using GroupNames = h.GroupNames;
    using ResourceStrings = E.ResourceStrings;

    public partial class RodConnectionBuilder
    {
        /// <summary>
        /// Returns the object produced by linking the second end, or null when no second end is
        /// linked or when mode is DL and there is no first end. The offset is used both as the cut
        /// offset against a face and as the length added to the first rod's fragment parameter.
        /// </summary>
        public ModelObject BuildConnection(AlignMode mode, ConnectionEnd first, ConnectionEnd second, ModelObject firstObject, ModelObject secondObject, ModelFace firstFace, ModelFace secondFace, RodViewModelBase model, string groupName, bool createFragments, bool applyFeatures, bool applyFragmentOperations, bool applyLinks, double offset)
        {
            // For a dirty model, the constraint is applied before any geometry is measured. A link
            // is built only for an end whose C() is a Fragment3D; any other end passes a null
            // link.
            if (model.IsDirty)
            {
                AssociationLink firstLink = null, secondLink = null;
                if (first != null && first.C() != null && first.C() is Fragment3D)
                {
                    firstLink = AssociationLink.Create((first.C() as Fragment3D), first.B());
                }
                if (second != null && second.C() != null && second.C() is Fragment3D)
                {
                    secondLink = AssociationLink.Create((second.C() as Fragment3D), second.B());
                }
                this.ApplyConstraint(mode, firstLink, secondLink, firstObject, secondObject, firstFace, secondFace, model, groupName, createFragments, applyFeatures, applyFragmentOperations, applyLinks, offset);
            }
            ModelObject modelObject = null;
            // The mode's text form is passed on to BuildFragments.
            string modeName = Logger.A(mode);
            // These defaults give 0 <= 0.000001, so AdjustStartOffset ends up true whenever no cut
            // or measurement replaces them.
            double startDistance = 0.0;
            double endDistance = 0.000001;
            if ((first != null) && (second != null))
            {
                bool resolved = false;
                if (secondFace != null)
                {
                    // When a face is given, the first rod is cut by that face's plane, and the
                    // second rod is not touched. CutEnd.COi means the cut did not resolve a side,
                    // which leaves the base-point fallback below to decide.
                    CutEnd side = first.A(secondFace.Geometry.Plane, offset);
                    first.A(false);
                    if (side != CutEnd.COi)
                    {
                        resolved = true;
                        switch (side)
                        {
                            // The tiny distances exist only to make the comparison at the end pick
                            // a side: COj gives 0.000001 <= 0, which is false, so
                            // AdjustStartOffset becomes false. COk gives the reverse.
                            case CutEnd.COj:
                                startDistance = 0.000001;
                                endDistance = 0.0;
                                break;

                            case CutEnd.COk:
                                startDistance = 0.0;
                                endDistance = 0.000001;
                                break;
                        }
                    }
                }
                else
                {
                    // The trace grows at each checkpoint and is written as a warning only if an
                    // exception escapes. The log then shows how far the joint step got.
                    string trace = StringTable.GetString86();
                    try
                    {
                        // With no face, the two rods' joint supplies the cutting planes; a null
                        // joint leaves the fallback below to decide.
                        RodJoint intersection = GC.GetJoint(first, second);
                        if (intersection != null)
                        {
                            CutEnd side = CutEnd.COi;
                            trace = trace + StringTable.GetString132();
                            trace = trace + StringTable.GetString133();
                            double projectionOffset = 0.0;
                            // A connection model cuts both rods on the mitre plane. The projection
                            // offset is the model's Synonyms value times the factor read from the
                            // document.
                            RodConnectionModel connectionModel = model as RodConnectionModel;
                            if (connectionModel != null)
                            {
                                projectionOffset = connectionModel.Synonyms * DocumentHelper.A(this.document);
                                if (intersection.GetMitrePlane() != null)
                                {
                                    // An end without a base point is projected through its
                                    // midpoint instead.
                                    BasePoint3D firstPoint = first.B();
                                    if (firstPoint == null)
                                    {
                                        firstPoint = first.GetMidpoint();
                                    }
                                    BasePoint3D secondPoint = second.B();
                                    if (secondPoint == null)
                                    {
                                        secondPoint = second.GetMidpoint();
                                    }
                                    RodCut firstProjection = first.A(intersection.GetMitrePlane(), RodEnd.G, 0.0, firstPoint);
                                    // Only the first rod's projection result chooses the side; the
                                    // second rod is cut with the same offset but its result is
                                    // ignored.
                                    side = first.A(firstProjection, projectionOffset);
                                    RodCut secondProjection = second.A(intersection.GetMitrePlane(), RodEnd.G, 0.0, secondPoint);
                                    second.A(secondProjection, projectionOffset);
                                    first.A(false);
                                    second.A(false);
                                }
                                trace = trace + StringTable.GetString342();
                            }
                            else if (!((model is ConnectionViewModel) || (model is SectionViewModel) || (model is ReportStub)))
                            {
                                SectionCalculator calculator = model as SectionCalculator;
                                if ((calculator == null) || !calculator.Height)
                                {
                                    side = first.A(intersection.GetFirstButtPlane(), offset);
                                    first.A(false);
                                }
                            }
                            trace = trace + StringTable.GetString134();
                            first.A(false);
                            second.A(false);
                            // The changes are applied before the first rod's end points are read,
                            // so the distances are measured after the cuts.
                            this.document.ApplyChanges();
                            if (side != CutEnd.COi)
                            {
                                resolved = true;
                                // Each distance is measured in its own try, so a failure leaves
                                // that value at its default while the other is still set. Example:
                                // start 5 and end 3 from the joint point gives 5 <= 3, which is
                                // false, so AdjustStartOffset becomes false.
                                BasePoint3D center = intersection.GetPoint();
                                try
                                {
                                    startDistance = first.V().Distance(center);
                                }
                                catch (Exception exception)
                                {
                                    Logger.A(exception.Message);
                                }
                                try
                                {
                                    endDistance = first.v().Distance(center);
                                }
                                catch (Exception exception)
                                {
                                    Logger.A(exception.Message);
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Log.ForceWrite(Log.Severity.ERROR, StringTable.GetString135() + exception.Message + StringTable.GetString136());
                        Log.ForceWrite(Log.Severity.ERROR, (StringTable.GetString135() + exception.InnerException) + StringTable.GetString136());
                        Log.ForceWrite(Log.Severity.ERROR, StringTable.GetString135() + exception.StackTrace + StringTable.GetString136());
                        Log.ForceWrite(Log.Severity.WARNING, trace.ToString());
                    }
                }
                // Fallback when no cut resolved a side: the first rod's end distances are measured
                // from its base point. Without a base point, the defaults stand.
                if (!resolved)
                {
                    BasePoint3D basePoint = first.B();
                    if (basePoint != null)
                    {
                        try
                        {
                            startDistance = first.V().Distance(basePoint);
                        }
                        catch (Exception exception)
                        {
                            Logger.A(exception.Message);
                        }
                        try
                        {
                            endDistance = first.v().Distance(basePoint);
                        }
                        catch (Exception exception)
                        {
                            Logger.A(exception.Message);
                        }
                    }
                }
            }
            else if (first != null)
            {
                BasePoint3D basePoint = first.B();
                if (basePoint != null)
                {
                    try
                    {
                        startDistance = first.V().Distance(basePoint);
                    }
                    catch (Exception exception)
                    {
                        Logger.A(exception.Message);
                    }
                    try
                    {
                        endDistance = first.v().Distance(basePoint);
                    }
                    catch (Exception exception)
                    {
                        Logger.A(exception.Message);
                    }
                }
            }
            else if (AlignMode.DL == mode)
            {
                // In mode DL with no first end, nothing is built and the document is not
                // committed.
                return null;
            }
            // True when the first rod's start is at least as close to the reference point as its
            // end; a tie counts as the start.
            this.AdjustStartOffset = startDistance <= endDistance;
            if ((first != null) && (second != null))
            {
                // In modes AF, DX and DY, the four endpoints are ordered by position along the
                // first rod's axis. The two ends that meet in the middle of that order then
                // overwrite the offset flags.
                if ((AlignMode.AF == mode) || (AlignMode.DX == mode) || (AlignMode.DY == mode))
                {
                    try
                    {
                        List<Tuple<BasePoint3D, AxisSide, double>> sides = new List<Tuple<BasePoint3D, AxisSide, double>>();
                        PointProjector projector = first.e();
                        // Without a projector the list stays empty. Both checks below then fail,
                        // and the else branch logs a message.
                        if (projector != null)
                        {
                            BaseDirection axis = projector.GetDirection();
                            BasePoint3D firstStart = first.V();
                            BasePoint3D firstEnd = first.v();
                            BasePoint3D secondStart = second.V();
                            BasePoint3D secondEnd = second.v();
                            // Each endpoint is turned into a direction and reduced to a scalar
                            // position on the axis.
                            double firstStartPosition = Logger.GetAxisPosition(axis, new Direction(firstStart.X, firstStart.Y, firstStart.Z));
                            double secondStartPosition = Logger.GetAxisPosition(axis, new Direction(secondStart.X, secondStart.Y, secondStart.Z));
                            double firstEndPosition = Logger.GetAxisPosition(axis, new Direction(firstEnd.X, firstEnd.Y, firstEnd.Z));
                            double secondEndPosition = Logger.GetAxisPosition(axis, new Direction(secondEnd.X, secondEnd.Y, secondEnd.Z));
                            sides.Add(Tuple.Create<BasePoint3D, AxisSide, double>(firstStart, AxisSide.FirstNear, firstStartPosition));
                            sides.Add(Tuple.Create<BasePoint3D, AxisSide, double>(secondStart, AxisSide.SecondNear, secondStartPosition));
                            sides.Add(Tuple.Create<BasePoint3D, AxisSide, double>(firstEnd, AxisSide.FirstFar, firstEndPosition));
                            sides.Add(Tuple.Create<BasePoint3D, AxisSide, double>(secondEnd, AxisSide.SecondFar, secondEndPosition));
                        }
                        if (sides.Count > 1)
                        {
                            // Ascending sort by axis position only; the point and side label are
                            // carried along.
                            sides.Sort(delegate(Tuple<BasePoint3D, AxisSide, double> left, Tuple<BasePoint3D, AxisSide, double> right) {
                                double position = left.Item3;
                                return position.CompareTo(right.Item3);
                            });
                            // If the two lowest positions belong to different rods, KeepOrder is
                            // cleared. This method never sets KeepOrder to true.
                            if ((((sides.ElementAt(0).Item2 == AxisSide.FirstNear) || (sides.ElementAt(0).Item2 == AxisSide.FirstFar)) && ((sides.ElementAt(1).Item2 == AxisSide.SecondNear) || (sides.ElementAt(1).Item2 == AxisSide.SecondFar))) || (((sides.ElementAt(0).Item2 == AxisSide.SecondNear) || (sides.ElementAt(0).Item2 == AxisSide.SecondFar)) && ((sides.ElementAt(1).Item2 == AxisSide.FirstNear) || (sides.ElementAt(1).Item2 == AxisSide.FirstFar))))
                            {
                                this.KeepOrder = false;
                            }
                        }
                        if (sides.Count > 2)
                        {
                            // Indexes 1 and 2 are the inner pair of the sorted four. Example:
                            // first 0 to 10 and second 12 to 20 sort as FirstNear, FirstFar,
                            // SecondNear, SecondFar. The inner pair is then FirstFar at 10 and
                            // SecondNear at 12.
                            int middleIndex = 1;
                            int nextIndex = 2;
                            if ((((sides.ElementAt(middleIndex).Item2 == AxisSide.FirstNear) || (sides.ElementAt(middleIndex).Item2 == AxisSide.FirstFar)) && ((sides.ElementAt(nextIndex).Item2 == AxisSide.SecondNear) || (sides.ElementAt(nextIndex).Item2 == AxisSide.SecondFar))) || (((sides.ElementAt(middleIndex).Item2 == AxisSide.SecondNear) || (sides.ElementAt(middleIndex).Item2 == AxisSide.SecondFar)) && ((sides.ElementAt(nextIndex).Item2 == AxisSide.FirstNear) || (sides.ElementAt(nextIndex).Item2 == AxisSide.FirstFar))))
                            {
                                // PairDistance is the scaled distance between the two inner
                                // points, one from each rod. In the example above, that is the
                                // points at 10 and 12.
                                this.PairDistance = this.ScaledPointDistance(this.ActiveDocument, sides.ElementAt(middleIndex).Item1, sides.ElementAt(nextIndex).Item1, first.e(), second.e());
                                // Because the inner pair comes from different rods, one switch
                                // sets AdjustStartOffset from the first rod's end and the other
                                // sets AdjustEndOffset from the second's. The example gives false
                                // and true.
                                switch (sides.ElementAt(middleIndex).Item2)
                                {
                                    case AxisSide.FirstNear:
                                        this.AdjustStartOffset = true;
                                        break;

                                    case AxisSide.SecondNear:
                                        this.AdjustEndOffset = true;
                                        break;

                                    case AxisSide.FirstFar:
                                        this.AdjustStartOffset = false;
                                        break;

                                    case AxisSide.SecondFar:
                                        this.AdjustEndOffset = false;
                                        break;
                                }
                                switch (sides.ElementAt(nextIndex).Item2)
                                {
                                    case AxisSide.FirstNear:
                                        this.AdjustStartOffset = true;
                                        break;

                                    case AxisSide.SecondNear:
                                        this.AdjustEndOffset = true;
                                        break;

                                    case AxisSide.FirstFar:
                                        this.AdjustStartOffset = false;
                                        break;

                                    case AxisSide.SecondFar:
                                        this.AdjustEndOffset = false;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            Logger.A(StringTable.GetString137());
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.A(exception.Message);
                    }
                }
            }
            // In mode DZ the flags come from whichever pair of endpoints, one from each rod, lies
            // closest. The AxisSide labels are reused here to name the four pairs.
            if (((first != null) && (second != null)) && (AlignMode.DZ == mode))
            {
                try
                {
                    List<Tuple<double, AxisSide>> distances = new List<Tuple<double, AxisSide>>();
                    BasePoint3D firstStart = first.V();
                    BasePoint3D firstEnd = first.v();
                    BasePoint3D secondStart = second.V();
                    BasePoint3D secondEnd = second.v();
                    double startToStart = firstStart.Distance(secondStart);
                    double startToEnd = firstStart.Distance(secondEnd);
                    double endToStart = firstEnd.Distance(secondStart);
                    double endToEnd = firstEnd.Distance(secondEnd);
                    // FirstNear means start to start, SecondNear start to end, FirstFar end to
                    // start and SecondFar end to end.
                    distances.Add(Tuple.Create<double, AxisSide>(startToStart, AxisSide.FirstNear));
                    distances.Add(Tuple.Create<double, AxisSide>(startToEnd, AxisSide.SecondNear));
                    distances.Add(Tuple.Create<double, AxisSide>(endToStart, AxisSide.FirstFar));
                    distances.Add(Tuple.Create<double, AxisSide>(endToEnd, AxisSide.SecondFar));
                    // Tuples compare by distance first, so Min returns the closest pair; equal
                    // distances fall back to the label order. Example: end to start is closest,
                    // giving false for the start flag and true for the end flag.
                    switch (distances.Min<Tuple<double, AxisSide>>().Item2)
                    {
                        case AxisSide.FirstNear:
                            this.AdjustStartOffset = true;
                            this.AdjustEndOffset = true;
                            break;

                        case AxisSide.SecondNear:
                            this.AdjustStartOffset = true;
                            this.AdjustEndOffset = false;
                            break;

                        case AxisSide.FirstFar:
                            this.AdjustStartOffset = false;
                            this.AdjustEndOffset = true;
                            break;

                        case AxisSide.SecondFar:
                            this.AdjustStartOffset = false;
                            this.AdjustEndOffset = false;
                            break;
                    }
                }
                catch (Exception exception)
                {
                    Logger.A(exception.Message);
                }
            }
            // Only a first rod whose l() is a Fragment3D has its parameter extended and its
            // coordinate system picked.
            if ((first != null) && (first.l() is Fragment3D))
            {
                // Offsets of 0.00001 or less in size leave the parameter unchanged. Otherwise the
                // offset is added to the parameter on the chosen side: sK when the start is not
                // adjusted, sj when it is.
                if (Math.Abs(offset) > 0.00001)
                {
                    if (!this.AdjustStartOffset)
                    {
                        double extension = offset;
                        ParameterHandle parameter = ParameterFactory.CreateHandle(first.l() as Fragment3D, ParameterNames.sK, true, false, true);
                        parameter.SetValue(parameter.GetValue().Value + extension);
                    }
                    else
                    {
                        double extension = offset;
                        ParameterHandle parameter = ParameterFactory.CreateHandle(first.l() as Fragment3D, ParameterNames.sj, true, false, true);
                        parameter.SetValue(parameter.GetValue().Value + extension);
                    }
                }
                bool aligned = this.NeedsAlignment(mode);
                try
                {
                    // One of four coordinate system names is chosen by the start flag and by
                    // whether the mode needs alignment. If the lookup fails, ActiveLcs is set to
                    // null.
                    string lcsName = !this.AdjustStartOffset ? (!aligned ? LcsNames.rX : LcsNames.rY) : (!aligned ? LcsNames.rw : LcsNames.rx);
                    LCS lcs = null;
                    try
                    {
                        lcs = ParameterWriter.GetLcsOrValue(first.l() as Fragment3D, lcsName);
                    }
                    catch (Exception exception)
                    {
                        Logger.A(exception.Message);
                    }
                    this.ActiveLcs = lcs;
                }
                catch
                {
                }
            }
            // The group is cleared on each call, so a group from an earlier connection is never
            // reused by accident.
            this.objectGroup = null;
            // Mode DL never gets a group. Without fragment creation, modes DP, DQ and DR also skip
            // it.
            if ((AlignMode.DL != mode) && (createFragments || ((mode != AlignMode.DP) && (mode != AlignMode.DQ) && (mode != AlignMode.DR))))
            {
                // Mode DS shares one group of a fixed name, found by scanning the document's
                // objects and created only when absent. Every other mode gets a new group whose
                // title is resolved against groupName.
                if (AlignMode.DS == mode)
                {
                    string groupTitle = GroupNames.aMB;
                    foreach (ModelObject candidate in this.ActiveDocument.GetObjects())
                    {
                        if ((candidate is Model3DObjectGroup) && (candidate.Name == groupTitle))
                        {
                            this.objectGroup = candidate as Model3DObjectGroup;
                            break;
                        }
                    }
                    if (this.objectGroup == null)
                    {
                        this.objectGroup = new Model3DObjectGroup(this.document, groupTitle, (ObjectType)29);
                    }
                }
                else
                {
                    string title = ResourceStrings.NE();
                    title = this.FindGroupName(this.document, title, groupName);
                    this.objectGroup = new Model3DObjectGroup(this.document, title, (ObjectType)29);
                }
                // Each new connection group is placed under the shared container group.
                this.GetOrCreateGroup().Add(this.objectGroup);
            }
            if (createFragments)
            {
                // Fragments are built from the state set above: the mode name, PairDistance and
                // KeepOrder.
                List<Fragment3D> fragments = this.BuildFragments(first, second, modeName, model, this.PairDistance, this.KeepOrder);
                if (((fragments != null) && (mode != AlignMode.DT)) && applyFragmentOperations)
                {
                    foreach (Fragment3D fragment in fragments)
                    {
                        // Each fragment gets two feature operations, unless the mode is DT or
                        // fragment operations are off. The result of the pass with true becomes
                        // the first argument of the pass with false.
                        this.ApplyFeatureOperation(this.ApplyFeatureOperation(fragment, fragment, model, this.Fragments, true), fragment, model, this.Fragments, false);
                    }
                }
            }
            // This step depends only on the Fragments collection being non-empty, not on
            // createFragments. The offsets, rotation and count all use the side chosen by
            // AdjustStartOffset.
            if ((this.Fragments != null) && (this.Fragments.Count > 0))
            {
                this.ApplyEndOffsets(first, second, model, this.PairDistance, this.KeepOrder);
                this.RotateFragmentsOf(this.Fragments, first, this.AdjustStartOffset, mode);
                this.AdjustCountOf(first, this.Fragments.Count, this.AdjustStartOffset);
            }
            if (first != null)
            {
                this.ApplyConnection(first, model, this.AdjustStartOffset);
                if (applyLinks)
                {
                    // The first end's link result is discarded; only the second end's link becomes
                    // the return value.
                    this.ApplyLink(firstObject, first, model, this.Fragments, true);
                }
            }
            if ((second != null) && applyLinks)
            {
                modelObject = this.ApplyLink(secondObject, second, model, this.Fragments, false);
            }
            if (applyFeatures)
            {
                // Features are applied in two passes, with true and then false, over the same
                // fragments.
                this.ApplyFeature(model, this.Fragments, true);
                this.ApplyFeature(model, this.Fragments, false);
            }
            // The selection is cleared and the document committed last, after all objects and
            // links exist.
            this.document.Selection.DeselectAll();
            this.document.ApplyChanges();
            return modelObject;
        }

        private Model3DObjectGroup GetOrCreateGroup()
        {
            // The parent group is found by name or created. The child group is created and added
            // to the parent only when no group with its name exists.
            Model3DObjectGroup parentObject = DocumentHelper.FindGroup(this.document, ResourceStrings.DG()) ?? new Model3DObjectGroup(this.document, ResourceStrings.DG(), 0);
            Model3DObjectGroup group = DocumentHelper.FindGroup(this.document, ResourceStrings.iF());
            if (group == null)
            {
                group = new Model3DObjectGroup(this.document, ResourceStrings.iF(), 0);
                parentObject.Add(group);
            }
            return group;
        }

        public void ApplyFlags(CommandAction action, bool enabled)
        {
        }

        public void ApplyPairFlags(bool first, bool second)
        {
        }

        public enum ConnectionMode
        {
            Unset,
            Forward,
            Backward
        }

        /// <summary>
        /// Labels for a rod endpoint when sorting along the axis. In mode DZ they instead label a
        /// pair of endpoints, one from each rod.
        /// </summary>
        private enum AxisSide
        {
            FirstNear,
            SecondNear,
            FirstFar,
            SecondFar
        }
    }
}
