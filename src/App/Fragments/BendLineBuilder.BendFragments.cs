/*
 * Builds swept 3D fragments along bend paths, and places bend-line decorations or fragments at
 * connector coordinate systems. It also computes offsets and lengths and turns start and end edges
 * on or off for post models. BuildBendFragments collects per-fragment layouts in a BendPlanner,
 * turns each planned path into a path source and drives one SweepBuilder per path.
 * CreateFragmentLabels passes each fragment through ProcessConnectorLabels twice; that method
 * gathers contour edges and a reference plane, then CreateBendLines intersects them with each
 * connector's X axis. SyncConnectorFragment keeps a companion fragment linked through object ids
 * stored as attributes on both fragments.
 */
using App.Fragments.Railings;
using System;
using System.Collections.Generic;
using System.Linq;

using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

using TFlex.Model.Model3D.Visual;

using a;
using b;
using e;
using g;
using i;
using F;
using H;
using I;
using J;
using Gui;
using Localization;
using App.Text.Railings;
using ParameterDialogs;
using StringTable = App.Text.Railings.StringTable;
using VectorMath = App.Config.VectorMath;
using ConnectorLookup = E.ConnectorLookup;
using AppPaths = A.PostPaths;
// 006's own helpers; e and i hold other classes of the same names (050's e.FragmentOps, 045's i.ModelFactory).
using FragmentOps = a.FragmentOps;
using ModelFactory = g.ModelFactory;

namespace App.Fragments
{
  public static partial class BendLineBuilder
  {
    /// <summary>
    /// Returns the created sweep fragments, or an empty list when parameters or fragments are null
    /// or empty, or when the first fragment is null. postSettings.Items is read at the same index
    /// as fragments, so it must have at least as many entries whenever the profile category is
    /// Framed, Grid or Braced. Only items whose absolute angle differs from 90 by at least 1e-5 are
    /// planned: an angle of -45 gives |45-90| = 45 and is added, while -90 or 90 is skipped. Each
    /// planned path that yields a path source gets its own builder.
    /// </summary>
    public static List<Fragment3D> BuildBendFragments(
      Document document,
      List<Fragment3D> fragments,
      ParameterValue parameters,
      Model3DObjectGroup group,
      bool skipResult,
      ParameterDialogs.Settings settings,
      bool highlight,
      PostSettings postSettings,
      List<BendConstraint> constraints,
      List<Decoration> decorations)
    {
      // Filled only when skipResult is false. It is also the list added to the group at the end,
      // so the caller and the group see the same fragments.
      List<Fragment3D> fragment3DList = new List<Fragment3D>();
      if (parameters == null || fragments == null || fragments.Count == 0 || fragments[0] == null)
        return fragment3DList;
      BendPlanner planner = new BendPlanner();
      for (int index = 0; index < fragments.Count; ++index)
      {
        Fragment3D fragment3D = fragments[index];
        // The category comes from the shared profile, not from the item, so this test gives the
        // same answer for every fragment.
        if (postSettings.Profile().GetCategory() == BendConstants.CheckMode.Framed || postSettings.Profile().GetCategory() == BendConstants.CheckMode.Grid || postSettings.Profile().GetCategory() == BendConstants.CheckMode.Braced)
        {
          double angle = System.Math.Abs(postSettings.Items[index].Angle);
          // Taking the absolute value first treats 90 and -90 alike. Both count as square and
          // produce no layout.
          if (System.Math.Abs(angle - 90.0) >= 1E-05)
          {
            ParameterDialogs.Settings.Kind kind = ParameterDialogs.Settings.Kind.Standard;
            // The layout kind is Mirrored only for a mirrored profile layout and Standard
            // otherwise.
            if (postSettings.Profile().GetLayout() == BendConstants.LayoutKind.Mirrored)
              kind = ParameterDialogs.Settings.Kind.Mirrored;
            planner.Add(new FragmentLayout(fragment3D, postSettings.Profile().GetCategory(), postSettings.Items[index].CUk, index, postSettings.Items[index].CUR, postSettings.Items[index].StartOffset, postSettings.Items[index].EndOffset, postSettings.Items[index].StartShift, postSettings.Items[index].EndShift, postSettings.Items[index].Angle, kind));
          }
        }
      }
      if (planner.Count() > 0)
      {
        // The planner gets the whole fragment list, not only the fragments that produced layouts.
        List<SweepPath> sweepPaths = planner.BuildPaths(fragments);
        if (sweepPaths != null && sweepPaths.Count > 0)
        {
          for (int index = 0; index < sweepPaths.Count; ++index)
          {
            SweepPath sweepPath = sweepPaths[index];
            // A null source means the path had neither 3D segments nor edges, and that path is
            // skipped.
            PathSource profile = CreateEdgeSource(sweepPath);
            if (profile != null)
            {
              // The document scale is read here for the builder and again for the offset below.
              // Both must use the same value for the sweep to stay consistent.
              SweepBuilder builder = new SweepBuilder(DocumentHelper.GetScale(document));
              builder.SetProfile(parameters.GetProfile());
              builder.SetSection(settings.Section);
              BendAttributes attributes = new BendAttributes();
              // Center is the default and stays unless the settings ask for Inner or Outer
              // alignment.
              attributes.SetAlignment(BendAttributes.Alignment.Center);
              attributes.SetMirrored(false);
              if (settings.Alignment == ParameterDialogs.Settings.Mode.Inner)
                attributes.SetAlignment(BendAttributes.Alignment.Inner);
              else if (settings.Alignment == ParameterDialogs.Settings.Mode.Outer)
                attributes.SetAlignment(BendAttributes.Alignment.Outer);
              attributes.GetSide().SetThickness(settings.Thickness);
              attributes.GetSide().SetPosition(BendAttributes.Position.Middle);
              attributes.GetEnd().SetThickness(settings.Thickness);
              // The segment count is fixed at 10 and does not depend on the settings.
              attributes.GetSegments().SetCount(10);
              attributes.SetStyle(SweepStyle.Variant.Default);
              builder.SetAttributes(attributes);
              builder.SetClosed(true);
              builder.SetFlipped(false);
              builder.SetMerged(true);
              builder.SetPath(profile);
              // World Z is the fallback normal, used only when the document has no coordinate
              // system to supply its own Z direction.
              TFlex.Model.Model3D.Geometry.Direction direction = new TFlex.Model.Model3D.Geometry.Direction(0.0, 0.0, 1.0);
              LCS documentLcs = GetDocumentLcs(document);
              if (documentLcs != null)
                direction = new TFlex.Model.Model3D.Geometry.Direction(documentLcs.Geometry.DirectionZ);
              builder.SetNormal(direction);
              // The tangent is derived from the normal just set, so SetNormal must come before
              // this call.
              builder.SetTangent(builder.GetNormal().MakeOrtho());
              // The offset from the settings is scaled into document units. For example, an offset
              // of 5 at scale 2 becomes 10.
              builder.SetOffset(settings.Offset * DocumentHelper.GetScale(document));
              // The reversal flag comes from the planned path, so each sweep follows the direction
              // the planner chose.
              attributes.SetReversed(sweepPath.IsReversed);
              try
              {
                // The steps run in a required order: prepare, validate, build the contour,
                // register the edges between BeginEdges and EndEdges, then create the fragments.
                // An exception at any step ends work on this path only, and the loop goes on to
                // the next path.
                builder.Prepare();
                builder.Validate();
                builder.BuildContour();
                List<BaseEdge> profileEdges = sweepPath.ProfileEdges;
                builder.BeginEdges();
                foreach (BaseEdge baseEdge in profileEdges)
                {
                  // Only model edges that yield a topological reference are registered. Any other
                  // edge kind, or a null reference, is silently left out.
                  if (baseEdge is ModelEdge)
                  {
                    TopolReference reference = (baseEdge as ModelEdge).CreateReference();
                    if (reference != null)
                      builder.AddEdge(reference);
                  }
                }
                builder.EndEdges();
                // With skipResult set, the whole build still runs, but no fragment is kept or
                // grouped.
                if (!skipResult)
                  fragment3DList.AddRange((IEnumerable<Fragment3D>) builder.CreateFragments(document));
              }
              catch (System.Exception)
              {
              }
            }
          }
        }
      }
      // A null group leaves the fragments ungrouped, yet they are still returned.
      if (group != null)
      {
        foreach (Fragment3D fragment3D in fragment3DList)
          group.Add((Object3D) fragment3D);
      }
      return fragment3DList;
    }

