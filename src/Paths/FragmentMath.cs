/*
 * Reads profile (fragment) parameters stored as attributes and variables on 3D fragments, converts
 * them to and from parameter sets, and turns them into ranges and tooltip text. Measured values
 * come from two sources. ComputeFacePairDistances and ComputeOperationDistances cast rays through
 * the model via ComputeFaceIntersection and produce DisplayOptions lists. Catalog sizes come from
 * GetDistanceFromDocument, LookupDatabaseValue and GetDatabaseValueByType, each of which opens a
 * temporary copy of a document and closes it before returning. Those lists and sizes then feed
 * GetMaxExtent, BuildDimensionResult, ComputeDimensionValues and BuildDimensionText. The class is
 * static and has no fields, so calls share no state beyond the documents and ref arguments passed
 * in.
 */
using A;
using DisplayOptions = App.Ranges.DisplayOptions;
using a;
using App.Config;
using App.Dialogs;
using App.Model.Processing;
using App.Placement;
using App.Ranges;
using Geometry;
using Dialogs;
using Dimensioning;
using Localization;
using Localization2;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using ParameterSet = Dimensioning.ParameterSet;
using ItemState = App.Ranges.ItemState;

namespace Paths
{
    /// <summary>
    /// Предоставляет вспомогательные методы расчёта профилей.
    /// </summary>
    public static class FragmentMath
    {
        /// <summary>
        /// Получить имя конкретного параметра для корректного отображения
        /// в интерфейсе
        /// </summary>
        /// <param name="c">Тип параметра</param>
        /// <returns>Имя параметра</returns>
        public static string MapUnitToText(ItemFormat c)
        {
            // Unknown formats fall through to the same text as Default, so a new enum value shows
            // the standard designation until it gets its own case.
            switch(c)
            {
            case ItemFormat.Compact:
                return StandardDesignations.EleventhStandardText;
            case ItemFormat.Full:
                return StandardDesignations.ThirteenthStandardText;
            case ItemFormat.Custom:
                return StandardDesignations.FourteenthStandardText;
            default:
            case ItemFormat.Default:
                return StandardDesignations.TenthStandardText;
            case ItemFormat.Extended:
                return StandardDesignations.TwelfthStandardText;
            }
        }

        /// <summary>
        /// Picks a new group name and writes it into d. Groups whose names match the prefix, base
        /// text and suffix pattern are collected first. When any exist, the generator derives the
        /// next free name from them; otherwise it starts from the base text alone. On an exception
        /// d keeps whatever the caller passed in and only a log line is written, so callers seed d
        /// beforehand (EnsureObjectGroups seeds it with the base text).
        /// </summary>
        private static void AssignGroupName(Document c, ref string d)
        {
            try
            {
                var k = UnitScale.FindGroups(c, ResourceStrings.GroupNamePrefix() + ResourceStrings2.ResourceText0733() + ResourceStrings.GroupNameSuffix()).ToArray();
                if(k.Any())
                {
                    d = global::a.GroupNameGenerator.NextName(k);
                    return;
                }

                // k is empty on this path, so the generator gets the bare base text as its
                // starting point instead of a list of existing names.
                d = global::a.GroupNameGenerator.NextName(k, ResourceStrings2.ResourceText0733());
            }
            catch(Exception l)
            {
                // The failure is only logged at debug level; the caller carries on with the name
                // it seeded.
                LogError(l.Message);
            }
        }

        /// <summary>
        /// Логировать сообщение
        /// </summary>
        /// <param name="c">Текст сообщения</param>
        public static void LogError(string c) => Log.Write(Log.Severity.Debug, ResourceStrings.LogPrefix() + c + ResourceStrings.LogSuffix());

        /// <summary>
        /// Bevel run length from two sizes and an angle in degrees: half the difference c − d,
        /// divided by the tangent of half the angle. With c = 30, d = 10 and k = 90 this gives 10 /
        /// tan 45° = 10. When c equals d the result is 0. As k approaches 0 the tangent approaches
        /// 0, so the result grows without bound.
        /// </summary>
        private static double ComputeBevelLength(double c, double d, double k)
        {
            var l = AngleMath.ToRadians(k);
            return (c - d) *0.5 / Math.Tan(l *0.5);
        }

        /// <summary>
        /// Параметры профиля по документу профиля
        /// </summary>
        /// <param name="c">Операция</param>
        /// <param name="d">Ключ</param>
        /// <returns>Возвращает объект типа ItemStyle</returns>
        public static ItemStyle ReadFragmentSettings(Operation c, string d)
        {
            // Returns null unless the text attribute named by d parses as an object id that
            // resolves to a Fragment3D in the operation's document. A missing attribute, an
            // unparsable id, an id with no object and an object of another type all end at null.
            ItemStyle k = null;
            var l = ObjectId.TryParse(c.GetAttributes().GetTextAttribute(d));
            if(l != null)
            {
                var m = c.Document.GetObjectById(l);
                if(m != null && m is Fragment3D)
                {
                    k = ReadFragmentParameters((Fragment3D)(m is Fragment3D ? m : null));
                }
            }

            return k;
        }

        /// <summary>
        /// Параметры профиля по документу профиля
        /// </summary>
        /// <param name="c">Фрагмент</param>
        /// <returns>Возвращает объект типа ItemStyle</returns>
        public static ItemStyle ReadFragmentParameters(Fragment3D c)
        {
            // Builds a new ItemStyle from the fragment's stored values. Kind is stored as the name
            // of a FragmentKind member, and Enum.Parse throws on text that names no member, so a
            // fragment without a valid kind attribute fails the whole read rather than getting a
            // default kind.
            ItemStyle d = new ItemStyle();
            d.Kind = (FragmentKind)Enum.Parse(typeof(FragmentKind), AttributeChecker.GetTextValue(c, ResourceStrings.KindAttribute()));
            // Length, OffsetA, GapA, Delay, Rate and Duration are read through AttributeChecker.
            // OffsetB and Limit are read as fragment variables without a presence check.
            d.Length = AttributeChecker.GetVariableValue(c, ResourceStrings.LengthAttribute(), false);
            d.OffsetA = AttributeChecker.GetVariableValue(c, ResourceStrings.OffsetAAttribute(), false);
            d.GapA = AttributeChecker.GetVariableValue(c, ResourceStrings.GapAAttribute(), false);
            d.Delay = AttributeChecker.GetVariableValue(c, ResourceStrings.DelayAttribute(), false);
            d.Rate = AttributeChecker.GetVariableValue(c, ResourceStrings.RateAttribute(), false);
            d.Duration = AttributeChecker.GetVariableValue(c, ResourceStrings.DurationAttribute(), false);
            d.OffsetB = global::A.AttributeFinder.GetFragmentVariableValue(c, ResourceStrings.OffsetBParameter(), false, false, true).GetParameter().Value;
            d.Limit = global::A.AttributeFinder.GetFragmentVariableValue(c, ResourceStrings.LimitParameter(), false, false, true).GetParameter().Value;
            // Weight, Margin2 and Pressure are optional. They are read only when Exists reports
            // them, so fragments that lack them leave those properties at their ItemStyle
            // defaults.
            if(AttributeChecker.Exists(c, ResourceStrings.WeightParameter(), true))
            {
                d.Weight = global::A.AttributeFinder.GetFragmentVariableValue(c, ResourceStrings.WeightParameter(), false, false, true).GetParameter().Value;
            }

            if(AttributeChecker.Exists(c, ResourceStrings.Margin2Parameter(), true))
            {
                d.Margin2 = global::A.AttributeFinder.GetFragmentVariableValue(c, ResourceStrings.Margin2Parameter(), false, false, true).GetParameter().Value;
            }

            if(AttributeChecker.Exists(c, ResourceStrings.PressureParameter(), true))
            {
                d.Pressure = global::A.AttributeFinder.GetFragmentVariableValue(c, ResourceStrings.PressureParameter(), false, false, true).GetParameter().Value;
            }

            // Boolean flags are stored as variables whose parameter text is compared with the
            // resource true text using ordinary string equality. Any other text, including the
            // same word in different casing, yields false.
            if(global::A.AttributeFinder.GetFragmentVariableValue(c, ResourceStrings.InvertedParameter(), false, false, true).GetParameter().ToString() == ResourceStrings.TrueText())
            {
                d.Inverted = true;
            }
            else
            {
                d.Inverted = false;
            }

            if(global::A.AttributeFinder.GetFragmentVariableValue(c, ResourceStrings.HiddenParameter(), false, false, true).GetParameter().ToString() == ResourceStrings.TrueText())
            {
                d.Hidden = true;
            }
            else
            {
                d.Hidden = false;
            }

            // The format is stored as a text key and parsed back into an ItemFormat by the
            // dimension builder, which is the counterpart of the Format used in GetBaseLength and
            // MapUnitToText.
            d.Format = DimensionBuilder.ParseLeaderKey(AttributeChecker.GetTextValue(c, ResourceStrings.FormatAttribute()));
            return d;
        }

        /// <summary>
        /// Определить динамическую высоту профиля
        /// </summary>
        /// <param name="c">Параметры профиля</param>
        /// <returns>Возвращает динамическую ширину профиля</returns>
        public static double GetBaseLength(ItemStyle c)
        {
            // Only the Compact, Full, Custom and Extended (bevel) formats add a base length. Default and
            // any other format leave it at 0.
            double d = 0;
            switch(c.Format)
            {
            case ItemFormat.Compact:
            case ItemFormat.Full:
            case ItemFormat.Custom:
                d = c.Delay;
                break;
            case ItemFormat.Extended:
                // Extended formats derive the base length from the bevel instead of storing it:
                // ComputeBevelLength(Duration, Length, Rate). For example, Duration 30, Length 10
                // and Rate 90 give (30 − 10) / 2 / tan 45° = 10.
                d = ComputeBevelLength(c.Duration, c.Length, c.Rate);
                break;
            }

            return d;
        }

        /// <summary>
        /// Получить толщину полки полки от параметра
        /// </summary>
        /// <param name="c">Параметр</param>
        /// <returns>Возвращает толщину</returns>
        public static double ParseDoubleInvariant(string c)
        {
            double d = 16;
            // Parses with NumberStyles.Float under the culture whose name comes from the resource
            // string, so the decimal separator is that culture's and not the current thread's.
            // Float accepts surrounding whitespace, a leading sign, a decimal point and an
            // exponent, but not thousands separators.
            double.TryParse(c, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo(ResourceStrings.CultureName()), out d);
            return d;
        }

