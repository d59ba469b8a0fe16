/*
 * Turns contour trees and their dimension annotations into lists of ProfileSpec cut entries, and
 * turns those entries into fixed-width text lines. Contour items are gathered recursively and
 * split by how many C() elements each has: items with two or more become outlines, items with
 * exactly one become punches. BuildOutlineDimensions and BuildCircleDimensions build entries from
 * arcs and circles and the annotations that match them by centre or diameter within
 * RouteTolerance. Free-form contours take a different path. BuildSegments breaks them into lines
 * and arcs of at most π, BuildContour bridges gaps with connector lines, and BuildLinearDimensions
 * emits one entry per joint, with a signed offset for arcs. The three dimension builders pass
 * their non-empty results through OffsetEntries, which closes the path and shifts positions
 * relative to an origin.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using App.Model.Processing;
using App.Placement;
using Geometry;
using C;
using b;
using c;
using Localization2;
using CircleArcGeometry = TFlex.Model.Model2D.CircleArcGeometry;
using CircleGeometry = TFlex.Model.Model2D.CircleGeometry;
using Outline = TFlex.Model.Model2D.Outline;
using ProjectionOutline = TFlex.Model.Model3D.ProjectionOutline;

namespace Fragments {

    public partial class ProjectionBuilder : IXmlWriter
    {
        /// <summary>
        /// Заполняет список внешних контуров и пробивок
        /// </summary>
        private static void SplitByChildCount(List<ContourItem> items, List<ContourItem> outlines, List<ContourItem> punches)
        {
            foreach (ContourItem item in items)
            {
                // Null items, and items whose C() is null or empty, are dropped from both lists.
                // Both lists are appended to and never cleared, so anything the caller already put
                // in them stays.
                if (item != null && item.C() != null && item.C().Count() != 0)
                {
                    // An item with exactly one C() element goes to punches, and an item with two
                    // or more goes to outlines. For example, counts of 1, 3 and 1 give two punches
                    // and one outline.
                    if (item.C().Count() == 1)
                        punches.Add(item);
                    else
                        outlines.Add(item);
                }
            }
        }

        /// <summary>
        /// Рекурсивно собирает все контуры в список
        /// </summary>
        private IList<ContourItem> CollectRootNodes(Contour contour)
        {
            // The B() elements themselves are not added, only their descendants via
            // CollectDescendants. A null contour, or one with no B() elements, gives an empty list
            // rather than null.
            List<ContourItem> list = new List<ContourItem>();

            if (contour != null && contour.B() != null && contour.B().Count() > 0)
            {
                for (int i = 0; i < contour.B().Count(); i++)
                    list.AddRange(this.CollectDescendants(contour.B().ElementAt(i)));
            }

            return list;
        }

        /// <summary>
        /// Never includes the item passed in. All direct D() children are added first, then each
        /// child's subtree in order. For example, a node with children A and B, where A has child
        /// A1, yields A, B, A1.
        /// </summary>
        private IList<ContourItem> CollectDescendants(ContourItem item)
        {
            List<ContourItem> list = new List<ContourItem>();
            // A null item, or a null or empty D(), ends the recursion and gives an empty list, so
            // leaves add nothing.
            if (((item != null) && (item.D() != null)) && (item.D().Count() > 0))
            {
                list.AddRange(item.D().ToList<ContourItem>());
                for (int i = 0; i < item.D().Count(); i++)
                    list.AddRange(this.CollectDescendants(item.D().ElementAt(i)));
            }
            return list;
        }

        /// <summary>
        /// Генерирует GRB-данные для резки одного ряда контура
        /// </summary>
        private IList<ProfileSpec> BuildOutlineDimensions(ContourItem item, DimensionContext context, BrPair bounds, List<OutlinePair> primaryPairs, List<OutlinePair> secondaryPairs)
        {
            List<ProfileSpec> list = new List<ProfileSpec>();
            // Only the first C() element is read. The item must have at least one, because
            // ElementAt(0) throws on an empty sequence.
            ProfileSegment segment = item.C().ElementAt(0).GetSegment();
            ArcSegment arcSegment = segment as ArcSegment;
            // When the first segment is not an ArcSegment, or its GetArc() is not an Arc, no
            // entries are built and an empty list is returned.
            if (arcSegment != null)
            {
                Arc arc = arcSegment.GetArc() as Arc;
                if (arc != null)
                {
                    ProfileSpec spec = new ProfileSpec();
                    // ownDimensions is the annotation tied to this arc's own outline. sameCenter
                    // collects other annotations whose centre lies on this arc's centre.
                    // otherCenter collects SectionProperties built from primary annotations
                    // centred elsewhere.
                    IShapeDimensions ownDimensions = null;
                    List<IShapeDimensions> sameCenter = new List<IShapeDimensions>();
                    List<IShapeDimensions> otherCenter = new List<IShapeDimensions>();
                    if (primaryPairs != null && primaryPairs.Count > 0)
                    {
                        // The own annotation is searched only when the segment's Source is an
                        // Outline. The first primary pair whose outline AreOutlinesEqual accepts
                        // wins, and the search stops there.
                        if (segment.Source != null)
                        {
                            Outline outlineValue = segment.Source as Outline;
                            if (outlineValue != null)
                            {
                                foreach (OutlinePair pair in primaryPairs)
                                {
                                    if (this.AreOutlinesEqual(pair.SecondPart(), outlineValue))
                                    {
                                        ownDimensions = pair.FirstPart();
                                        break;
                                    }
                                }
                            }
                        }

                        foreach (OutlinePair pair in primaryPairs)
                        {
                            // An annotation whose centre matches this arc within RouteTolerance.AngleTolerance is
                            // treated as sharing the centre. Its own outline is excluded by
                            // reference comparison.
                            if (pair.SecondPart() != segment.Source && System.Math.Abs(pair.FirstPart().FourthMeasure() - arc.Center.X) < RouteTolerance.AngleTolerance &&
                                System.Math.Abs(pair.FirstPart().FifthMeasure() - arc.Center.Y) < RouteTolerance.AngleTolerance)
                            {
                                sameCenter.Add(pair.FirstPart());
                            }
                            else if (pair.SecondPart() != segment.Source)
                            {
                                // A primary annotation that is off-centre and not on this arc's
                                // own outline becomes a SectionProperties. Its FourthMeasure goes
                                // to Depth, its FifthMeasure to Radius, and the arc diameter to
                                // Offset. It is used later only through ThirteenthMeasure, for a
                                // disabled entry.
                                SectionProperties properties = new SectionProperties();
                                properties.Depth(pair.FirstPart().FourthMeasure());
                                properties.Radius(pair.FirstPart().FifthMeasure());
                                properties.Offset(arc.Radius * 2.0);
                                otherCenter.Add(properties);
                            }
                        }
                    }
                    // Secondary pairs are used only for concentric matches. Their off-centre
                    // annotations are ignored, and the own annotation is never searched among
                    // them.
                    if (secondaryPairs != null && secondaryPairs.Count > 0)
                    {
                        foreach (OutlinePair pair in secondaryPairs)
                        {
                            if (pair.SecondPart() != segment.Source && System.Math.Abs(pair.FirstPart().FourthMeasure() - arc.Center.X) < RouteTolerance.AngleTolerance &&
                                System.Math.Abs(pair.FirstPart().FifthMeasure() - arc.Center.Y) < RouteTolerance.AngleTolerance)
                            {
                                sameCenter.Add(pair.FirstPart());
                            }
                        }
                    }
                    // flag becomes true when any concentric annotation carries radius text
                    // starting with 'M' or 'm'. In that case the base spec is still added at the
                    // end, but disabled.
                    bool flag = false;
                    // The base spec sits at the arc centre with Length equal to the diameter and
                    // shape Line. For example, a radius of 5 gives Length 10.
                    spec.Position = new Point2D(arc.Center.X, arc.Center.Y);
                    spec.HasContour = true;
                    spec.ContourData = new ClampParameters();
                    spec.ContourData.Length = arc.Radius * 2.0;
                    spec.ContourData.ProfileShape = EntityKind.Line;
                    if (ownDimensions != null)
                    {
                        string text = ownDimensions.FirstText();
                        // When the own annotation's text contains the marker, the number after the
                        // marker becomes Width. A value above RouteTolerance.Tolerance switches
                        // the shape to Arc, while 0 from a failed parse leaves it as Line.
                        if (!string.IsNullOrEmpty(text) && text.Contains(ResourceStrings.aGU()))
                        {
                            double value = this.ParseDimensionValue(text);
                            if (value > RouteTolerance.Tolerance)
                            {
                                spec.ContourData.Width = value;
                                spec.ContourData.ProfileShape = EntityKind.Arc;
                            }
                            // Radius text runs ApplyTextValue, which sets MaterialKind to Forward
                            // and, for a positive number after the leading letter, replaces the
                            // Length set from the diameter.
                            if (this.IsRadiusText(text))
                                this.ApplyTextValue(spec, text);
                        }
                        // An extra entry is produced only when the annotated diameter and the arc
                        // diameter differ by more than RouteTolerance.AngleTolerance. SeventhMeasure takes
                        // priority over TenthMeasure.
                        if (System.Math.Abs(arc.Radius * 2.0 - ownDimensions.ThirteenthMeasure()) > RouteTolerance.AngleTolerance)
                        {
                            // In this branch the base spec becomes an Arc whose Width is
                            // EighthMeasure. The clone inherits that Width and has its shape reset
                            // to Line and its Length set to ThirteenthMeasure. Only a successful
                            // parse of the text replaces the inherited Width.
                            if (ownDimensions.SeventhMeasure() > 0.0)
                            {
                                spec.ContourData.ProfileShape = EntityKind.Arc;
                                spec.ContourData.Width = ownDimensions.EighthMeasure();
                                ProfileSpec copy = spec.Clone();
                                copy.ContourData.ProfileShape = EntityKind.Line;
                                copy.ContourData.Length = ownDimensions.ThirteenthMeasure();
                                // The same text is parsed again for the clone, so when it holds a
                                // valid number after the marker, the clone ends up with the same
                                // Width and Arc shape as the base spec had from the first parse.
                                double copyValue = this.ParseDimensionValue(text);
                                if (copyValue > RouteTolerance.Tolerance)
                                {
                                    copy.ContourData.Width = copyValue;
                                    copy.ContourData.ProfileShape = EntityKind.Arc;
                                }
                                if (this.IsRadiusText(text))
                                    this.ApplyTextValue(copy, text);
                                list.Add(copy);
                            }
                            else if (ownDimensions.TenthMeasure() > 0.0)
                            {
                                // The base spec becomes a Circle with Height set to NinthMeasure
                                // and Width set to the tangent length. For example, NinthMeasure
                                // 90, TenthMeasure 20 and ThirteenthMeasure 10 give (20 − 10) ·
                                // 0.5 / tan 45° = 5.
                                spec.ContourData.ProfileShape = EntityKind.Circle;
                                spec.ContourData.Height = ownDimensions.NinthMeasure();
                                spec.ContourData.Width = this.ComputeTangentLength(ownDimensions.NinthMeasure(), ownDimensions.TenthMeasure(), ownDimensions.ThirteenthMeasure());
                                // As in the SeventhMeasure branch, the clone starts from the
                                // Circle values just set and is turned into a Line of the
                                // annotated diameter, unless its own text parse makes it an Arc.
                                ProfileSpec copy = spec.Clone();
                                copy.ContourData.ProfileShape = EntityKind.Line;
                                copy.ContourData.Length = ownDimensions.ThirteenthMeasure();
                                double copyValue = this.ParseDimensionValue(text);
                                if (copyValue > RouteTolerance.Tolerance)
                                {
                                    copy.ContourData.Width = copyValue;
                                    copy.ContourData.ProfileShape = EntityKind.Arc;
                                }
                                if (this.IsRadiusText(text))
                                    this.ApplyTextValue(copy, text);
                                list.Add(copy);
                            }
                        }
                    }
                    // Each concentric annotation adds one enabled clone of the base spec with its
                    // own ThirteenthMeasure as Length. Unlike the own-annotation path, there is no
                    // marker check first, so text without the marker is parsed whole.
                    if (sameCenter != null && sameCenter.Count > 0)
                    {
                        foreach (IShapeDimensions dimensions in sameCenter)
                        {
                            // Clones are taken after the own-annotation branch has finished, so
                            // they inherit any shape, Width or Height it set before their own
                            // fields are overwritten.
                            ProfileSpec copy = spec.Clone();
                            copy.ContourData.ProfileShape = EntityKind.Line;
                            copy.ContourData.Length = dimensions.ThirteenthMeasure();
                            double copyValue = this.ParseDimensionValue(dimensions.FirstText());
                            if (copyValue > RouteTolerance.Tolerance)
                            {
                                copy.ContourData.Width = copyValue;
                                copy.ContourData.ProfileShape = EntityKind.Arc;
                            }
                            if (this.IsRadiusText(dimensions.FirstText()))
                            {
                                this.ApplyTextValue(copy, dimensions.FirstText());
                                flag = true;
                            }
                            list.Add(copy);
                        }
                    }
                    // Off-centre annotations add clones that are disabled. They keep the base
                    // position and carry only the annotated length.
                    if (otherCenter != null && otherCenter.Count > 0)
                    {
                        foreach (IShapeDimensions dimensions in otherCenter)
                        {
                            ProfileSpec copy = spec.Clone();
                            copy.ContourData.ProfileShape = EntityKind.Line;
                            copy.ContourData.Length = dimensions.ThirteenthMeasure();
                            copy.ContourData.IsEnabled = false;
                            list.Add(copy);
                        }
                    }
                    // The base spec is always the last entry. It is disabled when a concentric
                    // annotation supplied radius text, and enabled otherwise.
                    if (!flag)
                    {
                        list.Add(spec);
                    }
                    else
                    {
                        spec.ContourData.IsEnabled = false;
                        list.Add(spec);
                    }
                }
            }
            // Every entry here shares the arc centre as its Position, so OffsetEntries appends no
            // closing entry. Without bounds the origin is that centre, so with a centre of (30,
            // 40) every entry moves to (0, 0).
            if (list != null && list.Count > 0)
            {
                Point2D origin = list.First<ProfileSpec>().Position;
                if (bounds != null)
                    origin = bounds.FirstBr();
                list = this.OffsetEntries(list, origin).ToList();
            }

            return list;
        }

        /// <summary>
        /// Генерирует GRB-данные для резки одного ряда пробивки
        /// </summary>
        private IList<ProfileSpec> BuildCircleDimensions(DimensionContext context, BrPair bounds, List<OutlinePair> pairs)
        {
            // Each pair yields at most one spec. The annotation and the outline must both be
            // non-null, and the outline must be a ProjectionOutline whose geometry is a circle or
            // a circular arc.
            List<ProfileSpec> list = new List<ProfileSpec>();
            if (pairs != null && pairs.Count > 0)
            {
                foreach (OutlinePair pair in pairs)
                {
                    IShapeDimensions dimensions = pair.FirstPart();
                    Outline outlineValue = pair.SecondPart();
                    if (dimensions != null && outlineValue != null)
                    {
                        ProjectionOutline projectionOutlineValue = outlineValue as ProjectionOutline;
                        if (projectionOutlineValue != null)
                        {
                            // -1 marks the case where the geometry is neither a circle nor a
                            // circular arc. Because of the positive-radius test below, such pairs
                            // add nothing.
                            double num = -1.0;
                            CircleGeometry geometry = ((Outline)projectionOutlineValue).Geometry as CircleGeometry;
                            if (geometry != null)
                            {
                                num = geometry.Radius;
                            }
                            else
                            {
                                CircleArcGeometry circleArcGeometry = ((Outline)projectionOutlineValue).Geometry as CircleArcGeometry;
                                if (circleArcGeometry != null)
                                    num = circleArcGeometry.Radius;
                            }
                            if (num > 0.0)
                            {
                                ProfileSpec spec = new ProfileSpec();
                                // The position comes from the annotation's FourthMeasure and
                                // FifthMeasure, not from the geometry's centre.
                                spec.Position = new Point2D(pair.FirstPart().FourthMeasure(), pair.FirstPart().FifthMeasure());
                                spec.HasContour = true;
                                spec.ContourData = new ClampParameters();
                                // If neither the diameter nor SeventhMeasure nor TenthMeasure
                                // matches, the spec is still added, enabled but with its shape and
                                // Length left at their defaults.
                                spec.ContourData.IsEnabled = true;
                                // The annotation's size is used only when it matches the actual
                                // circle diameter within RouteTolerance.AngleTolerance. A later matching
                                // SeventhMeasure or TenthMeasure overrides the shape and length
                                // set here.
                                if (System.Math.Abs(dimensions.ThirteenthMeasure() - num * 2.0) < RouteTolerance.AngleTolerance)
                                {
                                    spec.ContourData.Length = pair.FirstPart().ThirteenthMeasure();
                                    spec.ContourData.ProfileShape = EntityKind.Line;
                                    string text = dimensions.FirstText();
                                    // Radius text is applied before the marker parse. A later Arc
                                    // switch changes Width and shape but keeps the Length taken
                                    // from the radius text.
                                    if (this.IsRadiusText(text))
                                        this.ApplyTextValue(spec, text);
                                    if (!string.IsNullOrEmpty(text) && text.Contains(ResourceStrings.aGU()))
                                    {
                                        double value = this.ParseDimensionValue(text);
                                        if (value > RouteTolerance.Tolerance)
                                        {
                                            spec.ContourData.Width = value;
                                            spec.ContourData.ProfileShape = EntityKind.Arc;
                                        }
                                    }
                                }
                                // A SeventhMeasure that equals the geometry diameter within
                                // RouteTolerance.AngleTolerance makes an Arc. Its Width is
                                // EighthMeasure and its Length is SeventhMeasure, replacing
                                // whatever the ThirteenthMeasure match set.
                                if (dimensions.SeventhMeasure() > 0.0 && System.Math.Abs(dimensions.SeventhMeasure() - num * 2.0) < RouteTolerance.AngleTolerance)
                                {
                                    spec.ContourData.ProfileShape = EntityKind.Arc;
                                    spec.ContourData.Width = dimensions.EighthMeasure();
                                    spec.ContourData.Length = dimensions.SeventhMeasure();
                                }
                                // This check comes after the SeventhMeasure one, so when both
                                // match, the Circle values win. For example, a radius of 4 with a
                                // TenthMeasure of 8 gives a Circle with Length 8.
                                if (dimensions.TenthMeasure() > 0.0 && System.Math.Abs(dimensions.TenthMeasure() - num * 2.0) < RouteTolerance.AngleTolerance)
                                {
                                    spec.ContourData.ProfileShape = EntityKind.Circle;
                                    spec.ContourData.Height = dimensions.NinthMeasure();
                                    spec.ContourData.Width = this.ComputeTangentLength(dimensions.NinthMeasure(), dimensions.TenthMeasure(), dimensions.ThirteenthMeasure());
                                    spec.ContourData.Length = dimensions.TenthMeasure();
                                }
                                list.Add(spec);
                            }
                        }
                    }
                }
            }
            // Positions here come from separate annotations and can differ. When the first and
            // last differ by more than RouteTolerance.Tolerance, OffsetEntries appends a closing
            // entry at the first position.
            if (list != null && list.Count > 0)
            {
                Point2D origin = list.First<ProfileSpec>().Position;
                if (bounds != null)
                    origin = bounds.FirstBr();
                list = this.OffsetEntries(list, origin).ToList();
            }

            return list;
        }

        /// <summary>
        /// Дополняет данные команды точки резки данными для дуговой резки
        /// </summary>
        private void ApplyTextValue(ProfileSpec spec, string text)
        {
            // MaterialKind is set even when the text does not parse. Length changes only for a
            // positive value, so "M12" sets Length 12, while "M0" or "Mx" leave it as it was.
            spec.ContourData.MaterialKind = EntrySide.Forward;
            double num = this.ParseRadiusValue(text);
            if (num <= 0.0)
                return;
            spec.ContourData.Length = num;
        }

        /// <summary>
        /// Parses the text after the first occurrence of the marker. If the marker is absent,
        /// IndexOf gives -1 and the whole string is parsed. The loop repeats the replacement until
        /// no marker substring remains. A failed parse returns 0, which the callers' RouteTolerance.Tolerance
        /// check filters out.
        /// </summary>
        private double ParseDimensionValue(string text)
        {
            string s = text;
            double result = 0.0;
            int num = s.IndexOf(ResourceStrings.aGU());
            string s2 = s.Substring(num + 1, s.Length - num - 1);
            for (; s2.Contains(ResourceStrings.adm()); s2 = s2.Replace(ResourceStrings.adm(), ResourceStrings.yK()))
            {
            }
            // With NumberStyles.Any and the invariant culture, '.' is the decimal point, and
            // surrounding spaces, a sign and an exponent are accepted. The result of TryParse is
            // ignored, because a failure leaves result at 0.
            double.TryParse(s2, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
            return result;
        }

        /// <summary>
        /// True only for non-empty text whose first character is 'M' or 'm'. Null and empty strings
        /// give false.
        /// </summary>
        private bool IsRadiusText(string text)
        {
            return text != null && !string.IsNullOrEmpty(text) &&
                   (text.First<char>() == 'M' || text.First<char>() == 'm');
        }

        private double ParseRadiusValue(string text)
        {
            // The leading letter is dropped, the rest is normalised with the same replacement loop
            // as ParseDimensionValue, and then it is parsed. For example, "m7.5" gives 7.5.
            if (text != null && !string.IsNullOrEmpty(text) && (text.First<char>() == 'M' || text.First<char>() == 'm'))
            {
                string s = text.Substring(1);
                double result = -1.0;
                for (; s.Contains(ResourceStrings.adm()); s = s.Replace(ResourceStrings.adm(), ResourceStrings.yK()))
                {
                }
                if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                    return result;
            }
            // -1 is returned both for text without a leading 'M' or 'm' and for a failed parse.
            // ApplyTextValue treats it as "leave Length alone".
            return -1.0;
        }

        private double ComputeTangentLength(double angle, double outer, double inner)
        {
            // The angle is in degrees. Half the difference of the two sizes is divided by tan of
            // half the angle. An angle of 0 makes the divisor zero and the double result infinite,
            // or NaN when outer equals inner.
            return (outer - inner) * 0.5 / System.Math.Tan(App.Config.AngleMath.ToRadians(angle) * 0.5);
        }

        private BrPair ComputeBounds(List<Point2D> minPoints, List<Point2D> maxPoints)
        {
            // Either list being null or empty gives null. Callers then fall back to the first
            // entry's position as the origin.
            if (minPoints == null || minPoints.Count == 0 || maxPoints == null || maxPoints.Count == 0)
                return null;
            // Both corners are moved inward by num / 2 = 0.25 on each axis. For example, a minimum
            // of (0, 2) becomes (0.25, 2.25), and a maximum of (10, 8) becomes (9.75, 7.75).
            double num = 0.5;
            Point2D br1 = minPoints.First<Point2D>();
            Point2D br2 = maxPoints.First<Point2D>();
            // X and Y are reduced separately, so the minimum corner can combine coordinates from
            // different points. For example, (1, 2) and (0, 5) give (0, 2).
            for (int index = 1; index < minPoints.Count; ++index)
            {
                if (br1.X > minPoints[index].X)
                    br1 = new Point2D(minPoints[index].X, br1.Y);
                if (br1.Y > minPoints[index].Y)
                    br1 = new Point2D(br1.X, minPoints[index].Y);
            }
            for (int index = 1; index < maxPoints.Count; ++index)
            {
                if (br2.X < maxPoints[index].X)
                    br2 = new Point2D(maxPoints[index].X, br2.Y);
                if (br2.Y < maxPoints[index].Y)
                    br2 = new Point2D(br2.X, maxPoints[index].Y);
            }
            return new BrPair(new Point2D(br1.X + num / 2.0, br1.Y + num / 2.0), new Point2D(br2.X - num / 2.0, br2.Y - num / 2.0));
        }

        /// <summary>
        /// Разбивает контур резки на отрезки и дуги не больше полуокружности
        /// </summary>
        private IList<ProfileSegment> BuildSegments(ProfileItemList items, DimensionContext context, BrPair bounds, string category = "u", bool closed = true)
        {
            List<ProfileSegment> list = new List<ProfileSegment>();
            if (items != null && items.Count() > 0)
            {
                for (int i = 0; i < items.Count(); i++)
                {
                    // Null segments are skipped. Line segments pass through unchanged.
                    ProfileSegment segment = items.ElementAt(i).GetSegment();
                    if (segment != null)
                    {
                        if (segment as LineSegment != null)
                        {
                            list.Add(segment);
                            continue;
                        }

                        if (segment as ArcSegment != null)
                        {
                            // The first item uses the last item as its neighbour, which treats the
                            // contour as closed. The neighbour decides whether the pieces of a
                            // split arc are listed in reverse.
                            ProfileSegment previous =
                                i > 0 ? items.ElementAt(i - 1).GetSegment() : items.Last().GetSegment();
                            list.AddRange(this.SplitArcSegment(segment as ArcSegment, previous));
                            continue;
                        }

                        // Any segment that is neither a line nor an arc is replaced by a straight
                        // line between its start and end points.
                        list.Add(new LineSegment(segment.GetStart(), segment.GetEnd()));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Строит данные команд для контура резки
        /// </summary>
        private IList<ProfileSpec> BuildSegmentDimensions(IList<ProfileSegment> segments, DimensionContext context, BrPair bounds, string category = "u", bool closed = true)
        {
            // A null input gives null, not an empty list.
            if (segments == null)
                return null;
            List<ProfileSpec> list = new List<ProfileSpec>();
            // With two or more segments, BuildContour inserts connector lines into the caller's
            // list itself, so the caller's list grows before BuildLinearDimensions reads it.
            if (segments.Count() > 1)
            {
                this.BuildContour(segments);
                list.AddRange(this.BuildLinearDimensions(segments));
            }
            else
            {
                // A single segment goes to BuildEntriesForSegment, which yields entries only for
                // arcs. An empty segment list makes ElementAt(0) throw.
                list.AddRange(this.BuildEntriesForSegment(segments.ElementAt<ProfileSegment>(0)));
            }
            if (list != null && list.Count > 0)
            {
                Point2D origin = list.First<ProfileSpec>().Position;
                if (bounds != null)
                    origin = bounds.FirstBr();
                list = this.OffsetEntries(list, origin).ToList();
            }
            return list;
        }

        /// <summary>
        /// Дополняет внутренний контур, удобный для построения в T-FLex CAD до полноценной последовательности резки
        /// </summary>
        private void BuildContour(IList<ProfileSegment> segments)
        {
            if (segments == null || segments.Count < 2)
            {
                return;
            }
            // Each adjacent pair whose endpoints do not touch gets a connector line inserted
            // between them. The neighbours next and beforePrevious are read before the insertion.
            for (int i = 1; i < segments.Count; i++)
            {
                ProfileSegment previous = segments[i - 1];
                ProfileSegment current = segments[i];
                ProfileSegment next = null;
                if (i < segments.Count - 1)
                {
                    next = segments[i + 1];
                }
                ProfileSegment beforePrevious = null;
                if (i > 1)
                {
                    beforePrevious = segments[i - 2];
                }
                if (!this.AreSegmentsSeparated(previous, current))
                {
                    ProfileSegment item = this.CreateConnectorSegment(previous, current, next, beforePrevious);
                    if (item != null)
                    {
                        segments.Insert(i, item);
                        // After an insertion, the connector sits at i and current at i + 1. This
                        // extra step plus the loop's own step make the next comparison current
                        // against the segment after it, so the new connector is never compared
                        // again.
                        i++;
                    }
                }
            }
            if (segments.Count <= 1)
            {
                return;
            }
            // The wrap-around gap from the last segment back to the first is closed by appending a
            // connector. second and beforeLast are supplied only when there are more than two
            // segments.
            ProfileSegment last = segments.Last<ProfileSegment>();
            ProfileSegment first = segments.First<ProfileSegment>();
            ProfileSegment second = null;
            ProfileSegment beforeLast = null;
            if (segments.Count > 2)
            {
                second = segments[1];
                beforeLast = segments[segments.Count<ProfileSegment>() - 2];
            }
            if (this.AreSegmentsSeparated(last, first))
            {
                return;
            }
            ProfileSegment item2 = this.CreateConnectorSegment(last, first, second, beforeLast);
            if (item2 == null)
            {
                return;
            }
            segments.Add(item2);
        }

        private ProfileSegment CreateConnectorSegment(ProfileSegment previous, ProfileSegment current, ProfileSegment next, ProfileSegment beforePrevious)
        {
            // The method picks which end of previous and which end of current to join. A neighbour
            // that touches a segment marks the end that must stay shared with it. When a point
            // cannot be chosen, null is returned and no connector is inserted.
            ProfileSegment value = null;
            Point2D? currentPoint = null;
            Point2D? previousPoint = null;
            // With both neighbours present, the end of current not shared with next and the end of
            // previous not shared with beforePrevious are joined. Ends are chosen only where the
            // neighbour really touches.
            if (beforePrevious != null && next != null)
            {
                if (this.AreSegmentsSeparated(current, next))
                {
                    Point2D? corner = this.GetSharedCorner(current, next);
                    currentPoint = current.GetStart();
                    if (currentPoint.Value.DistanceTo(corner.Value) < RouteTolerance.Tolerance)
                    {
                        currentPoint = current.GetEnd();
                    }
                }
                if (this.AreSegmentsSeparated(beforePrevious, previous))
                {
                    Point2D? corner = this.GetSharedCorner(beforePrevious, previous);
                    previousPoint = previous.GetEnd();
                    if (previousPoint.Value.DistanceTo(corner.Value) < RouteTolerance.Tolerance)
                    {
                        previousPoint = previous.GetStart();
                    }
                }
            }
            else if (beforePrevious != null && next == null)
            {
                if (this.AreSegmentsSeparated(beforePrevious, previous))
                {
                    Point2D? corner = this.GetSharedCorner(beforePrevious, previous);
                    previousPoint = previous.GetEnd();
                    if (previousPoint.Value.DistanceTo(corner.Value) < RouteTolerance.Tolerance)
                    {
                        previousPoint = previous.GetStart();
                    }
                }
                currentPoint = current.GetStart();
                Point2D currentEnd = current.GetEnd();
                // Without a following neighbour, the end of current nearer to the chosen end of
                // previous is taken.
                if (previousPoint.Value.DistanceTo(currentEnd) < previousPoint.Value.DistanceTo(currentPoint.Value))
                {
                    currentPoint = current.GetEnd();
                }
            }
            else if (beforePrevious == null && next != null)
            {
                if (this.AreSegmentsSeparated(current, next))
                {
                    Point2D? corner = this.GetSharedCorner(current, next);
                    currentPoint = current.GetStart();
                    if (currentPoint.Value.DistanceTo(corner.Value) < RouteTolerance.Tolerance)
                    {
                        currentPoint = current.GetEnd();
                    }
                }
                Point2D previousStart = previous.GetStart();
                previousPoint = previous.GetEnd();
                // Without a preceding neighbour, the end of previous nearer to the chosen end of
                // current is taken.
                if (currentPoint.Value.DistanceTo(previousStart) < currentPoint.Value.DistanceTo(previousPoint.Value))
                {
                    previousPoint = previous.GetStart();
                }
            }
            else
            {
                // With no neighbours, the end of current nearest to either end of previous is
                // picked, and then previous's nearer end. For example, previous (0,0)–(10,0) and
                // current (12,1)–(20,1) give a connector from (10,0) to (12,1).
                currentPoint = current.GetStart();
                Point2D currentEnd = current.GetEnd();
                Point2D previousStart = previous.GetStart();
                previousPoint = previous.GetEnd();
                if (System.Math.Min(currentPoint.Value.DistanceTo(previousStart), currentPoint.Value.DistanceTo(previousPoint.Value)) > System.Math.Min(currentEnd.DistanceTo(previousStart), currentEnd.DistanceTo(previousPoint.Value)))
                {
                    currentPoint = current.GetEnd();
                }
                if (currentPoint.Value.DistanceTo(previousPoint.Value) > currentPoint.Value.DistanceTo(previousStart))
                {
                    previousPoint = previous.GetStart();
                }
            }
            // Both points must be set. Otherwise the null result tells BuildContour to insert
            // nothing.
            if (previousPoint != null && currentPoint != null)
                value = new LineSegment(previousPoint.Value, currentPoint.Value);
            return value;
        }

        private Point2D? GetSharedCorner(ProfileSegment first, ProfileSegment second)
        {
            // The result is the endpoint of first that touches second, with the start checked
            // first. When the start touches nothing, first's end is returned without being tested.
            if (first == null || second == null)
                return null;
            Point2D point1_1 = first.GetStart();
            Point2D point2_1 = first.GetEnd();
            Point2D point1_2 = second.GetStart();
            Point2D point2_2 = second.GetEnd();
            double num1 = point1_1.DistanceTo(point1_2);
            double num2 = point1_1.DistanceTo(point2_2);
            if (num1 <= RouteTolerance.Tolerance || num2 <= RouteTolerance.Tolerance)
                return point1_1;
            return point2_1;
        }

        /// <summary>
        /// Returns true when any endpoint of one segment lies within RouteTolerance.Tolerance of any endpoint
        /// of the other, and also when either segment is null. It returns false only when all four
        /// endpoint distances exceed the tolerance.
        /// </summary>
        private bool AreSegmentsSeparated(ProfileSegment first, ProfileSegment second)
        {
            if (first == null || second == null)
                return true;
            bool flag = true;
            Point2D point1_1 = first.GetStart();
            Point2D point2_1 = first.GetEnd();
            Point2D point1_2 = second.GetStart();
            Point2D point2_2 = second.GetEnd();
            // For example, (0,0)–(1,0) and (1,0)–(2,0) give num3 = 0, so the result is true.
            double num1 = point1_1.DistanceTo(point1_2);
            double num2 = point1_1.DistanceTo(point2_2);
            double num3 = point2_1.DistanceTo(point1_2);
            double num4 = point2_1.DistanceTo(point2_2);
            if (num1 > RouteTolerance.Tolerance && num2 > RouteTolerance.Tolerance && (num3 > RouteTolerance.Tolerance && num4 > RouteTolerance.Tolerance))
            {
                flag = false;
            }
            return flag;
        }

        private IList<ProfileSpec> BuildLinearDimensions(IList<ProfileSegment> segments)
        {
            List<ProfileSpec> list = new List<ProfileSpec>();
            // The first call looks ahead to segment 1, so the first entry is placed at the end of
            // segment 0 away from its successor. Later calls look back at j − 1. At least two
            // segments are required, because ElementAt(1) is read.
            list.AddRange(this.BuildCornerEntries(null, segments.ElementAt(0), segments.ElementAt(1), ResourceStrings.aHV()));
            for (int j = 1; j < segments.Count<ProfileSegment>(); j++)
            {
                // Each later segment adds one entry, at its end shared with the previous segment,
                // provided the two touch. Segments that touch neither neighbour add no entry.
                list.AddRange(this.BuildCornerEntries(segments.ElementAt(j - 1), segments.ElementAt(j), null, ResourceStrings.aHV()));
            }
            return list;
        }

        /// <summary>
        /// Создает строку команды GRB
        /// </summary>
        private string FormatEntries(List<ProfileSpec> entries, DimensionContext context, string suffix = "", string header = "AK")
        {
            // The text always starts from the cached string. When entries is null or empty, only
            // that string is returned, without a header.
            string text = ResourceStrings.CachedText004();
            if (entries != null && entries.Count > 0)
            {
                // The kind name is resolved once from context and repeated on every line.
                string text2 = NameBuilder.ResolveKindName(context, false);
                if (!string.IsNullOrEmpty(header))
                    text += header + this.LineEnd;
                if (entries.Count > 0)
                {
                    foreach (ProfileSpec value in entries)
                    {
                        // Only entries with HasContour false are written. Specs from the outline
                        // and circle builders set it to true and are skipped here.
                        if (!value.HasContour)
                        {
                            // After Category and after Tag the usual separator is written. When
                            // that field is non-empty, ResourceStrings.CachedText004() is written
                            // in its place instead.
                            var text3 = this.ValueSeparator;
                            var text4 = this.ValueSeparator;
                            if (!string.IsNullOrEmpty(value.Category))
                                text3 = ResourceStrings.CachedText004();
                            if (!string.IsNullOrEmpty(value.Tag))
                                text4 = ResourceStrings.CachedText004();
                            // Columns are X, Y and Offset. X and Y are padded to CoordinateWidth +
                            // DecimalPlaces + 1, so a width of 8 with 3 decimals gives 12
                            // characters, and Offset uses AngleWidth in the same way.
                            text = text
                                   + this.LinePrefix + text2 + suffix + this.ValueSeparator +
                                   this.FormatNumber(value.Position.X, this.CoordinateWidth + this.DecimalPlaces + 1, this.DecimalPlaces) +
                                   value.Category + text3 +
                                   this.FormatNumber(value.Position.Y, this.CoordinateWidth + this.DecimalPlaces + 1, this.DecimalPlaces) +
                                   value.Tag + text4 +
                                   this.FormatNumber(value.Offset, this.AngleWidth + this.DecimalPlaces + 1, this.DecimalPlaces) + this.LineEnd;
                        }
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Заполняет строку пробелами до нужной длины
        /// </summary>
        private string FormatNumber(double value, int width, int decimals)
        {
            // The format pattern comes from a resource with the decimal count inserted. PadLeft
            // right-aligns the text and never truncates longer values.
            string format = string.Format(ResourceStrings.LookupString4253(), decimals);
            return value.ToString(format, CultureInfo.InvariantCulture).PadLeft(width);
        }

        /// <summary>
        /// When the first and last positions differ, a copy of the first position is appended to
        /// close the path. Positions are shifted by the origin only when the origin is off (0, 0).
        /// Entries are changed in place, so the caller's objects see the shift.
        /// </summary>
        private IList<ProfileSpec> OffsetEntries(IList<ProfileSpec> entries, Point2D origin)
        {
            if (entries == null || entries.Count == 0)
                return entries;
            // The returned list is new, but the ProfileSpec objects in it are the caller's.
            List<ProfileSpec> list = entries.ToList<ProfileSpec>();
            if (entries.Count > 1)
            {
                Point2D br1 = list.First<ProfileSpec>().Position;
                Point2D br2 = list.Last<ProfileSpec>().Position;
                // For example, a first entry at (0,0) and a last at (5,0) lead to a new entry at
                // (0,0) being appended. It gets only a Position and is shifted together with the
                // rest.
                if (br1.DistanceTo(br2) > RouteTolerance.Tolerance)
                    list.Add(new ProfileSpec()
                    {
                        Position = new Point2D(br1)
                    });
            }
            // For example, an origin of (2,3) moves (5,4) to (3,1). An origin of exactly (0,0)
            // skips the loop.
            if (origin.DistanceTo(new Point2D(0.0, 0.0)) > 0.0)
            {
                for (int index = 0; index < list.Count; ++index)
                    list[index].Position = new Point2D(list[index].Position.X - origin.X, list[index].Position.Y - origin.Y);
            }
            return list;
        }

        private IList<ProfileSpec> BuildContour(IList<ProfileSpec> entries)
        {
            // Null or single-entry input is returned as the same instance.
            if (entries == null || entries.Count <= 1)
                return entries;
            List<ProfileSpec> list = new List<ProfileSpec>(entries);
            list.Reverse();
            // After reversal, each non-zero Offset moves to the entry now before it and is
            // negated. For example, reversed offsets [0, 5, 0] become [−5, 0, 0]. The shared
            // ProfileSpec objects are changed in place.
            for (int index = 1; index < list.Count; ++index)
            {
                if (System.Math.Abs(list[index].Offset) > 0.0)
                {
                    list[index - 1].Offset = -list[index].Offset;
                    list[index].Offset = 0.0;
                }
            }
            return list;
        }

        /// <summary>
        /// Генерирует GRB-команды для одного объекта резки
        /// </summary>
        private IEnumerable<ProfileSpec> BuildEntriesForSegment(ProfileSegment segment)
        {
            List<ProfileSpec> list = new List<ProfileSpec>();
            if (segment != null)
            {
                // Only arc segments produce entries. A single line gives an empty result.
                ArcSegment arcSegment = segment as ArcSegment;
                if (arcSegment != null)
                {
                    List<ProfileSegment> parts = this.SplitArcSegment(arcSegment, null);
                    // An arc of π or less stays whole; the chord back to its start closes it.
                    if (parts.Count == 1)
                        parts.Add(new LineSegment(arcSegment.GetEnd(), arcSegment.GetStart()));
                    // An arc swept over π is already split into pieces that join end to end, so no
                    // chord is added. A full circle from 0 to 2π gives two half-arcs and two
                    // entries.
                    list.AddRange(this.BuildLinearDimensions(parts));
                }
            }
            return list;
        }

        /// <summary>
        /// Создает команду для точки стыка отрезка с соседним
        /// </summary>
        private List<ProfileSpec> BuildCornerEntries(ProfileSegment previous, ProfileSegment current, ProfileSegment next, string category = "u")
        {
            List<ProfileSpec> list = new List<ProfileSpec>();
            Point2D? br1 = null;
            Point2D? br2 = null;
            Point2D? br3 = null;
            Point2D? br4 = null;
            Point2D? br5 = null;
            Point2D? br6 = null;
            if (previous != null)
            {
                br1 = previous.GetStart();
                br2 = previous.GetEnd();
            }
            if (current != null)
            {
                br3 = current.GetStart();
                br4 = current.GetEnd();
            }
            if (next != null)
            {
                br5 = next.GetStart();
                br6 = next.GetEnd();
            }
            // Nothing is produced without a current segment. When a previous segment is given,
            // next is ignored.
            if (br3 != null && br4 != null)
            {
                if (br1 != null && br2 != null)
                {
                    double num1 = br3.Value.DistanceTo(br1.Value);
                    double num2 = br3.Value.DistanceTo(br2.Value);
                    double num3 = br4.Value.DistanceTo(br1.Value);
                    double num4 = br4.Value.DistanceTo(br2.Value);
                    // With a previous segment, the entry goes at the end of current that touches
                    // previous, with the start preferred. An arc's signed offset is measured
                    // starting from that point.
                    if ((num1 < RouteTolerance.Tolerance || num2 < RouteTolerance.Tolerance))
                    {
                        double num5 = 0.0;
                        ArcSegment arcSegment = current as ArcSegment;
                        if (arcSegment != null)
                        {
                            num5 = this.GetArcSignedLength(arcSegment, br3.Value, br4.Value);
                        }
                        list.Add(new ProfileSpec()
                        {
                            Position = br3.Value,
                            Category = category,
                            Offset = num5
                        });
                    } else if (num3 < RouteTolerance.Tolerance || num4 < RouteTolerance.Tolerance)
                    {
                        double num5 = 0.0;
                        ArcSegment arcSegment = current as ArcSegment;
                        if (arcSegment != null)
                        {
                            num5 = this.GetArcSignedLength(arcSegment, br4.Value, br3.Value);
                        }
                        list.Add(new ProfileSpec()
                        {
                            Position = br4.Value,
                            Category = category,
                            Offset = num5
                        });
                    }
                } else if (br5 != null && br6 != null)
                {
                    double num1 = br3.Value.DistanceTo(br5.Value);
                    double num2 = br3.Value.DistanceTo(br6.Value);
                    double num3 = br4.Value.DistanceTo(br5.Value);
                    double num4 = br4.Value.DistanceTo(br6.Value);
                    // Without a previous segment, the entry goes at the end of current away from
                    // next. If current's end touches next, the entry is at its start, and
                    // otherwise at its end.
                    if ((num3 < RouteTolerance.Tolerance || num4 < RouteTolerance.Tolerance))
                    {
                        double num5 = 0.0;
                        ArcSegment arcSegment = current as ArcSegment;
                        if (arcSegment != null)
                        {
                            num5 = this.GetArcSignedLength(arcSegment, br3.Value, br4.Value);
                        }
                        list.Add(new ProfileSpec()
                        {
                            Position = br3.Value,
                            Category = category,
                            Offset = num5
                        });
                    } else if (num1 < RouteTolerance.Tolerance || num2 < RouteTolerance.Tolerance)
                    {
                        double num5 = 0.0;
                        ArcSegment arcSegment = current as ArcSegment;
                        if (arcSegment != null)
                        {
                            num5 = this.GetArcSignedLength(arcSegment, br4.Value, br3.Value);
                        }
                        list.Add(new ProfileSpec()
                        {
                            Position = br4.Value,
                            Category = category,
                            Offset = num5
                        });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Возвращает точку встречи одного контура с другим
        /// </summary>
        private Point2D GetArcStartPoint(ArcSegment segment, ProfileSegment neighbour)
        {
            // Returns the arc's end when that end touches either end of the neighbour, and its
            // start otherwise. A null neighbour always gives the start.
            Point2D br = segment.GetStart();
            if (neighbour != null && (segment.GetEnd().DistanceTo(neighbour.GetStart()) < RouteTolerance.Tolerance || segment.GetEnd().DistanceTo(neighbour.GetEnd()) < RouteTolerance.Tolerance))
                br = segment.GetEnd();
            return br;
        }

        private List<ProfileSegment> SplitArcSegment(ArcSegment segment, ProfileSegment neighbour)
        {
            if (segment == null)
                return null;
            List<ProfileSegment> list = new List<ProfileSegment>();
            // The sweep is signed, and only magnitudes strictly over π are split. An arc of
            // exactly π is kept whole.
            double num1 = segment.GetDirection().End - segment.GetDirection().Start;
            if (System.Math.Abs(num1) > System.Math.PI)
            {
                Arc buildPrimitive = segment.GetArc() as Arc;
                Point2D insideCurvePoint = this.GetArcStartPoint(segment, neighbour);
                Point2D crossingPoint = buildPrimitive.PointAt(segment.GetDirection().Start);
                bool flag = false;
                if (insideCurvePoint.DistanceTo(crossingPoint) > RouteTolerance.Tolerance)
                    flag = true;
                // Pieces of π follow the sign of the sweep, and the remainder forms the last
                // piece. For example, a sweep from 0 to 7 gives [0, π], [π, 2π] and [2π, 7].
                if (segment.GetDirection().End > segment.GetDirection().Start)
                {
                    double num2 = segment.GetDirection().Start;
                    do
                    {
                        double num3 = num2 + System.Math.PI;
                        ArcSegment part = new ArcSegment(buildPrimitive, new AngleRange(num2, num3));
                        list.Add(part);
                        num2 = num3;
                    } while (num2 < segment.GetDirection().End - System.Math.PI);
                    ArcSegment lastPart = new ArcSegment(buildPrimitive, new AngleRange(num2, segment.GetDirection().End));
                    list.Add(lastPart);
                }
                else
                {
                    double num2 = segment.GetDirection().Start;
                    do
                    {
                        double num3 = num2 - System.Math.PI;
                        ArcSegment part = new ArcSegment(buildPrimitive, new AngleRange(num2, num3));
                        list.Add(part);
                        num2 = num3;
                    } while (num2 > segment.GetDirection().End + System.Math.PI);
                    ArcSegment lastPart = new ArcSegment(buildPrimitive, new AngleRange(num2, segment.GetDirection().End));
                    list.Add(lastPart);
                }
                // When the point found by GetArcStartPoint is not the point at the starting angle,
                // the pieces are listed last-first. Each piece keeps its own angle range.
                if (flag)
                    list.Reverse();
            }
            else
                list.Add(segment);
            return list;
        }

        private double GetArcSweep(ArcSegment segment)
        {
            // The sweep is in radians and keeps its sign.
            return segment.GetDirection().End - segment.GetDirection().Start;
        }

        private double GetArcAngle(ArcSegment segment)
        {
            // Converts the signed sweep to degrees, so a sweep of π/2 gives 90.
            return App.Config.AngleMath.ToDegrees(this.GetArcSweep(segment));
        }

        private double DistanceBetween(Point2D first, Point2D second)
        {
            // The Euclidean distance, taken as the length of the difference vector.
            return (first - second).Length;
        }

        private double GetArcHalfChord(ArcSegment segment)
        {
            // Uses the underlying Arc at angles 0 and π, not the segment's own range. With the
            // angle parametrisation SplitArcSegment relies on, this is the radius, for example 5
            // for a circle of radius 5.
            return (segment.GetArc().PointAt(0.0) - segment.GetArc().PointAt(System.Math.PI)).Length * 0.5;
        }

        private double GetArcSignedLength(ArcSegment segment, Point2D start, Point2D end)
        {
            // The magnitude is the radius. The sign depends on the sweep direction and on whether
            // the traversal starts at the point of the starting angle.
            double num = this.GetArcHalfChord(segment);
            Point2D point = segment.GetArc().PointAt(segment.GetDirection().Start);
            bool flag = false;
            if (start.DistanceTo(point) > RouteTolerance.Tolerance)
                flag = true;
            // For increasing angles, the value is positive from the angle-start point and negative
            // from the other end. For decreasing angles it is the other way round. For example,
            // radius 5 with 0→π from its start gives +5.
            if (segment.GetDirection().End > segment.GetDirection().Start)
            {
                if (flag)
                    num *= -1.0;
            }
            else if (!flag)
                num *= -1.0;
            return num;
        }

        private Point2D GetArcMidpoint(ArcSegment segment)
        {
            // Returns the point halfway between the points at angles 0 and π of the underlying
            // Arc. It does not depend on the segment's own angle range.
            return segment.GetArc().PointAt(0.0) + (segment.GetArc().PointAt(System.Math.PI) - segment.GetArc().PointAt(0.0)) * 0.5;
        }

        private Point2D GetArcEndPoint(ArcSegment segment)
        {
            // Returns the point at the Middle of the segment's angle range, not at its End angle.
            return segment.GetArc().PointAt(segment.GetDirection().Middle);
        }

    }
}