    /// <summary>
    /// Reverses a path only when its first contour has exactly one edge and the given segment is
    /// opposite to that edge's segment at parameter 0. In every other case, including a null path
    /// or an empty contour, the path is left as it is. Regenerate is needed so the model picks up
    /// the new Reverse flag.
    /// </summary>
    internal static void OrientPath(Path3D path, CurveSegment segment)
    {
      if (path == null || path.Geometry.Contour == null || path.Geometry.Contour.Length <= 0 || path.Geometry.Contour[0].Edges == null || path.Geometry.Contour[0].Edges.Length != 1 || segment.Compare(EdgeDirectionHelper.CreateSegment(path.Geometry.Contour[0].Edges[0], 0)) != CurveSegment.Relation.Opposite)
        return;
      path.Reverse = true;
      path.Regenerate(true);
    }

    /// <summary>
    /// Prefers the path's own 3D segments and falls back to a chain built from the loose edges. It
    /// returns null when neither is present.
    /// </summary>
    private static PathSource CreateEdgeSource(SweepPath sweepPath)
    {
      if (sweepPath.Path != null && sweepPath.Path.Path3DSegments != null && sweepPath.Path.Path3DSegments.Length != 0)
        return new EdgeSource(sweepPath.Path);
      return sweepPath.Edges == null || sweepPath.Edges.Count <= 0 ? null : CreateEdgeChain(sweepPath.Edges);
    }

    /// <summary>
    /// Returns null for a null or empty list. Otherwise it returns one chain entry per edge, in
    /// input order.
    /// </summary>
    private static PathSource CreateEdgeChain(List<BaseEdge> edges)
    {
      EdgeChain chain = null;
      if (edges != null && edges.Count > 0)
      {
        chain = new EdgeChain();
        foreach (BaseEdge edge in edges)
        {
          Point3D samplePoint = null;
          // Each edge is sampled at 0.51 of the way along its interval, which lands near the
          // middle. For an interval of 2 to 4 that is 3.02 instead of 3.0. If evaluation gives
          // null, the entry is stored without a point.
          Point3D point = edge.Curve.Eval(edge.Interval.Start + (edge.Interval.End - edge.Interval.Start) * 0.51);
          if ((BasePoint3D) point != (BasePoint3D) null)
            samplePoint = point;
          EdgeChain.Entry entry = new EdgeChain.Entry(edge, (BasePoint3D) samplePoint);
          chain.Add(entry);
        }
      }
      return chain;
    }