        /// <summary>
        /// Получить минимальный боковой допуск для размещения профилей
        /// </summary>
        /// <param name="c">Поверхность полки профиля 1</param>
        /// <param name="d">Поверхность полки профиля 2</param>
        /// <param name="k">Угол между полками</param>
        /// <param name="l">Параметры профиля</param>
        /// <returns>Боковой допуск</returns>
        public static double ComputeSurfaceGap(BaseSurface c, BaseSurface d, double k, PatternSettings l)
        {
            // Lateral clearance needed between two flange surfaces that meet at a non-right angle.
            // m stays 0 unless both surfaces exist, k is not near zero, and the angle between
            // their normals is not a multiple of 90°.
            var m = 0d;
            if(c != null && d != null && Math.Abs(k) > 1e-05)
            {
                // n is the span used for the clearance: k plus twice the pattern diagonal. With k
                // = 10 and a diagonal of 25, n = 60.
                var n = 2 *(k *0.5 + ComputeDiagonal(l));
                // Both normals are sampled at surface parameter (0, 0). For curved surfaces the
                // result therefore depends on where that parameter origin lies.
                var r = (BaseDirection)c.Normal(new UV(0, 0));
                var o = VectorMath.AngleBetween(r, (BaseDirection)d.Normal(new UV(0, 0)));
                // The angle is treated as degrees because it is passed to ToRadians below. Exact
                // multiples of 90° fail this test and leave the clearance at 0, while an angle
                // such as 45° (45 % 90 = 45) passes.
                if(Math.Abs(o)%90 > 0)
                {
                    // Half of |n · tan(angle)| plus a 1e-5 margin. With n = 60 and an angle of 45°
                    // this is 60 · 1 / 2 + 0.00001 = 30.00001.
                    m = Math.Abs(n * Math.Tan(AngleMath.ToRadians(o))) *0.5 + 1e-05;
                }
            }

            return m;
        }

        /// <summary>
        /// Only the first RowCount − 1 row entries and ColumnCount − 1 column entries are summed,
        /// matching the count of spacings between that many positions.
        /// </summary>
        private static double ComputeDiagonal(PatternSettings c)
        {
            // A null pattern adds no diagonal, so ComputeSurfaceGap then works from k alone.
            if(c == null)
            {
                return 0;
            }

            var d = 0d;
            var k = 0d;
            var l = 0d;
            // Summed spacings along each axis. With RowCount 3, row values 10 and 20 give k = 30;
            // with ColumnCount 2, the column value 40 gives l = 40. A count of 0 or 1 leaves that
            // sum at 0.
            for(var m = 1; m < c.RowCount(); m++)
            {
                k += c.RowValues()[m - 1].Value;
            }

            for(var n = 1; n < c.ColumnCount(); n++)
            {
                l += c.ColumnValues()[n - 1].Value;
            }

            // Centered patterns measure from the middle, so half of each sum is used: √(30²/4 +
            // 40²/4) = √(225 + 400) = 25. Corner patterns use the full sums: √(900 + 1600) = 50.
            // Any other display state returns 0.
            if(c.Geometry().State == DisplayState.Centered)
            {
                d = Math.Sqrt(k * k / 4 + l * l / 4);
            }
            else if(c.Geometry().State == DisplayState.Corner)
            {
                d = Math.Sqrt(k * k + l * l);
            }

            return d;
        }

        /// <summary>
        /// Largest far edge among the measured flanges: each option's Offset plus a reach. With
        /// options (Offset 10, Scale 50) and (Offset 5, Scale 70), both primary, the result is
        /// max(60, 75) = 75. A null or empty list gives 0.
        /// </summary>
        private static double GetMaxExtent(FragmentSettings c, List<DisplayOptions> d)
        {
            if(d == null ||d.Count == 0)
            {
                return 0d;
            }

            var k = 0d;
            for(var l = 0; l < d.Count; l++)
            {
                var m = 0d;
                // A Secondary specification entry replaces the measured Scale with a stored value:
                // Limit normally, OffsetB when Inverted. Options beyond the end of the
                // specification list always use their measured Scale.
                if(l < c.SpecificationEntries().Count() && c.SpecificationEntries()[l].Kind == FragmentKind.Secondary)
                {
                    if(!c.SpecificationEntries()[l].Inverted)
                    {
                        m = c.SpecificationEntries()[l].Limit;
                    }
                    else
                    {
                        m = c.SpecificationEntries()[l].OffsetB;
                    }
                }
                else
                {
                    m = d[l].Scale;
                }

                var n = d[l].Offset + m;
                if(n > k)
                {
                    k = n;
                }
            }

            return k;
        }

        /// <summary>
        /// True when any of the first d specification entries is Secondary. A null or empty
        /// specification list gives false before AnyFragmentWithType runs, and so does a list
        /// shorter than d.
        /// </summary>
        private static bool HasOuterType(FragmentSettings c, int d)
        {
            if(c == null ||c.SpecificationEntries() == null ||c.SpecificationEntries().Count() == 0)
            {
                return false;
            }

            return AnyFragmentWithType(c.SpecificationEntries(), d);
        }

        /// <summary>
        /// Расчитать параметры партиклинов в 2D виде
        /// </summary>
        /// <param name="c">Параметры профиля</param>
        /// <param name="d">Параметры партиклинов</param>
        /// <returns>Возаращает рассчитанные габариты</returns>
        public static RangeSettings BuildDimensionResult(FragmentSettings c, List<DisplayOptions> d)
        {
            // Builds the minimum, maximum and step range for a profile by stacking the sizes of
            // its attached designations onto the measured flange extent. A null settings object
            // yields an empty RangeSettings.
            RangeSettings k = new RangeSettings();
            if(c == null)
            {
                return k;
            }

            // Entry 0 supplies the base length, so the specification list needs at least one item.
            // d must be non-null here because d.Count is read directly, even though GetMaxExtent
            // itself tolerates null.
            var l = c.SpecificationEntries()[0];
            var m = GetMaxExtent(c, d);
            var n = HasOuterType(c, d.Count);
            var o = new DrawingOptions();
            var p = 0d;
            // The base length p is taken off the extent only for building-element parts outside
            // the Flat, FlatStrip, FlatSheet and Rod categories. For those four categories p stays
            // 0.
            if(c.HasBuildingElementPartFragment() && c.BuildingElementPartDesignation() != null && c.BuildingElementPartDesignation().GetCategory() != ConnectorType.Flat && c.BuildingElementPartDesignation().GetCategory() != ConnectorType.FlatStrip && c.BuildingElementPartDesignation().GetCategory() != ConnectorType.FlatSheet && c.BuildingElementPartDesignation().GetCategory() != ConnectorType.Rod)
            {
                p = GetBaseLength(l);
            }

            var q = 0d;
            var r = 0d;
            var s = 0d;
            // q (minimum), r (maximum) and s (step) all start at the flange extent minus the base
            // length, and stay 0 when no flanges were measured. With m = 120 and p = 20 each
            // starts at 100. Each designation below then adds its size to some of them.
            if(d.Count > 0)
            {
                q = m - p;
                r = m - p;
                s = m - p;
            }

            // The structural-element part adds its catalog width to all three sums. It is placed
            // at offset 0, which makes it the innermost band.
            if(c.HasStructuralElementPartFragment() && c.StructuralElementPartDesignation() != null && !string.IsNullOrWhiteSpace(c.StructuralElementPartDesignation().GetLabel()) && !o.AutoScale)
            {
                o.AutoScaleValue(GetDistanceFromDocument(c.StructuralElementPartDesignation().GetLabel(), c.StructuralElementPartDesignation().GetTag(), c.SheetThickness()));
                o.AutoScaleOffset(0);
                o.AutoScale = true;
                q += o.AutoScaleValue();
                r += o.AutoScaleValue();
                s += o.AutoScaleValue();
            }

            if(c.HasComponentFragment() && c.ComponentDesignation() != null && !string.IsNullOrWhiteSpace(c.ComponentDesignation().GetLabel()) && !o.Highlight)
            {
                o.HighlightValue(GetDistanceFromDocument(c.ComponentDesignation().GetLabel(), c.ComponentDesignation().GetTag(), c.SheetThickness()));
                // The component band is placed just inside the structural band: its offset is
                // minus the AutoScale width. If AutoScale is 15, Highlight sits at −15 and the two
                // widths stack inward from 0.
                o.HighlightOffset(0 - o.AutoScaleValue());
                o.Highlight = true;
                q += o.HighlightValue();
                r += o.HighlightValue();
                s += o.HighlightValue();
            }

            if(c.HasBuildingElementPartFragment() && c.BuildingElementPartDesignation() != null && !string.IsNullOrWhiteSpace(c.BuildingElementPartDesignation().GetLabel()))
            {
                if(!o.SnapToGrid)
                {
                    // The building-element part's catalog height is stored as the grid band. Its
                    // offset is minus the two bands already placed, so it continues the inward
                    // stack (for example, −15 − 8 = −23).
                    o.SnapToGridValue(LookupDatabaseValue(c.BuildingElementPartDesignation().GetLabel(), c.BuildingElementPartDesignation().GetTag(), c.SheetThickness()));
                    o.SnapToGridOffset(0 - o.AutoScaleValue() - o.HighlightValue());
                    o.SnapToGrid = true;
                    // Only the maximum r changes here. If any measured flange is Secondary, three
                    // grid heights are taken off r. Otherwise three are added, but only for
                    // non-channel parts or workshop parts, material groups, or assemblies or
                    // subassemblies without a part.
                    if(n)
                    {
                        r -= 3 * o.SnapToGridValue();
                    }
                    else if((c.HasPartFragment() && c.PartDesignation() != null && c.PartDesignation().GetCategory() != ConnectorType.Channel && c.PartDesignation().GetCategory() != ConnectorType.BentChannel) || (c.HasWorkshopPartFragment() && c.WorkshopPartDesignation() != null && c.WorkshopPartDesignation().GetCategory() != ConnectorType.Channel && c.WorkshopPartDesignation().GetCategory() != ConnectorType.BentChannel) || (c.IsMaterialGroupDetected() || (c.HasAssemblyFragment() && !c.HasPartFragment() && !c.HasWorkshopPartFragment()) || (c.HasSubassemblyFragment() && !c.HasPartFragment() && !c.HasWorkshopPartFragment())))
                    {
                        r += 3 * o.SnapToGridValue();
                    }
                }

                // For material groups the Flip band holds the building-element part's height. It
                // is added to the minimum and maximum but not to the step, and because it sets
                // Flip, the part designation branch further down is skipped.
                if(c.IsMaterialGroupDetected() && !o.Flip)
                {
                    o.FlipValue(LookupHeightValue(c.BuildingElementPartDesignation().GetLabel(), c.BuildingElementPartDesignation().GetTag(), c.SheetThickness()));
                    o.Flip = true;
                    q += o.FlipValue();
                    r += o.FlipValue();
                }
            }

            // Mirror, Lock, Flip and Rounded stack outward from the measured extent. Mirror starts
            // at m − p, Lock after Mirror, Flip after both, and Rounded after all three. With m −
            // p = 100, Mirror 8 and Lock 5, Lock's offset is 108 and Flip's is 113.
            if(c.HasAssemblyFragment() && c.AssemblyDesignation() != null && !string.IsNullOrWhiteSpace(c.AssemblyDesignation().GetLabel()) && !o.Mirror)
            {
                o.MirrorValue(GetDistanceFromDocument(c.AssemblyDesignation().GetLabel(), c.AssemblyDesignation().GetTag(), c.SheetThickness()));
                o.MirrorOffset(0 - p + m);
                o.Mirror = true;
                q += o.MirrorValue();
                r += o.MirrorValue();
                s += o.MirrorValue();
            }

            if(c.HasSubassemblyFragment() && c.SubassemblyDesignation() != null && !string.IsNullOrWhiteSpace(c.SubassemblyDesignation().GetLabel()) && !o.Lock)
            {
                o.LockValue(GetDistanceFromDocument(c.SubassemblyDesignation().GetLabel(), c.SubassemblyDesignation().GetTag(), c.SheetThickness()));
                o.LockOffset(0 - p + m + o.MirrorValue());
                o.Lock = true;
                q += o.LockValue();
                r += o.LockValue();
                s += o.LockValue();
            }

            // The part designation fills Flip only when no material group was detected; the
            // material-group branch above already owns Flip in that case.
            if(c.HasPartFragment() && c.PartDesignation() != null && !string.IsNullOrWhiteSpace(c.PartDesignation().GetLabel()) && (!c.IsMaterialGroupDetected() && !o.Flip))
            {
                // The part's category decides what is looked up: channel and bent channel types
                // return a catalog width, and every other category returns a height.
                o.FlipValue(GetDatabaseValueByType(c.PartDesignation().GetLabel(), c.PartDesignation().GetTag(), c.SheetThickness(), c.PartDesignation().GetCategory()));
                o.FlipOffset(0 - p + m + o.MirrorValue() + o.LockValue());
                o.Flip = true;
                q += o.FlipValue();
                r += o.FlipValue();
            }

            // The workshop part band widens the minimum and maximum only; the step s leaves out
            // Flip and Rounded, just as it leaves out the material-group Flip.
            if(c.HasWorkshopPartFragment() && c.WorkshopPartDesignation() != null && !string.IsNullOrWhiteSpace(c.WorkshopPartDesignation().GetLabel()) && !o.Rounded)
            {
                o.RoundedValue(GetDatabaseValueByType(c.WorkshopPartDesignation().GetLabel(), c.WorkshopPartDesignation().GetTag(), c.SheetThickness(), c.WorkshopPartDesignation().GetCategory()));
                o.RoundedOffset(0 - p + m + o.MirrorValue() + o.LockValue() + o.FlipValue());
                o.Rounded = true;
                q += o.RoundedValue();
                r += o.RoundedValue();
            }

            // The sums are copied out only when a building-element part designation with a
            // non-blank label exists. Otherwise the caller gets the default RangeSettings, and the
            // computed DrawingOptions are dropped. Only the minimum is rounded, to three decimals.
            if(c.HasBuildingElementPartFragment() && c.BuildingElementPartDesignation() != null && !string.IsNullOrWhiteSpace(c.BuildingElementPartDesignation().GetLabel()))
            {
                k.MinValue = Math.Round(q, 3);
                k.MaxValue = r;
                k.StepValue = s;
                k.Mode = o;
            }

            return k;
        }

