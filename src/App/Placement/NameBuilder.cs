/*
 * Builds display names for documents, views and precision modes from localized resource text, and
 * maps a fragment's owner code to a dimension kind. Title lookup reads two text variables of a
 * TFlex document, in either order, and falls back to the file name. Small data holders sit
 * alongside. ClampOffset turns a dimension set's angles and lengths into signed X and Y offsets,
 * which its Has checks test against a 1e-05 tolerance. ClampParameters holds clamp settings with a
 * copy and a tolerant comparison, and two Tuple wrappers give named access to a pair.
 */
using System;
using System.IO;
using a;
using Geometry;
using App.Fragments;
using Fragments;
using TFlex.Model;
using TFlex.Model.Model2D;
using ProfileCode = Status.StatusCode;
namespace App.Placement
{
    public static class NameBuilder
    {
        /// <summary>
        /// DocumentTitle tries this title variable after DocumentTitleKeyB, and DocumentTitleAlt
        /// tries it first. Both key fields are set during the type's static initialization, so they
        /// are ready before any method here runs.
        /// </summary>
        public static string DocumentTitleKeyA = Localization2.ResourceStrings.DocumentTitleKeyAText();
        public static string DocumentTitle(Document document)
        {
            // This is returned unchanged when document is null. Otherwise each later step runs
            // only while title is null or empty, so a non-empty result from any earlier step, this
            // initial text included, is kept.
            string title = Localization2.ResourceStrings.CachedText004();
            if (document != null)
            {
                // A variable that exists but holds an empty string still falls through to key A
                // and then to the file name.
                if (UnitScale.HasTextVariable(document, DocumentTitleKeyB))
                {
                    title = UnitScale.GetTextValue(document, DocumentTitleKeyB);
                }
                if (string.IsNullOrEmpty(title) && UnitScale.HasTextVariable(document, DocumentTitleKeyA))
                {
                    title = UnitScale.GetTextValue(document, DocumentTitleKeyA);
                }
                if (string.IsNullOrEmpty(title))
                {
                    // This is the last fallback: a FileName ending in "Frame.grb" gives "Frame".
                    title = Path.GetFileNameWithoutExtension(document.FileName);
                }
            }
            return title;
        }
        /// <summary>
        /// Uses the same chain as DocumentTitle with the two variables swapped, so key A wins over
        /// key B, and the file name comes last.
        /// </summary>
        public static string DocumentTitleAlt(Document document)
        {
            string title = Localization2.ResourceStrings.CachedText004();
            if (document != null)
            {
                if (UnitScale.HasTextVariable(document, DocumentTitleKeyA))
                {
                    title = UnitScale.GetTextValue(document, DocumentTitleKeyA);
                }
                if (string.IsNullOrEmpty(title) && UnitScale.HasTextVariable(document, DocumentTitleKeyB))
                {
                    title = UnitScale.GetTextValue(document, DocumentTitleKeyB);
                }
                if (string.IsNullOrEmpty(title))
                {
                    title = Path.GetFileNameWithoutExtension(document.FileName);
                }
            }
            return title;
        }
        public static string ComposeName(string first, string second, string third, PrecisionKind precision)
        {
            // With separator texts S and T, the result reads first S second T third, followed
            // directly by the precision label with nothing between them.
            string label = LabelForKind(precision);
            return first + Localization2.ResourceStrings.NameSeparator() + second + Localization2.ResourceStrings.NameSeparatorAlt() + third + label;
        }
        /// <summary>
        /// Only Front, Right2, Left2 and Bottom3 get a name, and any other context returns the
        /// CachedText004 text. shortName selects the Alt resource variants, which ResolveAliasName
        /// maps back to from the full right and front names.
        /// </summary>
        public static string ResolveKindName(DimensionContext context, bool shortName = false)
        {
            string name = Localization2.ResourceStrings.CachedText004();
            if (shortName)
            {
                switch (context)
                {
                    case DimensionContext.Front:
                        name = Localization2.ResourceStrings.FrontNameAlt();
                        break;
                    case DimensionContext.Right2:
                        name = Localization2.ResourceStrings.RightNameAlt();
                        break;
                    case DimensionContext.Left2:
                        name = Localization2.ResourceStrings.LeftNameAlt();
                        break;
                    case DimensionContext.Bottom3:
                        name = Localization2.ResourceStrings.BottomNameAlt();
                        break;
                }
            }
            else
            {
                switch (context)
                {
                    case DimensionContext.Front:
                        name = Localization2.ResourceStrings.FrontName();
                        break;
                    case DimensionContext.Right2:
                        name = Localization2.ResourceStrings.RightName();
                        break;
                    case DimensionContext.Left2:
                        name = Localization2.ResourceStrings.LeftName();
                        break;
                    case DimensionContext.Bottom3:
                        name = Localization2.ResourceStrings.BottomName();
                        break;
                }
            }
            return name;
        }
        /// <summary>
        /// Maps a full view name to its short form by comparing it with the current resource text.
        /// Left and bottom names are not mapped and, like any unmatched or null name, return the
        /// CachedText004 text, while the other name maps to itself.
        /// </summary>
        public static string ResolveAliasName(string name)
        {
            string alias = Localization2.ResourceStrings.CachedText004();
            if (name == Localization2.ResourceStrings.RightName())
            {
                alias = Localization2.ResourceStrings.RightNameAlt();
            }
            else if (name == Localization2.ResourceStrings.FrontName())
            {
                alias = Localization2.ResourceStrings.FrontNameAlt();
            }
            else if (name == Localization2.ResourceStrings.OtherName())
            {
                alias = Localization2.ResourceStrings.OtherName();
            }
            return alias;
        }
        /// <summary>
        /// DocumentTitle tries this title variable first, and DocumentTitleAlt tries it second.
        /// </summary>
        public static string DocumentTitleKeyB = Localization2.ResourceStrings.DocumentTitleKeyBText();
        public static string LabelForKind(PrecisionKind precision)
        {
            // Any PrecisionKind other than the four listed keeps this default label.
            string label = Localization2.ResourceStrings.PrecisionLabelDefault();
            switch (precision)
            {
                case PrecisionKind.Mode1:
                    label = Localization2.ResourceStrings.PrecisionLabelFirst();
                    break;
                case PrecisionKind.Mode2:
                    label = Localization2.ResourceStrings.PrecisionLabelSecond();
                    break;
                case PrecisionKind.Mode3:
                    label = Localization2.ResourceStrings.PrecisionLabelThird();
                    break;
                case PrecisionKind.Unbounded:
                    label = Localization2.ResourceStrings.PrecisionLabelFourth();
                    break;
            }
            return label;
        }
        /// <summary>
        /// fragment must be non-null, because GetOwner is called on it without a check. The owner
        /// value is converted through int into ProfileCode, so an owner whose number matches no
        /// listed case returns Undefined.
        /// </summary>
        public static DimensionKind ResolveGeometryKind(FragmentBase fragment)
        {
            DimensionKind kind = DimensionKind.Undefined;
            switch ((ProfileCode)(int)fragment.GetOwner())
            {
                // Code0 counts as Primary only when IsLocked2 holds; otherwise it stays Undefined.
                case ProfileCode.Code0:
                    if (fragment.IsCustom())
                    {
                        kind = DimensionKind.Primary;
                    }
                    break;
                // Codes 10 and 13 are the only ones that give Swapped, and Swapped makes
                // ClampOffset.ApplyOrientation mirror the X and Y sides.
                case ProfileCode.Code10:
                case ProfileCode.Code13:
                    kind = DimensionKind.Swapped;
                    break;
                // Primary is reached by three routes: Code0 when IsCustom holds, Code29 here, and
                // Codes 9, 20 and 99 below.
                case ProfileCode.Code29:
                    kind = DimensionKind.Primary;
                    break;
                case ProfileCode.Code15:
                    kind = DimensionKind.Secondary;
                    break;
                case ProfileCode.Code2:
                case ProfileCode.Code3:
                case ProfileCode.Code4:
                case ProfileCode.Code5:
                case ProfileCode.Code6:
                    kind = DimensionKind.Linear;
                    break;
                case ProfileCode.Code14:
                    kind = DimensionKind.Single;
                    break;
                case ProfileCode.Code21:
                case ProfileCode.Code27:
                    kind = DimensionKind.Paired;
                    break;
                case ProfileCode.Code7:
                case ProfileCode.Code8:
                    kind = DimensionKind.Double;
                    break;
                case ProfileCode.Code22:
                    kind = DimensionKind.Double;
                    break;
                case ProfileCode.Code1:
                case ProfileCode.Code12:
                case ProfileCode.Code23:
                case ProfileCode.Code24:
                case ProfileCode.Code25:
                case ProfileCode.Code26:
                    kind = DimensionKind.Holder;
                    break;
                case ProfileCode.Code16:
                case ProfileCode.Code18:
                case ProfileCode.Code19:
                case ProfileCode.Code28:
                case ProfileCode.Code30:
                case ProfileCode.Code31:
                    kind = DimensionKind.Clamp;
                    break;
                case ProfileCode.Code9:
                case ProfileCode.Code20:
                case ProfileCode.Code99:
                    kind = DimensionKind.Primary;
                    break;
                // Code11 and Code17 are listed on purpose and yield Undefined, the same as any kind
                // that is not listed.
                case ProfileCode.Code11:
                    break;
                case ProfileCode.Code17:
                    break;
            }
            return kind;
        }
    }
    /// <summary>
    /// Immutable pair of a shape's dimensions and its outline, with named accessors over Item1 and
    /// Item2.
    /// </summary>
    public class OutlinePair : System.Tuple<IShapeDimensions, Outline>
    {
        public IShapeDimensions FirstPart()
        {
            return Item1;
        }
        public Outline SecondPart()
        {
            return Item2;
        }
        public OutlinePair(IShapeDimensions dimensions, Outline outline) : base(dimensions, outline)
        { }
    }
    /// <summary>
    /// Holds signed offsets for each side on X and Y, filled from a dimension set by
    /// ApplyOrientation and tested by the Has checks.
    /// </summary>
    public class ClampOffset
    {
        public double OffsetXNegative = 0;
        public double OffsetXPositive = 0;
        public double OffsetYNegative = 0;
        public double OffsetYPositive = 0;
        /// <summary>
        /// Sets fields to zero again after their initializers already did, so a fresh instance
        /// starts with no offset on any side.
        /// </summary>
        public ClampOffset()
        {
            OffsetXPositive = 0;
            OffsetXNegative = 0;
            OffsetYPositive = 0;
            OffsetYNegative = 0;
        }
        /// <summary>
        /// StartValue acts as an angle that chooses which X side gets EndValue, and MinValue
        /// likewise chooses the Y side for MaxValue. Angles compare exactly, so only 0, 90, 180,
        /// 270 and -90 match. Any other angle, or a zero length, leaves the field as it was, and
        /// fields are never cleared, so values from an earlier call persist.
        /// </summary>
        public void ApplyOrientation(IDimensionSet dimensions, DimensionKind kind)
        {
            // Swapped mirrors the sides: StartValue 0 with EndValue 5 sets OffsetXNegative to -5,
            // where the default branch would set OffsetXPositive to 5.
            if (kind == DimensionKind.Swapped)
            {
                if (dimensions.StartValue() == 0 || dimensions.StartValue() == 180)
                {
                    if (dimensions.EndValue() != 0)
                        OffsetXNegative = -dimensions.EndValue();
                }
                if (dimensions.StartValue() == 90 || dimensions.StartValue() == 270 || dimensions.StartValue() == -90)
                {
                    if (dimensions.EndValue() != 0)
                        OffsetXPositive = dimensions.EndValue();
                }
                // MinValue 0 with MaxValue 3 stores +3 in OffsetYNegative, and MinValue 90 with
                // MaxValue 3 stores -3 in OffsetYPositive.
                if (dimensions.MinValue() == 0 || dimensions.MinValue() == 180)
                {
                    if (dimensions.MaxValue() != 0)
                        OffsetYNegative = dimensions.MaxValue();
                }
                if (dimensions.MinValue() == 90 || dimensions.MinValue() == 270 || dimensions.MinValue() == -90)
                {
                    if (dimensions.MaxValue() != 0)
                        OffsetYPositive = -dimensions.MaxValue();
                }
            }
            else
            {
                // StartValue 90 with EndValue 5 sets OffsetXNegative to -5, and StartValue 180
                // with EndValue 5 sets OffsetXPositive to 5.
                if (dimensions.StartValue() == 0 || dimensions.StartValue() == 180)
                {
                    if (dimensions.EndValue() != 0)
                        OffsetXPositive = dimensions.EndValue();
                }
                if (dimensions.StartValue() == 90 || dimensions.StartValue() == 270 || dimensions.StartValue() == -90)
                {
                    if (dimensions.EndValue() != 0)
                        OffsetXNegative = -dimensions.EndValue();
                }
                // MinValue 0 with MaxValue 3 sets OffsetYPositive to 3, and MinValue 270 with the
                // same length sets OffsetYNegative to -3.
                if (dimensions.MinValue() == 0 || dimensions.MinValue() == 180)
                {
                    if (dimensions.MaxValue() != 0)
                        OffsetYPositive = dimensions.MaxValue();
                }
                if (dimensions.MinValue() == 90 || dimensions.MinValue() == 270 || dimensions.MinValue() == -90)
                {
                    if (dimensions.MaxValue() != 0)
                        OffsetYNegative = -dimensions.MaxValue();
                }
            }
        }
        /// <summary>
        /// Only magnitudes above 1e-05 count as an offset, so tiny rounding residue reads as none:
        /// 0.00001 is not an offset, while 0.00002 is.
        /// </summary>
        internal bool HasXOffset()
        {
            if (Math.Abs(OffsetXPositive) > 1e-05 || Math.Abs(OffsetXNegative) > 1e-05) { return true; }
            return false;
        }
        internal bool HasYOffset()
        {
            if (Math.Abs(OffsetYPositive) > 1e-05 || Math.Abs(OffsetYNegative) > 1e-05) { return true; }
            return false;
        }
        /// <summary>
        /// Tests the magnitude of OffsetXNegative, not its sign, so a value of either sign there
        /// counts.
        /// </summary>
        internal bool HasNegativeXOffset()
        {
            if (Math.Abs(OffsetXNegative) > 1e-05) { return true; }
            return false;
        }
        /// <summary>
        /// Like HasNegativeXOffset but for Y. The swapped branch with MinValue 0 or 180 stores a
        /// positive MaxValue here, and that still returns true.
        /// </summary>
        internal bool HasNegativeYOffset()
        {
            if (Math.Abs(OffsetYNegative) > 1e-05) { return true; }
            return false;
        }
    }
    /// <summary>
    /// Holds the settings for a clamp: length, profile shape, an enable flag, width, height, depth,
    /// margin and entry side.
    /// </summary>
    public class ClampParameters
    {
        /// <summary>
        /// Copies every field; MaterialKind stays null (no cut side set) in the clone when it is in
        /// the source.
        /// </summary>
        public ClampParameters CloneParameters()
        {
            return new ClampParameters { Length = Length, ProfileShape = ProfileShape, IsEnabled = IsEnabled, Depth = Depth, Margin = Margin, Height = Height, Width = Width, MaterialKind = MaterialKind };
        }
        /// <summary>
        /// ProfileShape and MaterialKind must match exactly, and two null MaterialKind values count
        /// as equal. IsEnabled is not compared, so an enabled clamp and a disabled one with the
        /// same sizes are the same. other must be non-null.
        /// </summary>
        internal bool SameParameters(ClampParameters other)
        {
            if (this.ProfileShape != other.ProfileShape) return false;
            if (this.MaterialKind != other.MaterialKind) return false;
            // Lengths compare within RouteTolerance.Epsilon, not exactly. A value equal to the
            // epsilon still passes.
            if (Math.Abs(Length - other.Length) > RouteTolerance.Epsilon) return false;
            if (Math.Abs(Width - other.Width) > RouteTolerance.Epsilon) return false;
            if (Math.Abs(Height - other.Height) > RouteTolerance.Epsilon) return false;
            if (Math.Abs(Depth - other.Depth) > RouteTolerance.Epsilon) return false;
            if (Math.Abs(this.Margin - other.Margin) > RouteTolerance.Epsilon) return false;
            return true;
        }
        /// <summary>
        /// Defaults are a length of 10, a line profile, enabled, zero width, height, depth and
        /// margin, and no entry side.
        /// </summary>
        public double Length = 1e1;
        public EntityKind ProfileShape = EntityKind.Line;
        public bool IsEnabled = true;
        public double Width = 0;
        public double Height = 0;
        public double Depth = 0;
        public double Margin = 0;
        public EntrySide? MaterialKind = null;
    }
    /// <summary>
    /// Immutable pair of two points, with named accessors over Item1 and Item2.
    /// </summary>
    public class BrPair : Tuple<Point2D, Point2D>
    {
        public Point2D FirstBr()
        {
            return Item1;
        }
        public Point2D SecondBr()
        {
            return Item2;
        }
        public BrPair(Point2D first, Point2D second) : base(first, second)
        { }
    }
}
