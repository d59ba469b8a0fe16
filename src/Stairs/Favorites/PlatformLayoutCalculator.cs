/*
 * Works out how the two platforms of a staircase meet its bottom and top framing, reading every
 * input from the StaircaseFavoriteState given to the constructor. CalculateLayout measures each
 * platform (first and second) and turns the staircase's gradient, extensions, cutlery and
 * undercutting into a centre offset at each end. It then widens each centre offset by half the
 * platform size over the slope's sine into a min/max band. The framing vertical offsets are placed
 * in those four bands to choose each end's angle, flag pair and offset. Until CalculateLayout
 * runs, the public properties hold the constructor's defaults; each call overwrites all of them
 * except, for some stage values, the Alt angles.
 */
using System;
using App.Utilities;
using B;
using D;
using Dimension = global::Stairs.Catalog.Dimension;
using Stairs.Resources;
using a;
using e;
using DescriptionType = a.SectionShape;

namespace Stairs.Favorites
{
    public class PlatformLayoutCalculator
    {
        /// <summary>
        /// Slack on the band edges: a framing offset within 1e-05 of max or min counts as reaching
        /// that edge, so rounding in the sine-based bounds does not push an at-edge value into the
        /// band's interior.
        /// </summary>
        private const double EpsilonValue = 1e-05;

        /// <summary>
        /// Queried afresh on each CalculateLayout call, so the results follow the state as it is at
        /// call time.
        /// </summary>
        private readonly StaircaseFavoriteState _staircase;

        /// <summary>
        /// Band bounds for each end and platform, written only by CalculateLayout. Min and max lie
        /// half the platform size over sin(gradient) either side of the end's centre offset, and
        /// mid is their average, which equals that centre up to rounding.
        /// </summary>
        private double _topFirstMin;
        private double _topFirstMax;
        private double _topFirstMid;
        private double _bottomFirstMin;
        private double _bottomFirstMax;
        private double _bottomFirstMid;
        private double _topSecondMin;
        private double _topSecondMax;
        private double _topSecondMid;
        private double _bottomSecondMin;
        private double _bottomSecondMax;
        private double _bottomSecondMid;

        /// <summary>
        /// Zeroes every band, offset and angle, clears every flag and fills each label with the
        /// same string-table entry, so reading the properties before CalculateLayout gives these
        /// neutral defaults.
        /// </summary>
        public PlatformLayoutCalculator(StaircaseFavoriteState staircase)
        {
            _staircase = staircase;

            _topFirstMin = 0.0;
            _topFirstMax = 0.0;
            _topFirstMid = 0.0;
            OffsetZ = 0.0;
            AngleZ2 = 0.0;
            AngleZAlt2 = 0.0;
            FlagZ = false;
            FlagZAlt2 = false;
            LabelA = StringTable.LazyString53();
            LabelB2 = StringTable.LazyString53();
            LabelC = StringTable.LazyString53();

            _bottomFirstMin = 0.0;
            _bottomFirstMax = 0.0;
            _bottomFirstMid = 0.0;
            OffsetX2 = 0.0;
            AngleX2 = 0.0;
            AngleXAlt2 = 0.0;
            FlagX = false;
            FlagXAlt2 = false;
            LabelD2 = StringTable.LazyString53();
            LabelE2 = StringTable.LazyString53();
            LabelF2 = StringTable.LazyString53();

            _topSecondMin = 0.0;
            _topSecondMax = 0.0;
            _topSecondMid = 0.0;
            OffsetW = 0.0;
            AngleW2 = 0.0;
            AngleWAlt2 = 0.0;
            FlagW2 = false;
            FlagWAlt = false;
            LabelG2 = StringTable.LazyString53();
            LabelH2 = StringTable.LazyString53();
            LabelI2 = StringTable.LazyString53();

            _bottomSecondMin = 0.0;
            _bottomSecondMax = 0.0;
            _bottomSecondMid = 0.0;
            OffsetY2 = 0.0;
            AngleY2 = 0.0;
            AngleYAlt2 = 0.0;
            FlagY2 = false;
            FlagYAlt2 = false;
            LabelJ2 = StringTable.LazyString53();
            LabelK2 = StringTable.LazyString53();
            LabelL2 = StringTable.LazyString53();
        }

        #region Offsets
        /// <summary>
        /// The letters pair with ends the same way throughout: X is the bottom of the first
        /// platform, Z its top, Y the bottom of the second and W its top. An offset stays zero when
        /// the framing offset is in its band's upper half or above it; otherwise it is the distance
        /// along the slope from the centre offset.
        /// </summary>
        public double OffsetZ { get; set; }

        public double OffsetX2 { get; set; }

        public double OffsetW { get; set; }

        public double OffsetY2 { get; set; }
        #endregion