        /// <summary>
        /// Определить максимальную ширину позиции в документе
        /// </summary>
        /// <param name="c">Путь к документу позиции</param>
        /// <param name="d">Параметр, по которому производится поиск в каталоге для профилей</param>
        /// <param name="k">Значение параметра, по которому производится поиск в каталоге</param>
        /// <returns>Возвращает максимальную ширину</returns>
        public static double GetDistanceFromDocument(string c, string d, double k)
        {
            // Measures a width by driving a document: open a temporary copy, set variable d to k,
            // regenerate, and measure between two named coordinate systems. Every failure returns
            // 0, and the temporary copy is disposed on each path where it was valid.
            var l = new TempFileCopy(c);
            if(l.IsValid)
            {
                var m = TFlex.Application.OpenDocument(l.TempPath, false, false);
                if(m == null)
                {
                    l.Dispose();
                    return 0;
                }

                // The variable change and regeneration happen inside a change block, and every
                // exit below cancels that block and closes the document. The temporary document is
                // therefore left unmodified when it is closed.
                m.BeginChanges(ResourceStrings.ChangesName());
                // If the document has no variable named d, the size cannot be driven, so 0 is
                // returned.
                if(!SetVariableValue(m, d, k))
                {
                    m.CancelChanges();
                    m.Close();
                    l.Dispose();
                    return 0;
                }

                m.Regenerate(new RegenerateOptions());
                var n = VectorMath.FindLcsList(m, ResourceStrings.WidthLcsName());
                if(n != null && n.Count >= 2)
                {
                    // The width is the distance between the origins of the first two coordinate
                    // systems found under the width name, divided by the factor from
                    // UnitScale.GetUnitToMeter. For example, a distance of 0.05 with a factor of
                    // 0.001 gives 50.
                    var o = ((BasePoint3D)n[0].Geometry.Origin).Distance((BasePoint3D)n[1].Geometry.Origin) / UnitScale.GetUnitToMeter(m);
                    m.CancelChanges();
                    m.Close();
                    l.Dispose();
                    return o;
                }

                // When fewer than two systems carry the main name, the alternative name is tried.
                // If it also finds fewer than two, the method closes the document and returns 0.
                n = VectorMath.FindLcsList(m, ResourceStrings.AltWidthLcsName());
                if(n != null && n.Count >= 2)
                {
                    var p = ((BasePoint3D)n[0].Geometry.Origin).Distance((BasePoint3D)n[1].Geometry.Origin) / UnitScale.GetUnitToMeter(m);
                    m.CancelChanges();
                    m.Close();
                    l.Dispose();
                    return p;
                }

                m.CancelChanges();
                m.Close();
                l.Dispose();
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Определить максимальную высоту позиции в документе
        /// </summary>
        /// <param name="c">Путь к документу позиции</param>
        /// <param name="d">Параметр, по которому производится поиск в каталоге</param>
        /// <param name="k">Значение параметра, по которому производится поиск в каталоге</param>
        /// <returns>Возвращает максимальную ширину</returns>
        public static double LookupDatabaseValue(string c, string d, double k)
        {
            // Looks up a height in a catalog table rather than by regeneration. It finds the row
            // whose key column d equals k and returns that row's height. A missing file, document,
            // key column or matching row all lead to 0.
            var l = new TempFileCopy(c);
            if(l.IsValid)
            {
                var m = TFlex.Application.OpenDocument(l.TempPath, false, true);
                if(m == null)
                {
                    l.Dispose();
                    return 0;
                }

                var n = 0d;
                // Only the first database carrying the catalog name is examined, because the break
                // at the end of its block leaves the loop.
                foreach(var p in m.GetDatabases())
                {
                    if(p.Name == ResourceStrings.CatalogDatabaseName())
                    {
                        var q = p is InternalDatabase ? (InternalDatabase)p : null;
                        // Columns are first looked up through FindColumnIndex. When that returns
                        // −1, a manual scan compares lowercased names, so a key column named with
                        // different casing from d is still found.
                        var r = DatabaseExtensions.FindColumnIndex(q, d);
                        var s = DatabaseExtensions.FindColumnIndex(q, ResourceStrings.HeightColumn());
                        var t = DatabaseExtensions.FindColumnIndex(q, ResourceStrings.HeightAltColumn());
                        var u = q.GetColumnCount();
                        if(r == -1)
                        {
                            for(var v = 0; v < u; v++)
                            {
                                if(q.GetColumnName(v).ToLower() == d.ToLower())
                                {
                                    r = v;
                                    break;
                                }
                            }
                        }

                        // Without a key column no row can be matched, so the result is 0 and the
                        // search stops.
                        if(r == -1)
                        {
                            n = 0;
                            break;
                        }

                        if(s == -1)
                        {
                            for(var w = 0; w < u; w++)
                            {
                                // The manual fallback for the height columns lowercases the stored
                                // column name and compares it with the resource text as given.
                                if(q.GetColumnName(w).ToLower() == ResourceStrings.HeightColumn())
                                {
                                    s = w;
                                    break;
                                }
                            }
                        }

                        if(t == -1)
                        {
                            for(var x = 0; x < u; x++)
                            {
                                if(q.GetColumnName(x).ToLower() == ResourceStrings.HeightAltColumnLower())
                                {
                                    t = x;
                                    break;
                                }
                            }
                        }

                        // The main height column is preferred over the alternative. The first row
                        // whose key is within 1e-5 of k wins: for k = 40, a row keyed 40.000001
                        // matches, while one keyed 40.001 does not.
                        if(s != -1)
                        {
                            var y = q.GetRecordCount();
                            for(var z = 0; z < y; z++)
                            {
                                var aa = q.GetRealValue(r, z);
                                var ab = q.GetRealValue(s, z);
                                if(Math.Abs(aa - k) < 1e-05)
                                {
                                    n = ab;
                                    break;
                                }
                            }
                        }
                        else if(t != -1)
                        {
                            var ac = q.GetRecordCount();
                            for(var ad = 0; ad < ac; ad++)
                            {
                                var ae = q.GetRealValue(r, ad);
                                var af = q.GetRealValue(t, ad);
                                if(Math.Abs(ae - k) < 1e-05)
                                {
                                    n = af;
                                    break;
                                }
                            }
                        }

                        break;
                    }
                }

                // A result of 0 covers every miss above, and also a stored height of exactly 0. In
                // either case a second database, named by the height-column resource and keyed by
                // the key column, is searched.
                if(n == 0)
                {
                    foreach(var ag in m.GetDatabases())
                    {
                        if(ag.Name == ResourceStrings.HeightColumn())
                        {
                            var ah = ag is InternalDatabase ? (InternalDatabase)ag : null;
                            var ai = DatabaseExtensions.FindColumnIndex(ah, ResourceStrings.KeyColumn());
                            var aj = DatabaseExtensions.FindColumnIndex(ah, ResourceStrings.HeightColumn());
                            var ak = ah.GetColumnCount();
                            if(aj == -1)
                            {
                                for(var am = 0; am < ak; am++)
                                {
                                    if(ah.GetColumnName(am).ToLower() == ResourceStrings.HeightColumn())
                                    {
                                        aj = am;
                                        break;
                                    }
                                }
                            }

                            // A missing height column ends the fallback search with the result
                            // still 0.
                            if(aj == -1)
                            {
                                break;
                            }

                            var al = ah.GetRecordCount();
                            for(var an = 0; an < al; an++)
                            {
                                var ao = ah.GetRealValue(ai, an);
                                var ap = ah.GetRealValue(aj, an);
                                if(Math.Abs(ao - k) < 1e-05)
                                {
                                    n = ap;
                                    break;
                                }
                            }

                            break;
                        }
                    }
                }

                // The document is closed before the temporary copy is disposed, on the same
                // pattern as the other catalog lookups.
                m.CancelChanges();
                m.Close();
                l.Dispose();
                return n;
            }

            return 0;
        }

        /// <summary>
        /// Определить максимальную ширину позиции в документе
        /// </summary>
        /// <param name="c">Путь к документу позиции</param>
        /// <param name="d">Параметр, по которому производится поиск в каталоге для профилей</param>
        /// <param name="k">Значение параметра, по которому производится поиск в каталоге</param>
        /// <returns>Возвращает максимальную ширину</returns>
        private static double LookupWidthValue(string c, string d, double k)
        {
            // Width counterpart of LookupDatabaseValue. It matches on key column d and returns the
            // width column, with no alternative column and no fallback database.
            var l = new TempFileCopy(c);
            if(l.IsValid)
            {
                var m = TFlex.Application.OpenDocument(l.TempPath, false, true);
                if(m == null)
                {
                    l.Dispose();
                    return 0;
                }

                var n = 0d;
                // This loop has no break after a successful match. Each database with the catalog
                // name is searched in turn, and a later match overwrites an earlier one; a
                // database without the key column ends the loop with 0.
                foreach(var p in m.GetDatabases())
                {
                    if(p.Name == ResourceStrings.CatalogDatabaseName())
                    {
                        var q = p is InternalDatabase ? (InternalDatabase)p : null;
                        var r = DatabaseExtensions.FindColumnIndex(q, d);
                        var s = DatabaseExtensions.FindColumnIndex(q, ResourceStrings.WidthColumn());
                        var t = q.GetColumnCount();
                        if(r == -1)
                        {
                            for(var v = 0; v < t; v++)
                            {
                                if(q.GetColumnName(v).ToLower() == d.ToLower())
                                {
                                    r = v;
                                    break;
                                }
                            }
                        }

                        if(r == -1)
                        {
                            n = 0;
                            break;
                        }

                        if(s == -1)
                        {
                            for(var w = 0; w < t; w++)
                            {
                                if(q.GetColumnName(w).ToLower() == ResourceStrings.WidthColumn())
                                {
                                    s = w;
                                    break;
                                }
                            }
                        }

                        // Without a width column, n stays 0 for this database. The match rule is
                        // the same as elsewhere: the first row whose key is within 1e-5 of k.
                        if(s != -1)
                        {
                            var u = q.GetRecordCount();
                            for(var x = 0; x < u; x++)
                            {
                                var y = q.GetRealValue(r, x);
                                var z = q.GetRealValue(s, x);
                                if(Math.Abs(y - k) < 1e-05)
                                {
                                    n = z;
                                    break;
                                }
                            }
                        }
                    }
                }

                m.CancelChanges();
                m.Close();
                l.Dispose();
                return n;
            }

            return 0;
        }

        /// <summary>
        /// Определить максимальную высоту позиции в документе
        /// </summary>
        /// <param name="c">Путь к документу позиции</param>
        /// <param name="d">Параметр, по которому производится поиск в каталоге для профилей</param>
        /// <param name="k">Значение параметра, по которому производится поиск в каталоге</param>
        /// <returns>Возвращает максимальную высоту</returns>
        public static double GetDatabaseValueByType(string c, string d, double k, ConnectorType l)
        {
            // Channel and bent channel profiles are sized by catalog width. All other categories
            // go through the two-stage height lookup.
            if(l == ConnectorType.Channel || l == ConnectorType.BentChannel)
            {
                return LookupWidthValue(c, d, k);
            }

            return LookupHeightValue(c, d, k);
        }

        /// <summary>
        /// Определить максимальную высоту позиции в документе
        /// </summary>
        /// <param name="c">Путь к документу позиции</param>
        /// <param name="d">Параметр, по которому производится поиск в каталоге для профилей</param>
        /// <param name="k">Значение параметра, по которому производится поиск в каталоге</param>
        /// <returns>Возвращает максимальную высоту</returns>
        private static double LookupHeightValue(string c, string d, double k)
        {
            // Two-stage height lookup. First the document is driven: variable d is set to k, the
            // document is regenerated, and a height variable is read. If no height variable has a
            // value, the catalog table is searched with the variable names used as column names. m
            // records that a value was found.
            var l = 0d;
            var m = false;
            var n = new TempFileCopy(c);
            if(n.IsValid)
            {
                var o = TFlex.Application.OpenDocument(n.TempPath, false, true);
                if(o == null)
                {
                    n.Dispose();
                    return 0;
                }

                o.BeginChanges(ResourceStrings.ChangesName());
                // When d cannot be set, the regeneration and the variable reads are skipped, and
                // the catalog search below runs instead.
                if(!SetVariableValue(o, d, k))
                {
                    o.CancelChanges();
                }
                else
                {
                    o.Regenerate(new RegenerateOptions());
                    // The three variables are read in priority order: the maximum height first,
                    // then height, then the alternative height. The m flag makes the first one
                    // that has a value win, so later ones cannot overwrite it.
                    if(HasVariable(o, ResourceStrings.MaxHeightVariable()) && !m)
                    {
                        l = ReadVariableValue(o, ResourceStrings.MaxHeightVariable());
                        m = true;
                    }

                    if(HasVariable(o, ResourceStrings.HeightVariable()) && !m)
                    {
                        l = ReadVariableValue(o, ResourceStrings.HeightVariable());
                        m = true;
                    }

                    if(HasVariable(o, ResourceStrings.AltHeightVariable()) && !m)
                    {
                        l = ReadVariableValue(o, ResourceStrings.AltHeightVariable());
                        m = true;
                    }
                }

                // Catalog fallback. It runs only when no variable produced a value, including when
                // driving d failed.
                if(!m)
                {
                    foreach(var q in o.GetDatabases())
                    {
                        if(q.Name == ResourceStrings.CatalogDatabaseName())
                        {
                            var r = q is InternalDatabase ? (InternalDatabase)q : null;
                            var s = DatabaseExtensions.FindColumnIndex(r, d);
                            var t = DatabaseExtensions.FindColumnIndex(r, ResourceStrings.HeightVariable());
                            var u = DatabaseExtensions.FindColumnIndex(r, ResourceStrings.AltHeightVariable());
                            var v = r.GetColumnCount();
                            if(s == -1)
                            {
                                for(var w = 0; w < v; w++)
                                {
                                    if(r.GetColumnName(w).ToLower() == d.ToLower())
                                    {
                                        s = w;
                                        break;
                                    }
                                }
                            }

                            // A missing key column sets the height to 0 and stops searching
                            // further databases.
                            if(s == -1)
                            {
                                l = 0;
                                break;
                            }

                            if(t == -1)
                            {
                                for(var x = 0; x < v; x++)
                                {
                                    if(r.GetColumnName(x).ToLower() == ResourceStrings.HeightVariable())
                                    {
                                        t = x;
                                        break;
                                    }
                                }
                            }

                            if(u == -1)
                            {
                                for(var y = 0; y < v; y++)
                                {
                                    if(r.GetColumnName(y).ToLower() == ResourceStrings.AltHeightVariable())
                                    {
                                        u = y;
                                        break;
                                    }
                                }
                            }

                            // The height column is preferred over the alternative. The first row
                            // keyed within 1e-5 of k provides the value, as in
                            // LookupDatabaseValue.
                            if(t != -1)
                            {
                                var z = r.GetRecordCount();
                                for(var aa = 0; aa < z; aa++)
                                {
                                    var ab = r.GetRealValue(s, aa);
                                    var ac = r.GetRealValue(t, aa);
                                    if(Math.Abs(ab - k) < 1e-05)
                                    {
                                        l = ac;
                                        break;
                                    }
                                }
                            }
                            else if(u != -1)
                            {
                                var ad = r.GetRecordCount();
                                for(var ae = 0; ae < ad; ae++)
                                {
                                    var af = r.GetRealValue(s, ae);
                                    var ag = r.GetRealValue(u, ae);
                                    if(Math.Abs(af - k) < 1e-05)
                                    {
                                        l = ag;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The change block is cancelled and the document closed before the temporary copy
                // is disposed, so the regenerated state is dropped.
                o.CancelChanges();
                o.Close();
                n.Dispose();
                return l;
            }

            return l;
        }

        /// <summary>
        /// Получить толщину стенки из документа
        /// </summary>
        /// <param name="c">Документ</param>
        /// <param name="d">Ключ</param>
        /// <returns>Возвращает толщину стенки</returns>
        private static double GetMinimumThickness(string c, double d)
        {
            // Returns the smallest of the values that DocumentValues finds in the document for key
            // d under the wall category. No change block is opened here, so the document is only
            // closed.
            var k = new TempFileCopy(c);
            if(k.IsValid)
            {
                var l = TFlex.Application.OpenDocument(k.TempPath, false, true);
                if(l == null)
                {
                    k.Dispose();
                    return 0;
                }

                var m = Enumerable.Min(DocumentValues.FindMatchingValues(l, d, ConnectorType.Wall));
                l.Close();
                k.Dispose();
                return m;
            }

            k.Dispose();
            return 0;
        }

        /// <summary>
        /// Returns 0 both for a missing variable and for one that has no value. Because that is
        /// indistinguishable from a real 0, LookupHeightValue checks HasVariable before reading.
        /// </summary>
        private static double ReadVariableValue(Document c, string d)
        {
            global::A.ParameterValue k = AttributeFinder.Find(c, d);
            if(k != null && k.HasValue())
            {
                return k.GetParameter().Value;
            }

            return 0;
        }

        private static bool HasVariable(Document c, string d)
        {
            global::A.ParameterValue k = AttributeFinder.Find(c, d);
            if(k != null && k.HasValue())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the first variable whose name equals d exactly (a case-sensitive comparison) and
        /// sets its real value. It returns false when none matches, which callers treat as "this
        /// document cannot be driven by d".
        /// </summary>
        private static bool SetVariableValue(Document c, string d, double k)
        {
            Variable l = null;
            foreach(var n in c.GetVariables())
            {
                if(n.Name == d)
                {
                    l = n;
                    break;
                }
            }

            if(l != null)
            {
                l.RealValue = k;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Получить 3 основных параметра профиля
        /// </summary>
        /// <param name="c">Параметры элемента</param>
        /// <param name="d">Параметры профиля</param>
        /// <param name="k">Индекс</param>
        public static void ApplyOperationParameters(Fragments.ParameterSet c, PatternSettings d, int k)
        {
            // Copies a pattern section's settings into the pattern. Index k picks the
            // specification entry that is reset and resized, and the item at k + 1 pairs with that
            // entry, the same pairing used by CopyValuesToSegments. Null inputs leave everything
            // unchanged.
            if(c == null || d == null)
            {
                return;
            }

            if(d.Alignment == Dimensioning.Display.PlacementKind.Patterned)
            {
                // The section mode is cast straight to DisplayState. This state is what
                // ComputeDiagonal later reads to choose between the centred and corner diagonals.
                d.Geometry().State = (DisplayState)c.Section.GetMode();
                // With a row position and an entry at k, that entry is reset to a plain primary
                // flange: Default format, not inverted, not hidden.
                if(d.RowPosition > 0 && d.Header().SpecificationEntries().Count() > k)
                {
                    d.Header().SpecificationEntries()[k].Kind = FragmentKind.Primary;
                    d.Header().SpecificationEntries()[k].Format = ItemFormat.Default;
                    d.Header().SpecificationEntries()[k].Inverted = false;
                    d.Header().SpecificationEntries()[k].Hidden = false;
                }

                if(d.RowPosition > 0 && d.Items().Count > k + 1)
                {
                    d.Items()[k + 1].FaceMode = FastenerForm.CurrentVersion;
                    d.Items()[k + 1].SideMode = Alignment2.Center;
                }

                // Every item receives the same section X and Y offsets, not only the item at k +
                // 1.
                for(var l = 0; l < d.Items().Count; l++)
                {
                    d.Items()[l].OffsetX = c.Section.GetOffsetX();
                    d.Items()[l].OffsetY = c.Section.GetOffsetY();
                }

                // Circular patterns set a layer count, a spacing scale and a base value. Other
                // kinds set row and column counts, their spacing lists and their alignments, which
                // are the inputs ComputeDiagonal sums.
                if(c.Section.GetKind() == PatternKind.Circular)
                {
                    d.Layout().SetMode(ModeOption.ModeKind.ExtendedAlt);
                    d.Spacing(c.Section.GetLayers().IntValue);
                    d.Scale(c.Section.GetSpacingX());
                    // The base value is the negated Y spacing, so a spacing of 25 becomes a base
                    // of −25. The other branch applies the same rule.
                    d.BaseValue(new Parameter(0 - c.Section.GetSpacingY().Value));
                }
                else
                {
                    d.BaseValue(new Parameter(0 - c.Section.GetSpacingY().Value));
                    d.Layout().ApplyKind(c.Section.GetKind());
                    d.RowCount(c.Section.GetRows().IntValue);
                    d.ColumnCount(c.Section.GetColumns().IntValue);
                    d.RowValues(c.Section.GetPrimaryValues());
                    d.ColumnValues(c.Section.GetSecondaryValues());
                    d.PrimaryMode((App.Dialogs.Alignment)c.Section.GetAlignment());
                    d.SecondaryMode((App.Dialogs.Alignment)c.Section.GetSecondAlignment());
                }
            }

            // When thickness comes from the element, the section's gap becomes the header's sheet
            // thickness. Catalog lookups later use that thickness as their key.
            if(d.Pattern == Dimensioning.Display.PatternKind.FromElement)
            {
                d.Header().SetSheetThickness(c.Gap.Value);
            }

            // In the top view, the inner thickness of the section sets both the entry's Length and
            // the paired item's Thickness, so the two stay equal, as CopyValuesFromSegments
            // expects.
            if(d.Direction == App.Dialogs.ViewKind.Top)
            {
                if(d.RowPosition > 0 && d.Header().SpecificationEntries().Count() > k)
                {
                    d.Header().SpecificationEntries()[k].Length = c.Section.GetInnerSettings().GetThickness().Value;
                }

                if(d.RowPosition > 0 && d.Items().Count() > k + 1)
                {
                    d.Items()[k + 1].Thickness = new Parameter(c.Section.GetInnerSettings().GetThickness().Value);
                }
            }
        }

        /// <summary>
        /// Получить новый объект типа ParameterSet
        /// </summary>
        /// <param name="c">Общие параметры профиля 2D</param>
        /// <returns>Возвращает объект типа ParameterSet</returns>
        public static Fragments.ParameterSet CreateOperationData(PatternSettings c) => new Fragments.ParameterSet();

        /// <summary>
        /// Проверить по типу смещения
        /// </summary>
        /// <param name="c">Массив типов смещения</param>
        /// <param name="d">Кол-во полок</param>
        /// <returns>Истинно - присутствует тип "Внешнее", ложно - отсутствует тип "Внешнее"</returns>
        public static bool AnyFragmentWithType(ItemStyle[] c, int d)
        {
            // Only the first d entries are examined. With kinds [Primary, Secondary, Primary] and
            // d = 2 the result is true. With only two entries and d = 3 the result is false
            // without examining any kinds.
            var k = false;
            if(c.Count() < d)
            {
                return k;
            }

            for(var l = 0; l < d; l++)
            {
                if(c[l].Kind == FragmentKind.Secondary)
                {
                    k = true;
                    break;
                }
            }

            return k;
        }

        /// <summary>
        /// Получить тела, к которым будет добавлена деталь или доска
        /// </summary>
        /// <param name="c">Операция</param>
        /// <param name="d">Выбранная грань 1</param>
        /// <param name="k">Выбранная грань 2</param>
        /// <returns>Диапазон тел, по которым ведется привязка координат</returns>
        public static List<ModelBody> FindBodiesContainingFaces(Operation c, ModelFace d, ModelFace k)
        {
            // Collects the solids that own face d or face k, so that intersections are limited to
            // those bodies. The search runs only when d is given; when nothing is collected, every
            // solid of the operation is returned instead.
            var l = new List<ModelBody>();
            if(d != null)
            {
                foreach(var n in c.Geometry.Solid)
                {
                    var o = false;
                    foreach(var q in n.Faces)
                    {
                        // A body is added once, on the first of its faces that matches either
                        // face; the inner break then moves on to the next body.
                        if((d != null && q == d) || (k != null && q == k))
                        {
                            l.Add(n);
                            break;
                        }
                    }

                    if(o)
                    {
                        break;
                    }
                }
            }

            if(l.Count == 0)
            {
                l = c.Geometry.Solid.Cast<ModelBody>().ToList();
            }

            return l;
        }

        /// <summary>
        /// Расчитать актуальный профиль
        /// </summary>
        /// <param name="c">Документ</param>
        /// <param name="d">Координаты начальной точки</param>
        /// <param name="k">Операция</param>
        /// <param name="l">Поверхность полки начального угла</param>
        /// <param name="m">Поверхность полки конечного угла</param>
        /// <param name="n">Плоскость полки начального угла</param>
        /// <param name="o">Плоскость полки конечного угла</param>
        /// <param name="p">Количество полок</param>
        /// <param name="q">Направление</param>
        /// <returns>Возвращает параметры пересечения точки с телом</returns>
        public static DisplayOptions ComputeFaceIntersection(Document c, ModelPoint3D d, Operation k, ModelFace l, ref ModelFace m, Workplane n, Workplane o, int p, BaseDirection q)
        {
            // Measures along a ray from point d through the operation's bodies. It returns the
            // thickness between the nearest hit and the end of the profile, and the distance to
            // the nearest hit, converted to document units. It also resolves the end face through
            // ref m.
            Axis r = null;
            // The axis comes from VectorMath.BuildNormalAxis unless there is no start face or
            // workplane and an explicit direction q is supplied; in that case the ray starts at d
            // and runs along q.
            if(l != null || n != null || q == null)
            {
                r = (Axis)VectorMath.BuildNormalAxis(l, n, d, m, o);
            }
            else
            {
                r = new Axis(new Point3D(d), q);
            }

            var s = new List<Tuple<double, ModelFace>>();
            var t = false;
            foreach(var ah in FindBodiesContainingFaces(k, l, m))
            {
                foreach(var ab in ah.Faces)
                {
                    if(ab.Geometry.Surface != null)
                    {
                        // Each face's surface is intersected with a line along the axis, limited
                        // to curve parameters from 0 upward. Faces without a surface are skipped.
                        var ac = ab.Geometry.Surface.IntersectCurve(new LineCurve(r), new Interval(0, double.MaxValue), false, null);
                        if(ac != null)
                        {
                            for(uint ad = 0; ad < ac.Length; ad++)
                            {
                                if(ac[ad] != null && ac[ad].Coord != null)
                                {
                                    // Distances are rounded to six decimals with banker's
                                    // rounding, so hits that differ only by numerical noise
                                    // compare equal when the nearest and farthest values are
                                    // chosen.
                                    s.Add(Tuple.Create(Math.Round(d.Distance(ac[ad].Coord), 6, MidpointRounding.ToEven), ab));
                                    t = true;
                                }
                            }
                        }
                    }
                }
            }

            // With no intersections at all, an empty DisplayOptions is returned and m is left
            // unchanged.
            if(!t ||s.Count == 0)
            {
                return new DisplayOptions();
            }

            ModelFace u = null;
            var v = double.MaxValue;
            var w = double.MinValue;
            // v becomes the nearest finite distance and w the farthest, with u the face that
            // produced w. Infinite distances are skipped. With hits at 2, 5 and 9, v = 2, w = 9,
            // and u is the face hit at 9.
            for(var af = 0; af < s.Count; af++)
            {
                if(!double.IsInfinity(s[af].Item1))
                {
                    if(v > s[af].Item1)
                    {
                        v = s[af].Item1;
                    }

                    if(w < s[af].Item1)
                    {
                        w = s[af].Item1;
                        u = s[af].Item2;
                    }
                }
            }

            // An end face passed in by the caller takes precedence. Otherwise the farthest face is
            // written back through m, so repeated calls with the same ref variable all measure to
            // one face.
            if(m != null)
            {
                u = m;
            }
            else
            {
                m = u;
            }

            var x = 0d;
            // A second measure to the end surface or workplane is taken when either exists.
            if(m != null || o != null)
            {
                x = ComputeIntersectionDistance(c, d, l, u, n, o, q);
            }

            // A result below 1e-5 (0, a negative value or double.MinValue) counts as missing, so
            // the farthest hit is used instead.
            if(x < 1e-05)
            {
                x = w;
            }

            // The thickness is the nearer of the two far measures minus the nearest hit. With v =
            // 2, w = 9 and x = 7 this gives 7 − 2 = 5. If that is below 1e-5, the full span w − v
            // is used.
            var y = Math.Min(x, w) - v;
            if(y < 1e-05)
            {
                y = w - v;
            }

            // Both the thickness and the start distance are divided by the unit-to-metre factor.
            // The flange index p and the operation's object id are stored alongside for later use.
            return new DisplayOptions(y / UnitScale.GetUnitToMeter(c), v / UnitScale.GetUnitToMeter(c), p, (ulong)k.ObjectId);
        }

        /// <summary>
        /// Получить полную длину для одного профиля
        /// </summary>
        /// <param name="c">Документ профиля</param>
        /// <param name="d">Координаты первой точки</param>
        /// <param name="k">Поверхность первой полки</param>
        /// <param name="l">Поверхность второй полки</param>
        /// <param name="m">Плоскость первой полки</param>
        /// <param name="n">Плоскость второй полки</param>
        /// <param name="o">Направление</param>
        /// <returns>Возвращает полную длину профиля</returns>
        public static double ComputeIntersectionDistance(Document c, ModelPoint3D d, ModelFace k, ModelFace l, Workplane m, Workplane n, BaseDirection o)
        {
            // Distance from point d to the farthest intersection with the end surface, along the
            // same axis rule as ComputeFaceIntersection. Each surface comes from its face when one
            // is given, and otherwise from its workplane.
            var p = double.MinValue;
            var q = double.MaxValue;
            BaseSurface r = null;
            BaseSurface s = null;
            if(k != null)
            {
                r = (BaseSurface)k.Geometry.Surface;
            }
            else if(m != null)
            {
                r = (BaseSurface)m.Geometry.Surface;
            }

            if(l != null)
            {
                s = (BaseSurface)l.Geometry.Surface;
            }
            else if(n != null)
            {
                s = (BaseSurface)n.Geometry.Surface;
            }

            Axis t = null;
            // The axis is built exactly as in ComputeFaceIntersection, so both methods measure
            // along the same line for the same inputs.
            if(k != null || m != null || o == null)
            {
                t = (Axis)VectorMath.BuildNormalAxis(k, m, d, l, n);
            }
            else
            {
                t = new Axis(new Point3D(d), o);
            }

            if(r != null && s != null)
            {
                var u = r.IntersectCurve(new LineCurve(t), new Interval(0, double.MaxValue), false, null);
                var v = s.IntersectCurve(new LineCurve(t), new Interval(0, double.MaxValue), false, null);
                if(u != null && u.Length != 0 && v != null && v.Length != 0)
                {
                    for(uint w = 0; w < u.Length; w++)
                    {
                        var x = u[w];
                        if(x.Coord != null)
                        {
                            var y = x.Coord.Distance(d);
                            if(y < q)
                            {
                                q = y;
                            }
                        }
                    }

                    // The end surface's farthest hit from d becomes the result.
                    for(uint z = 0; z < v.Length; z++)
                    {
                        var aa = v[z];
                        if(aa.Coord != null)
                        {
                            var ab = aa.Coord.Distance(d);
                            if(ab > p)
                            {
                                p = ab;
                            }
                        }
                    }

                    if(q == double.MaxValue)
                    {
                        q = 0;
                    }

                    // When hits exist but none has coordinates, the result drops back to 0.
                    if(p == double.MinValue)
                    {
                        p = 0;
                    }
                }
            }
            else if(s != null)
            {
                var ac = s.IntersectCurve(new LineCurve(t), new Interval(0, double.MaxValue), false, null);
                if(ac != null && ac.Length != 0)
                {
                    for(uint ad = 0; ad < ac.Length; ad++)
                    {
                        var ae = ac[ad];
                        if(ae.Coord != null)
                        {
                            var af = ae.Coord.Distance(d);
                            if(af > p)
                            {
                                p = af;
                            }
                        }
                    }

                    if(p == double.MinValue)
                    {
                        p = 0;
                    }
                }
            }

            return p;
        }

        /// <summary>
        /// Присвоить поверхности для профиля
        /// </summary>
        /// <param name="c">Итоговые поверхноссти для профиля</param>
        /// <param name="d">Параметры профиля</param>
        public static void ApplyFragmentToParameters(ParameterSet c, ItemStyle d)
        {
            // Writes the style's geometry into the parameter set. Duration becomes Length, Delay
            // becomes Offset, Rate becomes Angle, GapA becomes Depth, OffsetA becomes Radius and
            // Length becomes Pitch. ApplyParametersToFragment reverses this mapping field by
            // field.
            if(d != null && c != null)
            {
                c.SetCategory(d.Format);
                c.SetLength(new Parameter(d.Duration));
                c.SetOffset(new Parameter(d.Delay));
                c.SetAngle(new Parameter(d.Rate));
                c.SetDepth(new Parameter(d.GapA));
                c.SetRadius(new Parameter(d.OffsetA));
                c.SetPitch(new Parameter(d.Length));
            }
        }

        /// <summary>
        /// Присвоить поверхности для полки
        /// </summary>
        /// <param name="c">Параметры полки</param>
        /// <param name="d">Итоговые поверхности</param>
        public static void ApplyParametersToFragment(ItemStyle c, ParameterSet d)
        {
            if(d != null && c != null)
            {
                c.Format = d.GetCategory();
                c.Duration = ParameterUtil.ToDouble(d.GetLength());
                c.Delay = ParameterUtil.ToDouble(d.GetOffset());
                c.Rate = ParameterUtil.ToDouble(d.GetAngle());
                c.GapA = ParameterUtil.ToDouble(d.GetDepth());
                c.OffsetA = ParameterUtil.ToDouble(d.GetRadius());
                c.Length = ParameterUtil.ToDouble(d.GetPitch());
            }
        }

        /// <summary>
        /// Применить с поверхностям параметры поверхности
        /// </summary>
        /// <param name="c">Параметры поверхности</param>
        public static void ResetParameters(ParameterSet c)
        {
            // Only the category is reset to Default; the other parameter values are left as they
            // were.
            if(c != null)
            {
                c.SetCategory(ItemFormat.Default);
            }
        }

        /// <summary>
        /// Применить для полки параметры поверхности
        /// </summary>
        /// <param name="c">Параметры полки</param>
        public static void ResetFragment(ItemStyle c)
        {
            // Only the format returns to Default, which also makes GetBaseLength return 0 for this
            // style.
            if(c != null)
            {
                c.Format = ItemFormat.Default;
            }
        }

        /// <summary>
        /// Создать подсказку для размеров
        /// </summary>
        /// <param name="c">Параметры профиля</param>
        /// <param name="d">Параметры размеров профиля</param>
        /// <param name="k">Параметры партиклинов</param>
        /// <returns>Возвращает подсказку для размера</returns>
        public static string BuildDimensionText(FragmentSettings c, DrawingOptions d, List<DisplayOptions> k)
        {
            // Builds a multi-line tooltip. It starts with a header, adds one line per enabled
            // band, and adds one line per measured flange. Every value is rounded to two decimals.
            var l = ResourceStrings.TooltipHeader();
            // ShowGrid and ShowLabels are reported as heights. ShowDimensions, ShowHidden,
            // AutoScale, Highlight, Mirror and Lock are reported as widths.
            if(d.ShowGrid)
            {
                l += Environment.NewLine + ResourceStrings.HeightLabel() + Math.Round(d.ShowGridValue(), 2);
            }

            if(d.ShowLabels)
            {
                l += Environment.NewLine + ResourceStrings.HeightLabel() + Math.Round(d.ShowLabelsValue(), 2);
            }

            if(d.ShowDimensions)
            {
                l += Environment.NewLine + ResourceStrings.WidthLabel() + Math.Round(d.ShowDimensionsValue(), 2);
            }

            if(d.ShowHidden)
            {
                l += Environment.NewLine + ResourceStrings.WidthLabel() + Math.Round(d.ShowHiddenValue(), 2);
            }

            if(d.AutoScale)
            {
                l += Environment.NewLine + ResourceStrings.WidthLabel() + Math.Round(d.AutoScaleValue(), 2);
            }

            if(d.Highlight)
            {
                l += Environment.NewLine + ResourceStrings.WidthLabel() + Math.Round(d.HighlightValue(), 2);
            }

            if(k != null)
            {
                var n = 1;
                var o = 0;
                foreach(var q in k)
                {
                    var r = 0d;
                    // Only the first flange has the base length taken off its offset. A Scale of
                    // 120 with a base of 20 shows 100, while later flanges show their Scale
                    // unchanged.
                    if(n == 1)
                    {
                        r = GetBaseLength(c.SpecificationEntries()[o]);
                    }

                    // Kind is compared with the enum's zero value. Flanges of that kind show the
                    // measured offset, while the others show the stored Limit, or OffsetB when
                    // inverted, matching GetMaxExtent. Each measured flange reads the
                    // specification entry at the same position.
                    if(c.SpecificationEntries()[o].Kind == 0)
                    {
                        l += Environment.NewLine + ResourceStrings.FlangeLabel() + n + ResourceStrings.OffsetLabel() + Math.Round(q.Scale - r, 2);
                    }
                    else if(c.SpecificationEntries()[o].Inverted == false)
                    {
                        l += Environment.NewLine + ResourceStrings.FlangeLabel() + n + ResourceStrings.LimitLabel() + Math.Round(c.SpecificationEntries()[o].Limit, 2);
                    }
                    else
                    {
                        l += Environment.NewLine + ResourceStrings.FlangeLabel() + n + ResourceStrings.AltLimitLabel() + Math.Round(c.SpecificationEntries()[o].OffsetB, 2);
                    }

                    n++;
                    o++;
                }
            }

            if(d.Mirror)
            {
                l += Environment.NewLine + ResourceStrings.WidthLabel() + Math.Round(d.MirrorValue(), 2);
            }

            if(d.Lock)
            {
                l += Environment.NewLine + ResourceStrings.WidthLabel() + Math.Round(d.LockValue(), 2);
            }

            if(d.Flip)
            {
                // For a part that is a channel or bent channel and not in a material group, Flip
                // is labelled as depth, matching the width lookup chosen in
                // GetDatabaseValueByType. Otherwise it is labelled as height.
                if(!c.IsMaterialGroupDetected() && (c.PartDesignation().GetCategory() == ConnectorType.Channel || c.PartDesignation().GetCategory() == ConnectorType.BentChannel))
                {
                    l += Environment.NewLine + ResourceStrings.DepthLabel() + Math.Round(d.FlipValue(), 2);
                }
                else
                {
                    l += Environment.NewLine + ResourceStrings.HeightLabel() + Math.Round(d.FlipValue(), 2);
                }
            }

            if(d.Rounded)
            {
                if(c.WorkshopPartDesignation().GetCategory() == ConnectorType.Channel || c.WorkshopPartDesignation().GetCategory() == ConnectorType.BentChannel)
                {
                    l += Environment.NewLine + ResourceStrings.DepthLabel() + Math.Round(d.RoundedValue(), 2);
                }
                else
                {
                    l += Environment.NewLine + ResourceStrings.HeightLabel() + Math.Round(d.RoundedValue(), 2);
                }
            }

            return l;
        }

        /// <summary>
        /// Расчитать размеры 3D-профиля
        /// </summary>
        /// <param name="c">Параметры стойки</param>
        /// <param name="d">Координаты партиклинов стойки</param>
        /// <returns>Возвращает высоту и ширину профиля в 3D</returns>
        public static RangeSettings BuildDimensionResultWithLabel(FragmentSettings c, List<DisplayOptions> d)
        {
            // Same range as BuildDimensionResult, but the maximum is then replaced by a nearest
            // value from VectorMath. Without a building-element part designation and fragment, an
            // empty range is returned before any work is done.
            var k = new RangeSettings();
            if(c.BuildingElementPartDesignation() == null ||!c.HasBuildingElementPartFragment())
            {
                return k;
            }

            var l = false;
            // l is true for non-channel parts or workshop parts, and for assemblies or
            // subassemblies without a part. It uses the same categories as the grid rule in
            // BuildDimensionResult, but leaves out material groups.
            if((c.HasPartFragment() && c.PartDesignation() != null && c.PartDesignation().GetCategory() != ConnectorType.Channel && c.PartDesignation().GetCategory() != ConnectorType.BentChannel) || (c.HasWorkshopPartFragment() && c.WorkshopPartDesignation() != null && c.WorkshopPartDesignation().GetCategory() != ConnectorType.Channel && c.WorkshopPartDesignation().GetCategory() != ConnectorType.BentChannel) || (c.HasAssemblyFragment() && !c.HasPartFragment() && !c.HasWorkshopPartFragment()) || (c.HasSubassemblyFragment() && !c.HasPartFragment() && !c.HasWorkshopPartFragment()))
            {
                l = true;
            }

            k = BuildDimensionResult(c, d);
            // The computed maximum is passed to VectorMath.FindNearestValue with the part label,
            // the sheet thickness and l, and its result replaces the maximum.
            k.MaxValue = VectorMath.FindNearestValue(c.BuildingElementPartDesignation().GetLabel(), c.SheetThickness(), k.MaxValue, l);
            return k;
        }

        /// <summary>
        /// Обновить параметры полки
        /// </summary>
        /// <param name="c">Параметры профиля</param>
        public static void CopyValuesFromSegments(PatternSettings c)
        {
            // Item d feeds entry d − 1, and item 0 has no entry. With three items, items 1 and 2
            // update entries 0 and 1.
            for(var d = 1; d < c.Items().Count; d++)
            {
                var k = c.Items()[d].Thickness.Value;
                c.Header().SpecificationEntries()[d - 1].Length = k;
            }
        }

        /// <summary>
        /// Обновить параметры на месте
        /// </summary>
        /// <param name="c">Параметры профиля</param>
        public static void CopyValuesToSegments(PatternSettings c)
        {
            // Reverse of CopyValuesFromSegments: entry d writes item d + 1. Items must therefore
            // hold at least one more element than the specification entries.
            for(var d = 0; d < c.Header().SpecificationEntries().Length; d++)
            {
                var k = c.Header().SpecificationEntries()[d].Length;
                c.Items()[d + 1].Thickness.Value = k;
            }
        }

        /// <summary>
        /// Расчитать геометрические параметры модели профиля
        /// </summary>
        /// <param name="c">Документ профиля</param>
        /// <param name="d">Параметр первой точки профиля</param>
        /// <param name="k">Параметры первой полки профиля</param>
        /// <param name="l">Параметры второй полки профиля</param>
        /// <param name="m">Координаты партиклинов профиля</param>
        /// <returns>Возвращает параметры партиклинов 3D-профиля</returns>
        public static List<DisplayOptions> ComputeFacePairDistances(Document c, List<ItemState> d, ShiftState k, ShiftState l, List<ElementState> m)
        {
            // Measures each element along the same ray, from the first item's point, between the
            // start and end flange faces or workplanes. Any missing input yields an empty list.
            var n = new List<DisplayOptions>();
            if(d != null && d.Count > 0 && k != null && l != null && m != null)
            {
                var o = UnitScale.GetPoint(c, (ObjectId)d.First().Id);
                var p = VectorMath.GetPlanarFace(c, (ObjectId)k.Start);
                var q = VectorMath.GetWorkplane(c, (ObjectId)k.Start);
                var r = VectorMath.GetPlanarFace(c, (ObjectId)l.Start);
                var s = VectorMath.GetWorkplane(c, (ObjectId)l.Start);
                // r is passed by ref. The first call can fill it with the farthest face found, and
                // every later element is then measured to that same end face.
                foreach(var u in m)
                {
                    var v = VectorMath.GetOperation(c, u.Id);
                    var w = ComputeFaceIntersection(c, o, v, p, ref r, q, s, u.Index, null);
                    // Each result keeps the element's index, and the element's kind and visibility
                    // are copied onto it.
                    w.Mode = u.Kind;
                    w.Enabled = u.IsVisible;
                    n.Add(w);
                }
            }

            return n;
        }

        /// <summary>
        /// Расчитать длину от размера до точки пересечения
        /// </summary>
        /// <param name="c">Документ</param>
        /// <param name="d">Начальная точка</param>
        /// <param name="k">Начальная грань</param>
        /// <param name="l">Грань для пересечения</param>
        /// <param name="m">Операция грани расчета</param>
        /// <param name="n">Операции грани пересечения</param>
        /// <param name="o">Направление</param>
        /// <returns>Возвращает список пересечений</returns>
        public static List<DisplayOptions> ComputeOperationDistances(Document c, ModelPoint3D d, ModelFace k, ref ModelFace l, ObjectId m, List<ObjectId> n, BaseDirection o)
        {
            // Measures a group of operations as one flange at index 1 and an optional single
            // operation m at index 2. q carries the resolved end face from call to call.
            var p = new List<DisplayOptions>();
            var q = l;
            if(n != null && n.Count > 0)
            {
                DisplayOptions r = null;
                var s = 0d;
                // The thicknesses of all listed operations are added up. The total replaces the
                // Scale of the last result, whose start distance and object id are kept.
                foreach(var u in n)
                {
                    if(u != null)
                    {
                        var v = VectorMath.GetOperation(c, u);
                        r = ComputeFaceIntersection(c, d, v, k, ref q, null, null, 1, o);
                        s += r.Scale;
                    }
                }

                r.Scale = s;
                p.Add(r);
            }

            if(m != null)
            {
                var w = VectorMath.GetOperation(c, m);
                var x = ComputeFaceIntersection(c, d, w, k, ref q, null, null, 2, o);
                p.Add(x);
            }

            // The caller's end face is updated only when it was null on entry, so a face the
            // caller chose is never replaced.
            if(l == null)
            {
                l = q;
            }

            return p;
        }

        /// <summary>
        /// Сравнить атрибуты поверхностей профиля
        /// </summary>
        /// <param name="c">Параметры профиля 1</param>
        /// <param name="d">Параметры профиля 2</param>
        /// <returns>Поверхности профиля разделены по типам</returns>
        public static ChangeFlags CompareFragmentFlags(FragmentSettings c, FragmentSettings d)
        {
            // Classifies the differences between two settings objects. Changes to the flanges,
            // thickness, material, kind or paint set Shape. Changes to attached fragments or
            // designations set Placement. Both can be set together, and identical settings give
            // None.
            var k = ChangeFlags.None;
            // Entries are compared by position over c's length, so d needs at least as many
            // entries as c.
            for(var l = 0; l < c.SpecificationEntries().Length; l++)
            {
                if(c.SpecificationEntries()[l] != d.SpecificationEntries()[l])
                {
                    k |= ChangeFlags.Shape;
                }
            }

            if(c.SheetThickness() != d.SheetThickness())
            {
                k |= ChangeFlags.Shape;
            }

            if(c.MaterialGroup() != d.MaterialGroup())
            {
                k |= ChangeFlags.Shape;
            }

            if(c.Kind() != d.Kind())
            {
                k |= ChangeFlags.Shape;
            }

            if(c.PaintThickness() != d.PaintThickness())
            {
                k |= ChangeFlags.Shape;
            }

            if(c.PaintArea() != d.PaintArea())
            {
                k |= ChangeFlags.Shape;
            }

            if(c.HasLoadBearingFragment() != d.HasLoadBearingFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasBuildingStructureFragment() != d.HasBuildingStructureFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasBuildingElementFragment() != d.HasBuildingElementFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasStructuralElementFragment() != d.HasStructuralElementFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasBuildingElementPartFragment() != d.HasBuildingElementPartFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasStructuralElementPartFragment() != d.HasStructuralElementPartFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasComponentFragment() != d.HasComponentFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasAssemblyFragment() != d.HasAssemblyFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasSubassemblyFragment() != d.HasSubassemblyFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasPartFragment() != d.HasPartFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.HasWorkshopPartFragment() != d.HasWorkshopPartFragment())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.ProfileUnit() != d.ProfileUnit())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.LoadBearingDesignation() != d.LoadBearingDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.BuildingStructureDesignation() != d.BuildingStructureDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.BuildingElementDesignation() != d.BuildingElementDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.StructuralElementDesignation() != d.StructuralElementDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.BuildingElementPartDesignation() != d.BuildingElementPartDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.StructuralElementPartDesignation() != d.StructuralElementPartDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.ComponentDesignation() != d.ComponentDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.AssemblyDesignation() != d.AssemblyDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.SubassemblyDesignation() != d.SubassemblyDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.PartDesignation() != d.PartDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.WorkshopPartDesignation() != d.WorkshopPartDesignation())
            {
                k |= ChangeFlags.Placement;
            }

            if(c.IsMaterialGroupDetected() != d.IsMaterialGroupDetected())
            {
                k |= ChangeFlags.Placement;
            }

            return k;
        }

        /// <summary>
        /// Расчитать данные 3d-модели полки
        /// </summary>
        /// <param name="c">Габариты полки</param>
        /// <param name="d">Ширина полки</param>
        /// <param name="k">Высота полки</param>
        /// <param name="l">Параметры размеров профиля</param>
        /// <param name="m">Параметры профиля</param>
        /// <param name="n">Высота профиля</param>
        /// <param name="o">Кол-во полок</param>
        public static void ComputeDimensionValues(out double c, out double d, out double k, DrawingOptions l, FragmentSettings m, double n, int o)
        {
            // Counterpart of BuildDimensionResult that starts from a given height n and the bands
            // already recorded in l, instead of performing catalog lookups. It outputs c as the
            // total, d as the nearest value for that total, and k as the base plus the shared
            // bands.
            var q = AnyFragmentWithType(m.SpecificationEntries(), o);
            var r = 0d;
            // The base length rule is the same as in BuildDimensionResult: Flat, FlatStrip,
            // FlatSheet and Rod categories keep r at 0.
            if(m.HasBuildingElementPartFragment() && m.BuildingElementPartDesignation() != null && m.BuildingElementPartDesignation().GetCategory() != ConnectorType.Flat && m.BuildingElementPartDesignation().GetCategory() != ConnectorType.FlatStrip && m.BuildingElementPartDesignation().GetCategory() != ConnectorType.FlatSheet && m.BuildingElementPartDesignation().GetCategory() != ConnectorType.Rod)
            {
                r = GetBaseLength(m.SpecificationEntries()[0]);
            }

            // s is the total and t the running base. With n = 120, r = 20 and AutoScale 15, both
            // reach 115 after the next step.
            var s = n - r;
            var t = n - r;
            if(l.AutoScale)
            {
                s += l.AutoScaleValue();
                t += l.AutoScaleValue();
            }

            if(l.Highlight)
            {
                s += l.HighlightValue();
                t += l.HighlightValue();
            }

            // The grid rule matches BuildDimensionResult: three grid heights are taken off when
            // any flange is Secondary, and added for the listed part and assembly cases.
            if(l.SnapToGrid)
            {
                if(q)
                {
                    s -= 3 * l.SnapToGridValue();
                }
                else if((m.HasPartFragment() && m.PartDesignation() != null && m.PartDesignation().GetCategory() != ConnectorType.Channel && m.PartDesignation().GetCategory() != ConnectorType.BentChannel) || (m.HasWorkshopPartFragment() && m.WorkshopPartDesignation() != null && m.WorkshopPartDesignation().GetCategory() != ConnectorType.Channel && m.WorkshopPartDesignation().GetCategory() != ConnectorType.BentChannel) || (m.IsMaterialGroupDetected() || (m.HasAssemblyFragment() && !m.HasPartFragment() && !m.HasWorkshopPartFragment()) || (m.HasSubassemblyFragment() && !m.HasPartFragment() && !m.HasWorkshopPartFragment())))
                {
                    s += 3 * l.SnapToGridValue();
                }
            }

            if(m.IsMaterialGroupDetected() && l.Flip)
            {
                s += l.FlipValue();
            }

            if(l.Mirror)
            {
                s += l.MirrorValue();
                t += l.MirrorValue();
            }

            if(l.Highlight)
            {
                s += l.LockValue();
                t += l.LockValue();
            }

            // Flip and Rounded grow only the total, never t, just as they are left out of the step
            // in BuildDimensionResult.
            if(l.Flip)
            {
                s += l.FlipValue();
            }

            if(l.Rounded)
            {
                s += l.RoundedValue();
            }

            var u = false;
            // The same category test as in BuildDimensionResultWithLabel selects which variant of
            // the nearest value is returned.
            if((m.HasPartFragment() && m.PartDesignation() != null && m.PartDesignation().GetCategory() != ConnectorType.Channel && m.PartDesignation().GetCategory() != ConnectorType.BentChannel) || (m.HasWorkshopPartFragment() && m.WorkshopPartDesignation() != null && m.WorkshopPartDesignation().GetCategory() != ConnectorType.Channel && m.WorkshopPartDesignation().GetCategory() != ConnectorType.BentChannel) || (m.HasAssemblyFragment() && !m.HasPartFragment() && !m.HasWorkshopPartFragment()) || (m.HasSubassemblyFragment() && !m.HasPartFragment() && !m.HasWorkshopPartFragment()))
            {
                u = true;
            }

            var v = VectorMath.FindNearestValue(m.BuildingElementPartDesignation().GetLabel(), m.SheetThickness(), s, u);
            c = s;
            d = v;
            k = t;
        }

        /// <summary>
        /// Обновить группы параметров
        /// </summary>
        /// <param name="c">Документ</param>
        /// <param name="d">Главная группа параметров позиции</param>
        /// <param name="k">Группа параметров расчета позиции</param>
        /// <param name="l">Группа с отверстиями</param>
        /// <param name="m">Следует ли искать отверстия</param>
        /// <param name="n">Операция элемента</param>
        public static void EnsureObjectGroups(Document c, ref Model3DObjectGroup d, ref Model3DObjectGroup k, ref Model3DObjectGroup l, bool m, Operation n)
        {
            // Finds or creates three nested object groups: the main group d, the operation's
            // calculation group k under it, and, when m asks for it, the holes group l under k.
            // Existing ref values for k and l are kept. Any exception is swallowed, leaving the
            // groups as far as they got.
            try
            {
                d = UnitScale.FindGroup(c, ResourceStrings2.ResourceText0723());
                if(d == null)
                {
                    d = new Model3DObjectGroup(c, ResourceStrings2.ResourceText0723(), ObjectType.Fragment);
                }

                // The name starts as the default cached text and is then refined from the
                // operation.
                var o = ResourceStrings.CachedText004();
                if(k == null)
                {
                    var p = false;
                    if(n != null)
                    {
                        // The name stored on the operation's attribute is used first. Failing
                        // that, the operation's current group name is used, unless it is the
                        // default text.
                        var q = n.GetAttributes().GetTextAttribute(DocumentWrapper.ResourceKey01);
                        if(!string.IsNullOrEmpty(q))
                        {
                            o = q;
                        }
                        else
                        {
                            var r = n.ModelObjectGroup;
                            if(r != null && r.Name != ResourceStrings.CachedText004())
                            {
                                o = r.Name;
                            }
                        }
                    }

                    // With no name available, a fresh one is generated from the base text. p
                    // records this so the generated name can be stored back on the operation.
                    if(string.IsNullOrEmpty(o))
                    {
                        o = ResourceStrings2.ResourceText0733();
                        AssignGroupName(c, ref o);
                        p = true;
                    }

                    // Only a generated name is written to the attribute, so later calls find the
                    // same group instead of generating another.
                    if(n != null & p)
                    {
                        n.GetAttributes().SetTextAttribute(DocumentWrapper.ResourceKey01, o);
                    }

                    k = UnitScale.FindGroup(c, o);
                    // A group that does not exist yet is created and attached under the main
                    // group.
                    if(k == null)
                    {
                        k = new Model3DObjectGroup(c, o, ObjectType.Fragment);
                        d.Add(k);
                    }
                }

                // The holes group is resolved only when requested and not already supplied.
                if(!m ||l != null)
                {
                    return;
                }

                // The holes group name is the calculation group's name, a separator, and a fixed
                // suffix.
                l = UnitScale.FindGroup(c, o + ResourceStrings.GroupSeparator() + ResourceStrings2.ResourceText1183());
                if(l == null)
                {
                    // If no group has that name, the first parent group of k is used in its place,
                    // and a new group is created under k only when k has no parent.
                    Model3DObjectGroup[] s = Model3DExtensions.GetParentGroups(k);
                    if(s != null && s.Count() != 0)
                    {
                        l = s[0];
                        return;
                    }

                    l = new Model3DObjectGroup(c, o + ResourceStrings.GroupSeparator() + ResourceStrings2.ResourceText1183(), ObjectType.Fragment);
                    k.Add(l);
                }
            }
            catch(Exception)
            {
            }
        }
    }
}
