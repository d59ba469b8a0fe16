/*
 * Turns an ordered list of posts into swept bodies along a path and returns one FragmentSet per
 * stretch. BuildFragmentSets first asks EdgeDirectionHelper for curve segments between each pair
 * of neighbouring posts, plus one run for the last post alone. Each run is kept with its profile,
 * its rotation and the corner offsets read from the post's dialog options. The runs are then
 * stitched at their corners and trimmed at the outer ends. Each run is converted into a Path3D,
 * the profile is swept along it, and the new fragments are mitred against those already built, so
 * sets must be built in path order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using a;
using App.Text.Railings;
using D;
using e;
using E;
using f;
using G;
using H;
using I;
using i;
using J;
using j;
using L;
using ParameterDialogs;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using DialogOptions = Gui.DialogOptions;
using EdgeKind = Gui.EdgeKind;
using VectorMath = App.Config.VectorMath;
using AngleHelper = Gui.AngleHelper;
// The sweep's join of its segments: 049's JoinMode (Left = mitred), not System.GC nor the shared G.GC (the rods' joint, fw).
using GC = App.Extrusion.JoinMode;
// The cut of two rails meeting at a corner, as 059's RodEndCutter cuts two rods: the rod (Rod), its joint (fw.A gives RodJoint, whose A()
// is the mitre plane), the cut of an end against it (RodCut), the end nearest the joint (fZ.Trim).
using Rod = f.Rod;
using RodJoint = f.RodJoint;
using fw = G.GC;
using RodCut = f.RodCut;
using fZ = G.RodEnd;
// The bent rail on an arc: 036's bent beam placement (049's arc bend), laid on the beam's middle fibre.
using PointsLcsEditor = BendedMetalFavorites.PlacementHandle;
using fY = G.InsertTypeKind;

namespace App.Fragments
{
    /// <summary>
    /// Stateless: every member is static, and all working state lives in locals of
    /// BuildFragmentSets and is passed down as arguments.
    /// </summary>
    public class PathFragmentBuilder
    {
        /// <summary>
        /// Returns null when posts, path or fragments is null. Otherwise the list may be shorter
        /// than the post count, because stretches that yield no segments or an empty Path3D are
        /// skipped. fragments is indexed in step with posts, so it needs at least as many entries.
        /// When context.cNV is set, the message queue is pumped after each stretch, and a set
        /// context.cNu ends the build early with the sets made so far.
        /// </summary>
        public static List<FragmentSet> BuildFragmentSets(App.Naming.BuildContext context, Path3D path, List<PostModel> posts, List<Fragment3D> fragments, BendRange highlightRange, bool firstOption, bool secondOption, bool asDecorations, List<Decoration> decorations, Document document, DisplaySettings displaySettings, Model3DObjectGroup group)
        {
            if (posts == null || path == null || fragments == null)
            {
                return null;
            }

            // Each bundle holds the segments of one stretch together with the values needed later
            // to sweep and join it. Once a stretch is dropped, bundle indices no longer match post
            // indices.
            List<SegmentBundle> bundles = new List<SegmentBundle>();
            // Every fragment built so far, across all sets; its last entry is the end that the
            // next set is mitred against.
            List<Fragment3D> builtFragments = new List<Fragment3D>();
            List<FragmentSet> result = new List<FragmentSet>();
            Path3D previousPath;
            // One pass per neighbouring pair: with 4 posts the pairs are 0-1, 1-2 and 2-3, and the
            // last post gets its own pass below.
            for (int index = 0; index < posts.Count - 1; index++)
            {
                bool highlighted = BendLineBuilder.ContainsIndex(index, highlightRange);
                int startIndex = index;
                int endIndex = startIndex + 1;
                Fragment3D startFragment = fragments[startIndex];
                Fragment3D endFragment = fragments[endIndex];
                ParameterValue profile = posts[index].Core().B().GetTint().cMT;
                double rotation = posts[index].Core().B().GetTint().B();
                int faceId = posts[index].Index();
                List<double> offsets = new List<double>();
                // Offset at a post: the frame value C().A() plus half the profile width divided by
                // the sine of (C().cNf − 90), all scaled by DocumentHelper.A(document). For
                // example, width 40 and cNf 120 give sin 30° = 0.5, so the half-width 20 grows to
                // 40 before being added and scaled.
                double startOffset = (posts[startIndex].Core().B().GetFrame().C().A() + GetProfileWidth(posts[startIndex].Core().B()) * 0.5 * (1.0 / Math.Sin(AngleHelper.a(posts[startIndex].Core().B().GetFrame().C().cNf - 90.0)))) * DocumentHelper.A(document);
                double endOffset = (posts[endIndex].Core().B().GetFrame().C().A() + GetProfileWidth(posts[endIndex].Core().B()) * 0.5 * (1.0 / Math.Sin(AngleHelper.a(posts[endIndex].Core().B().GetFrame().C().cNf - 90.0)))) * DocumentHelper.A(document);
                offsets.Add(startOffset);
                offsets.Add(endOffset);
                List<double> lengths = new List<double>();
                lengths.Add(BendLineBuilder.ComputeSegmentLength(posts[startIndex].Core().B().GetFrame().A(), posts[startIndex].Core().B().GetFrame().B(), posts[startIndex].Core().B().GetLabel(), posts[startIndex].Core().B().GetFrame().b(), posts[startIndex].Core().B().GetLegend(), posts[startIndex].Core().B().GetLegend().aYC));
                lengths.Add(BendLineBuilder.ComputeSegmentLength(posts[endIndex].Core().B().GetFrame().A(), posts[endIndex].Core().B().GetFrame().B(), posts[endIndex].Core().B().GetLabel(), posts[endIndex].Core().B().GetFrame().b(), posts[endIndex].Core().B().GetLegend(), posts[endIndex].Core().B().GetLegend().aYC));
                // The up direction is fixed to +Y for every stretch; BuildFragments later receives
                // a copy of it.
                BaseDirection direction = new Direction(0.0, 1.0, 0.0);
                // Corner data comes only from the pair's first post: the start side reads cmH and
                // cmG, the end side reads cmh and cmg, and both share cmf.
                CornerOffset startCorner = GetStartCorner(posts[index].Graphics, posts[index].Frame.cmH, posts[index].Frame.cmf, posts[index].Frame.cmG, DocumentHelper.A(document));
                CornerOffset endCorner = GetEndCorner(posts[index].Graphics, posts[index].Frame.cmh, posts[index].Frame.cmf, posts[index].Frame.cmg, DocumentHelper.A(document));
                // A stretch whose end corner is not joined is built from its start fragment alone,
                // with both indices equal, instead of running to the next post.
                if (!endCorner.IsJoined())
                {
                    endIndex = index;
                    endFragment = startFragment;
                }
                // When EdgeDirectionHelper.A returns null or an empty list, the stretch gets no
                // bundle.
                List<CurveSegment> segments = EdgeDirectionHelper.A(startFragment, endFragment, path, offsets, lengths, startIndex, endIndex, firstOption, secondOption, direction, document, false, false, faceId, 0.0);
                if (segments != null && segments.Count > 0)
                    bundles.Add(new SegmentBundle(segments, direction, startCorner, endCorner, highlighted, profile, rotation));
                // This check sits inside the pair loop, so a cancel here returns the result list
                // while it is still empty.
                if (context.cNV)
                {
                    Application.DoEvents();
                    if (context.cNu)
                        return result;
                }
            }
            
            // The last post gets a bundle of its own, built from the last fragment only, with one
            // offset and one length. With a single post, this is the only bundle.
            if (posts.Count > 0)
            {
                bool highlighted = BendLineBuilder.ContainsIndex(posts.Count - 1, highlightRange);
                Fragment3D startFragment = fragments.Last();
                Fragment3D endFragment = fragments.Last();
                ParameterValue profile = posts.Last().Core().B().GetTint().cMT;
                double rotation = posts.Last().Core().B().GetTint().B();
                int faceId = posts.Last().Index();
                List<double> offsets = new List<double>();
                // Same offset formula as in the pair loop, but scaled with the path's document.
                offsets.Add((posts.Last().Core().B().GetFrame().C().A() + GetProfileWidth(posts.Last().Core().B()) * 0.5 * (1.0 / Math.Sin(AngleHelper.a(posts.Last().Core().B().GetFrame().C().cNf - 90.0)))) * DocumentHelper.A(path.Document));
                List<double> lengths = new List<double>();
                lengths.Add(BendLineBuilder.ComputeSegmentLength(posts[posts.Count - 1].Core().B().GetFrame().A(), posts[posts.Count - 1].Core().B().GetFrame().B(), posts[posts.Count - 1].Core().B().GetLabel(), posts[posts.Count - 1].Core().B().GetFrame().b(), posts[posts.Count - 1].Core().B().GetLegend(), posts[posts.Count - 1].Core().B().GetLegend().aYC));
                BaseDirection direction = new Direction(0.0, 1.0, 0.0);
                List<CurveSegment> segments = EdgeDirectionHelper.A(startFragment, endFragment, path, offsets, lengths, posts.Count - 1, posts.Count - 1, firstOption, secondOption, direction, document, false, false, faceId, 0.0);
                if (segments != null && segments.Count > 0)
                    bundles.Add(new SegmentBundle(segments, direction, GetStartCorner(posts.Last().Graphics, posts.Last().Frame.cmH, posts.Last().Frame.cmf, posts.Last().Frame.cmG, DocumentHelper.A(document)), GetEndCorner(posts.Last().Graphics, posts.Last().Frame.cmh, posts.Last().Frame.cmf, posts.Last().Frame.cmg, DocumentHelper.A(document)), highlighted, profile, rotation));
            }
            
            // Stitching runs from the second bundle on, each time against the already adjusted
            // previous bundle, so the order of passes matters.
            for (int index = 1; index < bundles.Count; index++)
            {
                List<CurveSegment> current = bundles[index].GetSegments();
                List<CurveSegment> previous = bundles[index - 1].GetSegments();
                CornerOffset startCorner = bundles[index].GetStartCorner();
                // A joined corner just moves the start of this run onto a copy of the previous
                // run's end point. Otherwise the two lines are intersected and the joint is then
                // shifted by the corner offset.
                if (startCorner.IsJoined())
                    current[0].A((BasePoint3D) new Point3D(previous.Last().a()));
                else
                {
                    JoinSegments(previous, current);
                    ShiftJoint(previous, current, startCorner.GetOffset());
                }
            }
            // Only the outer ends are trimmed here: the first run's start by its start-corner
            // offset, and the last run's end by its end-corner offset.
            if (bundles.Count > 0)
            {
                List<CurveSegment> firstSegments = bundles.First().GetSegments();
                List<CurveSegment> lastSegments = bundles.Last().GetSegments();
                CornerOffset firstCorner = bundles.First().GetStartCorner();
                CornerOffset lastCorner = bundles.Last().GetEndCorner();
                OffsetStart(firstSegments, firstCorner.GetOffset());
                OffsetEnd(lastSegments, lastCorner.GetOffset());
            }
            // previousPath is updated only when a run yields a non-empty Path3D, so a skipped run
            // leaves the last built path paired with the last built fragments.
            previousPath = null;
            for (int index = 0; index < bundles.Count; ++index)
            {
                // A run that converts to a null or empty Path3D produces no set.
                Path3D segmentPath = EdgeDirectionHelper.A(bundles[index].GetSegments(), document);
                if (segmentPath != null && segmentPath.Path3DSegments != null && segmentPath.Path3DSegments.Count<Path3D.Path3DSegment>() > 0)
                {
                    bool highlighted = bundles[index].IsHighlighted();
                    BaseDirection bundleDirection = bundles[index].GetDirection();
                    BaseDirection upDirection = new Direction(bundleDirection.X, bundleDirection.Y, bundleDirection.Z);
                    ParameterValue profile = bundles[index].GetProfile();
                    double rotation = bundles[index].GetRotation();
                    CornerOffset startCorner = bundles[index].GetStartCorner();
                    CornerOffset endCorner = bundles[index].GetEndCorner();
                    FragmentSet fragmentSet = BuildFragments(context, segmentPath, profile, rotation, upDirection, asDecorations, highlighted, decorations, document, group);
                    result.Add(fragmentSet);
                    // Joining must happen before the new fragments are appended to builtFragments,
                    // because JoinFragmentSets takes the last entry of builtFragments as the
                    // previous end.
                    JoinFragmentSets(builtFragments, fragmentSet.GetFragments(), startCorner, endCorner, previousPath, segmentPath, displaySettings);
                    builtFragments.AddRange((IEnumerable<Fragment3D>) fragmentSet.GetFragments());
                    previousPath = segmentPath;
                }
                if (context.cNV)
                {
                    Application.DoEvents();
                    if (context.cNu)
                        return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Chooses which of the profile's two sizes lies across the offset. A rotation that is not
        /// a multiple of 180 uses cMT.E(), otherwise cMT.e(): 90 or 270 give E(), while 0, 180 and
        /// -180 give e().
        /// </summary>
        private static double GetProfileWidth(ViewSettings settings)
        {
            if (settings.GetTint().B() % 180.0 != 0.0)
                return settings.GetTint().cMT.E();
            return settings.GetTint().cMT.e();
        }

        /// <summary>
        /// Closes the gap or overlap between the last segment of one run and the first segment of
        /// the next through CurveSegment.IntersectLines. A null result leaves both segments
        /// untouched.
        /// </summary>
        private static void JoinSegments(List<CurveSegment> previous, List<CurveSegment> next)
        {
            LineEdgeWrapper joint = CurveSegment.IntersectLines(previous.Last(), next.First(), LineEdgeWrapper.F());
            if (joint == null)
                return;
            // A result whose d() is below 1E-05 is treated as a single point, and both segments
            // are snapped to its A().
            if (((CurveSegment) joint).d() < 1E-05)
            {
                previous[previous.Count - 1].a(new Point3D(((CurveSegment) joint).A()));
                next[0].A(new Point3D(((CurveSegment) joint).A()));
            }
            else
            {
                // Otherwise each segment is moved to whichever end of the result lies on its own
                // line by ConnectorLookup.IsOnLine, checking A() before a(). A segment that
                // matches neither end keeps its point.
                if (ConnectorLookup.IsOnLine(previous[previous.Count - 1].A(), previous[previous.Count - 1].a(), ((CurveSegment) joint).A()))
                    previous[previous.Count - 1].a(new Point3D(((CurveSegment) joint).A()));
                else if (ConnectorLookup.IsOnLine(previous[previous.Count - 1].A(), previous[previous.Count - 1].a(), ((CurveSegment) joint).a()))
                    previous[previous.Count - 1].a(new Point3D(((CurveSegment) joint).a()));
                if (ConnectorLookup.IsOnLine(next[0].A(), next[0].a(), ((CurveSegment) joint).A()))
                    next[0].A(new Point3D(((CurveSegment) joint).A()));
                else
                {
                    if (!ConnectorLookup.IsOnLine(next[0].A(), next[0].a(), ((CurveSegment) joint).a()))
                        return;
                    next[0].A(new Point3D(((CurveSegment) joint).a()));
                }
            }
        }

        /// <summary>
        /// Offsets below 1E-05 in magnitude are ignored. Any other value moves both sides of the
        /// joint by the same amount: the previous run's end and the next run's start.
        /// </summary>
        private static void ShiftJoint(List<CurveSegment> previous, List<CurveSegment> next, double offset)
        {
            if (Math.Abs(offset) < 1E-05)
                return;
            OffsetEnd(previous, offset);
            OffsetStart(next, offset);
        }

        /// <summary>
        /// Moves the first segment's start along the direction VectorMath.A gives for end minus
        /// start. A positive offset pulls the start toward the end, and a negative one pushes it
        /// back beyond the old start.
        /// </summary>
        private static void OffsetStart(List<CurveSegment> segments, double offset)
        {
            BasePoint3D point3D = new Point3D(segments[0].A());
            BaseDirection baseDirection = VectorMath.A((BaseDirection) (segments[0].a() - segments[0].A()));
            segments[0].A(point3D + (BaseDirection) (baseDirection * offset));
        }

        /// <summary>
        /// Mirror of OffsetStart on the last segment: the start-to-end direction is scaled by
        /// −offset, so a positive offset pulls the end back toward the start.
        /// </summary>
        private static void OffsetEnd(List<CurveSegment> segments, double offset)
        {
            BasePoint3D point3D = new Point3D(segments[segments.Count - 1].a());
            BaseDirection baseDirection = VectorMath.A((BaseDirection) (segments[segments.Count - 1].a() - segments[segments.Count - 1].A()));
            segments[segments.Count - 1].a(point3D + (BaseDirection) (baseDirection * -offset));
        }

        /// <summary>
        /// Maps the start-side edge kind in options.A() to a CornerOffset. SharpCut yields Straight
        /// with no offset only when angle is near 0, ±180 or ±360 and firstValue equals secondValue
        /// within 1E-05; otherwise it yields Nothing. Vertex yields Straight with the scaled length
        /// from options.A().a(). Symmetric yields Diagonal, and any other kind yields Nothing.
        /// </summary>
        private static CornerOffset GetStartCorner(DialogOptions options, double angle, double firstValue, double secondValue, double scale)
        {
            if (options.A().B() == EdgeKind.EdgeKindValue.SharpCut)
            {
                return (!(Math.Abs(Math.Abs(angle) - 180.0) < 1E-05) && !(Math.Abs(angle) < 1E-05) && !(Math.Abs(Math.Abs(angle) - 360.0) < 1E-05) || !(Math.Abs(firstValue - secondValue) < 1E-05)) ? new CornerOffset(CornerOffset.JoinKind.Nothing, 0.0) : new CornerOffset(CornerOffset.JoinKind.Straight, 0.0);
            }
            if (options.A().B() == EdgeKind.EdgeKindValue.Vertex)
                return new CornerOffset(CornerOffset.JoinKind.Straight, LengthMath.B(options.A().a()) * scale);
            if (options.A().B() != EdgeKind.EdgeKindValue.Symmetric)
                return new CornerOffset(CornerOffset.JoinKind.Nothing, 0.0);
            // Symmetric angle folding: a straight ±180 is taken as 90, values above 180 become 360
            // minus the value, and values below −180 get 360 added. For example, 270 becomes 90
            // and −200 becomes 160.
            double cornerAngle = angle;
            if (Math.Abs(Math.Abs(angle) - 180.0) < 1E-05)
                cornerAngle = 90.0;
            if (cornerAngle > 180.0)
                cornerAngle = 360.0 - cornerAngle;
            if (cornerAngle < -180.0)
                cornerAngle += 360.0;
            double radians = AngleHelper.a(cornerAngle);
            // The offset is the scaled length divided by the tangent of half the corner angle. At
            // 90°, tan 45° = 1, so the offset equals the length; at 60°, tan 30° ≈ 0.577, so it
            // grows to about 1.73 times the length.
            return new CornerOffset(CornerOffset.JoinKind.Diagonal, LengthMath.B(options.A().A()) * scale / Math.Tan(radians * 0.5));
        }

        /// <summary>
        /// Same rules as GetStartCorner, but for the end side, read from options.a() and, in
        /// BuildFragmentSets, from the post's end-side frame values.
        /// </summary>
        private static CornerOffset GetEndCorner(DialogOptions options, double angle, double firstValue, double secondValue, double scale)
        {
            if (options.a().B() == EdgeKind.EdgeKindValue.SharpCut)
            {
                return (!(Math.Abs(Math.Abs(angle) - 180.0) < 1E-05) && !(Math.Abs(angle) < 1E-05) && !(Math.Abs(Math.Abs(angle) - 360.0) < 1E-05) || !(Math.Abs(firstValue - secondValue) < 1E-05)) ? new CornerOffset(CornerOffset.JoinKind.Nothing, 0.0) : new CornerOffset(CornerOffset.JoinKind.Straight, 0.0);
            }
            if (options.a().B() == EdgeKind.EdgeKindValue.Vertex)
                return new CornerOffset(CornerOffset.JoinKind.Straight, LengthMath.B(options.a().a()) * scale);
            if (options.a().B() != EdgeKind.EdgeKindValue.Symmetric)
                return new CornerOffset(CornerOffset.JoinKind.Nothing, 0.0);
            double cornerAngle = angle;
            if (Math.Abs(Math.Abs(angle) - 180.0) < 1E-05)
                cornerAngle = 90.0;
            if (cornerAngle > 180.0)
                cornerAngle = 360.0 - cornerAngle;
            if (cornerAngle < -180.0)
                cornerAngle += 360.0;
            double radians = AngleHelper.a(cornerAngle);
            return new CornerOffset(CornerOffset.JoinKind.Diagonal, LengthMath.B(options.a().A()) * scale / Math.Tan(radians * 0.5));
        }

        /// <summary>
        /// Mitres fragments at joints, and does nothing when either list is null or empty. A joined
        /// start corner cuts the last fragment built so far against the first new one, using the
        /// previous path's last edge and the new path's first edge. A joined end corner cuts each
        /// neighbouring pair inside the new set, fragment i with fragment i+1 on edges i and i+1,
        /// so the new path needs at least as many edges as the set has fragments.
        /// </summary>
        private static void JoinFragmentSets(List<Fragment3D> previousFragments, List<Fragment3D> nextFragments, CornerOffset startCorner, CornerOffset endCorner, Path3D previousPath, Path3D nextPath, DisplaySettings settings)
        {
            if (previousFragments == null || previousFragments.Count == 0 || (nextFragments == null || nextFragments.Count == 0))
                return;
            if (startCorner.IsJoined() && previousFragments.Count != 0)
                JoinFragments(previousFragments.Last(), nextFragments.First(), previousPath.Geometry.Contour[0].Edges[previousPath.Geometry.Contour[0].Edges.Length - 1], nextPath.Geometry.Contour[0].Edges[0], 0, previousPath.Geometry.Contour[0].Edges.Length - 1, settings);
            if (!endCorner.IsJoined())
                return;
            for (int index = 0; index < nextFragments.Count - 1; ++index)
                JoinFragments(nextFragments[index], nextFragments[index + 1], nextPath.Geometry.Contour[0].Edges[index], nextPath.Geometry.Contour[0].Edges[index + 1], index, index + 1, settings);
        }

        /// <summary>
        /// Finds which ends of the two fragments meet by reading the origins of the LCS named eD.qq
        /// and eD.qR in each fragment, then cuts both rods on the mitre plane of their joint. An
        /// end without such an LCS stays null.
        /// </summary>
        private static void JoinFragments(Fragment3D first, Fragment3D second, BaseEdge firstEdge, BaseEdge secondEdge, int firstIndex, int secondIndex, DisplaySettings settings)
        {
            BasePoint3D firstStart = (BasePoint3D) null;
            BasePoint3D firstEnd = (BasePoint3D) null;
            BasePoint3D secondStart = (BasePoint3D) null;
            BasePoint3D secondEnd = (BasePoint3D) null;
            object firstStartLcs = first.Reference.FindByName(eD.qq);
            object firstEndLcs = first.Reference.FindByName(eD.qR);
            if (firstStartLcs != null)
                firstStart = (firstStartLcs as TFlex.Model.Model3D.LCS).Geometry.Origin;
            if (firstEndLcs != null)
                firstEnd = (firstEndLcs as TFlex.Model.Model3D.LCS).Geometry.Origin;
            object secondStartLcs = second.Reference.FindByName(eD.qq);
            object secondEndLcs = second.Reference.FindByName(eD.qR);
            if (secondStartLcs != null)
                secondStart = (secondStartLcs as TFlex.Model.Model3D.LCS).Geometry.Origin;
            if (secondEndLcs != null)
                secondEnd = (secondEndLcs as TFlex.Model.Model3D.LCS).Geometry.Origin;
            // The four end-to-end distances decide which pair of ends meets. End-to-start is the
            // default, and each later pair replaces it only when strictly nearer, so ties keep the
            // earlier pair.
            double endToStart = VectorMath.A(firstEnd, secondStart);
            double endToEnd = VectorMath.A(firstEnd, secondEnd);
            double startToStart = VectorMath.A(firstStart, secondStart);
            double startToEnd = VectorMath.A(firstStart, secondEnd);
            double minDistance = endToStart;
            BasePoint3D secondPoint = secondStart;
            BasePoint3D firstPoint = firstEnd;
            if (endToEnd < minDistance)
            {
                secondPoint = secondEnd;
                firstPoint = firstEnd;
                minDistance = endToEnd;
            }
            if (startToStart < minDistance)
            {
                secondPoint = secondStart;
                firstPoint = firstStart;
                minDistance = startToStart;
            }
            if (startToEnd < minDistance)
            {
                secondPoint = secondEnd;
                firstPoint = firstStart;
            }
            Operation firstOperation = (Operation) null;
            OperationFinder.A((Operation) first, out firstOperation, true);
            CurveSegment firstSegment = EdgeDirectionHelper.A(firstEdge, firstIndex);
            // Probe points sit 0.1 from the chosen ends: the first against firstSegment.c(), the
            // second along secondSegment.C(). ReadRod reads each rod at its probe.
            BasePoint3D firstProbe = firstPoint + (BaseDirection) ((BaseDirection) firstSegment.c() * -0.1);
            Operation secondOperation = (Operation) null;
            OperationFinder.A((Operation) second, out secondOperation, true);
            CurveSegment secondSegment = EdgeDirectionHelper.A(secondEdge, secondIndex);
            BasePoint3D secondProbe = secondPoint + (BaseDirection) ((BaseDirection) secondSegment.C() * 0.1);
            Rod firstCut = OperationFinder.ReadRod((Operation) first, settings, firstProbe);
            Rod secondCut = OperationFinder.ReadRod((Operation) second, settings, secondProbe);
            RodJoint cutPlane = fw.GetJoint(firstCut, secondCut);
            // Without a joint, or without a mitre plane, neither fragment is changed.
            if (cutPlane == null || cutPlane.GetMitrePlane() == (BasePlane) null)
                return;
            // Both rods are cut by the same mitre plane with fZ.Trim, applied through A with 0.0,
            // and regenerated before the document helper is called.
            RodCut firstSplit = firstCut.GetPlaneCut(cutPlane.GetMitrePlane(), fZ.Trim, 0.0, (BasePoint3D) null);
            RodCut secondSplit = secondCut.GetPlaneCut(cutPlane.GetMitrePlane(), fZ.Trim, 0.0, (BasePoint3D) null);
            firstCut.A(firstSplit, 0.0);
            secondCut.A(secondSplit, 0.0);
            firstCut.Regenerate(false);
            secondCut.Regenerate(false);
            App.Naming.DocumentHelper.A(first.Document);
        }

        /// <summary>
        /// Returns an empty set when path or profile is null. With useOperation, which is the
        /// default and the only mode BuildFragmentSets uses, one FragmentOperation sweeps the whole
        /// path. Otherwise each edge of the first contour becomes a separate body through
        /// CreateEdgeFragment.
        /// </summary>
        private static FragmentSet BuildFragments(App.Naming.BuildContext context, Path3D path, ParameterValue profile, double rotation, BaseDirection upDirection, bool asDecorations, bool highlighted, List<Decoration> decorations, Document document, Model3DObjectGroup group, bool useOperation = true)
        {
            FragmentSet fragmentSet = new FragmentSet();
            if (path == null || profile == null)
                return fragmentSet;
            // These colours are used only in the per-edge branch; a highlighted stretch gets aeN
            // and aen instead of aem for both.
            Color mainColor = BendConstants.aem;
            Color secondColor = BendConstants.aem;
            if (highlighted)
            {
                mainColor = BendConstants.aeN;
                secondColor = BendConstants.aen;
            }
            if (useOperation)
            {
                Railings.FragmentOperation operation = new Railings.FragmentOperation(document, RailingBendData.Create(profile), SharedContext.Create());
                fragmentSet.SetOperation(operation);
                // The operation joins the group before its path and data are set.
                if (group != null)
                    group.Add(operation.GetOperation() as TFlex.Model.Model3D.Object3D);
                operation.SetPath(path);
                // The sweep rotation is 90 minus the post's rotation: 0 gives 90, and 90 gives 0.
                operation.SetRotation((TFlex.Model.Parameter) (90.0 - rotation));
                // The profile is switched to sweep use before RailingBendData is created again, so
                // the data given at construction is replaced by data made after the change.
                profile.SetUse(ProfileUse.Sweep);
                operation.SetData(RailingBendData.Create(profile));
                operation.SetCutJoints(true);
                operation.Refresh();
                operation.Generate(GC.Left);
                operation.Regenerate();
                // Only Fragment3D results are kept; any other objects the operation reports are
                // ignored.
                foreach (ModelObject modelObject in operation.GetFragments())
                {
                    if (modelObject is Fragment3D)
                        fragmentSet.GetFragments().Add(modelObject as Fragment3D);
                }
            }
            else if (path.Geometry != null && path.Geometry.Contour != null && (path.Geometry.Contour.Length != 0 && path.Geometry.Contour[0].Edges != null))
            {
                for (int index = 0; index < path.Geometry.Contour[0].Edges.Length; ++index)
                {
                    CurveSegment segment = EdgeDirectionHelper.A(path.Geometry.Contour[0].Edges[index], index);
                    Fragment3D fragment3D = (Fragment3D) null;
                    // A failure on one edge is logged with its message, and the loop moves on to
                    // the next edge.
                    try
                    {
                        fragment3D = CreateEdgeFragment(document, profile, rotation, upDirection, segment, asDecorations, mainColor, secondColor, decorations);
                    }
                    catch (Exception ex)
                    {
                        TFlex.Log.Write(TFlex.Log.Severity.Error, StringTable.GetString775() + ex.Message + StringTable.GetString776());
                    }
                    // CreateEdgeFragment returns null for arcs and for decorations, so only
                    // straight edges built as bodies land in the set.
                    if (fragment3D != null)
                        fragmentSet.GetFragments().Add(fragment3D);
                    if (context.cNV)
                    {
                        Application.DoEvents();
                        if (context.cNu)
                            return fragmentSet;
                    }
                }
            }
            return fragmentSet;
        }

        /// <summary>
        /// Builds one edge as a body, as a decoration, or, for an arc, as a bent placement. The
        /// fragment is returned only for a straight segment with asDecoration false. Arcs return
        /// null after the editor builds its own operation, and decorations return null after being
        /// appended to decorations.
        /// </summary>
        private static Fragment3D CreateEdgeFragment(Document document, ParameterValue profile, double rotation, BaseDirection upDirection, CurveSegment segment, bool asDecoration, Color mainColor, Color secondColor, List<Decoration> decorations)
        {
            if (segment == null)
                return (Fragment3D) null;
            string name = profile.GetConnectorName();
            // When ConnectorLookup.a accepts the segment's direction from EdgeDirectionHelper.B,
            // the profile's connector name is replaced by StringTable.GetString6().
            if (ConnectorLookup.a((BaseDirection) EdgeDirectionHelper.B(segment)))
                name = StringTable.GetString6();
            BaseDirection normal = segment.G();
            BaseDirection side = upDirection;
            // If the up direction is parallel to the segment's G() direction, it cannot serve as a
            // second axis, so the side axis becomes the cross product of that direction with
            // LineEdgeWrapper.F().G().
            if (BendLineBuilder.AreParallel(normal, side))
                side = normal.CrossProduct(((CurveSegment) LineEdgeWrapper.F()).G());
            LcsFrame frame = new LcsFrame(segment.A() as Point3D, normal as Direction, side as Direction, 0.001);
            frame.a(rotation);
            frame.E();
            // An arc is laid out by a PointsLCS at the arc start, with X along the segment's G()
            // direction and Y along the side axis. An editor then receives the start, second and
            // third points with the middle insert type.
            if (segment is ArcEdge)
            {
                ArcEdge arc = segment as ArcEdge;
                PointsLCS pointsLcs = new PointsLCS(document);
                LcsSetter.SetOrigin((LCS) pointsLcs, ((CurveSegment) arc).A(), true);
                LcsSetter.SetAxisX((LCS) pointsLcs, normal, true);
                LcsSetter.SetAxisY((LCS) pointsLcs, side, true);
                pointsLcs.Regenerate(false);
                PointsLcsEditor editor = new PointsLcsEditor(document, pointsLcs);
                editor.RequestFragment();
                editor.RefreshLcsBindings();
                editor.A(profile);
                editor.SetInsertType(fY.Middle);
                // Existing model points are passed as they are. Plain coordinates become a new
                // CoordinateNode3D, divided by the same DocumentHelper.A(document) factor that the
                // offsets are multiplied by.
                if (((CurveSegment) arc).A() is ModelPoint3D)
                    editor.SetStartPoint(((CurveSegment) arc).A() as ModelPoint3D);
                else
                {
                    CoordinateNode3D coordinateNode3D = new CoordinateNode3D(document);
                    coordinateNode3D.X = (TFlex.Model.Parameter) (((CurveSegment) arc).A().X / DocumentHelper.A(document));
                    coordinateNode3D.Y = (TFlex.Model.Parameter) (((CurveSegment) arc).A().Y / DocumentHelper.A(document));
                    coordinateNode3D.Z = (TFlex.Model.Parameter) (((CurveSegment) arc).A().Z / DocumentHelper.A(document));
                    coordinateNode3D.Regenerate(false);
                    editor.SetStartPoint(coordinateNode3D.Geometry.Point);
                }
                if (((CurveSegment) arc).a() is ModelPoint3D)
                    editor.SetSecondPoint(((CurveSegment) arc).a() as ModelPoint3D);
                else
                {
                    CoordinateNode3D coordinateNode3D = new CoordinateNode3D(document);
                    coordinateNode3D.X = (TFlex.Model.Parameter) (((CurveSegment) arc).a().X / DocumentHelper.A(document));
                    coordinateNode3D.Y = (TFlex.Model.Parameter) (((CurveSegment) arc).a().Y / DocumentHelper.A(document));
                    coordinateNode3D.Z = (TFlex.Model.Parameter) (((CurveSegment) arc).a().Z / DocumentHelper.A(document));
                    coordinateNode3D.Regenerate(false);
                    editor.SetSecondPoint(coordinateNode3D.Geometry.Point);
                }
                if (arc.F() is ModelPoint3D)
                    editor.SetThirdPoint(arc.F() as ModelPoint3D);
                else
                {
                    CoordinateNode3D coordinateNode3D = new CoordinateNode3D(document);
                    coordinateNode3D.X = (TFlex.Model.Parameter) (arc.F().X / DocumentHelper.A(document));
                    coordinateNode3D.Y = (TFlex.Model.Parameter) (arc.F().Y / DocumentHelper.A(document));
                    coordinateNode3D.Z = (TFlex.Model.Parameter) (arc.F().Z / DocumentHelper.A(document));
                    coordinateNode3D.Regenerate(false);
                    editor.SetThirdPoint(coordinateNode3D.Geometry.Point);
                }
                editor.SetRotation((TFlex.Model.Parameter) rotation);
                editor.SetFlipped(false);
                editor.BuildOperation(false);
                return (Fragment3D) null;
            }
            // A straight edge goes through DecorationBuilder with the profile and the rotated
            // frame, spanning from the segment's start to its end.
            DecorationBuilder builder = new DecorationBuilder(profile, frame);
            if (builder == null)
                return (Fragment3D) null;
            builder.A(segment.A());
            builder.a(segment.a());
            builder.e();
            // Without asDecoration, the builder creates a model body named with the connector
            // name.
            if (!asDecoration)
                return builder.A(document, true, (TFlex.Model.Model3D.LCS) null, name, true, StringTable.GetString0());
            // In decoration mode, the builder is tagged with an edge kind derived from the name,
            // and the styled decorations are added to the caller's list.
            builder.edgeKind = GetEdgeKindCode(name);
            DecorationStyle style = new DecorationStyle();
            style.A(false);
            style.A(mainColor);
            style.a(secondColor);
            style.A(false);
            decorations.AddRange((IEnumerable<Decoration>) builder.A(style));
            return (Fragment3D) null;
        }

        /// <summary>
        /// Maps a five-character name to an EdgeKindCode. Its last character, '1' to '9', picks one
        /// StringTable entry, and the whole name must equal that entry. A null name, another
        /// length, another last character or a failed comparison falls back to EndformRight, which
        /// is also the result of a '5' match.
        /// </summary>
        private static DecorationBuilder.EdgeKindCode GetEdgeKindCode(string name)
        {
            if (name != null && name.Length == 5)
            {
                switch (name[4])
                {
                    case '1':
                        if (name == StringTable.GetString777())
                            return DecorationBuilder.EdgeKindCode.Left;
                        break;
                    case '2':
                        if (name == StringTable.GetString778())
                            return DecorationBuilder.EdgeKindCode.Right;
                        break;
                    case '3':
                        if (name == StringTable.GetString779())
                            return DecorationBuilder.EdgeKindCode.Endform;
                        break;
                    case '4':
                        if (name == StringTable.GetString780())
                            return DecorationBuilder.EdgeKindCode.EndformLeft;
                        break;
                    case '5':
                        if (name == StringTable.GetString212())
                            return DecorationBuilder.EdgeKindCode.EndformRight;
                        break;
                    case '6':
                        if (name == StringTable.GetString781())
                            return DecorationBuilder.EdgeKindCode.Sidemethod;
                        break;
                    case '7':
                        if (name == StringTable.GetString782())
                            return DecorationBuilder.EdgeKindCode.Profile;
                        break;
                    case '8':
                        if (name == StringTable.GetString783())
                            return DecorationBuilder.EdgeKindCode.ProfileHalf;
                        break;
                    case '9':
                        if (name == StringTable.GetString784())
                            return DecorationBuilder.EdgeKindCode.ProfileLeft;
                        break;
                }
            }
            return DecorationBuilder.EdgeKindCode.EndformRight;
        }
    }
}
