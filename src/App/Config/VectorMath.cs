/*
 * Static helpers for a 3D modelling add-in. They read directions, points, faces and edges from the
 * model, find coordinate systems, nodes, profiles and paths inside fragments by name, cast rays at
 * solids, intersect lines and planes with them, and build auxiliary nodes, paths and workplanes.
 * Most are stateless lookups over a Document passed in, and 1e-5 is the usual distance and
 * direction tolerance. Some of them chain: OrderByDepth resolves its face, workplane and
 * operations through the Get helpers and aims its ray with BuildNormalAxis, which asks
 * AxisHitsSurface which way to point; GetEndOffsets locates its two coordinate systems with
 * FindLcs. The rest round lengths, look up hole diameters and number formats, filter numeric input
 * in WinForms controls and fill combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using a;
using App.Dialogs;
using App.Fragments;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Ranges;
using Geometry;
using c;
using D;
using Dimensioning;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
  public static partial class VectorMath
  {
    /// <summary>
    /// Walks the edges of the first body of the path's contour and collects at most two tangent
    /// directions. A straight edge adds its start tangent. A circle or ellipse edge fills both
    /// slots with its start and end tangents when nothing has been collected yet, and otherwise
    /// adds its start tangent. The loop ends as soon as a third direction would be needed.
    /// </summary>
    public static Plane GetPathPlane(Path3D path)
    {
      Plane plane = (Plane) null;
      Direction firstDirection = (Direction) null;
      Direction secondDirection = (Direction) null;
      foreach (BaseEdge edge in ((BaseBody) ((ModelBodies) path.Geometry.Contour)[0]).Edges)
      {
        if (edge.Curve is BaseLineCurve)
        {
          if ((BaseDirection) firstDirection == (BaseDirection) null)
            firstDirection = edge.Curve.Tangent(edge.Interval.Start);
          else if ((BaseDirection) secondDirection == (BaseDirection) null)
            secondDirection = edge.Curve.Tangent(edge.Interval.Start);
          else
            break;
        }
        else if (edge.Curve is BaseCircleCurve || edge.Curve is BaseEllipseCurve)
        {
          // A single arc or ellipse edge at the start supplies both directions from its two ends,
          // so the edges after it only end the scan.
          if ((BaseDirection) firstDirection == (BaseDirection) null && (BaseDirection) secondDirection == (BaseDirection) null)
          {
            firstDirection = edge.Curve.Tangent(edge.Interval.Start);
            secondDirection = edge.Curve.Tangent(edge.Interval.End);
          }
          else if ((BaseDirection) secondDirection == (BaseDirection) null)
            secondDirection = edge.Curve.Tangent(edge.Interval.Start);
          else
            break;
        }
        else if (edge.Curve is BaseSplineCurve)
        {
          if ((BaseDirection) firstDirection == (BaseDirection) null && (BaseDirection) secondDirection == (BaseDirection) null)
          {
            firstDirection = edge.Curve.Tangent(edge.Interval.Start);
            Direction endDirection = edge.Curve.Tangent(edge.Interval.End);
            // A first spline counts as straight when its end tangents are almost parallel. The
            // absolute dot product of the unit tangents is rounded to two decimals, so 0.996
            // rounds to 1.00 and passes, while 0.994 rounds to 0.99, leaves 0.01 above the 1e-5
            // limit and ends the scan. A spline never fills the second slot.
            if (1.0 - Math.Round(Math.Abs((BaseDirection) ((BaseDirection) firstDirection).NormalizedVector() * (BaseDirection) ((BaseDirection) endDirection).NormalizedVector()), 2) <= 1.0000000000000001E-05)
              secondDirection = (Direction) null;
            else
              break;
          }
          else if ((BaseDirection) secondDirection == (BaseDirection) null)
          {
            Direction startDirection = edge.Curve.Tangent(edge.Interval.Start);
            // Uses the same two-decimal parallel test, but against the direction already
            // collected. A spline that leaves in that direction lets the scan go on, and any other
            // spline stops it.
            if (1.0 - Math.Round(Math.Abs((BaseDirection) ((BaseDirection) firstDirection).NormalizedVector() * (BaseDirection) ((BaseDirection) startDirection).NormalizedVector()), 2) <= 1.0000000000000001E-05)
              secondDirection = (Direction) null;
            else
              break;
          }
          else
            break;
        }
      }
      return plane;
    }

    public static ModelDirection GetDirection(ModelObject modelObject, Document document)
    {
      // Inside an assembly context the lookup switches to the assembly document, so the topology
      // references below are rebuilt against the assembly and not the part.
      AssemblyContextData3D contextData3D = Document3D.GetAssemblyContextData3D(document);
      if (contextData3D != null)
        document = ((AssemblyContextData) contextData3D).AssemblyDocument;
      ModelDirection direction = (ModelDirection) null;
      switch (modelObject)
      {
        case Workplane _:
          direction = (modelObject as Workplane).Geometry.Direction;
          break;
        case LCS _:
          LCS lcs = UnitScale.GetMainLcs(document);
          // The document's main coordinate system gives its Z direction and any other coordinate
          // system gives its X direction. The comparison is by object identity.
          direction = (object) modelObject != (object) lcs ? (modelObject as LCS).Geometry.DirectionX : (modelObject as LCS).Geometry.DirectionZ;
          break;
        case TopolReference _:
          // The topology is resolved again through CreateReference in the chosen document before
          // its geometry is read. A face gives its plane direction and an edge gives its line
          // direction. Any other topology, or any object that is not a workplane, LCS or topology
          // reference, leaves the result null.
          ModelTopol topol = (modelObject as TopolReference).Topol.CreateReference(document).Topol;
          switch (topol)
          {
            case ModelFace _:
              direction = (topol as ModelFace).Geometry.PlaneDirection;
              break;
            case ModelEdge _:
              direction = (topol as ModelEdge).Geometry.LineDirection;
              break;
          }
          break;
      }
      return direction;
    }

    /// <summary>
    /// Turns every edge of the path's first contour body into a separate polyline path through
    /// CreatePathFromEdge, passing first as the auxiliary flag and second as the regenerate flag.
    /// Edges that yield no path are skipped. A path without geometry, contour, bodies or edges
    /// gives an empty list, never null.
    /// </summary>
    public static List<Path3D> SplitPath(Path3D path, Document document, bool first, bool second)
    {
      List<Path3D> list = new List<Path3D>();
      // Each guard is checked before the next one dereferences it, and Length > 0 protects the [0]
      // index used in the loop.
      if (path.Geometry != null && path.Geometry.Contour != null && ((ModelBodies) path.Geometry.Contour).Length > 0 && ((BaseBody) ((ModelBodies) path.Geometry.Contour)[0]).Edges != null)
      {
        foreach (BaseEdge edge in ((BaseBody) ((ModelBodies) path.Geometry.Contour)[0]).Edges)
        {
          Path3D path3D = VectorMath.CreatePathFromEdge(edge, document, first, second);
          if (path3D != null)
            list.Add(path3D);
        }
      }
      return list;
    }

    /// <summary>
    /// The edge as a path of its own: a polyline through the edge's points, each a new node of the
    /// document (model lengths divided by the document's unit factor). The nodes are auxiliary when
    /// auxiliary is set; regenerate is passed on to the nodes' and the path's Regenerate. An edge
    /// with fewer than two points gives no path (null).
    /// </summary>
    public static Path3D CreatePathFromEdge(BaseEdge edge, Document document, bool auxiliary, bool regenerate)
    {
      if (edge == null || document == null)
        return (Path3D) null;
      IList<Point3D> points = edge.GetPolyline();
      if (points == null || points.Count < 2)
        return (Path3D) null;
      double factor = UnitScale.GetUnitToMeter(document);
      PolylineSplinePath3D path = new PolylineSplinePath3D(document);
      foreach (Point3D point in points)
      {
        // One node is created per polyline point, in polyline order. The path links to each node's
        // geometry point, so every node is fully set and regenerated before its point is appended,
        // and the path itself is regenerated only after all points are in.
        CoordinateNode3D node = new CoordinateNode3D(document);
        node.X = (Parameter) (point.X / factor);
        node.Y = (Parameter) (point.Y / factor);
        node.Z = (Parameter) (point.Z / factor);
        node.Auxiliary = auxiliary;
        ((ModelObject) node).Regenerate(regenerate);
        ((GeometricArray) ((SplinePath3D) path).Points).Add((TFlex.Model.Model3D.Geometry.Geometry) ((Node3D) node).Geometry.Point);
      }
      ((ModelObject) path).Regenerate(regenerate);
      return (Path3D) path;
    }

    /// <summary>
    /// Plain Euclidean distance over the three coordinates, with no unit scaling; (0,0,0) to
    /// (3,4,0) gives 5.
    /// </summary>
    public static double Distance(BasePoint3D start, BasePoint3D end)
    {
      return Math.Sqrt(Math.Pow(end.X - start.X, 2.0) + Math.Pow(end.Y - start.Y, 2.0) + Math.Pow(end.Z - start.Z, 2.0));
    }

    /// <summary>
    /// Snaps value to a multiple of step. Up uses Ceiling and down uses Floor, which round toward
    /// plus and minus infinity, not toward zero. For 23 with step 5, up gives 25 and down gives 20;
    /// for -23, down gives -25. A value already on a multiple comes back unchanged.
    /// </summary>
    public static double RoundToStep(double value, int step, bool up)
    {
      return (double) step * (up ? Math.Ceiling(value / (double) step) : Math.Floor(value / (double) step));
    }

    /// <summary>
    /// Builds a new Icon from the given one at the pixel size that GetIconSize returns for size.
    /// </summary>
    public static Icon ResizeIcon(Icon icon, IconSize size = IconSize.Default)
    {
      Size iconSize = VectorMath.GetIconSize(size);
      return new Icon(icon, iconSize);
    }

    /// <summary>
    /// The resource name is root, folder, subfolder and fileName joined by the same separator text.
    /// It is looked up in the assembly of owner's runtime type, so owner has to come from the
    /// assembly that embeds the icon.
    /// </summary>
    public static Icon LoadIcon(object owner, string root, string folder, string subfolder, string fileName, IconSize size = IconSize.Default)
    {
      return new Icon(owner.GetType().Assembly.GetManifestResourceStream(root + ResourceStrings.CachedText2568() + folder + ResourceStrings.CachedText2568() + subfolder + ResourceStrings.CachedText2568() + fileName), VectorMath.GetIconSize(size));
    }

    /// <summary>
    /// Each IconSize member maps to the square pixel size in its name. Default and any unlisted
    /// value give 24 x 24.
    /// </summary>
    public static Size GetIconSize(IconSize size = IconSize.Default)
    {
      switch (size)
      {
        case IconSize.Size16:
          return new Size(16, 16);
        case IconSize.Size20:
          return new Size(20, 20);
        case IconSize.Size24:
          return new Size(24, 24);
        case IconSize.Size32:
          return new Size(32, 32);
        case IconSize.Size40:
          return new Size(40, 40);
        case IconSize.Size48:
          return new Size(48, 48);
        case IconSize.Size64:
          return new Size(64, 64);
        case IconSize.Size96:
          return new Size(96, 96);
        case IconSize.Size128:
          return new Size(128, 128);
        case IconSize.Size256:
          return new Size(256, 256);
        default:
          return new Size(24, 24);
      }
    }

    /// <summary>
    /// Three cases, tried in order. If name is empty and the fragment has a source LCS name, the
    /// result is the first ReferenceLCS whose original name contains that source name. If both are
    /// empty, the result is the fragment's target LCS. If name is given, the result is the first
    /// ReferenceLCS whose original name contains name. Matching is a case-sensitive substring test,
    /// so a short name can match a longer one. No match gives null.
    /// </summary>
    public static LCS FindSourceLcs(Fragment3D fragment, string name)
    {
      LCS lcs = (LCS) null;
      if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(fragment.SourceLCSName))
      {
        foreach (ModelObject modelObject in fragment.Reference)
        {
          if (modelObject is ReferenceLCS)
          {
            ReferenceLCS referenceLcs = modelObject as ReferenceLCS;
            if (referenceLcs.OriginalName.Contains(fragment.SourceLCSName))
            {
              lcs = (LCS) referenceLcs;
              break;
            }
          }
        }
      }
      else if (string.IsNullOrEmpty(name))
        lcs = fragment.TargetLCS;
      else
      {
        foreach (ModelObject modelObject in fragment.Reference)
        {
          if (modelObject is ReferenceLCS)
          {
            ReferenceLCS referenceLcs = modelObject as ReferenceLCS;
            if (referenceLcs.OriginalName.Contains(name))
            {
              lcs = (LCS) referenceLcs;
              break;
            }
          }
        }
      }
      return lcs;
    }

    /// <summary>
    /// For the default name, or any other non-empty name, the target LCS is ignored. The search
    /// looks through the document's LCSs for one that has the fragment among its parents (matched
    /// by ObjectId) and whose Name or DisplayName contains name. An empty name returns TargetLCS
    /// when it is set. When TargetLCS is not set, Contains of an empty string is always true, so
    /// the first LCS parented by the fragment is returned.
    /// </summary>
    public static LCS FindFragmentLcs(Fragment3D fragment, Document document, string name = "START")
    {
      LCS lcs = (LCS) null;
      if (fragment.TargetLCS != null && string.IsNullOrEmpty(name))
        lcs = fragment.TargetLCS;
      else
      {
        foreach (LCS candidate in Document3D.GetLCSs(document))
        {
          foreach (ParentObject parent in ((ModelObject) candidate).Parents)
          {
            if (parent.Object.ObjectId == ((ModelObject) fragment).ObjectId && (((ModelObject) candidate).Name.Contains(name) || ((ModelObject) candidate).DisplayName.Contains(name)))
            {
              lcs = candidate;
              break;
            }
          }
          // The inner break only leaves the parent loop; this check ends the outer scan at the
          // first match.
          if (lcs != null)
            break;
        }
      }
      return lcs;
    }

    /// <summary>
    /// Returns null for an invalid id, for an id that names no 3D object, and for a 3D object of
    /// another kind.
    /// </summary>
    public static LCS GetLcs(Document document, ObjectId id)
    {
      if (!id.IsValid)
        return (LCS) null;
      Object3D objectById = document.GetObjectById(id) as Object3D;
      if (objectById == null)
        return (LCS) null;
      return objectById as LCS;
    }

    public static ModelPoint3D GetPoint(ModelObject modelObject, Document document)
    {
      if (modelObject == null)
        return (ModelPoint3D) null;
      ModelPoint3D modelPoint3D = (ModelPoint3D) null;
      if (modelObject is LCS)
      {
        LCS lcs = modelObject as LCS;
        // A coordinate system from another document is first turned into a reference in document,
        // so the origin returned belongs to the requested document. Nodes below get the same
        // treatment.
        if ((object) ((ModelObject) lcs).Document != (object) document)
          lcs = ((Object3D) lcs).CreateReference(document) as LCS;
        modelPoint3D = lcs.Geometry.Origin;
      }
      else if (modelObject is Node3D)
      {
        Node3D node3D = modelObject as Node3D;
        if ((object) ((ModelObject) node3D).Document != (object) document)
          node3D = ((Object3D) node3D).CreateReference(document) as Node3D;
        modelPoint3D = node3D.Geometry.Point;
      }
      else if (modelObject is TopolReference)
      {
        // Only vertex references yield a point. Faces, edges and any other object kind leave the
        // result null.
        TopolReference topolReference = modelObject as TopolReference;
        if (topolReference != null && (ModelTopol) (topolReference.Topol as ModelVertex) != (ModelTopol) null)
          modelPoint3D = (object) (topolReference.Topol as ModelVertex).Point as ModelPoint3D;
      }
      return modelPoint3D;
    }

    /// <summary>
    /// Returns the edge only when the id names a topology reference to an edge whose LineDirection
    /// is non-null and longer than 1e-5. Every other case gives null.
    /// </summary>
    public static ModelEdge GetLinearEdge(Document document, ulong id)
    {
      ModelObject objectById = document.GetObjectById((ObjectId) id);
      ModelEdge modelEdge = (ModelEdge) null;
      if (objectById is TopolReference)
      {
        TopolReference topolReference = objectById as TopolReference;
        if (topolReference.Topol != (ModelTopol) null && topolReference.Topol is ModelEdge)
        {
          ModelEdge topol = topolReference.Topol as ModelEdge;
          if ((BaseDirection) topol.Geometry.LineDirection != (BaseDirection) null && ((BaseDirection) topol.Geometry.LineDirection).Magnitude > 1.0000000000000001E-05)
            modelEdge = topol;
        }
      }
      return modelEdge;
    }

    /// <summary>
    /// The ulong overload casts the raw id to ObjectId and then does the same as the ObjectId
    /// overload below: it returns null unless the object is an Operation.
    /// </summary>
    public static Operation GetOperation(Document document, ulong id)
    {
      ModelObject objectById = document.GetObjectById((ObjectId) id);
      Operation operation = (Operation) null;
      if (objectById is Operation)
        operation = objectById as Operation;
      return operation;
    }

    public static Operation GetOperation(Document document, ObjectId id)
    {
      ModelObject objectById = document.GetObjectById(id);
      Operation operation = (Operation) null;
      if (objectById is Operation)
        operation = objectById as Operation;
      return operation;
    }

    public static Workplane GetWorkplane(Document document, ObjectId id)
    {
      ModelObject objectById = document.GetObjectById(id);
      Workplane workplane = (Workplane) null;
      if (objectById is Workplane)
        workplane = objectById as Workplane;
      return workplane;
    }

    /// <summary>
    /// An id of zero is rejected before GetObjectById is called. Otherwise the filtering matches
    /// GetLinearEdge, applied to the plane direction: non-faces and faces with a null or near-zero
    /// PlaneDirection give null.
    /// </summary>
    public static ModelFace GetPlanarFace(Document document, ObjectId id)
    {
      if (id == (ObjectId) 0U)
        return (ModelFace) null;
      ModelObject objectById = document.GetObjectById(id);
      ModelFace modelFace = (ModelFace) null;
      if (objectById is TopolReference)
      {
        TopolReference topolReference = objectById as TopolReference;
        if (topolReference.Topol != (ModelTopol) null && topolReference.Topol is ModelFace)
        {
          ModelFace topol = topolReference.Topol as ModelFace;
          if ((BaseDirection) topol.Geometry.PlaneDirection != (BaseDirection) null && ((BaseDirection) topol.Geometry.PlaneDirection).Magnitude > 1.0000000000000001E-05)
            modelFace = topol;
        }
      }
      return modelFace;
    }

    /// <summary>
    /// Builds an axis through origin along a normal: the face's plane direction, or else the
    /// workplane plane's normal, or else +Z. The reversed normal is tried first and kept when
    /// AxisHitsSurface says it reaches the target face or workplane. Otherwise the axis points
    /// along the normal itself, and that direction is not checked again.
    /// </summary>
    public static Axis BuildNormalAxis(
      ModelFace face,
      Workplane workplane,
      ModelPoint3D origin,
      ModelFace targetFace,
      Workplane targetWorkplane)
    {
      // +Z is used when no face is given and there is no workplane with a plane.
      BaseDirection baseDirection = (BaseDirection) new Direction(0.0, 0.0, 1.0);
      if ((ModelTopol) face != (ModelTopol) null)
        baseDirection = ((BaseDirection) face.Geometry.PlaneDirection).NormalizedVector();
      else if (workplane != null)
      {
        BasePlane plane = workplane.Geometry.Plane;
        if (plane != (BasePlane) null)
          baseDirection = plane.Normal.NormalizedVector();
      }
      Axis axis = new Axis((BasePoint3D) origin, (BaseDirection) (baseDirection * -1.0));
      if (!VectorMath.AxisHitsSurface(origin, targetFace, targetWorkplane, axis))
        axis = new Axis((BasePoint3D) origin, baseDirection);
      return axis;
    }

    /// <summary>
    /// Intersects the axis line with the face's surface, or with the workplane's surface when no
    /// face is given, over the parameter range double.MinValue to double.MaxValue. A hit is any
    /// intersection point more than 1e-5 from origin, so an origin that lies on the surface does
    /// not count by itself. With no surface, or no intersection data at all, the result is true,
    /// and BuildNormalAxis then keeps the reversed direction.
    /// </summary>
    public static bool AxisHitsSurface(
      ModelPoint3D origin,
      ModelFace face,
      Workplane workplane,
      Axis axis)
    {
      bool hit = false;
      BaseSurface baseSurface = (BaseSurface) null;
      if ((ModelTopol) face != (ModelTopol) null)
        baseSurface = face.Geometry.Surface;
      else if (workplane != null)
        baseSurface = workplane.Geometry.Surface;
      if (baseSurface != null)
      {
        IntersectCurveSurfaceData curveSurfaceData = baseSurface.IntersectCurve((BaseCurve) new LineCurve((BaseAxis) axis), (BaseInterval) new Interval(double.MinValue, double.MaxValue), false, (BaseBox) null);
        if (curveSurfaceData != null)
        {
          for (uint index = 0; index < curveSurfaceData.Length; ++index)
          {
            if (curveSurfaceData[index] != null && curveSurfaceData[index].Coord != (BasePoint3D) null && ((BasePoint3D) origin).Distance(curveSurfaceData[index].Coord) > 1.0000000000000001E-05)
            {
              hit = true;
              break;
            }
          }
        }
        else
          hit = true;
      }
      else
        hit = true;
      return hit;
    }

    /// <summary>
    /// Orders element states by how deep along a normal ray each element's operation is first hit,
    /// then renumbers their Index in that order. The input list itself comes back untouched when
    /// there is at most one state, no point ids, no base shift, or a zero start id.
    /// </summary>
    public static List<ElementState> OrderByDepth(
      Document document,
      List<ElementState> states,
      List<ulong> pointIds,
      ShiftState baseShift,
      ShiftState targetShift)
    {
      if (states == null || states.Count <= 1 || pointIds == null || pointIds.Count == 0 || baseShift == null || baseShift.Start == 0UL)
        return states;
      // All four lookups use baseShift.Start, and BuildNormalAxis prefers the face over the
      // workplane when both resolve.
      ModelFace face = VectorMath.GetPlanarFace(document, (ObjectId) baseShift.Start);
      Workplane workplane1 = VectorMath.GetWorkplane(document, (ObjectId) baseShift.Start);
      ModelFace targetFace = VectorMath.GetPlanarFace(document, (ObjectId) baseShift.Start);
      Workplane workplane2 = VectorMath.GetWorkplane(document, (ObjectId) baseShift.Start);
      // The ray starts at the first point id only; the other ids are not read.
      ModelPoint3D origin = UnitScale.GetPoint(document, (ObjectId) pointIds[0]);
      Axis axis = VectorMath.BuildNormalAxis(face, workplane1, origin, targetFace, workplane2);
      List<Tuple<double, ElementState>> source = new List<Tuple<double, ElementState>>();
      for (int index = 0; index < states.Count; ++index)
      {
        Operation operation = VectorMath.GetOperation(document, states[index].Id);
        List<double> result = new List<double>();
        // The depth is the smallest hit distance RayTest reports for the operation. When the ray
        // misses, an element whose current Index is 0 stays at the front with depth 0, and any
        // other element goes to the back with double.MaxValue.
        if (!Operation.RayTest(operation, (BasePoint3D) origin, axis.Direction, result) || result.Count == 0)
        {
          if (states[index].Index == 0)
            source.Add(new Tuple<double, ElementState>(0.0, states[index]));
          else
            source.Add(new Tuple<double, ElementState>(double.MaxValue, states[index]));
        }
        else
          source.Add(new Tuple<double, ElementState>(Enumerable.Min((IEnumerable<double>) result), states[index]));
      }
      // List.Sort is not stable, so elements with equal depth can come out in either order.
      source.Sort((Comparison<Tuple<double, ElementState>>) ((x, y) => x.Item1.CompareTo(y.Item1)));
      List<ElementState> ordered = new List<ElementState>();
      // Levels count the states deeper than 1e-5. Depths 0, 3.2, 3.2 and MaxValue give levels 0,
      // 1, 2 and 3. Several states near depth 0 all stay at level 0, while equal positive depths
      // still get distinct levels. SetIndex changes the state objects that were passed in.
      int level = 0;
      for (int index = 0; index < source.Count; ++index)
      {
        Tuple<double, ElementState> tuple = source[index];
        if (source[index].Item1 > 1E-05)
          ++level;
        tuple.Item2.SetIndex(level);
        ordered.Add(tuple.Item2);
      }
      return ordered;
    }

    /// <summary>
    /// Rounds a positive length with a step that grows with it: 5 up to 70, 10 up to 160, 20 above
    /// that. For example, 63 up gives 65, 150 down gives 150, and 170 up gives 180 (20 x ceil 8.5).
    /// Zero or negative input returns 0.
    /// </summary>
    public static double RoundLength(double value, bool up)
    {
      if (value <= 0.0)
        return 0.0;
      if (value <= 70.0)
        return VectorMath.RoundToStep(value, 5, up);
      return !(value <= 160.0) ? VectorMath.RoundToStep(value, 20, up) : VectorMath.RoundToStep(value, 10, up);
    }

    /// <summary>
    /// Opens a temporary copy of the file as a document, gets the values matching key for bolt
    /// connectors, and picks a neighbour of value from them. It returns 0 when the copy is invalid,
    /// the document fails to open, or no values match. Each return path disposes the copy and
    /// closes the document it opened.
    /// </summary>
    public static double FindNearestValue(string fileName, double key, double value, bool roundUp)
    {
      TempFileCopy tempFile = new TempFileCopy(fileName);
      if (tempFile.IsValid)
      {
        Document document = TFlex.Application.OpenDocument(tempFile.TempPath, false, true);
        if (document == null)
        {
          tempFile.Dispose();
          return 0.0;
        }
        double nearest = 0.0;
        List<double> list = DocumentValues.FindMatchingValues(document, key, ConnectorType.Bolt);
        if (list != null && list.Count > 0)
        {
          // The list is used in its stored order and its last entry is taken as the top. When
          // value exceeds that entry, the last entry is returned whatever roundUp says.
          if (Enumerable.Last<double>((IEnumerable<double>) list) < value)
          {
            nearest = Enumerable.Last<double>((IEnumerable<double>) list);
          }
          else
          {
            // Finds the first entry greater than value. With [10, 12, 16] and value 13 the loop
            // stops at index 2, so rounding up gives 16 and rounding down gives 12. With value 5
            // the index stays 0 and 10 is returned either way, since there is no lower entry.
            int index = 0;
            for (int position = 0; position < list.Count; ++position)
            {
              index = position;
              if (list[position] > value)
                break;
            }
            nearest = roundUp || index <= 0 ? list[index] : list[index - 1];
          }
        }
        document.Close();
        tempFile.Dispose();
        return nearest;
      }
      tempFile.Dispose();
      return 0.0;
    }

    /// <summary>
    /// Compares FileName exactly and case-sensitively against every open document. A null or empty
    /// name is never open.
    /// </summary>
    public static bool IsDocumentOpen(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
        return false;
      bool found = false;
      foreach (Document document in TFlex.Application.Documents)
      {
        if (document.FileName == fileName)
        {
          found = true;
          break;
        }
      }
      return found;
    }

    /// <summary>
    /// Returns the title of the open document whose FileName matches exactly. Otherwise it returns
    /// the same fallback resource text used for a null or empty name.
    /// </summary>
    public static string GetDocumentTitle(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
        return ResourceStrings.CachedText004();
      string title = ResourceStrings.CachedText004();
      foreach (Document document in TFlex.Application.Documents)
      {
        if (document.FileName == fileName)
        {
          title = document.Title;
          break;
        }
      }
      return title;
    }

    /// <summary>
    /// A face counts as planar when its PlaneDirection is non-null. Null references and non-face
    /// topology give false.
    /// </summary>
    public static bool IsPlanarFace(TopolReference reference, double tolerance)
    {
      if (reference != null)
      {
        ModelTopol topol = reference.Topol;
        if (topol != (ModelTopol) null && topol is ModelFace)
          return (BaseDirection) (topol as ModelFace).Geometry.PlaneDirection != (BaseDirection) null;
      }
      return false;
    }

    /// <summary>
    /// Objects that are not topology references give false without any further checks.
    /// </summary>
    public static bool IsPlanarFace(ModelObject modelObject, double tolerance)
    {
      return modelObject is TopolReference && VectorMath.IsPlanarFace(modelObject as TopolReference, tolerance);
    }

    /// <summary>
    /// Same test as IsPlanarFace, applied to an edge's LineDirection.
    /// </summary>
    public static bool IsLinearEdge(TopolReference reference, double tolerance)
    {
      if (reference != null)
      {
        ModelTopol topol = reference.Topol;
        if (topol != (ModelTopol) null && topol is ModelEdge)
          return (BaseDirection) (topol as ModelEdge).Geometry.LineDirection != (BaseDirection) null;
      }
      return false;
    }

    /// <summary>
    /// Maps the four known GeometryType values to object type codes: 0 to 23, 1 to 24, 2 to 22 and
    /// 3 to 25. Any other value becomes 0.
    /// </summary>
    public static ObjectType ToObjectType(GeometryType geometryType)
    {
      ObjectType objectType = (ObjectType) 0;
      switch ((int) geometryType)
      {
        case 0:
          objectType = (ObjectType) 23;
          break;
        case 1:
          objectType = (ObjectType) 24;
          break;
        case 2:
          objectType = (ObjectType) 22;
          break;
        case 3:
          objectType = (ObjectType) 25;
          break;
      }
      return objectType;
    }

    /// <summary>
    /// Inverse of ToObjectType for codes 22 to 25: 22 to 2, 23 to 0, 24 to 1 and 25 to 3. The
    /// switch works on the code minus 22. Every other code returns -1, and ToObjectType turns -1
    /// into 0, so a round trip holds only for those four codes.
    /// </summary>
    public static GeometryType ToGeometryType(ObjectType objectType)
    {
      switch ((int) objectType - 22)
      {
        case 0:
          return (GeometryType) 2;
        case 1:
          return (GeometryType) 0;
        case 2:
          return (GeometryType) 1;
        case 3:
          return (GeometryType) 3;
        default:
          return (GeometryType) (-1);
      }
    }

    /// <summary>
    /// Lists the base names of files directly in the folder, not in its subfolders, whose Extension
    /// equals a resource text; the comparison is case-sensitive. A separator resource text is
    /// appended to the folder first if missing. A null, empty or missing folder gives an empty
    /// array.
    /// </summary>
    public static string[] GetFileNames(string folder)
    {
      List<string> stringList = new List<string>();
      if (!string.IsNullOrEmpty(folder))
      {
        if (!folder.EndsWith(ResourceStrings.CachedText2569()))
          folder += ResourceStrings.CachedText2569();
        DirectoryInfo directoryInfo = new DirectoryInfo(folder);
        if (directoryInfo.Exists)
        {
          foreach (FileInfo file in directoryInfo.GetFiles())
          {
            if (file.Extension == ResourceStrings.CachedText002())
              stringList.Add(file.Name.Substring(0, file.Name.Length - file.Extension.Length));
          }
        }
      }
      return stringList.ToArray();
    }

    /// <summary>
    /// Picks a format text. A value with a fractional part gets the second text with decimals
    /// appended; for example, 2.5 with the default gives that text followed by 1. Whole values such
    /// as 3.0 or -4.0 get the first text. Abs is needed because % keeps the sign of a negative
    /// value.
    /// </summary>
    public static string GetNumberFormat(double value, int decimals = 1)
    {
      string format = ResourceStrings.CachedText2570();
      if (Math.Abs(value % 1.0) > 4.94E-322)
        format = ResourceStrings.CachedText2571() + decimals.ToString();
      return format;
    }

    /// <summary>
    /// Collects every ReferenceLCS whose original name contains name and orders them with
    /// SortByIndex. It returns null, not an empty list, when nothing matches.
    /// </summary>
    public static List<LCS> FindLcsList(Fragment3D fragment, string name)
    {
      if (fragment == null)
        return (List<LCS>) null;
      List<LCS> list = new List<LCS>();
      foreach (object item in fragment.Reference)
      {
        if (item is ReferenceLCS && (item as ReferenceLCS).OriginalName.Contains(name))
          list.Add(item as LCS);
      }
      List<LCS> source = VectorMath.SortByIndex(list);
      if (source.Count <= 0)
        return (List<LCS>) null;
      return source;
    }

    /// <summary>
    /// Orders coordinate systems by an integer parsed from group 2 of a resource-defined pattern
    /// matched against the original name. Names with no match or no parsable number get
    /// int.MaxValue and go last. OrderBy is stable, so ties keep their reference order.
    /// </summary>
    private static List<LCS> SortByIndex(List<LCS> list)
    {
      Regex rg = new Regex(ResourceStrings.CachedText2572());
      return Enumerable.ToList<LCS>(Enumerable.OrderBy<LCS, int>((IEnumerable<LCS>) list, (Func<LCS, int>) (lcs =>
      {
        if (lcs is ReferenceLCS referenceLcs)
        {
          Match match = rg.Match(referenceLcs.OriginalName);
          int result;
          if (match.Success && int.TryParse(match.Groups[2].Value, out result))
            return result;
        }
        return int.MaxValue;
      })));
    }

    /// <summary>
    /// Substring match on Name over all LCSs of the document. Unlike FindWorkplanes, it returns
    /// null rather than an empty list when nothing matches.
    /// </summary>
    public static List<LCS> FindLcsList(Document document, string name)
    {
      if (document == null)
        return (List<LCS>) null;
      List<LCS> list = new List<LCS>();
      foreach (LCS lcs in Document3D.GetLCSs(document))
      {
        if (((ModelObject) lcs).Name.Contains(name))
          list.Add(lcs);
      }
      if (list.Count <= 0)
        return (List<LCS>) null;
      return list;
    }

    /// <summary>
    /// Returns the first ReferenceLCS, in the fragment's reference order, whose original name
    /// contains name; null if there is none or the fragment is null.
    /// </summary>
    public static LCS FindLcs(Fragment3D fragment, string name)
    {
      if (fragment == null)
        return (LCS) null;
      LCS lcs = (LCS) null;
      foreach (object item in fragment.Reference)
      {
        if (item is ReferenceLCS && (item as ReferenceLCS).OriginalName.Contains(name))
        {
          lcs = item as LCS;
          break;
        }
      }
      return lcs;
    }

    /// <summary>
    /// Collects every reference node whose original name contains name; null when none match.
    /// </summary>
    public static List<ReferenceNode3D> FindNodes(Fragment3D fragment, string name)
    {
      if (fragment == null)
        return (List<ReferenceNode3D>) null;
      List<ReferenceNode3D> list = new List<ReferenceNode3D>();
      foreach (object item in fragment.Reference)
      {
        if (item is ReferenceNode3D && (item as ReferenceNode3D).OriginalName.Contains(name))
          list.Add(item as ReferenceNode3D);
      }
      if (list.Count <= 0)
        return (List<ReferenceNode3D>) null;
      return list;
    }

    /// <summary>
    /// Only the binding itself is null-checked; the chain from GetAnchor through Context to
    /// Fragment is dereferenced directly.
    /// </summary>
    public static LCS FindLcs(FragmentBinding binding, string name)
    {
      if (binding != null)
        return FindLcs(binding.GetAnchor().Context.Fragment, name);
      return (LCS) null;
    }

    /// <summary>
    /// Exact, case-sensitive equality on the original name, unlike FindNodes, which matches
    /// substrings. The first match wins.
    /// </summary>
    public static Node3D FindNode(Fragment3D fragment, string name)
    {
      if (fragment == null)
        return (Node3D) null;
      foreach (object item in fragment.Reference)
      {
        if (item is ReferenceNode3D && (item as ReferenceNode3D).OriginalName == name)
          return item as Node3D;
      }
      return (Node3D) null;
    }

    /// <summary>
    /// Returns the first reference profile whose original name equals name exactly.
    /// </summary>
    public static Profile FindProfile(Fragment3D fragment, string name)
    {
      if (fragment == null)
        return (Profile) null;
      foreach (object item in fragment.Reference)
      {
        if (item is ReferenceProfile && (item as ReferenceProfile).OriginalName == name)
          return item as Profile;
      }
      return (Profile) null;
    }

    public static Profile FindProfile(FragmentBinding binding, string name)
    {
      if (binding != null)
        return VectorMath.FindProfile(binding.GetAnchor().Context.Fragment, name);
      return (Profile) null;
    }

    /// <summary>
    /// Exact name match; FindPathContaining below is the substring variant.
    /// </summary>
    public static Path3D FindPath(Fragment3D fragment, string name)
    {
      if (fragment == null)
        return (Path3D) null;
      foreach (object item in fragment.Reference)
      {
        if (item is ReferencePath && (item as ReferencePath).OriginalName == name)
          return item as Path3D;
      }
      return (Path3D) null;
    }

    public static Path3D FindPathContaining(Fragment3D fragment, string name)
    {
      if (fragment == null)
        return (Path3D) null;
      foreach (object item in fragment.Reference)
      {
        if (item is ReferencePath && (item as ReferencePath).OriginalName.Contains(name))
          return item as Path3D;
      }
      return (Path3D) null;
    }

    /// <summary>
    /// Goes through the binding's anchor fragment in the same way as the LCS and profile overloads.
    /// </summary>
    public static Path3D FindPath(FragmentBinding binding, string name)
    {
      if (binding != null)
        return VectorMath.FindPath(binding.GetAnchor().Context.Fragment, name);
      return (Path3D) null;
    }

    /// <summary>
    /// Delegates to the reference collection's FindByName. A result that is not a workplane gives
    /// null.
    /// </summary>
    public static Workplane FindWorkplane(Fragment3D fragment, string name)
    {
      if (fragment != null)
        return fragment.Reference.FindByName(name) as Workplane;
      return (Workplane) null;
    }

    /// <summary>
    /// Substring match over reference workplanes. A null fragment gives null, but no matches give
    /// an empty list.
    /// </summary>
    public static List<Workplane> FindWorkplanes(Fragment3D fragment, string name)
    {
      if (fragment == null)
        return (List<Workplane>) null;
      List<Workplane> list = new List<Workplane>();
      foreach (object item in fragment.Reference)
      {
        if (item is ReferenceWorkplane && (item as ReferenceWorkplane).OriginalName.Contains(name))
          list.Add((Workplane) (item as ReferenceWorkplane));
      }
      return list;
    }

    /// <summary>
    /// Returns the first parent of the coordinate system that is a ReferenceLCS, or null when there
    /// is none.
    /// </summary>
    public static ReferenceLCS GetReferenceLcs(LCS lcs)
    {
      ReferenceLCS referenceLcs = (ReferenceLCS) null;
      foreach (ParentObject parent in ((ModelObject) lcs).Parents)
      {
        if (parent.Object is ReferenceLCS)
        {
          referenceLcs = parent.Object as ReferenceLCS;
          break;
        }
      }
      return referenceLcs;
    }

    /// <summary>
    /// Converts the screen position to a ray in the view and returns whatever RayTest leaves in
    /// hitPoint, which starts as null. The hit distance is discarded.
    /// </summary>
    public static Point3D PickPoint(View3D view, Operation operation, int x, int y)
    {
      if (view == null || operation == null)
        return (Point3D) null;
      FloatVector position = default (FloatVector);
      FloatVector direction = default (FloatVector);
      view.PointToRay(x, y, ref position, ref direction);
      Point3D hitPoint = (Point3D) null;
      double hitDistance = 0.0;
      Operation.RayTest(operation, position, direction, ref hitPoint, ref hitDistance);
      return hitPoint;
    }

    /// <summary>
    /// Finds a binding for a sheet fragment reachable from modelObject, with an optional point
    /// picked under screen position x, y.
    /// </summary>
    public static FragmentBinding FindBinding(ModelObject modelObject, bool pickPoint, bool searchParents, int x, int y)
    {
      if (modelObject == null || modelObject.Document == null)
        return (FragmentBinding) null;
      Point3D point = (Point3D) null;
      // A sheet fragment binds directly; its point is picked only when pickPoint is set.
      if (modelObject is Fragment3D && FragmentBinding.IsSheetFragment(modelObject as Fragment3D))
      {
        if (pickPoint && modelObject is Operation)
          point = VectorMath.PickPoint(modelObject.Document.ActiveView as View3D, modelObject as Operation, x, y);
        return FragmentBinding.Create(modelObject as Fragment3D, (BasePoint3D) point);
      }
      // For an operation that is not a fragment, an OperationCollector gathers fragments and the
      // first sheet fragment wins. The point is picked on each fragment tried, so the point passed
      // on belongs to the fragment that is bound. If no sheet fragment is found, the result is
      // null and the parents are not searched.
      if (modelObject is Operation && !(modelObject is Fragment3D))
      {
        OperationCollector collector = new OperationCollector(modelObject as Operation);
        ((IModelBuilder) collector).Reset();
        List<Fragment3D> result = new List<Fragment3D>();
        ((IModelBuilder) collector).Apply<Fragment3D>(result);
        if (result.Count > 0)
        {
          foreach (Fragment3D fragment in result)
          {
            if (pickPoint && fragment != null)
              point = VectorMath.PickPoint(modelObject.Document.ActiveView as View3D, (Operation) fragment, x, y);
            if (FragmentBinding.IsSheetFragment(fragment))
              return FragmentBinding.Create(fragment, (BasePoint3D) point);
          }
        }
      }
      else if (searchParents)
      {
        // Parents are searched only for objects that are neither a sheet fragment nor an operation
        // that is not a fragment, such as a non-sheet fragment or a node. The first binding found
        // in depth order is returned.
        foreach (ParentObject parent in modelObject.Parents)
        {
          FragmentBinding binding = VectorMath.FindBinding(parent.Object, pickPoint, searchParents, x, y);
          if (binding != null)
            return binding;
        }
      }
      return (FragmentBinding) null;
    }

    /// <summary>
    /// Classifies the operation, passing deep through, and accepts only the Round and Oval profile
    /// types. Anything that is not an operation is false.
    /// </summary>
    public static bool IsRoundProfile(ModelObject modelObject, bool deep)
    {
      if (modelObject == null || !(modelObject is Operation))
        return false;
      Operation operation;
      ProfileType profileType = OperationRegistry.ClassifyOperation(modelObject as Operation, out operation, deep);
      return profileType == ProfileType.Round || profileType == ProfileType.Oval;
    }

    /// <summary>
    /// Rebuilds a section description from fragment variables named by fixed keys plus suffix. With
    /// useCatalog, a catalog item whose abbreviation equals the stored title is preferred, but only
    /// if its height equals originX and its width equals originY exactly (double ==). It is then
    /// returned with the stored key text. Otherwise every field is read into a snapshot and turned
    /// into a FragmentBase.
    /// </summary>
    public static FragmentBase ReadDimension(Fragment3D fragment, string suffix, double length, global::Profiles.IRecordRepository context, bool useCatalog = false)
    {
      ObjectSnapshot snapshot = new ObjectSnapshot();
      snapshot.originX = AttributeChecker.GetVariableValue(fragment, OptionTexts.Option02 + suffix, false);
      snapshot.originY = AttributeChecker.GetVariableValue(fragment, OptionTexts.Option01 + suffix, false);
      snapshot.title = AttributeChecker.GetTextValue(fragment, OptionTexts.Option10 + suffix);
      if (useCatalog)
      {
        // The first catalog item with that abbreviation decides. A later item with the same
        // abbreviation and matching sizes is never tried.
        global::Status.SteelSection catalogItem = context.FindFirst((Func<global::Status.SteelSection, bool>) (item => item.Description.Abbreviation == snapshot.title));
        if (catalogItem != null)
        {
          FragmentBase dimension = FragmentBase.Wrap(catalogItem);
          if (snapshot.originX == dimension.GetHeight() && snapshot.originY == dimension.GetWidth())
          {
            length = AttributeChecker.GetVariableValue(fragment, ResourceStrings.CachedText2573() + suffix, false, new string[2]
            {
              ResourceStrings.CachedText2574() + suffix,
              FragmentHelper.LookupKey036 + suffix
            });
            dimension.SetKeyText(AttributeChecker.GetTextValue(fragment, FragmentHelper.LookupKey035 + suffix));
            return dimension;
          }
        }
      }
      snapshot.description = AttributeChecker.GetTextValue(fragment, OptionTexts.Option11 + suffix);
      snapshot.originZ = AttributeChecker.GetVariableValue(fragment, OptionTexts.Option03 + suffix, false);
      snapshot.offsetX2 = AttributeChecker.GetVariableValue(fragment, OptionTexts.Option04 + suffix, false);
      snapshot.scaleX = AttributeChecker.GetVariableValue(fragment, OptionTexts.Option05 + suffix, false);
      snapshot.offsetY = AttributeChecker.GetVariableValue(fragment, OptionTexts.Option06 + suffix, false);
      snapshot.offsetZ2 = AttributeChecker.GetVariableValue(fragment, OptionTexts.Option07 + suffix, false);
      snapshot.scaleY2 = AttributeChecker.GetVariableValue(fragment, ResourceStrings.CachedText991() + suffix, false);
      snapshot.scaleZ = AttributeChecker.GetVariableValue(fragment, OptionTexts.Option13 + suffix, false);
      snapshot.category = FragmentBase.ParseKind(AttributeChecker.GetTextValue(fragment, OptionTexts.Option08 + suffix));
      snapshot.name = AttributeChecker.GetTextValue(fragment, OptionTexts.Option12 + suffix);
      snapshot.code = AttributeChecker.GetTextValue(fragment, FragmentHelper.LookupKey035 + suffix);
      // A Custom category marks the snapshot as enabled.
      if (snapshot.category == ElementKind.Custom || snapshot.category == ElementKind.Custom)
        snapshot.isEnabled = true;
      length = AttributeChecker.GetVariableValue(fragment, ResourceStrings.CachedText2573() + suffix, false, new string[2]
      {
        ResourceStrings.CachedText2574() + suffix,
        FragmentHelper.LookupKey036 + suffix
      });
      return FragmentBase.CreateFromItem(snapshot);
    }

    /// <summary>
    /// Same steps as the fragment overload, reading document variables through UnitScale instead.
    /// The length lookup here uses a single key with no fallback names.
    /// </summary>
    public static FragmentBase ReadDimension(
      Document document,
      string suffix,
      double length,
      global::Profiles.IRecordRepository context,
      bool useCatalog = false)
    {
      ObjectSnapshot snapshot = new ObjectSnapshot();
      snapshot.originX = UnitScale.GetVariableValue(document, OptionTexts.Option02 + suffix);
      snapshot.originY = UnitScale.GetVariableValue(document, OptionTexts.Option01 + suffix);
      snapshot.title = UnitScale.GetTextValue(document, OptionTexts.Option10 + suffix);
      if (useCatalog)
      {
        global::Status.SteelSection catalogItem = context.FindFirst((Func<global::Status.SteelSection, bool>) (item => item.Description.Abbreviation == snapshot.title));
        if (catalogItem != null)
        {
          FragmentBase dimension = FragmentBase.Wrap(catalogItem);
          if (snapshot.originX == dimension.GetHeight() && snapshot.originY == dimension.GetWidth())
          {
            length = UnitScale.GetVariableValue(document, ResourceStrings.CachedText2573() + suffix);
            dimension.SetKeyText(UnitScale.GetTextValue(document, FragmentHelper.LookupKey035 + suffix));
            return dimension;
          }
        }
      }
      snapshot.description = UnitScale.GetTextValue(document, OptionTexts.Option11 + suffix);
      snapshot.originZ = UnitScale.GetVariableValue(document, OptionTexts.Option03 + suffix);
      snapshot.offsetX2 = UnitScale.GetVariableValue(document, OptionTexts.Option04 + suffix);
      snapshot.scaleX = UnitScale.GetVariableValue(document, OptionTexts.Option05 + suffix);
      snapshot.offsetY = UnitScale.GetVariableValue(document, OptionTexts.Option06 + suffix);
      snapshot.offsetZ2 = UnitScale.GetVariableValue(document, OptionTexts.Option07 + suffix);
      snapshot.scaleY2 = UnitScale.GetVariableValue(document, ResourceStrings.CachedText991() + suffix);
      snapshot.scaleZ = UnitScale.GetVariableValue(document, OptionTexts.Option13 + suffix);
      snapshot.category = FragmentBase.ParseKind(UnitScale.GetTextValue(document, OptionTexts.Option08 + suffix));
      snapshot.name = UnitScale.GetTextValue(document, OptionTexts.Option12 + suffix);
      snapshot.code = UnitScale.GetTextValue(document, FragmentHelper.LookupKey035 + suffix);
      if (snapshot.category == ElementKind.Custom || snapshot.category == ElementKind.Custom)
        snapshot.isEnabled = true;
      length = UnitScale.GetVariableValue(document, ResourceStrings.CachedText2573() + suffix);
      return FragmentBase.CreateFromItem(snapshot);
    }

    /// <summary>
    /// Passes each top-level control of the form, together with the excluded names, to HookControls
    /// below, which hands it to TextBoxExtensions.HookTextBoxes.
    /// </summary>
    public static void HookControls(System.Windows.Forms.Form form, List<string> excluded = null)
    {
      foreach (System.Windows.Forms.Control control in form.Controls)
        VectorMath.HookControls(control, excluded);
    }

    /// <summary>
    /// Recursively fills every empty TextBox in the tree, control itself included, with a default
    /// resource text. Other control types are only descended into.
    /// </summary>
    public static void FillEmptyTextBoxes(System.Windows.Forms.Control control)
    {
      if (control is System.Windows.Forms.TextBox)
      {
        System.Windows.Forms.TextBox textBox = control as System.Windows.Forms.TextBox;
        if (textBox != null && string.IsNullOrEmpty(textBox.Text))
          textBox.Text = ResourceStrings.CachedText2485();
      }
      if (control.Controls == null || control.Controls.Count <= 0)
        return;
      foreach (System.Windows.Forms.Control child in control.Controls)
        VectorMath.FillEmptyTextBoxes(child);
    }

    public static void HookControls(System.Windows.Forms.Control control, List<string> excluded)
    {
      TextBoxExtensions.HookTextBoxes(control, excluded);
    }

    /// <summary>
    /// True only for a non-null, non-empty list that contains name exactly.
    /// </summary>
    private static bool IsExcluded(string name, List<string> excluded)
    {
      return excluded != null && excluded.Count != 0 && excluded.Contains(name);
    }

    /// <summary>
    /// Key handler for a TextBox or ComboBox that rewrites the text toward a signed decimal number.
    /// Arrow, Page Up and Page Down keys leave it alone, as does any sender that is neither control
    /// type.
    /// </summary>
    public static void FilterNumericInput(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      System.Windows.Forms.Control control = sender as System.Windows.Forms.TextBox;
      bool isTextBox = true;
      if (control == null)
      {
        control = sender as System.Windows.Forms.ComboBox;
        isTextBox = false;
      }
      if (control == null || e.KeyCode == System.Windows.Forms.Keys.Up || e.KeyCode == System.Windows.Forms.Keys.Down || e.KeyCode == System.Windows.Forms.Keys.Left || e.KeyCode == System.Windows.Forms.Keys.Right || e.KeyCode == System.Windows.Forms.Keys.Prior || e.KeyCode == System.Windows.Forms.Keys.Next)
        return;
      bool changed = false;
      char[] allowedChars = new char[13]
      {
        '0',
        '1',
        '2',
        '3',
        '4',
        '5',
        '6',
        '7',
        '8',
        '9',
        '.',
        '-',
        '+'
      };
      char[] signChars = new char[2]{ '-', '+' };
      string text = control.Text;
      // Commas become dots, so a comma typed as a decimal separator is kept as '.'.
      if (((IEnumerable<char>) text).Contains<char>(','))
      {
        text = text.Replace(',', '.');
        changed = true;
      }
      // Only the first dot survives: "1.5.2" becomes "1.52". The index steps back after each
      // removal so the character that moved into place is checked as well.
      if (((IEnumerable<char>) text).Count<char>((Func<char, bool>) (ch => ch == '.')) > 1)
      {
        bool pointFound = false;
        for (int index = 0; index < text.Length; ++index)
        {
          if (text[index] == '.')
          {
            if (!pointFound)
            {
              pointFound = true;
            }
            else
            {
              text = text.Remove(index, 1);
              --index;
              changed = true;
            }
          }
        }
      }
      // A single disallowed character clears the text. In longer text the first character is never
      // checked, so the leading letter of "a12" stays.
      if (text.Length == 1 && !((IEnumerable<char>) allowedChars).Contains<char>(text[0]))
      {
        text = string.Empty;
        changed = true;
      }
      // From the second character on, anything other than digits, dot and signs is removed, and so
      // is every sign, because a sign is allowed only in front. For example, "-1-2" becomes "-12"
      // and "1,5a" becomes "1.5".
      for (int startIndex = 1; startIndex < text.Length; ++startIndex)
      {
        if (!((IEnumerable<char>) allowedChars).Contains<char>(text[startIndex]))
        {
          text = text.Remove(startIndex, 1);
          changed = true;
          --startIndex;
        }
        // After a removal the index has stepped back, so this test looks at the character now at
        // that position; the startIndex > 0 condition keeps a first-position sign.
        if (((IEnumerable<char>) signChars).Contains<char>(text[startIndex]) && startIndex > 0)
        {
          text = text.Remove(startIndex, 1);
          changed = true;
          --startIndex;
        }
      }
      // The text is written back even when nothing changed; the caret is moved to the end only
      // after an edit.
      control.Text = text;
      if (!changed)
        return;
      if (isTextBox)
        (control as System.Windows.Forms.TextBox).SelectionStart = control.Text.Length;
      else
        (control as System.Windows.Forms.ComboBox).SelectionStart = control.Text.Length;
    }

    /// <summary>
    /// Takes the bounding box of every outline on page whose subtype is 3, widening the min and max
    /// corners with each BoundRect. With no outlines in the document the bounds stay at 1000 each;
    /// with outlines but no match they keep the double.MaxValue and MinValue seeds. Only a null
    /// document or page gives false.
    /// </summary>
    public static bool GetPageBounds(Document document, Page page, double left, double bottom, double right, double top)
    {
      if (document == null || page == null)
        return false;
      double x1 = 1000.0;
      double y1 = 1000.0;
      double x2 = 1000.0;
      double y2 = 1000.0;
      ICollection<TFlex.Model.Model2D.Outline> outlines = document.GetOutlines();
      if (outlines.Count > 0)
      {
        x1 = double.MaxValue;
        y1 = double.MaxValue;
        x2 = double.MinValue;
        y2 = double.MinValue;
        foreach (TFlex.Model.Model2D.Outline outline in (IEnumerable<TFlex.Model.Model2D.Outline>) outlines)
        {
          if (((ModelObject) ((TFlex.Model.Model2D.Object2D) outline).Page).ObjectId == ((ModelObject) page).ObjectId && outline.SubType == (TFlex.Model.Model2D.OutlineType) 3)
          {
            TFlex.Drawing.Rectangle boundRect = ((TFlex.Model.Model2D.Object2D) (ProjectionOutline) (object) outline).BoundRect;
            if (x2 < (double) boundRect.Right)
              x2 = (double) boundRect.Right;
            if (y2 < (double) boundRect.Top)
              y2 = (double) boundRect.Top;
            if (x1 > (double) boundRect.Left)
              x1 = (double) boundRect.Left;
            if (y1 > (double) boundRect.Bottom)
              y1 = (double) boundRect.Bottom;
          }
        }
      }
      left = x1;
      bottom = y1;
      right = x2;
      top = y2;
      return true;
    }

    /// <summary>
    /// Looks up a hole diameter for a size text. A single character maps directly: "1" gives 1.2
    /// and "8" gives 9.0, while "7" or any other unlisted character gives 0. Two- and
    /// three-character sizes are narrowed by their last character and then compared in full with
    /// resource texts. Unmatched, null and longer texts give 0.
    /// </summary>
    public static double GetHoleDiameter(string size)
    {
      if (size != null)
      {
        switch (size.Length)
        {
          case 1:
            switch (size[0])
            {
              case '1':
                return 1.2;
              case '2':
                return 2.4;
              case '3':
                return 3.4;
              case '4':
                return 4.5;
              case '5':
                return 5.5;
              case '6':
                return 6.6;
              case '8':
                return 9.0;
            }
            break;
          case 2:
            switch (size[1])
            {
              case '0':
                if (size == ResourceStrings.CachedText2578())
                  return 11.0;
                if (size == ResourceStrings.CachedText2579())
                  return 22.0;
                if (size == ResourceStrings.CachedText2580())
                  return 33.0;
                break;
              case '2':
                if (size == ResourceStrings.CachedText2581())
                  return 13.5;
                if (size == ResourceStrings.CachedText2582())
                  return 24.0;
                if (size == ResourceStrings.CachedText2583())
                  return 45.0;
                break;
              case '4':
                if (size == ResourceStrings.CachedText2587())
                  return 26.0;
                if (size == ResourceStrings.CachedText2588())
                  return 70.0;
                break;
              case '6':
                if (size == ResourceStrings.CachedText2584())
                  return 17.5;
                if (size == ResourceStrings.CachedText2585())
                  return 39.0;
                if (size == ResourceStrings.CachedText2586())
                  return 62.0;
                break;
              case '7':
                if (size == ResourceStrings.CachedText2589())
                  return 29.0;
                break;
              case '8':
                if (size == ResourceStrings.CachedText2590())
                  return 52.0;
                break;
            }
            break;
          case 3:
            switch (size[2])
            {
              case '2':
                if (size == ResourceStrings.CachedText2575())
                  return 1.4;
                break;
              case '5':
                if (size == ResourceStrings.CachedText2577())
                  return 2.9;
                break;
              case '6':
                if (size == ResourceStrings.CachedText2576())
                  return 1.8;
                break;
            }
            break;
        }
      }
      return 0.0;
    }

    /// <summary>
    /// Component-wise comparison with inclusive bounds (&lt;=), where IsEqual uses strict &lt;. It
    /// does not normalize, so callers pass unit vectors.
    /// </summary>
    private static bool IsSameDirection(BaseDirection first, BaseDirection second, double tolerance = 1E-05)
    {
      return Math.Abs(first.X - second.X) <= tolerance && Math.Abs(first.Y - second.Y) <= tolerance && Math.Abs(first.Z - second.Z) <= tolerance;
    }

    /// <summary>
    /// Extension method that measures how far the fragment's two named coordinate-system origins
    /// lie beyond or short of the ends of a segment. The LCS axis, from the first origin to the
    /// second, is compared with the segment direction: if they agree, the first LCS pairs with
    /// startPoint and the second with endPoint; otherwise the pairing flips. Distances are divided
    /// by the document's unit factor, and both offsets stay 0 when fragment or lcs is null.
    /// </summary>
    public static void GetEndOffsets(
      this Fragment3D fragment,
      LCS lcs,
      string name,
      BasePoint3D startPoint,
      BasePoint3D endPoint,
      double length,
      out double startOffset,
      out double endOffset)
    {
      startOffset = 0.0;
      endOffset = 0.0;
      if (fragment == null || lcs == null)
        return;
      Document document = ((ModelObject) fragment).Document;
      LCS lcs1 = FindLcs(fragment, ResourceStrings.CachedText2591());
      LCS lcs2 = FindLcs(fragment, ResourceStrings.CachedText2592());
      Direction baseVector1 = ((BaseDirection) ((BasePoint3D) lcs2.Geometry.Origin - (BasePoint3D) lcs1.Geometry.Origin)).NormalizedVector();
      Direction baseVector2 = ((BaseDirection) (endPoint - startPoint)).NormalizedVector();
      double distance1 = 0.0;
      double distance2 = 0.0;
      Direction direction1;
      Direction direction2;
      // Unit vectors are compared component by component, so the segment counts as aligned only
      // when it runs the same way as the LCS axis, not merely parallel to it.
      if (VectorMath.IsSameDirection((BaseDirection) baseVector1, (BaseDirection) baseVector2, 1E-05))
      {
        direction1 = ((BaseDirection) ((BasePoint3D) lcs2.Geometry.Origin - endPoint)).NormalizedVector();
        direction2 = ((BaseDirection) ((BasePoint3D) lcs1.Geometry.Origin - startPoint)).NormalizedVector();
        if (lcs1 != null)
          distance1 = ((BasePoint3D) lcs1.Geometry.Origin).Distance(startPoint) / UnitScale.GetUnitToMeter(document);
        if (lcs2 != null)
          distance2 = ((BasePoint3D) lcs2.Geometry.Origin).Distance(endPoint) / UnitScale.GetUnitToMeter(document);
        // Worked case with unit factor 1 along +X: first LCS at x = 0, second at x = 100, start at
        // 10, end at 90. The second origin lies ahead of the end along the LCS axis, so endOffset
        // is +10. The first origin lies behind the start, so startOffset is +10. An origin inside
        // the segment would give a negative offset.
        endOffset = !VectorMath.IsSameDirection((BaseDirection) baseVector1, (BaseDirection) direction1, 1E-05) ? -distance2 : distance2;
        if (VectorMath.IsSameDirection((BaseDirection) baseVector1, (BaseDirection) direction2, 1E-05))
          startOffset = -distance1;
        else
          startOffset = distance1;
      }
      else
      {
        // Reversed segment: the second LCS is measured against startPoint and the first against
        // endPoint. The signs still come from comparing with the LCS axis.
        Direction direction3 = ((BaseDirection) ((BasePoint3D) lcs2.Geometry.Origin - startPoint)).NormalizedVector();
        Direction direction4 = ((BaseDirection) ((BasePoint3D) lcs1.Geometry.Origin - endPoint)).NormalizedVector();
        if (lcs1 != null)
          distance1 = ((BasePoint3D) lcs1.Geometry.Origin).Distance(endPoint) / UnitScale.GetUnitToMeter(document);
        if (lcs2 != null)
          distance2 = ((BasePoint3D) lcs2.Geometry.Origin).Distance(startPoint) / UnitScale.GetUnitToMeter(document);
        endOffset = !VectorMath.IsSameDirection((BaseDirection) baseVector1, (BaseDirection) direction3, 1E-05) ? -distance2 : distance2;
        if (VectorMath.IsSameDirection((BaseDirection) baseVector1, (BaseDirection) direction4, 1E-05))
          startOffset = -distance1;
        else
          startOffset = distance1;
      }
    }

    /// <summary>
    /// Depth-first search for a fragment that satisfies predicate. It checks the object itself,
    /// then the fragments an OperationCollector gathers from an operation that is not a fragment,
    /// then, if searchParents is set, the parents that are operations, LCSs or 3D nodes. visited
    /// must be a non-null list shared through the recursion.
    /// </summary>
    public static Fragment3D FindFragment(
      ModelObject modelObject,
      bool searchParents,
      Func<Operation, bool> predicate,
      List<ModelObject> visited)
    {
      ModelObject current = modelObject;
      if (current == null || current.Document == null)
        return (Fragment3D) null;
      // The object is recorded before any test, so an object already seen returns null at once.
      // This ends parent cycles and keeps a second route to the same object from being searched
      // again.
      if (visited.Exists((Predicate<ModelObject>) (item => item.ObjectId == current.ObjectId)))
        return (Fragment3D) null;
      visited.Add(current);
      if (current is Fragment3D && predicate((Operation) (current as Fragment3D)))
        return current as Fragment3D;
      if (current is Operation && !(current is Fragment3D))
      {
        OperationCollector collector = new OperationCollector(current as Operation);
        ((IModelBuilder) collector).Reset();
        List<Fragment3D> result = new List<Fragment3D>();
        ((IModelBuilder) collector).Apply<Fragment3D>(result);
        if (result.Count > 0)
        {
          foreach (Fragment3D fragment3D in result)
          {
            if (predicate((Operation) fragment3D))
              return fragment3D;
          }
        }
      }
      if (searchParents)
      {
        foreach (ParentObject parent in current.Parents)
        {
          if (parent.Object is Operation || parent.Object is LCS || parent.Object is Node3D)
          {
            Fragment3D fragment = VectorMath.FindFragment(parent.Object, searchParents, predicate, visited);
            if (fragment != null)
              return fragment;
          }
        }
      }
      return (Fragment3D) null;
    }

    /// <summary>
    /// True only for a Diameter or Radius owner kind; null gives false.
    /// </summary>
    public static bool IsRadialKind(FragmentBase dimension)
    {
      bool radial = false;
      if (dimension != null && (dimension.GetOwner() == ElementKind.Diameter || dimension.GetOwner() == ElementKind.Radius))
        radial = true;
      return radial;
    }

    /// <summary>
    /// Moves the form to (0, 0) when its bounds intersect no screen. A form that is even partly on
    /// any screen stays where it is.
    /// </summary>
    private static void EnsureOnScreen(System.Windows.Forms.Form form)
    {
      bool visible = false;
      foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
      {
        if (form.Bounds.IntersectsWith(screen.Bounds))
        {
          visible = true;
          break;
        }
      }
      if (visible)
        return;
      form.Left = 0;
      form.Top = 0;
    }

    /// <summary>
    /// Resets six resource-named options: three to the fallback text, one to false and two to 0.
    /// </summary>
    public static void ResetSuffixOptions(IResource<FragmentBase> resource)
    {
      resource.ApplyOption(ResourceStrings.CachedText2593(), (object) ResourceStrings.CachedText004());
      resource.ApplyOption(ResourceStrings.CachedText2594(), (object) ResourceStrings.CachedText004());
      resource.ApplyOption(ResourceStrings.CachedText2595(), (object) ResourceStrings.CachedText004());
      resource.ApplyOption(ResourceStrings.CachedText2596(), (object) false);
      resource.ApplyOption(ResourceStrings.CachedText2597(), (object) 0);
      resource.ApplyOption(ResourceStrings.CachedText2598(), (object) 0);
    }

    /// <summary>
    /// Wraps the catalog item whose Guid equals guid, then sets its key text and display name,
    /// using resource defaults when those arguments are null or empty. A blank guid returns null
    /// before any search. A non-blank string that is not a GUID makes Guid.Parse throw once the
    /// predicate runs, and the string is parsed again for each item tested.
    /// </summary>
    public static FragmentBase CreateDimension(string guid, global::Profiles.IRecordRepository context, string keyText = null, string displayName = null)
    {
      if (string.IsNullOrWhiteSpace(guid))
        return (FragmentBase) null;
      global::Status.SteelSection catalogItem = context.FindFirst((Func<global::Status.SteelSection, bool>) (item => item.Guid == Guid.Parse(guid)));
      if (catalogItem == null)
        return (FragmentBase) null;
      FragmentBase dimension = FragmentBase.Wrap(catalogItem);
      if (dimension != null)
      {
        dimension.SetKeyText(string.IsNullOrEmpty(keyText) ? ResourceStrings.CachedText2599() : keyText);
        dimension.SetDisplayName(string.IsNullOrEmpty(displayName) ? ResourceStrings.CachedText2600() : displayName);
      }
      return dimension;
    }

    /// <summary>
    /// True when any solid body of the operation reports enclosure value 2 for the point. Null
    /// bodies are skipped, and an operation with no bodies gives false.
    /// </summary>
    public static bool IsInside(BasePoint3D point, Operation operation)
    {
      bool inside = false;
      foreach (ModelBody solid in (ModelBodies) operation.Geometry.Solid)
      {
        if (solid != null && ((BaseBody) solid).ContainsPoint(point) == (BaseBody.Enclosure) 2)
        {
          inside = true;
          break;
        }
      }
      return inside;
    }

    /// <summary>
    /// RayTest serves as a gate: only when it reports a hit are the faces intersected one by one
    /// along the forward part of the axis line, from parameter 0 to double.MaxValue. Every
    /// intersection is kept with its face and its distance from the axis origin, and the nearest
    /// and farthest are returned. Ties go to the first found, since IndexOf returns the first
    /// index.
    /// </summary>
    public static bool GetAxisHits(
      Operation operation,
      Axis axis,
      out BasePoint3D nearestPoint,
      out ModelFace nearestFace,
      out BasePoint3D farthestPoint,
      out ModelFace farthestFace)
    {
      nearestPoint = (BasePoint3D) null;
      nearestFace = (ModelFace) null;
      farthestPoint = (BasePoint3D) null;
      farthestFace = (ModelFace) null;
      bool found = false;
      if (operation == null || (BaseAxis) axis == (BaseAxis) null)
        return found;
      List<double> rayHits = new List<double>();
      Operation.RayTest(operation, axis.Origin, axis.Direction, rayHits);
      if (rayHits.Count > 0)
      {
        List<double> doubleList = new List<double>();
        List<FaceCurveIntersectionItem> intersectionItemList = new List<FaceCurveIntersectionItem>();
        List<ModelFace> modelFaceList = new List<ModelFace>();
        // The three lists are filled together, so one index points to the same intersection, face
        // and distance in all of them.
        foreach (object body in (ModelBodies) operation.Geometry.Solid)
        {
          foreach (ModelFace face in ((BaseBody) body).Faces)
          {
            FaceCurveIntersectionData intersectionData = face.IntersectCurve((BaseCurve) new LineCurve((BaseAxis) axis), 0.0, double.MaxValue);
            if (intersectionData != null && intersectionData.Intersections != null && Enumerable.Count<FaceCurveIntersectionItem>(intersectionData.Intersections) > 0)
            {
              foreach (FaceCurveIntersectionItem intersection in intersectionData.Intersections)
              {
                intersectionItemList.Add(intersection);
                modelFaceList.Add(face);
                doubleList.Add(intersection.IntersectionPoint.Distance(axis.Origin));
              }
            }
          }
        }
        if (intersectionItemList.Count > 0)
        {
          found = true;
          double minDistance = Enumerable.Min((IEnumerable<double>) doubleList);
          int index1 = doubleList.IndexOf(minDistance);
          FaceCurveIntersectionItem intersectionItem1 = intersectionItemList[index1];
          nearestPoint = intersectionItem1.IntersectionPoint;
          nearestFace = modelFaceList[index1];
          double maxDistance = Enumerable.Max((IEnumerable<double>) doubleList);
          int index2 = doubleList.IndexOf(maxDistance);
          FaceCurveIntersectionItem intersectionItem2 = intersectionItemList[index2];
          farthestPoint = intersectionItem2.IntersectionPoint;
          farthestFace = modelFaceList[index2];
        }
      }
      return found;
    }

    /// <summary>
    /// Cuts every face of the operation's solid with the plane and samples each intersection curve
    /// into 2D on targetPlane, or on plane when no target is given, using a unit converter for the
    /// operation's document. Null inputs give null, and no intersections give an empty list.
    /// </summary>
    public static IList<Curve2D> SectionCurves(Operation operation, BasePlane plane, BasePlane targetPlane)
    {
      if (operation == null || plane == (BasePlane) null)
        return (IList<Curve2D>) null;
      PlaneSurface planeSurface = new PlaneSurface(plane);
      List<IntersectSurfaceData.CurveData.Intersection> intersections = new List<IntersectSurfaceData.CurveData.Intersection>();
      foreach (object body in (ModelBodies) operation.Geometry.Solid)
      {
        foreach (ModelFace face in ((BaseBody) body).Faces)
        {
          IntersectSurfaceData intersectSurfaceData = face.IntersectSurface((BaseSurface) planeSurface, false, (BaseBox) null, true, face.UVBox, false, (UVBox) null, false, (BasePoint3D) null);
          if (intersectSurfaceData != null && intersectSurfaceData.Curves != null && intersectSurfaceData.Curves.Length > 0U)
          {
            foreach (IntersectSurfaceData.CurveData.Intersection intersection in intersectSurfaceData.Curves)
              intersections.Add(intersection);
          }
        }
      }
      BasePlane basePlane = targetPlane;
      if (basePlane == (BasePlane) null)
        basePlane = plane;
      MateSectionPlane sectionPlane = new MateSectionPlane(basePlane);
      List<Curve2D> curves = new List<Curve2D>();
      UnitConverter unitConverter = new UnitConverter(((ModelObject) operation).Document);
      foreach (IntersectSurfaceData.CurveData.Intersection intersection in intersections)
      {
        Curve2D planeCurve = sectionPlane.SampleCurve(intersection.Curve, intersection.Interval, unitConverter, null);
        curves.Add(planeCurve);
      }
      return (IList<Curve2D>) curves;
    }

    /// <summary>
    /// Like GetAxisHits, but only faces on planar surfaces are tested and there is no RayTest gate.
    /// It intersects the forward axis line with each surface and returns the nearest point, with
    /// its face in the out parameter. With no hit, both results are null.
    /// </summary>
    public static BasePoint3D GetNearestPlaneHit(
      Operation operation,
      Axis axis,
      out ModelFace face)
    {
      BasePoint3D result = (BasePoint3D) null;
      face = (ModelFace) null;
      if (operation == null || (BaseAxis) axis == (BaseAxis) null)
        return result;
      List<double> doubleList = new List<double>();
      List<BasePoint3D> basePoint3DList = new List<BasePoint3D>();
      List<ModelFace> modelFaceList = new List<ModelFace>();
      foreach (object body in (ModelBodies) operation.Geometry.Solid)
      {
        foreach (ModelFace bodyFace in ((BaseBody) body).Faces)
        {
          if (bodyFace.Surface != null && bodyFace.Surface is BasePlaneSurface)
          {
            IntersectCurveSurfaceData curveSurfaceData = bodyFace.Surface.IntersectCurve((BaseCurve) new LineCurve((BaseAxis) axis), (BaseInterval) new Interval(0.0, double.MaxValue), false, (BaseBox) null);
            if (curveSurfaceData != null)
            {
              for (uint index = 0; index < curveSurfaceData.Length; ++index)
              {
                if (curveSurfaceData[index] != null && curveSurfaceData[index].Coord != (BasePoint3D) null)
                {
                  basePoint3DList.Add(curveSurfaceData[index].Coord);
                  modelFaceList.Add(bodyFace);
                  // The distance is measured from the point just added, which keeps the three
                  // lists aligned by index.
                  doubleList.Add(Enumerable.Last<BasePoint3D>((IEnumerable<BasePoint3D>) basePoint3DList).Distance(axis.Origin));
                }
              }
            }
          }
        }
      }
      if (basePoint3DList.Count > 0)
      {
        double minDistance = Enumerable.Min((IEnumerable<double>) doubleList);
        int index = doubleList.IndexOf(minDistance);
        result = basePoint3DList[index];
        face = modelFaceList[index];
      }
      return result;
    }

    /// <summary>
    /// Finds a face with a plane that passes within 1e-5 of point, optionally also requiring its
    /// normal to be parallel or antiparallel to direction. The break leaves only the inner face
    /// loop, so when several bodies hold a match, the match from the last of them is returned.
    /// </summary>
    public static ModelFace FindFaceAtPoint(Operation operation, BasePoint3D point, BaseDirection direction = null)
    {
      ModelFace modelFace = (ModelFace) null;
      if (operation == null || point == (BasePoint3D) null)
        return modelFace;
      foreach (object body in (ModelBodies) operation.Geometry.Solid)
      {
        foreach (ModelFace face in ((BaseBody) body).Faces)
        {
          if ((BasePlane) face.Geometry.Plane != (BasePlane) null && (direction == (BaseDirection) null || VectorMath.IsParallel((BaseDirection) face.Geometry.PlaneDirection, direction)) && point.Distance((BasePoint3D) ((BasePlane) new Plane((BasePlane) face.Geometry.Plane)).PointProjection(point)) < 1.0000000000000001E-05)
          {
            modelFace = face;
            break;
          }
        }
      }
      return modelFace;
    }

    /// <summary>
    /// Permutes a frame about its X axis: X is kept, the new Y is -Z and the new Z is the old Y.
    /// From the standard frame this gives Y = (0,0,-1) and Z = (0,1,0); X x Y still equals Z, so a
    /// right-handed frame stays right-handed.
    /// </summary>
    public static void RotateAboutX(
      Direction axisX,
      Direction axisY,
      Direction axisZ,
      out Direction resultX,
      out Direction resultY,
      out Direction resultZ)
    {
      Direction direction1 = new Direction((BaseDirection) axisY);
      Direction direction2 = new Direction((BaseDirection) ((BaseDirection) axisZ * -1.0));
      resultX = axisX;
      resultY = direction2;
      resultZ = direction1;
    }

    /// <summary>
    /// About Y: the new X is -Z, Y is kept and the new Z is the old X. The standard frame gives X =
    /// (0,0,-1) and Z = (1,0,0), still right-handed.
    /// </summary>
    public static void RotateAboutY(
      Direction axisX,
      Direction axisY,
      Direction axisZ,
      out Direction resultX,
      out Direction resultY,
      out Direction resultZ)
    {
      Direction direction1 = new Direction((BaseDirection) axisX);
      Direction direction2 = new Direction((BaseDirection) ((BaseDirection) axisZ * -1.0));
      resultX = direction2;
      resultY = axisY;
      resultZ = direction1;
    }

    /// <summary>
    /// About Z: the new X is -Y, the new Y is the old X and Z is kept. The standard frame gives X =
    /// (0,-1,0) and Y = (1,0,0), still right-handed.
    /// </summary>
    public static void RotateAboutZ(
      Direction axisX,
      Direction axisY,
      Direction axisZ,
      out Direction resultX,
      out Direction resultY,
      out Direction resultZ)
    {
      Direction direction1 = new Direction((BaseDirection) axisX);
      Direction direction2 = new Direction((BaseDirection) ((BaseDirection) axisY * -1.0));
      resultX = direction2;
      resultY = direction1;
      resultZ = axisZ;
    }

    /// <summary>
    /// Rise over horizontal run in the XY plane: (0,0,0) to (3,4,1) gives 1/5 = 0.2. A run below
    /// 1e-5 is replaced by 1e-5, so a vertical rise of 2 gives 200000 instead of a division by
    /// zero, and the sign follows the rise.
    /// </summary>
    public static double Slope(BasePoint3D start, BasePoint3D end)
    {
      double horizontal = ((BasePoint3D) new Point3D(start.X, start.Y, 0.0)).Distance((BasePoint3D) new Point3D(end.X, end.Y, 0.0));
      double vertical = end.Z - start.Z;
      if (horizontal < 1.0000000000000001E-05)
        return vertical / 1.0000000000000001E-05;
      return vertical / horizontal;
    }

    /// <summary>
    /// Checks only the X and Y components against an absolute 1e-5, so a zero vector also counts as
    /// vertical.
    /// </summary>
    public static bool IsVertical(BaseDirection direction)
    {
      return Math.Abs(direction.X) < 1.0000000000000001E-05 && Math.Abs(direction.Y) < 1.0000000000000001E-05;
    }

    /// <summary>
    /// Compares the unit vectors from first to second and from first to third. The points count as
    /// collinear when |dot| is within 1e-10 of 1, which accepts third on either side of first. Any
    /// null point gives false.
    /// </summary>
    public static bool AreCollinear(BasePoint3D first, BasePoint3D second, BasePoint3D third)
    {
      return first != (BasePoint3D) null && second != (BasePoint3D) null && third != (BasePoint3D) null && Math.Abs(Math.Abs(VectorMath.Dot((BaseDirection) ((BaseDirection) (first - second)).NormalizedVector(), (BaseDirection) ((BaseDirection) (first - third)).NormalizedVector())) - 1.0) < 1.0000000000000002E-10;
    }

    /// <summary>
    /// Parallel means equal to the other unit vector or to its negation, with each component within
    /// 1e-5.
    /// </summary>
    public static bool IsParallel(BaseDirection first, BaseDirection second)
    {
      return VectorMath.IsEqual((BaseDirection) first.NormalizedVector(), (BaseDirection) second.NormalizedVector(), 1E-05) || VectorMath.IsEqual((BaseDirection) first.NormalizedVector(), (BaseDirection) ((BaseDirection) second.NormalizedVector() * -1.0), 1E-05);
    }

    public static bool IsEqual(
      BaseDirection first,
      BaseDirection second,
      double tolerance)
    {
      return Math.Abs(first.X - second.X) < tolerance && Math.Abs(first.Y - second.Y) < tolerance && Math.Abs(first.Z - second.Z) < tolerance;
    }

    /// <summary>
    /// Returns a ProfileSheet for the first document profile whose DisplayName equals a fixed
    /// resource text, sized with the default curve sampler; null when no profile has that name.
    /// </summary>
    public static ContourSegment FindDefaultProfile(Document document)
    {
      string name = ResourceStrings.CachedText2601();
      ContourSegment segment = (ContourSegment) null;
      foreach (Profile profile in Document3D.GetProfiles(document))
      {
        if (profile != null)
        {
          Profile candidate = profile;
          if (((ModelObject) candidate).DisplayName == name)
          {
            segment = new ProfileSheet(candidate);
            segment.UpdateSize(GeometryTools.CurveSampler.CreateDefault());
            break;
          }
        }
      }
      return segment;
    }

    /// <summary>
    /// Draws a plane into the document. It places nodes at the origin, at origin + normal, at
    /// origin + X axis and at origin + (X axis x normal), adds two polyline paths from the origin
    /// to the normal and X-axis nodes, and adds a workplane through the origin, X-axis and
    /// cross-product nodes. The cross product lies in the plane, so the three workplane points span
    /// that same plane.
    /// </summary>
    public static void CreatePlaneMarker(Document document, BasePlane plane)
    {
      if (document == null)
        return;
      // Joins an edit that is already open. EndChanges is called only when this method opened the
      // change block, while ApplyChanges runs in both cases.
      bool wasChanging = true;
      if (!document.IsChanging())
      {
        document.BeginChanges(ResourceStrings.CachedText2602());
        wasChanging = false;
      }
      // Every coordinate, offsets included, is divided by the factor, so the marker arms are as
      // long as Normal and XAxis after the same scaling.
      double factor = UnitScale.GetUnitToMeter(document);
      CoordinateNode3D originNode = new CoordinateNode3D(document);
      originNode.X = (Parameter) (plane.Origin.X / factor);
      originNode.Y = (Parameter) (plane.Origin.Y / factor);
      originNode.Z = (Parameter) (plane.Origin.Z / factor);
      ((ModelObject) originNode).Regenerate(true);
      CoordinateNode3D normalNode = new CoordinateNode3D(document);
      normalNode.X = (Parameter) (plane.Origin.X / factor + plane.Normal.X / factor);
      normalNode.Y = (Parameter) (plane.Origin.Y / factor + plane.Normal.Y / factor);
      normalNode.Z = (Parameter) (plane.Origin.Z / factor + plane.Normal.Z / factor);
      ((ModelObject) normalNode).Regenerate(true);
      CoordinateNode3D xAxisNode = new CoordinateNode3D(document);
      xAxisNode.X = (Parameter) (plane.Origin.X / factor + plane.XAxis.X / factor);
      xAxisNode.Y = (Parameter) (plane.Origin.Y / factor + plane.XAxis.Y / factor);
      xAxisNode.Z = (Parameter) (plane.Origin.Z / factor + plane.XAxis.Z / factor);
      ((ModelObject) xAxisNode).Regenerate(true);
      CoordinateNode3D yAxisNode = new CoordinateNode3D(document);
      yAxisNode.X = (Parameter) (plane.Origin.X / factor + plane.XAxis.CrossProduct(plane.Normal).X / factor);
      yAxisNode.Y = (Parameter) (plane.Origin.Y / factor + plane.XAxis.CrossProduct(plane.Normal).Y / factor);
      yAxisNode.Z = (Parameter) (plane.Origin.Z / factor + plane.XAxis.CrossProduct(plane.Normal).Z / factor);
      ((ModelObject) yAxisNode).Regenerate(true);
      // The paths and the workplane reference the node points, so the nodes are regenerated first.
      PolylineSplinePath3D normalPath = new PolylineSplinePath3D(document);
      ((GeometricArray) ((SplinePath3D) normalPath).Points).Add((TFlex.Model.Model3D.Geometry.Geometry) ((Node3D) originNode).Geometry.Point);
      ((GeometricArray) ((SplinePath3D) normalPath).Points).Add((TFlex.Model.Model3D.Geometry.Geometry) ((Node3D) normalNode).Geometry.Point);
      ((ModelObject) normalPath).Regenerate(true);
      PolylineSplinePath3D xAxisPath = new PolylineSplinePath3D(document);
      ((GeometricArray) ((SplinePath3D) xAxisPath).Points).Add((TFlex.Model.Model3D.Geometry.Geometry) ((Node3D) originNode).Geometry.Point);
      ((GeometricArray) ((SplinePath3D) xAxisPath).Points).Add((TFlex.Model.Model3D.Geometry.Geometry) ((Node3D) xAxisNode).Geometry.Point);
      ((ModelObject) xAxisPath).Regenerate(true);
      ((ModelObject) new OnPointsWorkplane(document)
      {
        FirstPointOnWorkplane = ((Node3D) originNode).Geometry.Point,
        SecondPointOnWorkplane = ((Node3D) xAxisNode).Geometry.Point,
        ThirdPointOnWorkplane = ((Node3D) yAxisNode).Geometry.Point
      }).Regenerate(true);
      document.ApplyChanges(true);
      if (wasChanging)
        return;
      document.EndChanges();
    }

    /// <summary>
    /// Renders value the way its DebuggerDisplayAttribute template describes, and falls back to
    /// ToString when the type has no such attribute or its template is blank. Each placeholder
    /// matched by a resource pattern has its delimiter texts stripped to leave a property name. The
    /// placeholder is rewritten into a positional index and the property's value collected, so
    /// string.Format can fill in the template.
    /// </summary>
    public static string FormatDebuggerDisplay(object value)
    {
      string result = value.ToString();
      Type type = value.GetType();
      DebuggerDisplayAttribute displayAttribute = Enumerable.FirstOrDefault<object>((IEnumerable<object>) type.GetCustomAttributes(true), (Func<object, bool>) (attribute => attribute is DebuggerDisplayAttribute)) as DebuggerDisplayAttribute;
      if (displayAttribute != null && !string.IsNullOrWhiteSpace(displayAttribute.Value))
      {
        string format = displayAttribute.Value;
        List<string> values = new List<string>();
        for (Match match = Regex.Match(displayAttribute.Value, ResourceStrings.CachedText2603()); match != null && match.Success && !string.IsNullOrWhiteSpace(match.Value); match = match.NextMatch())
        {
          string input;
          // Both delimiter texts are removed by repeated Replace until none is left.
          for (input = match.Value; input.Contains(ResourceStrings.CachedText2604()); input = input.Replace(ResourceStrings.CachedText2604(), ResourceStrings.CachedText004()))
          {
          }
          for (; input.Contains(ResourceStrings.CachedText2605()); input = input.Replace(ResourceStrings.CachedText2605(), ResourceStrings.CachedText004()))
          {
          }
          if (!string.IsNullOrWhiteSpace(input))
          {
            // Only properties found by exact name through GetProperty are read. A missing
            // property, or a null value, yields a resource fallback text.
            object propertyValue = type.GetProperty(input)?.GetValue(value) ?? (object) ResourceStrings.CachedText2606();
            // Indexes follow match order: the first property becomes {0}, the next {1}. Replace
            // rewrites every occurrence of a placeholder at once. A repeated placeholder still
            // adds a value that nothing refers to, which keeps the later indexes aligned.
            format = format.Replace(ResourceStrings.CachedText2604() + input + ResourceStrings.CachedText2605(), ResourceStrings.CachedText2604() + values.Count.ToString() + ResourceStrings.CachedText2605());
            values.Add(propertyValue.ToString());
          }
        }
        object[] args = (object[]) values.ToArray();
        result = string.Format(format, args);
      }
      return result;
    }

    /// <summary>
    /// Fills the combo box with the standard or the extended diameter list and preselects a fixed
    /// resource text that both lists contain.
    /// </summary>
    public static void FillDiameters(System.Windows.Forms.ComboBox comboBox, bool extended = false)
    {
      List<string> list = Enumerable.ToList<string>(!extended ? VectorMath.StandardDiameters() : VectorMath.ExtendedDiameters());
      if (list.Count <= 0)
        return;
      comboBox.Items.Clear();
      foreach (string item in list)
        comboBox.Items.Add((object) item);
      comboBox.Text = ResourceStrings.CachedText2584();
    }

    /// <summary>
    /// Replaces the items with 24 fixed resource texts and selects the first.
    /// </summary>
    public static void FillElementTypes(System.Windows.Forms.ComboBox comboBox)
    {
      string[] array = new string[24]
      {
        ResourceStrings.CachedText2599(),
        ResourceStrings.CachedText2607(),
        ResourceStrings.CachedText2608(),
        ResourceStrings.CachedText2609(),
        ResourceStrings.CachedText2610(),
        ResourceStrings.CachedText2611(),
        ResourceStrings.CachedText2612(),
        ResourceStrings.CachedText2613(),
        ResourceStrings.CachedText2614(),
        ResourceStrings.CachedText2615(),
        ResourceStrings.CachedText2616(),
        ResourceStrings.CachedText2617(),
        ResourceStrings.CachedText2618(),
        ResourceStrings.CachedText2619(),
        ResourceStrings.CachedText2620(),
        ResourceStrings.CachedText2621(),
        ResourceStrings.CachedText2622(),
        ResourceStrings.CachedText2623(),
        ResourceStrings.CachedText2624(),
        ResourceStrings.CachedText2625(),
        ResourceStrings.CachedText2626(),
        ResourceStrings.CachedText2627(),
        ResourceStrings.CachedText2628(),
        ResourceStrings.CachedText2629()
      };
      if (array.Length == 0)
        return;
      comboBox.Items.Clear();
      foreach (string item in array)
        comboBox.Items.Add((object) item);
      comboBox.Text = array[0];
    }

    /// <summary>
    /// Eight standard entries, each of which GetHoleDiameter also compares among its two-character
    /// sizes.
    /// </summary>
    private static IEnumerable<string> StandardDiameters()
    {
      yield return ResourceStrings.CachedText2581();
      yield return ResourceStrings.CachedText2584();
      yield return ResourceStrings.CachedText2579();
      yield return ResourceStrings.CachedText2582();
      yield return ResourceStrings.CachedText2587();
      yield return ResourceStrings.CachedText2589();
      yield return ResourceStrings.CachedText2580();
      yield return ResourceStrings.CachedText2585();
    }

    /// <summary>
    /// Adds three texts that GetHoleDiameter does not know and one more of its two-character texts,
    /// and leaves out one of the standard entries.
    /// </summary>
    private static IEnumerable<string> ExtendedDiameters()
    {
      yield return ResourceStrings.CachedText3356();
      yield return ResourceStrings.CachedText3357();
      yield return ResourceStrings.CachedText3359();
      yield return ResourceStrings.CachedText2578();
      yield return ResourceStrings.CachedText2581();
      yield return ResourceStrings.CachedText2584();
      yield return ResourceStrings.CachedText2579();
      yield return ResourceStrings.CachedText2587();
      yield return ResourceStrings.CachedText2589();
      yield return ResourceStrings.CachedText2580();
      yield return ResourceStrings.CachedText2585();
    }

    /// <summary>
    /// File names kept as public static fields, initialised from resource texts when the class is
    /// first used; any code can reassign them.
    /// </summary>
    public class Defaults
    {
      public static string LogFileName = ResourceStrings.CachedText4041();
      public static string CatalogName = ResourceStrings.CachedText4042();
    }
  }
}