    /// <summary>
    /// Returns the clear length left after the indents, flanges, depth, gap and frame width are
    /// subtracted. With useFrame false, the frame width is the threshold's upper value instead.
    /// Flange width counts twice and only for Framed. Depth counts only for Grid, and gap only for
    /// Grid or Braced. Example, Framed: length 1000, indents 50 and 30, flange 20, frame 40 gives
    /// 1000 - 50 - 30 - 40 - 40 = 840.
    /// </summary>
    public static double ComputeOffset(BendParameters parameters, ThresholdSetting threshold, bool useFrame)
    {
      double frameWidth = !useFrame ? threshold.GetUpper() : AngleHelper.Resolve(parameters.Frame.Link, parameters.Frame.GetDefault());
      double flangeWidth = 0.0;
      if (parameters.GetCategory() == BendConstants.CheckMode.Framed)
        flangeWidth = AngleHelper.Resolve(parameters.Flange.WidthLink, parameters.Flange.GetWidth());
      double depth = 0.0;
      if (parameters.GetCategory() == BendConstants.CheckMode.Grid)
        depth = AngleHelper.Resolve(parameters.Flange.DepthLink, parameters.Flange.GetDepth());
      double gap = 0.0;
      if (parameters.GetCategory() == BendConstants.CheckMode.Grid || parameters.GetCategory() == BendConstants.CheckMode.Braced)
        gap = AngleHelper.Resolve(parameters.Flange.GapLink, parameters.Flange.GetGap());
      return parameters.GetLength() - parameters.GetStartIndent() - parameters.GetEndIndent() - 2.0 * flangeWidth - depth - gap - frameWidth;
    }

    /// <summary>
    /// A Measured bend takes the metrics' total length directly. Any other kind adds the side
    /// length from ComputeSideLength to the tail length from ComputeTailLength.
    /// </summary>
    internal static double ComputeSegmentLength(ModelSettings settings, SettingsProfile profile, SeriesOptions options, BendTail tail, BendDescriptor descriptor, BendMetrics metrics)
    {
      return descriptor.Kind == BendKind.Measured ? metrics.GetTotalLength() : ComputeSideLength(settings, profile, options, descriptor, metrics) + ComputeTailLength(tail, descriptor, metrics);
    }

    /// <summary>
    /// Returns a signed offset from the origin alignment and the scale setting. sign records which
    /// way the half-width adjustment at the end is applied. A Measured bend returns the side length
    /// from its metrics, or 0 without metrics. A missing settings or profile gives 0. Scale values
    /// other than 0 and 1 leave offset 0 and sign +1.
    /// </summary>
    internal static double ComputeSideLength(ModelSettings settings, SettingsProfile profile, SeriesOptions options, BendDescriptor descriptor, BendMetrics metrics)
    {
      double offset = 0.0;
      int sign = 1;
      if (descriptor.Kind == BendKind.Measured)
      {
        if (metrics != null)
          return metrics.GetSideLength();
        return 0.0;
      }
      if (settings == null || profile == null)
        return 0.0;
      switch (settings.GetOrigin())
      {
        case BendConstants.HorizontalAlign.Left:
          // Left with scale 0 usually gives minus the right margin. Only when OffsetY is 1 and the
          // angle is 0 does it give 0, or minus the brush parameter value when the count is 0 and
          // a brush exists.
          if (settings.GetScale() == 0)
          {
            if (settings.GetOffsetY() == 1)
            {
              if (settings.GetAngle() == 0)
              {
                if (options != null)
                {
                  if (settings.GetCount() == 0 && options.GetBrush() != null)
                  {
                    offset = -options.GetBrush().GetParameter().Value;
                    sign = -1;
                    break;
                  }
                  offset = 0.0;
                  sign = -1;
                  break;
                }
                offset = 0.0;
                sign = -1;
                break;
              }
              offset = -profile.GetRightMargin();
              sign = -1;
              break;
            }
            offset = -profile.GetRightMargin();
            sign = -1;
            break;
          }
          if (settings.GetScale() == 1)
          {
            offset = profile.GetLeftMargin();
            sign = 1;
            break;
          }
          break;
        case BendConstants.HorizontalAlign.Right:
          if (settings.GetScale() == 0)
          {
            offset = -profile.GetRightMargin();
            sign = -1;
            break;
          }
          if (settings.GetScale() == 1)
          {
            offset = profile.GetLeftMargin();
            sign = 1;
            break;
          }
          break;
        // Center uses the left margin and is excluded from the half-width adjustment below.
        case BendConstants.HorizontalAlign.Center:
          offset = profile.GetLeftMargin();
          break;
      }
      // Adds half the resolved name width in the direction of sign. Example: Right, scale 0, right
      // margin 12 and width 8 give -12 + 8 * 0.5 * -1 = -16.
      if (settings.GetOrigin() != BendConstants.HorizontalAlign.Center && options != null && options.NameLink != null)
      {
        double width = AngleHelper.Resolve(options.NameLink, options.GetXOffset());
        offset += width * 0.5 * (double) sign;
      }
      return offset;
    }