        #region Angles
        /// <summary>
        /// The non-Alt angles come from the band test in CalculateLayout; the Alt angles come only
        /// from the stage values, E() for X and Z and e() for Y and W.
        /// </summary>
        public double AngleZ2 { get; set; }

        public double AngleZAlt2 { get; set; }

        public double AngleX2 { get; set; }

        public double AngleXAlt2 { get; set; }

        public double AngleW2 { get; set; }

        public double AngleWAlt2 { get; set; }

        public double AngleY2 { get; set; }

        public double AngleYAlt2 { get; set; }
        #endregion

        #region Flags
        /// <summary>
        /// Of each flag pair at most one is true, and only while the framing offset lies strictly
        /// inside its band: the plain flag in the upper half, the Alt flag in the lower half.
        /// </summary>
        public bool FlagZ { get; set; }

        public bool FlagZAlt2 { get; set; }

        public bool FlagX { get; set; }

        public bool FlagXAlt2 { get; set; }

        public bool FlagW2 { get; set; }

        public bool FlagWAlt { get; set; }

        public bool FlagY2 { get; set; }

        public bool FlagYAlt2 { get; set; }
        #endregion

        #region Labels
        /// <summary>
        /// CalculateLayout assigns these from fixed AttributeKeys fields whatever the inputs. The
        /// bottom labels of one platform take the same keys as the top labels of the other:
        /// D2/E2/F2 match G2/H2/I2, and J2/K2/L2 match A/B2/C.
        /// </summary>
        public string LabelA { get; set; }

        public string LabelB2 { get; set; }

        public string LabelC { get; set; }

        public string LabelD2 { get; set; }

        public string LabelE2 { get; set; }

        public string LabelF2 { get; set; }

        public string LabelG2 { get; set; }

        public string LabelH2 { get; set; }

        public string LabelI2 { get; set; }

        public string LabelJ2 { get; set; }

        public string LabelK2 { get; set; }

        public string LabelL2 { get; set; }
        #endregion

