/*
 * Builds 3D path objects in the given document from a source path and two fragments. It takes the
 * edges of the first contour of a Path3D that fall in a segment index range and wraps each one as
 * a CurveSegment line or arc. SegmentLine then rebuilds them as a chain moved sideways by
 * per-segment offsets, joining each pair of neighbours at an intersection point or through an
 * extra connector segment. Fragment points are found by property-name keys through
 * ConnectorLookup.C. Finished segments become document entities: polylines of coordinate nodes,
 * or, for arcs, a three-point circle on an auxiliary page, with several parts gathered into an
 * EdgePath. BuildFilletPath and BuildFullLengthPath return a finished Path3D,
 * ComputeFilletSegments stops at the segment list, and BuildFilletPathByName and
 * BuildConnectorPath build one span straight between two fragments' named points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model2D;
using StringTable = App.Text.Railings.StringTable;
using VectorMath = App.Config.VectorMath;
using DocumentHelper = a.DocumentHelper;
using PlanePoint = B.PlanePoint;
using WorkplaneProjector = c.WorkplaneProjector;
using ConnectorLookup = E.ConnectorLookup;
using Tolerance = G.Tolerance;
using TrimMode = G.TrimMode;
using BendConstants = G.BendConstants;
using CurveSegment = I.CurveSegment;
using LineEdgeWrapper = j.LineEdgeWrapper;
using ArcEdge = j.ArcEdge;

namespace App.Fragments
{

  /// <summary>
  /// Строительные функции.
  /// </summary>
  public partial class EdgeDirectionHelper
  {
    /// <summary>
    /// Selects which fragment node a lookup wants: GetMainPoint(fragment, role) reads StartNodeKey
    /// for Start, EndNodeKey for End and returns null for None. The two aliases share the values of
    /// Start and End, so they select the same keys.
    /// </summary>
    public enum PointRole
    {
      /// <summary>
      /// Не задано.
      /// </summary>
      None = 0,

      /// <summary>
      /// Начало.
      /// </summary>
      Start = 1,

      /// <summary>
      /// Конец.
      /// </summary>
      End = 2,

      // The connector builder's names (in declaration order): the first fragment's end, the second's.
      cIU = Start, cIu = End,
    }

    /// <summary>
    /// Имя по умолчанию.
    /// </summary>
    public static string DefaultPageName = BendConstants.adT;

    /// <summary>
    /// Альтернативное имя.
    /// </summary>
    public static string AlternatePageName = BendConstants.adt;

    /// <summary>
    /// Ключ начальной точки.
    /// </summary>
    public static string StartPointKey = StringTable.GetString770();

    /// <summary>
    /// Ключ конечной точки.
    /// </summary>
    public static string EndPointKey = StringTable.GetString771();

    /// <summary>
    /// Альтернативный ключ начальной точки.
    /// </summary>
    public static string StartPointAltKey = StringTable.GetString772();

    /// <summary>
    /// Ключ начального узла.
    /// </summary>
    public static string StartNodeKey = StringTable.GetString773();

    /// <summary>
    /// Ключ конечного узла.
    /// </summary>
    public static string EndNodeKey = StringTable.GetString774();

    /// <summary>
    /// Точность сравнения.
    /// </summary>
    private static double Epsilon = 1e-5;

    /// <summary>
    /// Построение ломаной траектории.
    /// </summary>
    /// <param name="p1">Фрагмент 1.</param>
    /// <param name="p2">Фрагмент 2.</param>
    /// <param name="pathFragments">Полилиния профилей.</param>
    /// <param name="offsets">Смещения сегментов.</param>
    /// <param name="startSegment">Индекс начального сегмента.</param>
    /// <param name="endSegment">Индекс конечного сегмента.</param>
    /// <param name="isReversed">Обход сегментов в обратном порядке.</param>
    /// <param name="isWholeRange">Обход всей траектории при совпадении индексов.</param>
    /// <param name="addAdjustmentDirection">Направление профилей для выравнивания.</param>
    /// <param name="offset1Kind">Вид смещения профиля 2.</param>
    /// <param name="offset2Kind">Вид смещения профиля 1.</param>
    /// <param name="document">Документ.</param>
    /// <returns>Путь.</returns>
    public static Path3D BuildFilletPath(Fragment3D p1,
      Fragment3D p2,
      Path3D pathFragments,
      List<double> offsets,
      int startSegment,
      int endSegment,
      bool isReversed,
      bool isWholeRange,
      BaseDirection addAdjustmentDirection,
      int offset1Kind,
      int offset2Kind,
      Document document,
      bool addAdjustmentToSharedSegments,
      bool noChangeSharedSegments,
      int sharedSegmentAdjustment,
      string adjustmentPointProp,
      double xModSharedPoint)
    {
      // Названия свойств положения точек совмещения.
      string nameProp1 = StringTable.GetString0();
      // The suffix for fragment 1's alignment point is chosen by offset2Kind and the one for
      // fragment 2 by offset1Kind. Any kind other than 1 keeps the GetString0 text, which
      // GetPoint3DPropS appends to adjustmentPointProp to form the property key.
      if (offset2Kind == 1)
      {
        nameProp1 = StringTable.GetString502();
      }

      string nameProp2 = StringTable.GetString0();
      if (offset1Kind == 1)
      {
        nameProp2 = StringTable.GetString501();
      }

      // All four stay null unless one of the two sources below fills them. The alignment points
      // are filled only in the fragment branch, so a path-only call runs SegmentLine without them.
      BasePoint3D p1IntersectPoint = null;
      BasePoint3D p2IntersectPoint = null;
      BasePoint3D p1TowardDirectionPoint = null;
      BasePoint3D p2TowardDirectionPoint = null;

      // Проверка входных параметров. Задаются точки фрагментов или полилиния.
      if (p1 != null && p2 != null)
      {
        // Получаем главные точки
        p1IntersectPoint = GetMainPoint(p1);
        // Both fragments are read through GetMainPoint(fragment), which uses StartPointKey for
        // each, unlike the role-based overload that tells start and end nodes apart.
        p2IntersectPoint = GetMainPoint(p2);

        // Точки совмещения
        p1TowardDirectionPoint = GetPoint3DPropS(p1, adjustmentPointProp, nameProp1);
        p2TowardDirectionPoint = GetPoint3DPropS(p2, adjustmentPointProp, nameProp2);
      }
      else
      if (pathFragments.Geometry != null && pathFragments.Geometry.Contour != null && pathFragments.Geometry.Contour.Length > 0 && pathFragments.Geometry.Contour[0].Edges != null)
      {
        // Если задана только траектория профиля то обрабатываем её.
        p1IntersectPoint = pathFragments.Geometry.Contour[0].Edges[0].Vertices[0].Point;
        // When either fragment is null, the span runs from the first vertex of the first edge to
        // the second vertex of the last edge of contour 0. For a three-edge path that is
        // Edges[0].Vertices[0] to Edges[2].Vertices[1].
        p2IntersectPoint = pathFragments.Geometry.Contour[0].Edges[pathFragments.Geometry.Contour[0].Edges.Length - 1].Vertices[1].Point;
      }

      // Обработка первичной проверки получения точек пересечений.
      List<double> emptyAddOffsets = Enumerable.Repeat(0.0, offsets.Count).ToList();
      // The additional offsets are all zero here, one per entry of offsets, so only offsets moves
      // the segments sideways in this entry point; offsets {2, 3} gives addOffsets {0, 0}. Both
      // end points must be known before any segmentation is tried.
      if (p1IntersectPoint != null && p2IntersectPoint != null)
      {
        // TrimMode.Full makes SegmentLine also close the last segment at the end point, however
        // many edges fall in the range.
        List<CurveSegment> lines = SegmentEdges(p1IntersectPoint,
                                        p2IntersectPoint,
                                        pathFragments,
                                        p1TowardDirectionPoint,
                                        p2TowardDirectionPoint,
                                        emptyAddOffsets,
                                        offsets,
                                        startSegment,
                                        endSegment,
                                        isReversed,
                                        isWholeRange,
                                        TrimMode.Full,
                                        addAdjustmentDirection,
                                        document,
                                        addAdjustmentToSharedSegments,
                                        noChangeSharedSegments,
                                        sharedSegmentAdjustment,
                                        xModSharedPoint);
        // An empty list, including the one SegmentLine returns after dropping a result in which
        // some segment's A() is null, leads to the final null return.
        if (lines != null && lines.Count > 0)
        {
          return CreatePolylinePath(lines, document);
        }
      }

      // Добрались сюда будет null.
      return null;
    }

    /// <summary>
    /// Построение ломаной траектории по узлам фрагментов.
    /// </summary>
    /// <param name="p1">Сегмент профиля 1.</param>
    /// <param name="p2">Сегмент профиля 2.</param>
    /// <param name="pathFragments">Траектория профиля.</param>
    /// <param name="addOffsets">Добавочные смещения профилей.</param>
    /// <param name="offsets">Смещения профилей.</param>
    /// <param name="startSegment">Индекс начального сегмента.</param>
    /// <param name="endSegment">Индекс конечного сегмента.</param>
    /// <param name="isReversed">Обход сегментов в обратном порядке.</param>
    /// <param name="isWholeRange">Обход всей траектории при совпадении индексов.</param>
    /// <param name="document">Документ.</param>
    /// <returns>Ломаная траектория.</returns>
    public static List<CurveSegment> ComputeFilletSegments(Fragment3D p1,
                                           Fragment3D p2,
                                           Path3D pathFragments,
                                           List<double> addOffsets,
                                           List<double> offsets,
                                           int startSegment,
                                           int endSegment,
                                           bool isReversed,
                                           bool isWholeRange,
                                           BaseDirection addAdjustmentDirection,
                                           Document document,
                                           bool addAdjustmentToSharedSegments,
                                           bool noChangeSharedSegments,
                                           int sharedSegmentAdjustment,
                                           double xModSharedPoint)
    {
      // Получение точек привязки.
      BasePoint3D p1IntersectPoint = GetMainPoint(p1, PointRole.Start);

      // Fragment 1 is looked up by StartNodeKey and fragment 2 by EndNodeKey. These fallbacks from
      // the path are used only for a fragment whose node is missing.
      BasePoint3D p1PathPoint = null;
      BasePoint3D p2PathPoint = null;

      // This check also covers a null pathFragments and requires at least one edge, so the
      // fallbacks below never index an empty array.
      if (pathFragments != null && pathFragments.Geometry.Contour != null && pathFragments.Geometry.Contour.Length > 0 && pathFragments.Geometry.Contour[0].Edges != null && pathFragments.Geometry.Contour[0].Edges.Length > 0)
      {
        p1PathPoint = pathFragments.Geometry.Contour[0].Edges[0].Vertices[0].Point;
        // Both fallbacks come from the first edge. With a path of several edges, a missing end
        // node therefore makes the span end at Edges[0].Vertices[1], not at the path's far end.
        p2PathPoint = pathFragments.Geometry.Contour[0].Edges[0].Vertices[1].Point;
      }

      BasePoint3D p1MoveProfToolPoint = p1IntersectPoint != null ? p1IntersectPoint : p1PathPoint;

      BasePoint3D p2IntersectPoint = GetMainPoint(p2, PointRole.End);
      BasePoint3D p2MoveProfToolPoint = p2IntersectPoint != null ? p2IntersectPoint : p2PathPoint;

      // An end missing from both sources yields null instead of a segment list.
      if (p1MoveProfToolPoint == null || p2MoveProfToolPoint == null)
      {
        return null;
      }

      // No alignment points are passed and the mode is TrimMode.Partial, so SegmentLine appends
      // the trailing segment only when exactly one edge is in range. The caller receives the raw
      // CurveSegment list.
      return SegmentEdges(p1MoveProfToolPoint,
                          p2MoveProfToolPoint,
                          pathFragments,
                          null,
                          null,
                          addOffsets,
                          offsets,
                          startSegment,
                          endSegment,
                          isReversed,
                          isWholeRange,
                          TrimMode.Partial,
                          addAdjustmentDirection,
                          document,
                          addAdjustmentToSharedSegments,
                          noChangeSharedSegments,
                          sharedSegmentAdjustment,
                          xModSharedPoint);
    }

    /// <summary>
    /// Поиск конечной точки фрагмента.
    /// </summary>
    /// <param name="fragment">Фрагмент.</param>
    /// <param name="role">Тип точки.</param>
    /// <returns>Найденная точка или null.</returns>
    private static ModelPoint3D GetEndPoint(Fragment3D fragment, PointRole role)
    {
      // Returns the point of the node found under EndPointKey, or null when ConnectorLookup.C
      // finds none.
      return ConnectorLookup.C(fragment, EndPointKey)?.Geometry.Point;
    }

    /// <summary>
    /// Поиск точки пересечения опрделенного типа в фрагментре.
    /// </summary>
    /// <param name="fragment">Фрагмент.</param>
    /// <param name="typeConnection">Тип точки.</param>
    /// <returns>Найденная точка пересечения или null.</returns>
    private static BasePoint3D GetMainPoint(Fragment3D fragment, PointRole typeConnection)
    {
      // Only the two concrete roles lead to a lookup. PointRole.None, or a role whose node is
      // absent, falls through to the null return.
      if (typeConnection == PointRole.Start)
      {
        Node3D findNode = ConnectorLookup.C(fragment, StartNodeKey);
        if (findNode != null)
        {
          return findNode.Geometry.Point;
        }
      }

      if (typeConnection == PointRole.End)
      {
        Node3D findNode = ConnectorLookup.C(fragment, EndNodeKey);
        if (findNode != null)
        {
          return findNode.Geometry.Point;
        }
      }

      return null;
    }

    /// <summary>
    /// Поиск элементов в фрагментах.
    /// </summary>
    /// <param name="fragment">Нужный фрагмент.</param>
    /// <param name="widhtProp">Префикс имени свойства.</param>
    /// <param name="propName">Имя свойства.</param>
    /// <returns>Найденная точка.</returns>
    private static BasePoint3D GetPoint3DPropS(Fragment3D fragment, string widhtProp, string propName)
    {
      // The lookup key is widhtProp followed directly by propName, with no separator; a missing
      // node gives null.
      Node3D findNode = ConnectorLookup.C(fragment, widhtProp + propName);
      BasePoint3D findPoint = null;
      if (findNode != null)
      {
        findPoint = findNode.Geometry.Point;
      }

      return findPoint;
    }

    /// <summary>
    /// Поиск главной точки фрагмента.
    /// </summary>
    /// <param name="fragment">Фрагмент.</param>
    /// <returns>Главная точка фрагмента</returns>
    private static BasePoint3D GetMainPoint(Fragment3D fragment)
    {
      // Serves BuildFilletPath, BuildConnectorPath and FindClosestEdgeIndex as the fragment's main
      // point. It reads StartPointKey, a different key from the StartNodeKey used by the
      // role-based overload.
      return ConnectorLookup.C(fragment, StartPointKey)?.Geometry.Point;
    }

    /// <summary>
    /// Построение сегментированной траектории.
    /// </summary>
    /// <param name="p1IntersectPoint">Начальная точка.</param>
    /// <param name="p2IntersectPoint">Конечная точка.</param>
    /// <param name="pathFragments">Траектория профиля.</param>
    /// <param name="p1TowardDirectionPoint">Точка совмещения сегментов палок.</param>
    /// <param name="p2TowardDirectionPoint">Точка совмещения сегментов палок.</param>
    /// <param name="addOffsets">Дополнительные смещения ссегментов.</param>
    /// <param name="offsets">Смещение сегментов.</param>
    /// <param name="startSegment">Индекс начального сегмента.</param>
    /// <param name="endSegment">Индекс конечного сегмента.</param>
    /// <param name="isReversed">Обход сегментов в обратном порядке.</param>
    /// <param name="isWholeRange">Обход всей траектории при совпадении индексов.</param>
    /// <param name="trimMode">Режим обработки последнего сегмента.</param>
    /// <param name="addAdjustmentDirection">Напрвление совмещения сегментов.</param>
    /// <param name="document">Текущий документ.</param>
    /// <returns>Сегменты траектории.</returns>
    static List<CurveSegment> SegmentEdges(BasePoint3D p1IntersectPoint,
                                   BasePoint3D p2IntersectPoint,
                                   Path3D pathFragments,
                                   BasePoint3D p1TowardDirectionPoint,
                                   BasePoint3D p2TowardDirectionPoint,
                                   List<double> addOffsets,
                                   List<double> offsets,
                                   int startSegment,
                                   int endSegment,
                                   bool isReversed,
                                   bool isWholeRange,
                                   TrimMode trimMode,
                                   BaseDirection addAdjustmentDirection,
                                   Document document,
                                   bool addAdjustmentToSharedSegments,
                                   bool noChangeSharedSegments,
                                   int sharedSegmentAdjustment,
                                   double xModSharedPoint)
    {
      Document doc = document;

      // Collects edges of contour 0 only, in their stored order; the range test below decides
      // which of them are kept.
      List<BaseEdge> edges = new List<BaseEdge>();

      if (pathFragments.Geometry != null && pathFragments.Geometry.Contour != null && pathFragments.Geometry.Contour.Length > 0 && pathFragments.Geometry.Contour[0].Edges != null)
      {
        for (int i = 0; i < pathFragments.Geometry.Contour[0].Edges.Length; i++)
        {
          BaseEdge item = pathFragments.Geometry.Contour[0].Edges[i];
          int idx = i;
          if (isReversed)// Если сегмент направлен в обратную сторону
          {
            // In reverse mode the range is tested against the mirrored index. With 5 edges, i = 0
            // is tested as 4 and i = 4 as 0, so startSegment and endSegment count from the far end
            // of the path.
            idx = pathFragments.Geometry.Contour[0].Edges.Length - i - 1;
          }

          // Null edges are dropped here, so positions in edges no longer match positions in the
          // contour.
          if (IsIndexInRange(idx, startSegment, endSegment, isReversed, isWholeRange) && item != null)
          {
            edges.Add(item);
          }
        }
      }

      List<CurveSegment> lines = new List<CurveSegment>();
      for (int i = 0; i < edges.Count; i++)
      {
        // The index given to CreateSegment is the position in the filtered list, not the edge's
        // index in the contour.
        CurveSegment seg = CreateSegment(edges[i], i);
        if (seg != null)
        {
          if (isReversed)
          {
            seg.D();//нужно перевернуть.
          }

          lines.Add(seg);
        }
      }

      if (isReversed)
      {
        // After reversal, the segment made from the last kept edge comes first, matching the
        // mirrored indices used in the range test.
        lines.Reverse();
      }

      // Comparisons in SegmentLine use the class-wide Epsilon of 1e-5.
      // addAdjustmentToSharedSegments and noChangeSharedSegments arrive there as
      // isAdjustedProfile1 and isAdjustedProfile2, and they choose how the first and last corner
      // points are built.
      return SegmentLine(p1IntersectPoint,
                         p2IntersectPoint,
                         lines,
                         p1TowardDirectionPoint,
                         p2TowardDirectionPoint,
                         addOffsets,
                         offsets,
                         doc,
                         Epsilon,
                         trimMode,
                         addAdjustmentDirection,
                         addAdjustmentToSharedSegments,
                         noChangeSharedSegments,
                         sharedSegmentAdjustment,
                         xModSharedPoint);
    }

    /// <summary>
    /// Проверка попадания индекса сегмента в диапазон.
    /// </summary>
    /// <param name="idx">Текущий сегмент</param>
    /// <param name="start">Старт области</param>
    /// <param name="sharedEnd">Конец области</param>
    /// <param name="isAdjustedProfile1">Не используется.</param>
    /// <param name="isAdjustedProfile2">Обход всей траектории при совпадении границ.</param>
    /// <returns>Попадает ли индекс в область.</returns>
    internal static bool IsIndexInRange(int idx, int start, int sharedEnd, bool isAdjustedProfile1, bool isAdjustedProfile2)
    {
      // isAdjustedProfile2 is the whole-range flag. When it is false and the bounds coincide, only
      // that single index qualifies; start = end = 2 keeps index 2 alone.
      if (!isAdjustedProfile2 && start == sharedEnd)
      {
        return idx == start;
      }

      // Bounds that coincide with the flag set, or a start past the end, select a wrap-around
      // range. Start = 3 and end = 1 on five edges keeps 0, 1, 3 and 4, and start = end = 2 keeps
      // every index, because each idx is either >= 2 or <= 2.
      if (start >= sharedEnd)
      {
        return idx >= start || idx <= sharedEnd;
      }

      // An ordinary ascending range with both bounds inclusive: start = 1 and end = 3 keep 1, 2
      // and 3.
      return idx >= start && idx <= sharedEnd;
    }

    /// <summary>
    /// Сегментирование точек.
    /// </summary>
    /// <param name="p1StartPoint">Начальная точка ломаной 1.</param>
    /// <param name="p2StartPoint">Конечная точка ломаной 2.</param>
    /// <param name="etalonLines">Эталонная ломаная.</param>
    /// <param name="p1TowardDirectionPoint">Точка выравнивания ломаной</param>
    /// <param name="p2TowardDirectionPoint">Точка выравнивания ломаной</param>
    /// <param name="addOffsets">Дополнительные смещения сегментов.</param>
    /// <param name="offsets">Смещение профиля</param>
    /// <param name="document">Документ.</param>
    /// <param name="eps">Точность операций.</param>
    /// <param name="trimMode">Режим обработки последнего сегмента.</param>
    /// <param name="addAdjustmentDirection">направление профилей для выравнивания.</param>
    /// <param name="isAdjustedProfile1">Начало строится от эталонного сегмента.</param>
    /// <param name="isAdjustedProfile2">Конец строится от эталонного сегмента.</param>
    /// <returns>Ссегментированный базовый контур ломаной линии.</returns>
    internal static List<CurveSegment> SegmentLine(BasePoint3D p1StartPoint,
                                           BasePoint3D p2StartPoint,
                                           List<CurveSegment> etalonLines,
                                           BasePoint3D p1TowardDirectionPoint,
                                           BasePoint3D p2TowardDirectionPoint,
                                           List<double> addOffsets,
                                           List<double> offsets,
                                           Document document,
                                           double eps,
                                           TrimMode trimMode,
                                           BaseDirection addAdjustmentDirection,
                                           bool isAdjustedProfile1,
                                           bool isAdjustedProfile2,
                                           int sharedSegmentAdjustment,
                                           double xModSharedPoint)
    {
      // Works in three phases. The first segment gets its start point and offset far end; each
      // following segment is offset and joined to the previous one at an intersection point or
      // through a connector; the last one is closed according to trimMode. lineCrossProfile3DCons
      // holds every corner accepted so far, and a new point is accepted only when
      // VectorMath.A(point, Last()) exceeds eps.
      if (etalonLines == null || etalonLines.Count == 0)
      {
        return null;
      }

      // offset and addOffset carry over between iterations. A segment whose index has no entry in
      // offsets or addOffsets reuses the last value assigned, so offsets {2} applied to three
      // segments moves all three by the value derived from 2.
      double offset = 0;
      double addOffset = 0;
      // prevAddOffset keeps the addOffset of the previous segment, so an arc rebuilt from that
      // segment gets its own center shift and not the current one.
      double prevAddOffset = addOffset;//выравнивание второго профиля в ломаной
      // baseDirection is the Z axis. Crossing a tangent with it gives a horizontal perpendicular,
      // for example (1, 0, 0) × (0, 0, 1) = (0, −1, 0), and offset is applied along that
      // perpendicular.
      BaseDirection baseDirection = new Direction(0, 0, 1);
      List<BasePoint3D> lineCrossProfile3DCons = new List<BasePoint3D>();

      BasePoint3D prevBasePoint = null;
      BasePoint3D prevEtalonEnd = null;

      // The default (0, 1, 0) stays in effect until a tangent that differs from baseDirection
      // under the != test supplies a cross product.
      BaseDirection prevEtalonDir = new Direction(0, 1, 0);
      CurveSegment curLine = null;
      List<CurveSegment> segmentLines = new List<CurveSegment>();

      CurveSegment prevEt = null;
      if (etalonLines.Count > 0)
      {
        // Первый сегмент обрабатываем отдельно.
        prevEt = etalonLines[0];
        curLine = CloneSegment(prevEt);
        // Without an alignment point, the first segment's start direction is used. With one, the
        // direction of prevEt at p1StartPoint from GetDirectionAtPoint replaces it, and
        // prevAdjustmentDir comes from the vector from the start point to the alignment point.
        BaseDirection prevEtalonAdjustmentDir = GetStartDirection(prevEt);
        BaseDirection prevAdjustmentDir = new Direction(0, 1, 0);
        if (p1TowardDirectionPoint != null)
        {
          prevAdjustmentDir = VectorMath.A(p1TowardDirectionPoint - p1StartPoint);
          prevEtalonAdjustmentDir = GetDirectionAtPoint(prevEt, p1StartPoint);
        }

        // When the tangent equals baseDirection there is no horizontal cross product, so the
        // horizontal part of prevAdjustmentDir is used instead; an adjustment direction (0.6, 0.8,
        // 0.5) gives (0.6, 0.8, 0).
        BaseDirection baseVectorPerpendToAdjDir = prevEtalonAdjustmentDir != baseDirection ? VectorMath.A(prevEtalonAdjustmentDir.CrossProduct(baseDirection)) : new Direction(prevAdjustmentDir.X, prevAdjustmentDir.Y, 0);

        if (p1TowardDirectionPoint != null)
        {
          // The offset from an alignment point is the value ConnectorLookup.A gives for the
          // perpendicular and the vector from p1StartPoint to that point, rounded to 5 decimals.
          // xModSharedPoint times DocumentHelper.A(document) is then added to it.
          offset = Math.Round(ConnectorLookup.A(baseVectorPerpendToAdjDir, p1TowardDirectionPoint - p1StartPoint), 5) + xModSharedPoint * DocumentHelper.A(document);
        }

        if (offsets.Count > 0)
        {
          // A non-empty offsets list overrides the value just computed. The offset becomes
          // offsets[0] times the negated DocumentHelper.A(document), so offsets[0] = 2 with a
          // factor k gives −2k.
          offset = -DocumentHelper.A(document) * offsets[0];
        }

        // A second displacement axis, from the horizontal part of the start direction crossed with
        // the first perpendicular; addOffset is applied along it.
        BaseDirection baseVectorPerpendToEtalonBaseDir = VectorMath.A(new Direction(prevEtalonAdjustmentDir.X, prevEtalonAdjustmentDir.Y, 0).CrossProduct(baseVectorPerpendToAdjDir));

        if (p1TowardDirectionPoint != null)
        {
          // With an alignment point, addOffset is measured from the geometry and any addOffsets
          // entry is ignored for the first segment. Otherwise addOffsets[0] is used, negated.
          addOffset = Math.Round(ConnectorLookup.A(baseVectorPerpendToEtalonBaseDir, p1TowardDirectionPoint - p1StartPoint), 5);
        }
        else if (addOffsets.Count > 0)
        {
          // Первая точка кромки линии
          addOffset = -addOffsets[0];
        }

        // There are three ways to place the first corner. It is prevEt.A() moved by both offsets
        // when isAdjustedProfile1 is set, the alignment point itself (optionally moved sideways)
        // when one exists, or else p1StartPoint moved by both offsets.
        if (isAdjustedProfile1)
        {
          BasePoint3D ppo = prevEt.A() + (baseVectorPerpendToAdjDir * offset) + baseVectorPerpendToEtalonBaseDir * addOffset;
          if (ppo != null)
          {
            lineCrossProfile3DCons.Add(ppo);
            curLine.A(ppo);
          }
        }
        else if (p1TowardDirectionPoint != null)
        {
          if (Math.Abs(xModSharedPoint) > 1e-5)
          {
            // A non-zero xModSharedPoint moves the alignment point along the perpendicular by
            // xModSharedPoint times DocumentHelper.A(document). Values within 1e-5 of zero leave
            // the point unchanged.
            BasePoint3D sharedPoint = p1TowardDirectionPoint + (baseVectorPerpendToAdjDir * xModSharedPoint) * DocumentHelper.A(document);
            lineCrossProfile3DCons.Add(sharedPoint);
            curLine.A(sharedPoint);
          }
          else
          {
            lineCrossProfile3DCons.Add(p1TowardDirectionPoint);
            curLine.A(p1TowardDirectionPoint);
          }
        }
        else
        {
          BasePoint3D ppo = p1StartPoint + (baseVectorPerpendToAdjDir * offset) + baseVectorPerpendToEtalonBaseDir * addOffset;
          if (ppo != null)
          {
            lineCrossProfile3DCons.Add(ppo);
            curLine.A(ppo);
          }
        }

        // Вторая точка кромки линии
        BaseDirection prevEtalonSecondDir = GetTangentDirection(prevEt);
        // The far end is offset along the perpendicular of GetTangentDirection(prevEt), not of the
        // start direction. prevBasePoint becomes the end of the offset copy that the next
        // iteration intersects with.
        prevEtalonDir = prevEtalonSecondDir != baseDirection ? VectorMath.A(prevEtalonSecondDir.CrossProduct(baseDirection)) : new Direction(prevAdjustmentDir.X, prevAdjustmentDir.Y, 0);
        prevBasePoint = prevEt.a() + (prevEtalonDir * offset) + baseVectorPerpendToEtalonBaseDir * addOffset;
        // prevEtalonEnd keeps prevEt.a() without any shift. The last-segment phase reads the
        // direction of the final segment at this point.
        prevEtalonEnd = prevEt.a();
        curLine.a(prevBasePoint);
      }

      // Промежуточные сегменты.
      for (int i = 1; i < etalonLines.Count; i++)
      {
        // For segment i, offsets[i] and addOffsets[i] replace the running values only when the
        // lists are long enough.
        if (offsets.Count > i)
        {
          offset = -DocumentHelper.A(document) * offsets[i];
        }

        if (addOffsets.Count > i)
        {
          // The outgoing addOffset is saved first, so the previous arc can be rebuilt with its own
          // center shift further down.
          prevAddOffset = addOffset;
          addOffset = -addOffsets[i];
        }

        // Присвоение нового эталонного сегмента.
        CurveSegment prevEtalon = prevEt;
        prevEt = etalonLines[i];

        // Получаем нормаль для совмещения
        BaseDirection etalonStartDir = GetStartDirection(prevEt);
        // prevEtalonDir is updated twice per segment, once from the start direction and once from
        // GetTangentDirection. This way ppoPrevS and ppoS are each offset along their own
        // perpendicular, and a tangent equal to baseDirection keeps whatever perpendicular was set
        // last.
        if (etalonStartDir != baseDirection)
        {
          prevEtalonDir = VectorMath.A(etalonStartDir.CrossProduct(baseDirection));
        }

        // etalonBaseDir is computed from the start direction only, and it serves both ends of this
        // segment and the arc centers.
        BaseDirection etalonBaseDir = VectorMath.A(VectorMath.A(new Direction(etalonStartDir.X, etalonStartDir.Y, 0)).CrossProduct(prevEtalonDir));
        BasePoint3D ppoPrevS = prevEt.A() + (prevEtalonDir * offset) + etalonBaseDir * addOffset;
        BaseDirection etalonEndDir = GetTangentDirection(prevEt);
        if (etalonEndDir != baseDirection)
        {
          prevEtalonDir = VectorMath.A(etalonEndDir.CrossProduct(baseDirection));
        }

        BasePoint3D ppoS = prevEt.a() + (prevEtalonDir * offset) + etalonBaseDir * addOffset;

        // line is the offset copy of the current segment. prevLine is the offset copy of the
        // previous one, running from the last accepted corner to prevBasePoint; the two are
        // intersected to find the next corner.
        CurveSegment line = new LineEdgeWrapper(ppoPrevS, ppoS);
        CurveSegment prevLine = new LineEdgeWrapper(lineCrossProfile3DCons.Last(), prevBasePoint);
        if (prevEt is ArcEdge)
        {
          // An arc is rebuilt as an ArcEdge copy with moved ends and a center moved by
          // etalonBaseDir times addOffset. Then I(), i() and J() are called, as after every change
          // to an ArcEdge's points in this class.
          ArcEdge arc = new ArcEdge(prevEt as ArcEdge);
          arc.A(ppoPrevS);
          arc.a(ppoS);
          arc.C((prevEt as ArcEdge).f() + etalonBaseDir * addOffset);
          arc.I();
          arc.i();
          arc.J();
          line = arc;
        }

        // The previous arc's center is moved by prevAddOffset, the shift that belongs to that
        // segment.
        if (prevEtalon is ArcEdge)
        {
          ArcEdge prevArc = new ArcEdge(prevEtalon as ArcEdge);
          prevArc.A(lineCrossProfile3DCons.Last());
          prevArc.a(prevBasePoint);
          prevArc.C(prevArc.f() + etalonBaseDir * prevAddOffset);
          prevArc.I();
          prevArc.i();
          prevArc.J();
          prevLine = prevArc;
        }

        // The first attempt uses the result of prevLine.A(line). A point that is not null and lies
        // beyond eps of the last corner closes the current segment there, and a new clone of
        // prevEt starts at the same point.
        BasePoint3D point = prevLine.A(line);
        if (point != null && VectorMath.A(point, lineCrossProfile3DCons.Last()) > eps)
        {
          lineCrossProfile3DCons.Add(point);
          curLine.a(point);
          AdjustArcCenter(curLine, prevEtalon, prevEtalonDir, offset, etalonBaseDir, prevAddOffset);
          segmentLines.Add(curLine);
          curLine = CloneSegment(prevEt);
          curLine.A(point);
        }
        else
        {
          // Соединительный сегмент между смещёнными линиями.
          CurveSegment connector = CurveSegment.IntersectLines(prevLine, line, LineEdgeWrapper.F());
          // When no usable corner exists, IntersectLines supplies a connector between the two
          // offset copies. A connector with d() below eps is treated as a single corner at its
          // A(); otherwise it is kept as an extra segment.
          if (connector != null)
          {
            if (connector.d() < eps)
            {
              if (connector.A() != null && VectorMath.A(connector.A(), lineCrossProfile3DCons.Last()) > eps)
              {
                lineCrossProfile3DCons.Add(connector.A());
                curLine.a(connector.A());
                AdjustArcCenter(curLine, prevEtalon, prevEtalonDir, offset, etalonBaseDir, prevAddOffset);
                segmentLines.Add(curLine);
                curLine = CloneSegment(prevEt);
                curLine.A(connector.A());
              }
            }
            else
            {
              // The I() values of the two offset copies and the connector are compared with eps.
              // The branches below decide from their signs whether to recompute the connector with
              // a flattened copy.
              double prevSlope = prevLine.I();
              double curSlope = line.I();
              double connectorSlope = connector.I();

              if (Math.Abs(prevSlope) < eps || Math.Abs(curSlope) < eps)
              {
                if (Math.Abs(prevSlope) < eps)
                {
                  // A previous copy with I() within eps of zero, and a current copy whose I() sign
                  // is opposite to the connector's, trigger a recompute. It uses a copy of line
                  // whose a() point takes the Z of its A() point.
                  if (connectorSlope < 0 && curSlope > eps || connectorSlope > 0 && curSlope < -eps)
                  {
                    LineEdgeWrapper flat = new LineEdgeWrapper(line);
                    flat.a(new Point3D(flat.a().X, flat.a().Y, flat.A().Z));
                    connector = CurveSegment.IntersectLines(prevLine, line, flat);
                  }
                }
                else if (Math.Abs(curSlope) < eps && (connectorSlope < 0 && prevSlope > eps || connectorSlope > 0 && prevSlope < -eps))
                {
                  // The mirror case: a current copy with I() within eps of zero, and a previous
                  // copy whose sign is opposite to the connector's, use a flattened copy of
                  // prevLine.
                  LineEdgeWrapper flat = new LineEdgeWrapper(prevLine);
                  flat.a(new Point3D(flat.a().X, flat.a().Y, flat.A().Z));
                  connector = CurveSegment.IntersectLines(prevLine, line, flat);
                }
              }
              else if (prevSlope > eps && curSlope > eps || prevSlope < -eps && curSlope < -eps)
              {
                // Both copies share a sign of I(). The Tolerance checks compare the Z values of
                // the connector and of one copy, and their steepness. In either matching case the
                // copy with the larger absolute I() is flattened (line on a tie) and the connector
                // is recomputed.
                if (Tolerance.IsAtLeast(connector.A().Z, connector.a().Z, eps) && Tolerance.IsAtMost(prevLine.A().Z, prevLine.a().Z, eps) && Tolerance.IsAtLeastAsSteep(line, prevLine) || Tolerance.IsAtMost(connector.A().Z, connector.a().Z, eps) && Tolerance.IsAtLeast(prevLine.A().Z, prevLine.a().Z, eps) && Tolerance.IsAtLeastAsSteep(line, prevLine))
                {
                  LineEdgeWrapper flat = Math.Abs(prevSlope) <= Math.Abs(curSlope) ? new LineEdgeWrapper(line) : new LineEdgeWrapper(prevLine);
                  // flat.a() keeps its X and Y and takes flat.A().Z. For A = (0, 0, 5) and a = (4,
                  // 0, 9), the copy ends at (4, 0, 5).
                  flat.a(new Point3D(flat.a().X, flat.a().Y, flat.A().Z));
                  connector = CurveSegment.IntersectLines(prevLine, line, flat);
                }
                else if (Tolerance.IsAtMost(connector.A().Z, connector.a().Z, eps) && Tolerance.IsAtLeast(line.A().Z, line.a().Z, eps) && Tolerance.IsAtLeastAsSteep(prevLine, line) || Tolerance.IsAtLeast(connector.A().Z, connector.a().Z, eps) && Tolerance.IsAtMost(line.A().Z, line.a().Z, eps) && Tolerance.IsAtLeastAsSteep(prevLine, line))
                {
                  LineEdgeWrapper flat = Math.Abs(prevSlope) <= Math.Abs(curSlope) ? new LineEdgeWrapper(line) : new LineEdgeWrapper(prevLine);
                  flat.a(new Point3D(flat.a().X, flat.a().Y, flat.A().Z));
                  connector = CurveSegment.IntersectLines(prevLine, line, flat);
                }
              }

              // The recomputed connector goes through the same short-or-long test. If it became
              // null, the current segment's own a() is used as the corner.
              if (connector != null)
              {
                if (connector.d() < eps)
                {
                  if (connector.A() != null && VectorMath.A(connector.A(), lineCrossProfile3DCons.Last()) > eps)
                  {
                    lineCrossProfile3DCons.Add(connector.A());
                    curLine.a(connector.A());
                    AdjustArcCenter(curLine, prevEtalon, prevEtalonDir, offset, etalonBaseDir, prevAddOffset);
                    segmentLines.Add(curLine);
                    curLine = CloneSegment(prevEt);
                    curLine.A(connector.A());
                  }
                }
                else
                {
                  // For a long connector, both of its ends are recorded as corners, each one only
                  // if it lies beyond eps of the last corner.
                  if (connector.A() != null && VectorMath.A(connector.A(), lineCrossProfile3DCons.Last()) > eps)
                  {
                    lineCrossProfile3DCons.Add(connector.A());
                  }

                  if (connector.a() != null && VectorMath.A(connector.a(), lineCrossProfile3DCons.Last()) > eps)
                  {
                    lineCrossProfile3DCons.Add(connector.a());
                  }

                  // The current segment ends at connector.A(), the connector is appended after it,
                  // and the next segment starts at connector.a(). If either end is null, nothing
                  // is appended and curLine carries on.
                  if (connector.A() != null && connector.a() != null)
                  {
                    curLine.a(connector.A());
                    AdjustArcCenter(curLine, prevEtalon, prevEtalonDir, offset, etalonBaseDir, prevAddOffset);
                    segmentLines.Add(curLine);
                    segmentLines.Add(connector);
                    curLine = CloneSegment(prevEt);
                    curLine.A(connector.a());
                  }
                }
              }
              else
              {
                // With no connector, the current segment is closed at its own a(), and the next
                // clone starts at that same point.
                lineCrossProfile3DCons.Add(curLine.a());
                AdjustArcCenter(curLine, prevEtalon, prevEtalonDir, offset, etalonBaseDir, prevAddOffset);
                segmentLines.Add(curLine);
                curLine = CloneSegment(prevEt);
                curLine.A(lineCrossProfile3DCons.Last());
              }
            }
          }
          else
          {
            lineCrossProfile3DCons.Add(curLine.a());
            AdjustArcCenter(curLine, prevEtalon, prevEtalonDir, offset, etalonBaseDir, prevAddOffset);
            segmentLines.Add(curLine);
            curLine = CloneSegment(prevEt);
            curLine.A(lineCrossProfile3DCons.Last());
          }
        }

        // Carries the offset far end and the unshifted prevEt.a() into the next iteration, where
        // prevLine and the last-segment phase read them.
        prevBasePoint = ppoS;
        prevEtalonEnd = prevEt.a();
      }

      // Обработка последнего сегмента.
      if (etalonLines.Count > 0 && trimMode == TrimMode.Full || etalonLines.Count == 1 && trimMode == TrimMode.Partial)
      {
        // The closing phase runs for TrimMode.Full with any segments, but for TrimMode.Partial
        // only with exactly one. With Partial and three segments, the open clone of the last
        // segment is never appended, so the result ends at the last joint.
        CurveSegment preev = prevEt;
        double addOffset1 = addOffset;
        CurveSegment last = etalonLines.Last();
        // The final segment's direction is taken at prevEtalonEnd, and aPoint is last.a() moved by
        // both running offsets.
        BaseDirection the = GetDirectionAtPoint(last, prevEtalonEnd);
        if (the != baseDirection)
        {
          prevEtalonDir = VectorMath.A(the.CrossProduct(baseDirection));
        }

        BaseDirection normalPoint = VectorMath.A(new Direction(the.X, the.Y, 0).CrossProduct(prevEtalonDir));
        BasePoint3D aPoint = last.a() + (prevEtalonDir * offset) + normalPoint * addOffset;

        // isAdjustedProfile2 ends the chain at aPoint. Otherwise p2StartPoint is preferred, and
        // aPoint is used when there is no end point.
        if (isAdjustedProfile2)
        {
          if (aPoint != null && VectorMath.A(aPoint, lineCrossProfile3DCons.Last()) > eps)
          {
            lineCrossProfile3DCons.Add(aPoint);
            curLine.a(aPoint);
            AdjustArcCenter(curLine, preev, prevEtalonDir, offset, normalPoint, addOffset1);
            segmentLines.Add(curLine);
          }
        }
        else if (p2StartPoint != null)
        {
          BasePoint3D ourPoint = p2StartPoint;
          // A non-zero xModSharedPoint moves the end point by xModSharedPoint times
          // DocumentHelper.A(document), along the perpendicular of the last segment's direction at
          // p2StartPoint.
          if (Math.Abs(xModSharedPoint) > 1e-5)
          {
            BaseDirection baseDir = GetDirectionAtPoint(last, p2StartPoint);
            if (baseDir != baseDirection)
            {
              prevEtalonDir = VectorMath.A(baseDir.CrossProduct(baseDirection));
            }

            ourPoint = p2StartPoint + (prevEtalonDir * xModSharedPoint) * DocumentHelper.A(document);
          }

          // An end point within eps of the last corner adds nothing and leaves the open segment
          // unappended. An end point within eps of aPoint is replaced by aPoint.
          if (VectorMath.A(ourPoint, lineCrossProfile3DCons.Last()) > eps)
          {
            if (VectorMath.A(ourPoint, aPoint) > eps)
            {
              lineCrossProfile3DCons.Add(ourPoint);
              curLine.a(ourPoint);
            }
            else
            {
              lineCrossProfile3DCons.Add(aPoint);
              curLine.a(aPoint);
            }

            AdjustArcCenter(curLine, preev, prevEtalonDir, offset, normalPoint, addOffset1);
            segmentLines.Add(curLine);
          }
        }
        else if (aPoint != null && VectorMath.A(aPoint, lineCrossProfile3DCons.Last()) > eps)
        {
          lineCrossProfile3DCons.Add(aPoint);
          curLine.a(aPoint);
          AdjustArcCenter(curLine, preev, prevEtalonDir, offset, normalPoint, addOffset1);
          segmentLines.Add(curLine);
        }
      }

      // Если есть сегменты без точек, результат отбрасывается.
      bool hasAbsentLines = false;
      // A single segment whose A() returns null empties the whole result, so callers get an empty
      // list rather than part of a chain.
      for (int i = 0; i < segmentLines.Count; i++)
      {
        if (segmentLines[i].A() == null || segmentLines[i] == null)
        {
          hasAbsentLines = true;
          break;
        }
      }

      if (hasAbsentLines)
      {
        segmentLines.Clear();
      }

      // The final pass closes gaps between neighbours. When VectorMath.A of one segment's a() and
      // the next one's A() exceeds 0, the LineEdgeWrapper side is reset to the other's point, the
      // earlier segment first; two adjacent arcs are left as they are.
      for (int i = 1; i < segmentLines.Count; i++)
      {
        if (VectorMath.A(segmentLines[i - 1].a(), segmentLines[i].A()) > 0)
        {
          if (segmentLines[i - 1] is LineEdgeWrapper)
          {
            segmentLines[i - 1].a(segmentLines[i].A());
          }
          else if (segmentLines[i] is LineEdgeWrapper)
          {
            segmentLines[i].A(segmentLines[i - 1].a());
          }
        }
      }

      return segmentLines;
    }

    /// <summary>
    /// Смещение центра дуги по эталонной дуге.
    /// </summary>
    /// <param name="segment">Изменяемый сегмент.</param>
    /// <param name="etalon">Эталонный сегмент.</param>
    /// <param name="normalDirection">Нормаль.</param>
    /// <param name="offset">Смещение.</param>
    /// <param name="offsetDirection">Направление смещения центра.</param>
    /// <param name="centerOffset">Величина смещения центра.</param>
    static void AdjustArcCenter(CurveSegment segment, CurveSegment etalon, BaseDirection normalDirection, double offset, BaseDirection offsetDirection, double centerOffset)
    {
      // Only when both the rebuilt segment and its etalon are arcs does anything change. The
      // center is set from the etalon's f() plus offsetDirection times centerOffset, then I(), i()
      // and J() are called.
      if (!(segment is ArcEdge) || !(etalon is ArcEdge))
      {
        return;
      }

      ArcEdge arc = segment as ArcEdge;
      ArcEdge etalonArc = etalon as ArcEdge;
      arc.C(etalonArc.f() + offsetDirection * centerOffset);
      arc.I();
      arc.i();
      arc.J();
    }

    /// <summary>
    /// Поиск сегмента строки.
    /// </summary>
    /// <param name="edge">Ребро.</param>
    /// <param name="index">Индекс.</param>
    /// <returns>Сегмент линии.</returns>
    public static CurveSegment CreateSegment(BaseEdge edge, int index)
    {
      // Anything that is neither a LineCurve nor a CircleCurve is wrapped as LineEdgeWrapper; only
      // a null edge gives null.
      if (edge == null)
      {
        return null;
      }

      // Null трактуется как линия.
      if (edge.Curve is LineCurve)
      {
        return new LineEdgeWrapper(edge, index);
      }

      if (edge.Curve is CircleCurve)
      {
        return new ArcEdge(edge, index);
      }

      return new LineEdgeWrapper(edge, index);
    }

    /// <summary>
    /// Копирование сегмента.
    /// </summary>
    /// <param name="edge">Сегмент ломанной линии.</param>
    /// <returns>Возвращает копию сегмента линии.</returns>
    public static CurveSegment CloneSegment(CurveSegment edge)
    {
      // Returns null for any CurveSegment that is neither a LineEdgeWrapper nor an ArcEdge, and
      // for null input.
      CurveSegment line = null;
      if (edge is LineEdgeWrapper)
      {
        line = new LineEdgeWrapper(edge as LineEdgeWrapper);
      }

      if (edge is ArcEdge)
      {
        line = new ArcEdge(edge as ArcEdge);
      }

      return line;
    }

    /// <summary>
    /// Проецирование сегмента на плоскость Z = 0.
    /// </summary>
    /// <param name="edge">База.</param>
    internal static void FlattenToPlane(CurveSegment edge)
    {
      // Rebuilds both end points with Z = 0, and for an arc also the center from f(), followed by
      // the same I(), i() and J() calls used after every ArcEdge change.
      edge.A(new Point3D(edge.A().X, edge.A().Y, 0));
      edge.a(new Point3D(edge.a().X, edge.a().Y, 0));
      if (edge is ArcEdge)
      {
        ArcEdge cur = edge as ArcEdge;
        cur.C(new Point3D(cur.f().X, cur.f().Y, 0));
        cur.I();
        cur.i();
        cur.J();
      }
    }

    /// <summary>
    /// Вычисление пути
    /// </summary>
    /// <param name="points">Точки пути</param>
    /// <param name="document">Текущий документ</param>
    /// <returns>Path3D</returns>
    public static Path3D CreatePolylinePath(List<BasePoint3D> points, Document document)
    {
      // A ModelPoint3D is added to the polyline as it is. Any other point becomes a
      // CoordinateNode3D whose coordinates are divided by DocumentHelper.A(document); X = 10 with
      // a factor of 2 gives X = 5.
      if (points == null || points.Count == 0)
      {
        return null;
      }

      PolylineSplinePath3D path = new PolylineSplinePath3D(document);

      for (int i = 0; i < points.Count; i++)
      {
        BasePoint3D pnt = points[i];
        if (pnt is ModelPoint3D)
        {
          path.Points.Add(pnt as ModelPoint3D);
        }
        else
        {
          CoordinateNode3D node = new CoordinateNode3D(document);
          node.X = pnt.X / DocumentHelper.A(document);
          node.Y = pnt.Y / DocumentHelper.A(document);
          node.Z = pnt.Z / DocumentHelper.A(document);
          // Each node is regenerated before its Geometry.Point is read and added to the path.
          node.Regenerate(false);
          path.Points.Add(node.Geometry.Point);
        }
      }

      // The path is regenerated once, after all points are in.
      path.Regenerate(false);

      return path;
    }

    /// <summary>
    /// Построение дуги по трём точкам.
    /// </summary>
    /// <param name="point1">Начальная точка.</param>
    /// <param name="point2">Конечная точка.</param>
    /// <param name="point3">Промежуточная точка.</param>
    /// <param name="document">Документ.</param>
    /// <returns>Путь.</returns>
    public static Path3D CreateArcPathFromThreePoints(BasePoint3D point1, BasePoint3D point2, BasePoint3D point3, Document document)
    {
      Path3D path3 = null;
      // Each point that is not already a ModelPoint3D becomes an auxiliary CoordinateNode3D with
      // its coordinates divided by scale, so the workplane below can refer to model points.
      double scale = DocumentHelper.A(document);

      // If any of the three points is null, the method returns null.
      if (point1 != null && point2 != null && point3 != null)
      {
        ModelPoint3D model1 = point1 as ModelPoint3D;
        ModelPoint3D model3 = point3 as ModelPoint3D;
        ModelPoint3D model2 = point2 as ModelPoint3D;

        if (model1 == null)
        {
          CoordinateNode3D node14 = new CoordinateNode3D(document);
          node14.X = point1.X / scale;
          node14.Y = point1.Y / scale;
          node14.Z = point1.Z / scale;
          node14.Regenerate(false);
          model1 = node14.Geometry.Point;
          node14.Auxiliary = true;
        }

        if (model3 == null)
        {
          CoordinateNode3D node33 = new CoordinateNode3D(document);
          node33.X = point3.X / scale;
          node33.Y = point3.Y / scale;
          node33.Z = point3.Z / scale;
          node33.Regenerate(false);
          model3 = node33.Geometry.Point;
          node33.Auxiliary = true;
        }

        if (model2 == null)
        {
          CoordinateNode3D node2 = new CoordinateNode3D(document);
          node2.X = point2.X / scale;
          node2.Y = point2.Y / scale;
          node2.Z = point2.Z / scale;
          node2.Regenerate(false);
          model2 = node2.Geometry.Point;
          node2.Auxiliary = true;
        }

        // Each call creates a new auxiliary page named BendConstants.adU, excluded from export and
        // printing, to hold the 2D construction.
        Page page = null;
        if (page == null)
        {
          page = new Page(document);
          page.Name = BendConstants.adU;
        }

        page.PageType = PageType.Auxiliary;
        page.IsSelectedForExporting = false;
        page.IsSelectedForPrinting = false;

        // The workplane is set by model1, model3 and model2 in that order, and each point is
        // projected onto its plane. The projected coordinates are divided by scale for the free
        // nodes.
        OnPointsWorkplane onPoint31 = new OnPointsWorkplane(document, page);
        onPoint31.FirstPointOnWorkplane = model1;
        onPoint31.SecondPointOnWorkplane = model3;
        onPoint31.ThirdPointOnWorkplane = model2;
        onPoint31.Regenerate(false);
        onPoint31.Auxiliary = true;

        WorkplaneProjector cs3D = new WorkplaneProjector(onPoint31.Geometry.Plane);

        PlanePoint pnt01 = cs3D.Project(model1, false);
        PlanePoint pnt02 = cs3D.Project(model3, false);
        PlanePoint pnt03 = cs3D.Project(model2, false);

        FreeNode freeNode31 = new FreeNode(document, pnt01.GetX() / scale, pnt01.GetY() / scale);
        freeNode31.Page = page;
        freeNode31.Regenerate(false);

        FreeNode freeNode32 = new FreeNode(document, pnt02.GetX() / scale, pnt02.GetY() / scale);
        freeNode32.Page = page;
        freeNode32.Regenerate(false);

        FreeNode freeNode33 = new FreeNode(document, pnt03.GetX() / scale, pnt03.GetY() / scale);
        freeNode33.Page = page;
        freeNode33.Regenerate(false);

        PathConstruction path2 = new PathConstruction(document);
        path2.Page = page;
        TFlex.Model.Model2D.Contour contour2 = path2.Contour;
        path2.Regenerate(false);

        // The circle passes through all three projected nodes, but the contour segment runs from
        // the node of point1 to the node of point2. point3 therefore sets the circle but is not an
        // end of the segment.
        CircleConstruction circle20 = new CircleConstruction(document);
        circle20.SetThreeNodes(freeNode31, freeNode32, freeNode33);
        circle20.Page = page;
        circle20.Regenerate(false);

        ConstructionContourSegment construction1 = new ConstructionContourSegment(contour2);
        construction1.StartNode = freeNode31;
        construction1.EndNode = freeNode33;
        construction1.Construction = circle20;

        // The 2D path on the workplane becomes the only segment of a Path2DPath, which is returned
        // after the document is redrawn.
        Path2DPath.SegmentsSet.Segment seg2 = new Path2DPath.SegmentsSet.Segment(onPoint31, path2);

        Path2DPath pathe = new Path2DPath(document);
        pathe.Segments.Add(seg2);
        pathe.Regenerate(false);

        App.Naming.DocumentHelper.RedrawDocument(document);

        path3 = pathe;
      }

      return path3;
    }

    /// <summary>
    /// Получение пути.
    /// </summary>
    /// <param name="edge">Отрезок. </param>
    /// <param name="document">Документ.</param>
    /// <returns>Путь 3Д.</returns>
    public static Path3D ToPath(CurveSegment edge, Document document)
    {
      if (edge == null)
      {
        return null;
      }

      Path3D path = null;
      if (edge is LineEdgeWrapper)
      {
        // Lines with VectorMath.A(A(), a()) at or below 0.01, and arcs with d() at or below 0.01,
        // produce no path, and null is returned.
        if (VectorMath.A(edge.A(), edge.a()) > 0.01)
        {
          LineEdgeWrapper line = edge as LineEdgeWrapper;
          path = CreatePolylinePath(new List<BasePoint3D>(2) { line.A(), line.a() }, document);
        }
      }
      else if (edge is ArcEdge)
      {
        ArcEdge arcEge = edge as ArcEdge;
        if (arcEge.d() > 0.01)
        {
          // The arc path uses A() and a() as its ends and F() as the third point of the circle.
          path = CreateArcPathFromThreePoints(arcEge.A(), arcEge.a(), arcEge.F(), document);
        }
      }

      return path;
    }

    /// <summary>
    /// Вычисление пути из линий
    /// </summary>
    /// <param name="linesToConvert">Сегменты линий</param>
    /// <param name="document">Документ</param>
    /// <returns>Path</returns>
    public static Path3D CreatePolylinePath(List<CurveSegment> linesToConvert, Document document)
    {
      // Null or empty input gives null.
      if (linesToConvert == null || linesToConvert.Count == 0)
      {
        return null;
      }

      // Есть ли дуги.
      bool isArcSpline = false;
      // A single ArcEdge anywhere switches the whole list to the edge-path route; otherwise one
      // polyline is built from the end points.
      foreach (CurveSegment line in linesToConvert)
      {
        if (line is ArcEdge)
        {
          isArcSpline = true;
          break;
        }
      }

      Path3D path = null;
      if (isArcSpline)
      {
        List<Path3D> paths = new List<Path3D>();
        for (int i = 0; i < linesToConvert.Count; i++)
        {
          // Segments that ToPath rejects are skipped, and a single surviving path is returned
          // directly, without an EdgePath.
          Path3D p = ToPath(linesToConvert[i], document);
          if (p != null)
          {
            paths.Add(p);
          }
        }

        if (paths.Count > 0)
        {
          if (paths.Count == 1)
          {
            path = paths[0];
          }
          else
          {
            path = new EdgePath(document);
            foreach (Path3D p in paths)
            {
              // Only the ModelEdge entries of each part's first contour are copied into the
              // EdgePath, in list order.
              if (p != null && p.Geometry.Contour != null && p.Geometry.Contour.Length > 0 && p.Geometry.Contour[0].Edges != null)
              {
                foreach (BaseEdge edge in p.Geometry.Contour[0].Edges)
                {
                  if (edge is ModelEdge)
                    (path as EdgePath).Edges.Add(edge as ModelEdge);
                }
              }
            }

            path.Regenerate(false);
          }
        }
      }
      else
      {
        // Только прямые сегменты.
        List<BasePoint3D> pathPoints = new List<BasePoint3D>(linesToConvert.Count + 1) {
          linesToConvert[0].A()
        };

        // The polyline takes the first segment's A() and then every segment's a(), so n segments
        // give n + 1 points; the A() of every later segment is not read.
        foreach (var m in linesToConvert)
        {
          pathPoints.Add(m.a());
        }

        path = CreatePolylinePath(pathPoints, document);
      }

      return path;
    }

    /// <summary>
    /// Направление ребра.
    /// </summary>
    /// <param name="edge">Ребро.</param>
    /// <returns>Направление от первой вершины ко второй.</returns>
    public static Direction GetEdgeDirection(BaseEdge edge)
    {
      // Subtracts the first vertex's point from the second's and passes the result through
      // VectorMath.A.
      return VectorMath.A(edge.Vertices[1].Point - edge.Vertices[0].Point);
    }

    /// <summary>
    /// Направление сегмента.
    /// </summary>
    /// <param name="edge">Сегмент прямой.</param>
    /// <returns>Направление.</returns>
    public static Direction GetEndDirection(CurveSegment edge)
    {
      return edge.H();
    }

    /// <summary>
    /// Первое направление
    /// </summary>
    /// <param name="edge">Сегмент линии.</param>
    /// <returns>Направление.</returns>
    public static Direction GetStartDirection(CurveSegment edge)
    {
      return edge.C();
    }

    /// <summary>
    /// Получение второго направления.
    /// </summary>
    /// <param name="edge">Сегмент линии.</param>
    /// <returns>Направление.</returns>
    public static Direction GetTangentDirection(CurveSegment edge)
    {
      return edge.c();
    }

    /// <summary>
    /// Направление сегмента в точке.
    /// </summary>
    /// <param name="edge">Ребро.</param>
    /// <param name="pointOnCurve">Точка на сегменте.</param>
    /// <returns>Направление.</returns>
    public static Direction GetDirectionAtPoint(CurveSegment edge, BasePoint3D pointOnCurve)
    {
      return edge.B(pointOnCurve);
    }

    /// <summary>
    /// Поиск ребра траектории по расстоянию до главной точки фрагмента.
    /// </summary>
    /// <param name="path3d">Траектория.</param>
    /// <param name="fragment">Фрагмент.</param>
    /// <param name="jwl">Тип точки.</param>
    /// <param name="eps">Точность сравнения.</param>
    /// <returns>Индекс ребра или значение -1</returns>
    public static int FindClosestEdgeIndex(Path3D path3d, Fragment3D fragment, PointRole jwl, double eps)
    {
      // The fragment's point always comes from StartPointKey, and jwl only changes the comparison
      // in the search below. A missing point or missing contour gives −1.
      BasePoint3D nodePoint = GetMainPoint(fragment);
      if (nodePoint == null)
      {
        return -1;
      }

      List<Tuple<int, double>> intersec = new List<Tuple<int, double>>();

      if (path3d.Geometry == null ||
          path3d.Geometry.Contour == null ||
          path3d.Geometry.Contour.Length <= 0 ||
          path3d.Geometry.Contour[0].Edges == null)
      {
        return -1;
      }

      int index = -1;
      foreach (BaseEdge edge in path3d.Geometry.Contour[0].Edges)
      {
        index++;
        double result = Double.MaxValue;
        // Every edge, arcs included, is wrapped as a LineEdgeWrapper for
        // LineEdgeWrapper.GetDistance.
        LineEdgeWrapper line = new LineEdgeWrapper(edge, index);
        if (line != null)
          result = LineEdgeWrapper.GetDistance(line, nodePoint);

        intersec.Add(Tuple.Create(index, result));
      }

      // The search starts at index 0. For Start, the candidate changes only when
      // Tolerance.IsAtMost(min, current, eps) is false; for any other role, it changes whenever
      // Tolerance.IsAtLeast(min, current, eps) holds. Among edges those tests treat as equal, the
      // roles can therefore settle on different indices.
      Tuple<int, double> min = Tuple.Create(0, intersec[0].Item2);
      for (int i = 1; i < intersec.Count; i++)
      {
        if (jwl == PointRole.Start)
        {
          if (!Tolerance.IsAtMost(min.Item2, intersec[i].Item2, eps))
          {
            min = intersec[i];
          }
        }
        else if (Tolerance.IsAtLeast(min.Item2, intersec[i].Item2, eps))
        {
          min = intersec[i];
        }
      }

      return min.Item1;
    }

    /// <summary>
    /// Вычисление пути
    /// </summary>
    /// <param name="p1">Фрагмент 1</param>
    /// <param name="p2">Фрагмент 2</param>
    /// <param name="path">Полилиния профилей</param>
    /// <param name="segment">Сегмент индекс</param>
    /// <param name="offsetKind1">Смещение 1</param>
    /// <param name="offsetKind2">Смещение 2</param>
    /// <param name="isConvert">Обратный порядок сегментов.</param>
    /// <param name="stepText">Префикс имени свойства.</param>
    /// <param name="sharedOffset">Боковое смещение.</param>
    /// <returns>Path</returns>
    public static Path3D BuildFilletPathByName(Fragment3D p1,
      Fragment3D p2,
      Path3D path,
      int segment,
      int offsetKind1,
      int offsetKind2,
      bool isConvert,
      string stepText,
      double sharedOffset)
    {
      // Both fragments are required. The suffixes are chosen as in BuildFilletPath, with
      // offsetKind2 governing fragment 1 and offsetKind1 fragment 2, and stepText is the property
      // prefix.
      if (p1 == null || p2 == null)
      {
        return null;
      }

      string nameProp1 = StringTable.GetString0();
      if (offsetKind2 == 1)
      {
        nameProp1 = StringTable.GetString502();
      }

      string nameProp2 = StringTable.GetString0();
      if (offsetKind1 == 1)
      {
        nameProp2 = StringTable.GetString501();
      }

      BasePoint3D pm1 = GetPoint3DPropS(p1, stepText, nameProp1);
      BasePoint3D pm2 = GetPoint3DPropS(p2, stepText, nameProp2);
      // If either named point is missing, the method returns null.
      if (pm1 == null || pm2 == null)
      {
        return null;
      }

      Path3D path1 = null;
      Document doc = p1.Document;
      // Without a path, the span is a straight LineEdgeWrapper from pm1 to pm2. With one, the
      // chosen edge of the path sets the segment type and its geometry.
      CurveSegment seg = new LineEdgeWrapper((BasePoint3D) pm1, (BasePoint3D) pm2);
      if (path != null)
      {
        int k = 0;
        // An out-of-range segment index falls back to 0 before mirroring, so with isConvert it
        // becomes the last edge. With five edges, segment 1 maps to k = 3 and segment 9 to k = 4.
        if (segment >= 0 && segment < path.Geometry.Contour[0].Edges.Length)
        {
          k = segment;
        }

        if (isConvert)
        {
          k = path.Geometry.Contour[0].Edges.Length - k - 1;
        }

        seg = CreateSegment(path.Geometry.Contour[0].Edges[k], k);
      }

      // D() is applied whenever isConvert is set, including to the straight pm1–pm2 segment built
      // when no path is given.
      if (isConvert)
      {
        seg.D();
      }

      Direction baseDir = new Direction(0, 0, 1);

      if (seg is LineEdgeWrapper)
      {
        path1 = new PolylineSplinePath3D(doc);

        // A non-zero sharedOffset moves both ends along hDir, the Z axis crossed with the
        // segment's C() direction, by −sharedOffset times DocumentHelper.A(doc). With C() = (1, 0,
        // 0), the cross product is (0, 1, 0) before VectorMath.A.
        if (Math.Abs(sharedOffset) > 1e-5)
        {
          Direction vDir = (seg as LineEdgeWrapper).C();
          Direction hDir = VectorMath.A(baseDir.CrossProduct(vDir));
          var sharedPoint = (BasePoint3D) pm1 + (hDir * -sharedOffset) *
            DocumentHelper.A(doc);

          // The node coordinates are the shifted point's coordinates divided by
          // DocumentHelper.A(doc), the same conversion CreatePolylinePath applies.
          CoordinateNode3D node16 = new CoordinateNode3D(doc);
          Point3D v2 = sharedPoint;
          node16.X = v2.X / DocumentHelper.A(doc);
          node16.Y = v2.Y / DocumentHelper.A(doc);
          node16.Z = v2.Z / DocumentHelper.A(doc);
          node16.Regenerate(false);

          (path1 as PolylineSplinePath3D).Points.Add(node16.Geometry.Point);

          sharedPoint = (BasePoint3D) pm2 + (hDir * -sharedOffset) * DocumentHelper.A(doc);

          CoordinateNode3D node17 = new CoordinateNode3D(doc);
          Point3D v0 = sharedPoint;
          node17.X = v0.X / DocumentHelper.A(doc);
          node17.Y = v0.Y / DocumentHelper.A(doc);
          node17.Z = v0.Z / DocumentHelper.A(doc);
          node17.Regenerate(false);
          (path1 as PolylineSplinePath3D).Points.Add(node17.Geometry.Point);
        }
        else
        {
          (path1 as PolylineSplinePath3D).Points.Add(pm1);
          (path1 as PolylineSplinePath3D).Points.Add(pm2);
        }

        path1.Regenerate(false);
      }
      else if (seg is ArcEdge)
      {
        // For an arc, each end is moved along the perpendicular of the arc's direction at that
        // end, taken from B(). I(), i() and J() are called before the three-point arc is built
        // from A(), a() and F().
        ArcEdge arcLine = CloneSegment(seg) as ArcEdge;

        if (Math.Abs(sharedOffset) > 1e-5)
        {
          Direction shared1 = arcLine.B((BasePoint3D) pm1);
          Direction hDir = VectorMath.A(baseDir.CrossProduct(shared1));
          arcLine.A((BasePoint3D) pm1 + (hDir * -sharedOffset) *
              DocumentHelper.A(doc));

          Direction shared2 = VectorMath.A(baseDir.CrossProduct(arcLine.B((BasePoint3D) pm2)));
          arcLine.a((BasePoint3D) pm2 + (shared2 * -sharedOffset) *
              DocumentHelper.A(doc));
        }
        else
        {
          arcLine.A(pm1);
          arcLine.a(pm2);
        }

        arcLine.I();
        arcLine.i();
        arcLine.J();

        path1 = CreateArcPathFromThreePoints(arcLine.A(), arcLine.a(), arcLine.F(), doc);
      }

      return path1;
    }

    /// <summary>
    /// Построение соединительного отрезка между точками совмещения фрагментов.
    /// </summary>
    /// <param name="p1">Фрагмент 1.</param>
    /// <param name="p2">Фрагмент 2.</param>
    /// <param name="path">Траектория.</param>
    /// <param name="segment">Индекс сегмента.</param>
    /// <param name="modificationKind1">Вид смещения 1.</param>
    /// <param name="modificationKind2">Вид смещения 2.</param>
    /// <param name="sharedOffset">Смещение точек.</param>
    /// <param name="stepText">Префикс имени свойства.</param>
    /// <returns>Путь.</returns>
    public static Path3D BuildConnectorPath(Fragment3D p1,
      Fragment3D p2,
      Path3D path,
      int segment,
      int modificationKind1,
      int modificationKind2,
      double sharedOffset,
      string stepText)
    {
      // Both fragments and all four named points are required; otherwise null is returned without
      // creating any node.
      if (p1 == null || p2 == null)
      {
        return null;
      }

      // Названия свойств положения точек совмещения.
      string nameProp1 = StringTable.GetString0();
      if (modificationKind2 == 1)
      {
        nameProp1 = StringTable.GetString502();
      }

      string nameProp2 = StringTable.GetString0();
      if (modificationKind1 == 1)
      {
        nameProp2 = StringTable.GetString501();
      }

      BasePoint3D p1IntersectPoint = GetMainPoint(p1);
      BasePoint3D p2IntersectPoint = GetMainPoint(p2);
      ModelPoint3D p1TowardDirectionPoint = GetPoint3DPropS(p1, stepText, nameProp1);
      ModelPoint3D p2TowardDirectionPoint = GetPoint3DPropS(p2, stepText, nameProp2);

      Path3D path1 = null;
      if (p1TowardDirectionPoint != null && p2TowardDirectionPoint != null && p1IntersectPoint != null &&
          p2IntersectPoint != null)
      {
        Document document = p1.Document;
        // Each alignment point is moved along VectorMath.A of the vector from it to its fragment's
        // main point, by sharedOffset times DocumentHelper.A(document). With sharedOffset = 0, the
        // points stay where they are.
        BaseDirection etalon1 = VectorMath.A(p1IntersectPoint - p1TowardDirectionPoint);
        BaseDirection etalon2 = VectorMath.A(p2IntersectPoint - p2TowardDirectionPoint);
        Point3D ponit1S = p1TowardDirectionPoint +
          ((etalon1 * sharedOffset) * DocumentHelper.A(document));
        Point3D ponit2S = p2TowardDirectionPoint +
          ((etalon2 * sharedOffset) * DocumentHelper.A(document));

        // Both moved points are converted to coordinate nodes by dividing by
        // DocumentHelper.A(document), and the two nodes form a two-point polyline.
        CoordinateNode3D node13 = new CoordinateNode3D(document);
        node13.X = ponit1S.X / DocumentHelper.A(document);
        node13.Y = ponit1S.Y / DocumentHelper.A(document);
        node13.Z = ponit1S.Z / DocumentHelper.A(document);
        node13.Regenerate(false);

        CoordinateNode3D node14 = new CoordinateNode3D(document);
        node14.X = ponit2S.X / DocumentHelper.A(document);
        node14.Y = ponit2S.Y / DocumentHelper.A(document);
        node14.Z = ponit2S.Z / DocumentHelper.A(document);
        node14.Regenerate(false);

        path1 = new PolylineSplinePath3D(document);

        (path1 as PolylineSplinePath3D).Points.Add(node13.Geometry.Point);
        (path1 as PolylineSplinePath3D).Points.Add(node14.Geometry.Point);

        path1.Regenerate(false);
      }

      return path1;
    }

    /// <summary>
    /// Построение траектории по всей длине исходной траектории.
    /// </summary>
    /// <param name="path">Исходная траектория.</param>
    /// <param name="stepMarker">Смещение сегментов.</param>
    /// <param name="document">Документ.</param>
    /// <param name="addHiddenSegment">Режим выравнивания сегментов.</param>
    /// <returns>Построенная траектория.</returns>
    public static Path3D BuildFullLengthPath(Path3D path, double stepMarker, Document document, int addHiddenSegment)
    {
      // Only two offset entries are supplied, so segments 0 and 1 read stepMarker directly and
      // later segments keep that last value. The addOffsets are the zero list that BuildFilletPath
      // creates.
      List<double> steps = new List<double>() { stepMarker, stepMarker };

      Direction endInter = new Direction(0, 1, 0);
      int s = 0;
      int e = 0;
      if (path.Geometry != null && path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Edges != null)
      {
        // The range runs from 0 to the last edge index. For a one-edge path both bounds are 0 and,
        // with isWholeRange false, only that edge is used; without usable geometry,
        // BuildFilletPath returns null.
        e = path.Geometry.Contour[0].Edges.Length - 1;
      }

      // With no fragments, BuildFilletPath takes the path's own first and last vertices, and
      // adjustmentPointProp is never read. Both adjustment flags are true, so SegmentLine builds
      // the first corner from the first segment's A() and the last from its a(), each moved by the
      // offsets.
      return BuildFilletPath(null, null, path, steps, s, e, false, false, endInter, 0, 0, document, true, true, addHiddenSegment, DefaultPageName, 0);
    }
  }
}