    /// <summary>
    /// Returns 0 unless one of two cases applies. In the special connector mode, the offset is half
    /// the resolved width plus the flange's own offset, so width 10 and flange offset 3 give 8. For
    /// a Clamped category with either of two type names, it is half the width plus a fixed 13.95.
    /// </summary>
    public static double ComputeFlangeOffset(BendFlangeInfo flange, BendParameters parameters, SeriesOptions options, BendDescriptor descriptor)
    {
      double offset = 0.0;
      if (parameters != null)
      {
        if (flange != null && options != null && IsSpecialConnectorMode(parameters, flange, descriptor.Kind))
        {
          offset = AngleHelper.Resolve(options.NameLink, options.GetXOffset()) / 2.0 + flange.GetOffset();
        }
        else
        {
          if (parameters.GetCategory() == BendConstants.CheckMode.Clamped && (parameters.GetTypeName() == StringTable.GetString273() || parameters.GetTypeName() == StringTable.GetString274()))
            offset = AngleHelper.Resolve(options.NameLink, options.GetXOffset()) / 2.0 + 13.95;
        }
      }
      return offset;
    }

    /// <summary>
    /// For non-Measured bends, the tail length counts only when a tail exists and its state is 0.
    /// For Measured bends, the tail is total minus side length, so 500 and 320 give 180, or 0
    /// without metrics.
    /// </summary>
    internal static double ComputeTailLength(BendTail tail, BendDescriptor descriptor, BendMetrics metrics)
    {
      return descriptor.Kind != BendKind.Measured ? (tail == null || tail.GetState() != 0 ? 0.0 : tail.GetLength()) : (metrics != null ? metrics.GetTotalLength() - metrics.GetSideLength() : 0.0);
    }

    /// <summary>
    /// Each model's start and end edges are first switched off. An edge is switched on when the
    /// frame offset or the matching end angle exceeds 1e-5. The first model's start and the last
    /// model's end are always on, so a single model gets both edges on.
    /// </summary>
    internal static void ApplyEdgeFlags(List<PostModel> models)
    {
      for (int index = 0; index < models.Count; ++index)
      {
        PostModel model = models[index];
        model.Graphics.GetStartEdge().SetLevel(EdgeKind.OptionLevel.Off);
        model.Graphics.GetEndEdge().SetLevel(EdgeKind.OptionLevel.Off);
        if (System.Math.Abs(model.Frame.Offset) > 1E-05 || System.Math.Abs(model.Frame.StartAngle) > 1E-05)
          model.Graphics.GetStartEdge().SetLevel(EdgeKind.OptionLevel.On);
        if (System.Math.Abs(model.Frame.Offset) > 1E-05 || System.Math.Abs(model.Frame.EndAngle) > 1E-05)
          model.Graphics.GetEndEdge().SetLevel(EdgeKind.OptionLevel.On);
        if (index == 0)
          model.Graphics.GetStartEdge().SetLevel(EdgeKind.OptionLevel.On);
        if (index == models.Count - 1)
          model.Graphics.GetEndEdge().SetLevel(EdgeKind.OptionLevel.On);
      }
    }

    /// <summary>
    /// True only for a complete range over a count other than one. An empty list with a complete
    /// range also gives true.
    /// </summary>
    internal static bool ShouldMarkAllEdges(List<PostModel> models, BendRange range)
    {
      bool flag = false;
      if (range.IsComplete() && models.Count != 1)
        flag = true;
      return flag;
    }

    /// <summary>
    /// Chooses one start and one end level for the target from the models the range selects. A
    /// complete range over several models, or a single model, turns both on. Otherwise the levels
    /// are ORed over the selected models by the same offset, angle and outer-position rules as
    /// ApplyEdgeFlags. Example: indices 2 and 3 of 5 models, with model 3 having an end angle of
    /// 15, turn the end on. The start stays off unless model 2 has an offset or start angle.
    /// </summary>
    internal static void SetSegmentEdgeStates(PostModel target, List<PostModel> models, BendRange range)
    {
      EdgeKind.OptionLevel startLevel;
      EdgeKind.OptionLevel endLevel;
      if (range.IsComplete() && models.Count != 1)
      {
        startLevel = EdgeKind.OptionLevel.On;
        endLevel = EdgeKind.OptionLevel.On;
      }
      else if (models.Count == 1)
      {
        startLevel = EdgeKind.OptionLevel.On;
        endLevel = EdgeKind.OptionLevel.On;
      }
      else if (range.GetIndices().Count == 1)
      {
        startLevel = EdgeKind.OptionLevel.Off;
        endLevel = EdgeKind.OptionLevel.Off;
        PostModel model = models[range.GetIndices()[0]];
        if (System.Math.Abs(model.Frame.Offset) > 1E-05 || System.Math.Abs(model.Frame.StartAngle) > 1E-05)
          startLevel = EdgeKind.OptionLevel.On;
        if (System.Math.Abs(model.Frame.Offset) > 1E-05 || System.Math.Abs(model.Frame.EndAngle) > 1E-05)
          endLevel = EdgeKind.OptionLevel.On;
        if (range.GetIndices()[0] == 0)
          startLevel = EdgeKind.OptionLevel.On;
        if (range.GetIndices()[0] == models.Count - 1)
          endLevel = EdgeKind.OptionLevel.On;
      }
      else
      {
        startLevel = EdgeKind.OptionLevel.Off;
        endLevel = EdgeKind.OptionLevel.Off;
        for (int index = 0; index < range.GetIndices().Count; ++index)
        {
          PostModel model = models[range.GetIndices()[index]];
          if (System.Math.Abs(model.Frame.Offset) > 1E-05 || System.Math.Abs(model.Frame.StartAngle) > 1E-05)
            startLevel = EdgeKind.OptionLevel.On;
          if (System.Math.Abs(model.Frame.Offset) > 1E-05 || System.Math.Abs(model.Frame.EndAngle) > 1E-05)
            endLevel = EdgeKind.OptionLevel.On;
          if (range.GetIndices()[index] == 0)
            startLevel = EdgeKind.OptionLevel.On;
          if (range.GetIndices()[index] == models.Count - 1)
            endLevel = EdgeKind.OptionLevel.On;
        }
      }
      target.Graphics.GetStartEdge().SetLevel(startLevel);
      target.Graphics.GetEndEdge().SetLevel(endLevel);
    }