        #region Layout Calculation
        public void CalculateLayout()
        {
            double gradientAngle = _staircase.GradientAngle();
            // Both angles are in radians, as Math.Sin, Math.Cos and Math.Tan take them; the
            // complement feeds the angle used when framing is at or above a band's upper half.
            double complementAngle = Math.PI / 2 - gradientAngle;

            double firstDimension = GetPlatformDimension(true);
            double secondDimension = GetPlatformDimension(false);

            int bottomFactor = 0;
            int verticalFactor = 1;
            // An end without edge binding gets factor 1, which adds one L() value to its centre
            // offset and, at the top, drops the undercutting term; with binding the factor stays 0
            // and the top gains the undercutting.
            if (!_staircase.BottomEdgeBinding())
            {
                bottomFactor = 1;
            }

            int topFactor = 0;
            if (!_staircase.TopEdgeBinding())
            {
                topFactor = 1;
            }

            // The four centre offsets share tolerance, L(), gradient and cutlery and differ only
            // in platform size and end; the bottom pair uses the bottom framing extension, the top
            // pair the top extension plus undercutting.
            double bottomFirst = CalculateBottomOffset(_staircase.Tolerance(), global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsContext().L()), gradientAngle, firstDimension,
                global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.Cutlery()), global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.BottomFramingExtension()), bottomFactor);
            double bottomSecond = CalculateBottomOffset(_staircase.Tolerance(), global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsContext().L()), gradientAngle, secondDimension,
                global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.Cutlery()), global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.BottomFramingExtension()), bottomFactor);
            double topFirst = CalculateTopOffset(_staircase.Tolerance(), global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsContext().L()), gradientAngle, firstDimension,
                global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.Cutlery()), global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.TopFramingExtension()), topFactor, global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.UnderCutting()));
            double topSecond = CalculateTopOffset(_staircase.Tolerance(), global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsContext().L()), gradientAngle, secondDimension,
                global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.Cutlery()), global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.TopFramingExtension()), topFactor, global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.UnderCutting()));

            // Example at 45° with bottomFirst 193.43 and a first size of 100: half-width 50/0.7071
            // = 70.71, so min 122.72, max 264.14, mid 193.43.
            _bottomFirstMin = bottomFirst - firstDimension * 0.5 / Math.Sin(gradientAngle);
            _bottomFirstMax = bottomFirst + firstDimension * 0.5 / Math.Sin(gradientAngle);
            _bottomFirstMid = (_bottomFirstMin + _bottomFirstMax) * 0.5;

            _bottomSecondMin = bottomSecond - secondDimension * 0.5 / Math.Sin(gradientAngle);
            _bottomSecondMax = bottomSecond + secondDimension * 0.5 / Math.Sin(gradientAngle);
            _bottomSecondMid = (_bottomSecondMin + _bottomSecondMax) * 0.5;

            _topFirstMin = topFirst - firstDimension * 0.5 / Math.Sin(gradientAngle);
            _topFirstMax = topFirst + firstDimension * 0.5 / Math.Sin(gradientAngle);
            _topFirstMid = (_topFirstMin + _topFirstMax) * 0.5;

            _topSecondMin = topSecond - secondDimension * 0.5 / Math.Sin(gradientAngle);
            _topSecondMax = topSecond + secondDimension * 0.5 / Math.Sin(gradientAngle);
            _topSecondMid = (_topSecondMin + _topSecondMax) * 0.5;

            LabelF2 = AttributeKeys.sI;
            LabelE2 = AttributeKeys.sH;
            LabelD2 = AttributeKeys.sK;
            LabelL2 = AttributeKeys.sh;
            LabelK2 = AttributeKeys.sg;
            LabelJ2 = AttributeKeys.sj;
            LabelC = AttributeKeys.sh;
            LabelB2 = AttributeKeys.sg;
            LabelA = AttributeKeys.sj;
            LabelI2 = AttributeKeys.sI;
            LabelH2 = AttributeKeys.sH;
            LabelG2 = AttributeKeys.sK;

            // Stage One or Two zeroes the first platform's Alt angles and Three sets them to 90
            // and -90; any other stage leaves whatever the previous call or the constructor put
            // there.
            if (_staircase.StairsContext().E() == Stage.One || _staircase.StairsContext().E() == Stage.Two)
            {
                AngleXAlt2 = 0.0;
                AngleZAlt2 = 0.0;
            }
            else if (_staircase.StairsContext().E() == Stage.Three)
            {
                AngleXAlt2 = 90.0;
                AngleZAlt2 = -90.0;
            }

            // Same rule for the second platform, keyed on e(), with the signs of the Three angles
            // swapped.
            if (_staircase.StairsContext().e() == Stage.One || _staircase.StairsContext().e() == Stage.Two)
            {
                AngleYAlt2 = 0.0;
                AngleWAlt2 = 0.0;
            }
            else if (_staircase.StairsContext().e() == Stage.Three)
            {
                AngleYAlt2 = -90.0;
                AngleWAlt2 = 90.0;
            }

            // Branch order matters: the max test runs before the min test, so a zero-size band
            // (min equal to max) counts as reached from above. The mid comparison picks a flag
            // only inside the band.
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) >= _bottomFirstMax - EpsilonValue)
            {
                FlagX = false;
                FlagXAlt2 = false;
                AngleX2 = -AngleConverter.a(complementAngle);
                OffsetX2 = 0.0;
            }
            else if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) <= _bottomFirstMin + EpsilonValue)
            {
                FlagX = false;
                FlagXAlt2 = false;
                AngleX2 = AngleConverter.a(gradientAngle);
                OffsetX2 = (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) - bottomFirst * verticalFactor) / Math.Cos(gradientAngle);
            }
            else if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) >= _bottomFirstMid)
            {
                AngleX2 = -AngleConverter.a(complementAngle);
                FlagX = true;
                FlagXAlt2 = false;
                OffsetX2 = 0.0;
            }
            else
            {
                AngleX2 = AngleConverter.a(gradientAngle);
                FlagX = false;
                FlagXAlt2 = true;
                // Example with the band above and a framing offset of 150: it is not above 264.14,
                // not below 122.72 and below mid 193.43, so this branch runs, FlagXAlt2 turns true
                // and OffsetX2 = (150 − 193.43)/0.7071 ≈ −61.42.
                OffsetX2 = (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) - bottomFirst * verticalFactor) / Math.Cos(gradientAngle);
            }

            // The top of the first platform follows the bottom logic against the top band and the
            // top framing offset, with no vertical factor on topFirst.
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) >= _topFirstMax - EpsilonValue)
            {
                FlagZ = false;
                FlagZAlt2 = false;
                AngleZ2 = -AngleConverter.a(complementAngle);
                OffsetZ = 0.0;
            }
            else if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) <= _topFirstMin + EpsilonValue)
            {
                FlagZ = false;
                FlagZAlt2 = false;
                AngleZ2 = AngleConverter.a(gradientAngle);
                OffsetZ = (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) - topFirst) / Math.Cos(gradientAngle);
            }
            else if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) >= _topFirstMid)
            {
                AngleZ2 = -AngleConverter.a(complementAngle);
                FlagZ = true;
                FlagZAlt2 = false;
                OffsetZ = 0.0;
            }
            else
            {
                AngleZ2 = AngleConverter.a(gradientAngle);
                FlagZ = false;
                FlagZAlt2 = true;
                OffsetZ = (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) - topFirst) / Math.Cos(gradientAngle);
            }

            // The second platform repeats the first platform's tests with the angle signs
            // reversed: the complement is positive and the gradient negative.
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) >= _bottomSecondMax - EpsilonValue)
            {
                FlagY2 = false;
                FlagYAlt2 = false;
                AngleY2 = AngleConverter.a(complementAngle);
                OffsetY2 = 0.0;
            }
            else if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) <= _bottomSecondMin + EpsilonValue)
            {
                FlagY2 = false;
                FlagYAlt2 = false;
                AngleY2 = -AngleConverter.a(gradientAngle);
                OffsetY2 = (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) - bottomSecond * verticalFactor) / Math.Cos(gradientAngle);
            }
            else if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) >= _bottomSecondMid)
            {
                AngleY2 = AngleConverter.a(complementAngle);
                FlagY2 = true;
                FlagYAlt2 = false;
                OffsetY2 = 0.0;
            }
            else
            {
                AngleY2 = -AngleConverter.a(gradientAngle);
                FlagY2 = false;
                FlagYAlt2 = true;
                OffsetY2 = (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingBottomVerticalOffset()) - bottomSecond * verticalFactor) / Math.Cos(gradientAngle);
            }

            // The top of the second platform uses the same reversed signs as its bottom.
            if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) >= _topSecondMax - EpsilonValue)
            {
                FlagW2 = false;
                FlagWAlt = false;
                AngleW2 = AngleConverter.a(complementAngle);
                OffsetW = 0.0;
            }
            else if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) <= _topSecondMin + EpsilonValue)
            {
                FlagW2 = false;
                FlagWAlt = false;
                AngleW2 = -AngleConverter.a(gradientAngle);
                OffsetW = (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) - topSecond) / Math.Cos(gradientAngle);
            }
            else if (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) >= _topSecondMid)
            {
                AngleW2 = AngleConverter.a(complementAngle);
                FlagW2 = true;
                FlagWAlt = false;
                OffsetW = 0.0;
            }
            else
            {
                AngleW2 = -AngleConverter.a(gradientAngle);
                FlagW2 = false;
                FlagWAlt = true;
                OffsetW = (global::App.Controls.ParameterExtensions.GetDoubleValue(_staircase.StairsFramingTopVerticalOffset()) - topSecond) / Math.Cos(gradientAngle);
            }
        }
        #endregion

        #region Private methods(calculations)
        /// <summary>
        /// Takes the first platform's size from D() and the second's from d() on the stairs
        /// context.
        /// </summary>
        private double GetPlatformDimension(bool first)
        {
            if (first)
            {
                return GetDimensionValue(_staircase.StairsContext().D());
            }

            return GetDimensionValue(_staircase.StairsContext().d());
        }

        /// <summary>
        /// Reads d() when the dimension's A() description is of Diameter type and D() otherwise; a
        /// null dimension counts as size 0, which shrinks that platform's bands to a single point.
        /// </summary>
        private static double GetDimensionValue(Dimension dimension)
        {
            if (dimension != null)
            {
                if (dimension.A().Description.Type == DescriptionType.Diameter)
                {
                    return dimension.d();
                }

                return dimension.D();
            }

            return 0.0;
        }

        /// <summary>
        /// Centre offset of a bottom end: the raised height run along the slope, minus half the
        /// platform size and plus the cutlery, each over sin(angle). Example at 45°, L 200, factor
        /// 1, extension 50, size 100, cutlery 10: 250/1 − 70.71 + 14.14 = 193.43.
        /// </summary>
        private static double CalculateBottomOffset(double tolerance, double stepHeight, double angle, double dimension,
            double cutlery, double extension, int factor)
        {
            return (stepHeight * factor + extension) / Math.Tan(angle)
                - dimension * 0.5 / Math.Sin(angle)
                + cutlery / Math.Sin(angle);
        }

        /// <summary>
        /// The top end mirrors the bottom: half the size is added and the cutlery subtracted, then
        /// the tolerance comes off, and with factor 0 the undercutting is added, since −(0−1)·u =
        /// +u. Example at 45°, factor 0, extension 50, size 100, cutlery 10, tolerance 2,
        /// undercutting 30: 50 + 70.71 − 14.14 − 2 + 30 = 134.57.
        /// </summary>
        private static double CalculateTopOffset(double tolerance, double stepHeight, double angle, double dimension,
            double cutlery, double extension, int factor, double underCutting)
        {
            return (stepHeight * factor + extension) / Math.Tan(angle)
                + dimension * 0.5 / Math.Sin(angle)
                - cutlery / Math.Sin(angle)
                - tolerance
                - (factor - 1) * underCutting;
        }
        #endregion
    }
}