    /// <summary>
    /// Every model gets the same mark and options before Release is called on it.
    /// </summary>
    internal static void ApplySegmentStates(List<PostModel> models, BendRange range, bool marked, BendOptions options)
    {
      foreach (PostModel model in models)
      {
        model.Frame.IsMarked = marked;
        model.Frame.SetOptions(options);
        model.Release();
      }
    }

    /// <summary>
    /// Only models with a full core-to-bend-to-descriptor chain and a Measured descriptor are
    /// passed on. Null links anywhere in that chain are skipped.
    /// </summary>
    internal static void ApplyOrientations(List<PostModel> models)
    {
      foreach (PostModel model in models)
      {
        if (model != null && model.Core() != null && model.Core().GetBend() != null)
        {
          BendDescriptor descriptor = model.Core().GetBend().GetDescriptor();
          if (descriptor != null && descriptor.Kind == BendKind.Measured)
            ReadLinkedDocument(descriptor);
        }
      }
    }

    /// <summary>
    /// With count 3, indexes 0, 1 and 2 map to First, Middle and Last. A count of 1 or less always
    /// gives Middle.
    /// </summary>
    private static BendAttributes.Position GetPositionType(int index, int count)
    {
      return count > 1 && index == 0 ? BendAttributes.Position.First : (count <= 1 || index != count - 1 ? BendAttributes.Position.Middle : BendAttributes.Position.Last);
    }

    /// <summary>
    /// Each fragment is labelled twice: first as primary with one pair of path names, then as
    /// secondary with the other pair. The name list is cleared and reused between the calls, which
    /// works because ProcessConnectorLabels reads it only while looking up paths.
    /// </summary>
    public static void CreateFragmentLabels(
      Document document,
      List<Fragment3D> fragments,
      ParameterValue parameters,
      Model3DObjectGroup group,
      bool decorate,
      double extension,
      bool highlight,
      List<Decoration> decorations)
    {
      if (parameters == null)
        return;
      foreach (Fragment3D fragment in fragments)
      {
        List<string> stringList = new List<string>(2);
        stringList.Add(StringTable.GetString707());
        stringList.Add(StringTable.GetString708());
        ProcessConnectorLabels(fragment, StringTable.GetString709(), ConnectorConstants.ConnectorClass, StringTable.GetString6(), stringList, parameters, group, decorate, extension, true, highlight, decorations);
        stringList.Clear();
        stringList.Add(StringTable.GetString710());
        stringList.Add(StringTable.GetString711());
        ProcessConnectorLabels(fragment, StringTable.GetString709(), ConnectorConstants.ConnectorClass, StringTable.GetString6(), stringList, parameters, group, decorate, extension, false, highlight, decorations);
      }
    }

    /// <summary>
    /// Looks for three distinct segment endpoints, taken in path and segment order. The plane's
    /// in-plane direction runs from the second point to the first. The normal is the normalized
    /// cross product of the first-to-third direction with that direction. A normal shorter than
    /// 1e-6 means the points are collinear, so the count is lowered to let a later point replace
    /// the third one. Returns null when no normal was ever computed.
    /// </summary>
    private static Plane CreatePlaneFromPaths(List<Path3D> paths)
    {
      if (paths == null || paths.Count == 0)
        return (Plane) null;
      BasePoint3D firstPoint = (BasePoint3D) null;
      BasePoint3D secondPoint = (BasePoint3D) null;
      BasePoint3D thirdPoint = (BasePoint3D) null;
      TFlex.Model.Model3D.Geometry.Direction normal = (TFlex.Model.Model3D.Geometry.Direction) null;
      TFlex.Model.Model3D.Geometry.Direction direction = (TFlex.Model.Model3D.Geometry.Direction) null;
      int found = 0;
      foreach (Path3D path3D in paths)
      {
        foreach (Path3D.Path3DSegment segment in path3D.Path3DSegments)
        {
          if (found == 0)
          {
            firstPoint = segment.Start;
            ++found;
          }
          if (found == 1 && segment.Start != firstPoint)
          {
            secondPoint = segment.Start;
            ++found;
          }
          if (found == 1 && segment.End != firstPoint)
          {
            secondPoint = segment.End;
            ++found;
          }
          if (found == 2 && segment.Start != secondPoint && segment.Start != firstPoint)
          {
            thirdPoint = segment.Start;
            ++found;
          }
          if (found == 2 && segment.End != secondPoint && segment.End != firstPoint)
          {
            thirdPoint = segment.End;
            ++found;
          }
          if (firstPoint != (BasePoint3D) null && secondPoint != (BasePoint3D) null && thirdPoint != (BasePoint3D) null)
          {
            direction = VectorMath.Normalize((BaseDirection) (firstPoint - secondPoint));
            normal = VectorMath.Normalize(VectorMath.Normalize((BaseDirection) (firstPoint - thirdPoint)).CrossProduct(direction));
            if (normal.Magnitude < 1E-06)
            {
              --found;
              continue;
            }
            ++found;
            break;
          }
        }
        if (found > 2)
          break;
      }
      Plane plane = (Plane) null;
      if (firstPoint != (BasePoint3D) null && (BaseDirection) normal != (BaseDirection) null && (BaseDirection) direction != (BaseDirection) null)
        plane = new Plane(firstPoint, normal, direction);
      return plane;
    }

    /// <summary>
    /// Each contour of each named path becomes one edge group, and the reference plane is computed
    /// only when at least one path was found. The method then labels every connector coordinate
    /// system whose original name contains connectorName. Each such coordinate system becomes
    /// auxiliary, and the named paths are hidden afterwards.
    /// </summary>
    private static void ProcessConnectorLabels(
      Fragment3D fragment,
      string connectorName,
      string connectorClass,
      string defaultPlaceId,
      List<string> pathNames,
      ParameterValue parameters,
      Model3DObjectGroup group,
      bool decorate,
      double extension,
      bool primary,
      bool highlight,
      List<Decoration> decorations)
    {
      if (fragment == null)
        return;
      List<Path3D> paths = new List<Path3D>();
      foreach (string pathName in pathNames)
      {
        Path3D path = ConnectorLookup.FindPath(fragment, pathName);
        if (path != null)
          paths.AddRange((IEnumerable<Path3D>) new List<Path3D>(1)
          {
            path
          });
      }
      List<List<BaseEdge>> edgeGroups = new List<List<BaseEdge>>();
      Plane referencePlane = (Plane) null;
      if (paths.Count > 0)
      {
        foreach (Path3D path3D in paths)
        {
          if (path3D != null)
          {
            for (int index = 0; index < path3D.Geometry.Contour.Length; ++index)
            {
              List<BaseEdge> baseEdgeList = new List<BaseEdge>();
              foreach (BaseEdge edge in path3D.Geometry.Contour[index].Edges)
                baseEdgeList.Add(edge);
              edgeGroups.Add(baseEdgeList);
            }
          }
        }
        referencePlane = GetReferencePlane(fragment, primary, paths);
      }
      Document document = fragment.Document;
      foreach (object reference in fragment.Reference)
      {
        if (reference != null && reference is ReferenceLCS && (reference as ReferenceLCS).IsConnector())
        {
          ReferenceLCS referenceLcs = reference as ReferenceLCS;
          if (referenceLcs.OriginalName.Contains(connectorName))
          {
            string originalName = referenceLcs.OriginalName;
            string placeId = defaultPlaceId;
            try
            {
              // The place id is the text between the first '[' and the first ']', so "Conn[A2]"
              // gives "A2". With no brackets both indexes are -1 and the default stays. With only
              // ']', the open index is -1 and the id becomes the text before it.
              int openIndex = originalName.IndexOf('[');
              int closeIndex = originalName.IndexOf(']');
              if (openIndex < closeIndex)
                placeId = originalName.Substring(openIndex + 1, closeIndex - openIndex - 1);
            }
            catch (System.Exception)
            {
            }
            System.Drawing.Color fillColor = BendConstants.DefaultLabelColor;
            System.Drawing.Color borderColor = BendConstants.DefaultLabelColor;
            if (highlight)
            {
              fillColor = BendConstants.ActiveFillColor;
              borderColor = BendConstants.ActiveBorderColor;
            }
            CreateBendLines(document, (LCS) referenceLcs, parameters, edgeGroups, referencePlane, placeId, group, decorate, extension, fillColor, borderColor, decorations);
            ((Object3D) referenceLcs).Auxiliary = true;
          }
        }
      }
      foreach (Path3D path3D in paths)
      {
        if (path3D != null)
          ((Object3D) path3D).VisibleInScene = false;
      }
    }

    /// <summary>
    /// Uses one of two coordinate-system names depending on primary. The plane is taken from that
    /// coordinate system's origin with its Y and then X directions. When no such coordinate system
    /// exists, it falls back to the plane derived from the paths.
    /// </summary>
    private static Plane GetReferencePlane(Fragment3D fragment, bool primary, List<Path3D> paths)
    {
      string lcsName = StringTable.GetString2();
      if (!primary)
        lcsName = StringTable.GetString712();
      LCS local = FragmentOps.FindLcs(fragment, lcsName);
      if (local == null)
        return CreatePlaneFromPaths(paths);
      return new Plane((BasePoint3D) local.Geometry.Origin, (BaseDirection) local.Geometry.DirectionY, (BaseDirection) local.Geometry.DirectionX);
    }

    /// <summary>
    /// Draws lines between the points where the edge groups cross the infinite line through the
    /// coordinate system's origin along its X direction. Nothing is produced without edges, a
    /// plane, or at least two crossings. Each finished builder becomes either decorations or a
    /// fragment added to the group.
    /// </summary>
    private static void CreateBendLines(
      Document document,
      LCS lcs,
      ParameterValue parameters,
      List<List<BaseEdge>> edgeGroups,
      Plane plane,
      string placeId,
      Model3DObjectGroup group,
      bool decorate,
      double extension,
      System.Drawing.Color fillColor,
      System.Drawing.Color borderColor,
      List<Decoration> decorations)
    {
      if (parameters == null || lcs == null)
        return;
      // The coordinate system is regenerated first, so that its origin and directions are current
      // before they are used.
      lcs.Regenerate(false);
      List<DecorationBuilder> builders = new List<DecorationBuilder>();
      if (edgeGroups != null && edgeGroups.Count > 0 && plane != (Plane) null)
      {
        TFlex.Model.Model3D.Geometry.Direction direction = new TFlex.Model.Model3D.Geometry.Direction((BaseDirection) lcs.Geometry.DirectionX);
        LineCurve lineCurve = new LineCurve((BaseAxis) new TFlex.Model.Model3D.Geometry.Axis((BasePoint3D) new Point3D((BasePoint3D) lcs.Geometry.Origin), (BaseDirection) direction));
        List<KeyedValue<double, CurveHit>> items = new List<KeyedValue<double, CurveHit>>();
        foreach (List<BaseEdge> baseEdgeList in edgeGroups)
        {
          foreach (BaseEdge baseEdge in baseEdgeList)
          {
            // The line is given the full double range as its interval, so crossings are found
            // anywhere along it, not just near the origin.
            IntersectCurveData curveData = baseEdge.Curve.IntersectCurve(baseEdge.Interval, (BaseCurve) lineCurve, (BaseInterval) new TFlex.Model.Model3D.Geometry.Interval(double.MinValue, double.MaxValue));
            if (curveData != null)
            {
              while (curveData.MoveNext())
              {
                IntersectCurveData.Intersection current = curveData.Current as IntersectCurveData.Intersection;
                // Each hit is keyed by its parameter on the line, so sorting orders the hits along
                // the X direction. The value keeps the edge curve, the point and the parameter on
                // that curve.
                items.Add(new KeyedValue<double, CurveHit>(current.Param2, new CurveHit(baseEdge.Curve, current.Coord, current.Param1)));
              }
            }
          }
        }
        if (items.Count > 1)
        {
          items.Sort((first, second) => first.GetKey().CompareTo(second.GetKey()));
          // With exactly two hits, one span is built, and its extensions come from the span solver
          // plus the extra extension before being negated. For example, a solver extension of 2
          // plus 5 becomes -7.
          if (items.Count == 2)
          {
            LcsFrame frame = new LcsFrame(lcs);
            frame.Refresh();
            SpanSolver solver = new SpanSolver(items[0].GetValue(), items[1].GetValue(), new PlaneConstraint(plane));
            solver.SetStrict(true);
            solver.SetParameters(parameters);
            DecorationBuilder builder = new DecorationBuilder(parameters, frame);
            builder.SetStart(items[0].GetValue().GetPoint());
            builder.SetEnd(items[1].GetValue().GetPoint());
            builder.SetStartExtension(solver.GetResult().GetStartExtension() + extension);
            builder.SetEndExtension(solver.GetResult().GetEndExtension() + extension);
            builder.SetStartExtension(builder.GetStartExtension() * -1.0);
            builder.SetEndExtension(builder.GetEndExtension() * -1.0);
            builder.SetStartCut(solver.GetResult().GetStartCut());
            builder.SetEndCut(solver.GetResult().GetEndCut());
            builders.Add(builder);
          }
          else
          {
            // With more than two hits, they are paired as 0-1, 2-3 and so on, and each pair is cut
            // by planes at its two hits. With an odd count the last hit is dropped: 5 hits give
            // two spans and leave hit 4 unused.
            int index = 0;
            do
            {
              LcsFrame frame = new LcsFrame(lcs);
              frame.Refresh();
              DecorationBuilder builder = new DecorationBuilder(parameters, frame);
              builder.SetStart(items[index].GetValue().GetPoint());
              builder.SetEnd(items[index + 1].GetValue().GetPoint());
              items[index].GetValue().ComputeFrame((BaseDirection) direction, plane.Normal);
              Plane startPlane = new Plane(items[index].GetValue().GetPoint(), items[index].GetValue().GetFirstDirection(), items[index].GetValue().GetSecondDirection());
              items[index + 1].GetValue().ComputeFrame((BaseDirection) direction, plane.Normal);
              Plane endPlane = new Plane(items[index + 1].GetValue().GetPoint(), items[index + 1].GetValue().GetFirstDirection(), items[index + 1].GetValue().GetSecondDirection());
              builder.AddCutPlane(startPlane);
              builder.AddCutPlane(endPlane);
              builders.Add(builder);
              index += 2;
            }
            while (index < items.Count - 1);
          }
        }
      }
      foreach (DecorationBuilder builder in builders)
      {
        builder.Compute();
        if (decorate)
        {
          DecorationStyle style = new DecorationStyle();
          style.SetFilled(false);
          style.SetFillColor(fillColor);
          style.SetBorderColor(borderColor);
          decorations.AddRange((IEnumerable<Decoration>) builder.CreateDecorations(style));
        }
        else
        {
          Fragment3D fragment3D = builder.CreateFragment(document, false, lcs, placeId, true, StringTable.GetString0());
          if (fragment3D != null)
          {
            double nominalLength = 0.0;
            double actualLength = 0.0;
            // The builder length is divided by the document scale to get back to model units
            // before measuring. Both measured lengths are then stored as variables on the new
            // fragment.
            ConnectorLookup.MeasureSpan(fragment3D, lcs, placeId, builder.GetStart(), builder.GetEnd(), builder.GetLength() / DocumentHelper.GetScale(document), ref nominalLength, ref actualLength);
            FragmentOps.SetVariable(fragment3D, ConnectorConstants.NominalVariable, nominalLength, StringTable.GetString0());
            FragmentOps.SetVariable(fragment3D, ConnectorConstants.ActualVariable, actualLength, StringTable.GetString0());
            group.Add((Object3D) fragment3D);
            FragmentOps.ApplyChanges(fragment3D);
            fragment3D.Regenerate(false);
          }
        }
      }
    }

    /// <summary>
    /// Returns the labels directory plus the name plus a fixed suffix. A null, empty or "none" name
    /// returns a fixed string instead.
    /// </summary>
    public static string BuildLabelPath(string name) => !string.IsNullOrEmpty(name) && name != BendConstants.NoneName ? AppPaths.GetLabelsDirectory() + name + StringTable.GetString390() : StringTable.GetString0();

    /// <summary>
    /// The name is compared only with the none key and is never part of the result. Any other value
    /// gives the same fixed file path.
    /// </summary>
    public static string BuildSimplePath(string name) => name != BendConstants.NoneKey ? AppPaths.GetLabelsDirectory() + StringTable.GetString713() : StringTable.GetString0();

    /// <summary>
    /// Finds the companion fragment through the id stored on the source fragment. For a Create with
    /// no companion, it instantiates the connector file, fixes it to the source's connector
    /// coordinate system and stores each object's id on the other as a real attribute. For a Delete
    /// with a companion, it removes the companion and the source's link attribute. Create does
    /// nothing when the coordinate system is missing. Any exception is logged and the companion
    /// found so far is returned.
    /// </summary>
    public static Operation SyncConnectorFragment(BendOperation operation, Fragment3D fragment, Document document)
    {
      Log.ForceWrite(Log.Severity.Info, StringTable.GetString714());
      Fragment3D linked = (Fragment3D) null;
      try
      {
        if (fragment != null && linked == null)
          linked = FindFragmentById(fragment, document);
        if (operation != null && operation.GetKind() == ConnectorPartAction.Create && linked == null)
        {
          string fragmentName = AppPaths.GetFragmentsDirectory() + AppPaths.GetConnectorFileName();
          string lcsName = ModelFactory.ConnectorLcsName;
          string connectorClassId = ConnectorIds.LinkedConnector;
          LCS referenceLCS = (LCS) null;
          if (fragment != null)
            referenceLCS = FragmentOps.FindLcs(fragment, lcsName);
          Log.ForceWrite(Log.Severity.Info, StringTable.GetString715() + fragmentName);
          if (referenceLCS != null)
          {
            Log.ForceWrite(Log.Severity.Info, StringTable.GetString716() + lcsName);
            linked = new Fragment3D(fragmentName, document);
            if (linked != null)
            {
              Log.ForceWrite(Log.Severity.Info, StringTable.GetString717() + linked.Name);
              linked.FixByFragmentLCSToConnector(connectorClassId, referenceLCS);
              linked.Regenerate(false);
              linked.IncludeInNewBom = IncludeInBom.Default;
              fragment.GetAttributes().SetRealAttribute(ModelFactory.LinkedFragmentAttribute, (double) (ulong) linked.ObjectId);
              linked.GetAttributes().SetRealAttribute(ModelFactory.ParentFragmentAttribute, (double) (ulong) fragment.ObjectId);
            }
          }
        }
        else if (operation != null && operation.GetKind() == ConnectorPartAction.Delete && linked != null)
        {
          Log.ForceWrite(Log.Severity.Info, StringTable.GetString718() + linked.Name);
          document.DeleteObjects(new ObjectArray(linked), new DeleteOptions(true));
          linked = (Fragment3D) null;
          fragment.GetAttributes().DeleteAttribute(ModelFactory.LinkedFragmentAttribute);
        }
      }
      catch (System.Exception ex)
      {
        Log.ForceWrite(Log.Severity.Error, StringTable.GetString719() + ex.Message);
      }
      Log.ForceWrite(Log.Severity.Info, StringTable.GetString720());
      return linked;
    }

    /// <summary>
    /// The stored id is a real attribute, so it is cast back to ulong before lookup. The result is
    /// null when the object found is not a Fragment3D.
    /// </summary>
    private static Fragment3D FindFragmentById(Fragment3D fragment, Document document)
    {
      ulong id = (ulong) fragment.GetAttributes().GetRealAttribute(ModelFactory.LinkedFragmentAttribute);
      return document.GetObjectById((ObjectId) id) as Fragment3D;
    }
  }
}
