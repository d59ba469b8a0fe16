/*
 * Builds an ElementSettings object from named values stored either on a 3D fragment, read through
 * AttributeChecker, or on a whole document, read through UnitScale. The two builders read the same
 * keys in the same order, pass the Prefix and Suffix texts through lookup helpers that turn stored
 * codes into display names, and call UpdateLayout only after every property is set.
 * ResolveParameterName and ToParameterKey are opposite lookups over the same four code and name
 * pairs, while ResolveUnitName knows two codes; each returns ResourceStrings.CachedText004 for
 * anything it does not recognise.
 */
using a;
using Fragments;
using Localization;
using Localization2;
using System;
using TFlex.Model.Model3D;

namespace App.Placement
{
    /// <summary>
    /// Класс формирует набор свойств элемента из атрибутов фрагмента или модели
    /// </summary>
    public class FragmentExporter
    {
        /// <summary>
        /// Метод формирует набор свойств элемента из атрибутов фрагмента
        /// </summary>
        /// <param name="fr"></param>
        /// <returns></returns>
        public static ElementSettings BuildFragmentProperties(Fragment3D fr)
        {
            var ms1 = new ElementSettings();

            // Besides the twelve keys operation_IsTopItem requires, this reads Title, Opacity,
            // Tilt, Shift, Gap, Columns, Prefix, the insets, Level, Suffix, Order, Index,
            // MaxLength, MinValue, Bias, Weight, Skew and Drift, which a fragment accepted by
            // AnchorplateLocator is not checked for.
            ms1.Title = AttributeChecker.GetTextValue(fr, ResourceStrings.TitleKey());
            ms1.Subtitle = AttributeChecker.GetTextValue(fr, ResourceStrings.SubtitleKey());
            ms1.Width = AttributeChecker.GetVariableValue(fr, ResourceStrings.WidthKey(), false);
            ms1.Margin = AttributeChecker.GetVariableValue(fr, ResourceStrings.MarginKey(), false);
            ms1.Height = AttributeChecker.GetVariableValue(fr, ResourceStrings.HeightKey(), false);
            ms1.Depth = AttributeChecker.GetVariableValue(fr, ResourceStrings.DepthKey(), false);
            ms1.Spacing = AttributeChecker.GetVariableValue(fr, ResourceStrings.SpacingKey(), false);
            ms1.Padding = AttributeChecker.GetVariableValue(fr, ResourceStrings.PaddingKey(), false);
            ms1.Angle = AttributeChecker.GetVariableValue(fr, ResourceStrings.AngleKey(), false);
            ms1.Thickness = AttributeChecker.GetVariableValue(fr, ResourceStrings.ThicknessKey(), false);
            ms1.Scale = AttributeChecker.GetVariableValue(fr, ResourceStrings.ScaleKey(), false);
            ms1.FontSize = AttributeChecker.GetVariableValue(fr, ResourceStrings.FontSizeKey(), false);
            ms1.Opacity = AttributeChecker.GetVariableValue(fr, ResourceStrings.OpacityKey(), false);
            ms1.Tilt = AttributeChecker.GetVariableValue(fr, ResourceStrings.TiltKey(), false);
            ms1.Shift = AttributeChecker.GetVariableValue(fr, ResourceStrings.ShiftKey(), false);
            ms1.Gap = AttributeChecker.GetVariableValue(fr, ResourceStrings.GapKey(), false);
            // The (int) cast drops any fractional part toward zero, so a stored 3.7 becomes 3 and
            // -2.5 becomes -2; Rows, Level, Order and Index are converted the same way.
            ms1.Columns = (int)AttributeChecker.GetVariableValue(fr, ResourceStrings.ColumnsKey(), false);
            ms1.Rows = (int)AttributeChecker.GetVariableValue(fr, ResourceStrings.RowsKey(), false);
            // The stored value is a code rather than display text: ResolveParameterName converts
            // it, and a code matching none of the four known ones ends up as CachedText004.
            ms1.Prefix = ResolveParameterName(AttributeChecker.GetTextValue(fr, ResourceStrings.PrefixKey()));
            ms1.LeftInset = AttributeChecker.GetVariableValue(fr, ResourceStrings.LeftInsetKey(), false);
            ms1.RightInset = AttributeChecker.GetVariableValue(fr, ResourceStrings.RightInsetKey(), false);
            ms1.TopInset = AttributeChecker.GetVariableValue(fr, ResourceStrings.TopInsetKey(), false);
            ms1.Level = (int)AttributeChecker.GetVariableValue(fr, ResourceStrings.LevelKey(), false);
            // Suffix goes through the separate unit lookup, which recognises only
            // ParameterCodeThree and ParameterCodeFive.
            ms1.Suffix = ResolveUnitName(AttributeChecker.GetTextValue(fr, ResourceStrings.SuffixKey()));
            ms1.Order = (int)AttributeChecker.GetVariableValue(fr, ResourceStrings.OrderKey(), false);
            ms1.Index = (int)AttributeChecker.GetVariableValue(fr, ResourceStrings.IndexKey(), false);
            ms1.MaxLength = AttributeChecker.GetVariableValue(fr, ResourceStrings.MaxLengthKey(), false);
            ms1.MinValue = AttributeChecker.GetVariableValue(fr, ResourceStrings.MinValueKey(), false);
            ms1.Bias = AttributeChecker.GetVariableValue(fr, ResourceStrings.BiasKey(), false);
            ms1.Weight = AttributeChecker.GetVariableValue(fr, ResourceStrings.WeightKey(), false);
            ms1.Skew = AttributeChecker.GetVariableValue(fr, ResourceStrings.SkewKey(), false);
            ms1.Drift = AttributeChecker.GetVariableValue(fr, ResourceStrings.DriftKey(), false);
            // Runs only after every property has been assigned, so whatever it computes from them
            // sees the complete set.
            ms1.UpdateLayout();

            return ms1;

        }

        /// <summary>
        /// Метод формирует набор свойств элемента из атрибутов модели
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static ElementSettings BuildDocumentProperties(TFlex.Model.Document doc)
        {
            // Document counterpart of BuildFragmentProperties: same keys, same order and same
            // casts, but values come from the document through UnitScale, whose numeric getter
            // takes no extra flag. Adding a property means adding it to both lists.
            var ms1 = new ElementSettings();

            ms1.Title = UnitScale.GetTextValue(doc, ResourceStrings.TitleKey());
            ms1.Subtitle = UnitScale.GetTextValue(doc, ResourceStrings.SubtitleKey());
            ms1.Width = UnitScale.GetVariableValue(doc, ResourceStrings.WidthKey());
            ms1.Margin = UnitScale.GetVariableValue(doc, ResourceStrings.MarginKey());
            ms1.Height = UnitScale.GetVariableValue(doc, ResourceStrings.HeightKey());
            ms1.Depth = UnitScale.GetVariableValue(doc, ResourceStrings.DepthKey());
            ms1.Spacing = UnitScale.GetVariableValue(doc, ResourceStrings.SpacingKey());
            ms1.Padding = UnitScale.GetVariableValue(doc, ResourceStrings.PaddingKey());
            ms1.Angle = UnitScale.GetVariableValue(doc, ResourceStrings.AngleKey());
            ms1.Thickness = UnitScale.GetVariableValue(doc, ResourceStrings.ThicknessKey());
            ms1.Scale = UnitScale.GetVariableValue(doc, ResourceStrings.ScaleKey());
            ms1.FontSize = UnitScale.GetVariableValue(doc, ResourceStrings.FontSizeKey());
            ms1.Opacity = UnitScale.GetVariableValue(doc, ResourceStrings.OpacityKey());
            ms1.Tilt = UnitScale.GetVariableValue(doc, ResourceStrings.TiltKey());
            ms1.Shift = UnitScale.GetVariableValue(doc, ResourceStrings.ShiftKey());
            ms1.Gap = UnitScale.GetVariableValue(doc, ResourceStrings.GapKey());
            // Same truncation toward zero as in the fragment builder: a document value of 4.9
            // gives 4 columns.
            ms1.Columns = (int)UnitScale.GetVariableValue(doc, ResourceStrings.ColumnsKey());
            ms1.Rows = (int)UnitScale.GetVariableValue(doc, ResourceStrings.RowsKey());
            ms1.Prefix = ResolveParameterName(UnitScale.GetTextValue(doc, ResourceStrings.PrefixKey()));
            ms1.LeftInset = UnitScale.GetVariableValue(doc, ResourceStrings.LeftInsetKey());
            ms1.RightInset = UnitScale.GetVariableValue(doc, ResourceStrings.RightInsetKey());
            ms1.TopInset = UnitScale.GetVariableValue(doc, ResourceStrings.TopInsetKey());
            ms1.Level = (int)UnitScale.GetVariableValue(doc, ResourceStrings.LevelKey());
            ms1.Suffix = ResolveUnitName(UnitScale.GetTextValue(doc, ResourceStrings.SuffixKey()));
            ms1.Order = (int)UnitScale.GetVariableValue(doc, ResourceStrings.OrderKey());
            ms1.Index = (int)UnitScale.GetVariableValue(doc, ResourceStrings.IndexKey());
            ms1.MaxLength = UnitScale.GetVariableValue(doc, ResourceStrings.MaxLengthKey());
            ms1.MinValue = UnitScale.GetVariableValue(doc, ResourceStrings.MinValueKey());
            ms1.Bias = UnitScale.GetVariableValue(doc, ResourceStrings.BiasKey());
            ms1.Weight = UnitScale.GetVariableValue(doc, ResourceStrings.WeightKey());
            ms1.Skew = UnitScale.GetVariableValue(doc, ResourceStrings.SkewKey());
            ms1.Drift = UnitScale.GetVariableValue(doc, ResourceStrings.DriftKey());
            ms1.UpdateLayout();

            return ms1;

        }

        /// <summary>
        /// Метод преобразует код параметра в его наименование
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string ResolveParameterName(string code)
        {
            // Checks run top to bottom with C# ordinal, case-sensitive string equality, so the
            // first matching code wins and a code differing only in letter case falls through to
            // the fallback.
            if (code == ResourceStrings.ParameterCodeOne())
                return ResourceStrings2.ParameterNameOne();
            if (code == ResourceStrings.ParameterCodeTwo())
                return ResourceStrings2.ParameterNameTwo();
            if (code == ResourceStrings.ParameterCodeThree())
                return ResourceStrings2.ParameterNameThree();
            if (code == ResourceStrings.ParameterCodeFour())
                return ResourceStrings2.ParameterNameFour();

            // Fallback for every unrecognised code; ResolveUnitName and ToParameterKey return the
            // same text in that case.
            return ResourceStrings.CachedText004();
        }

        /// <summary>
        /// Метод преобразует код единицы в её наименование
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string ResolveUnitName(string code)
        {
            // ParameterCodeThree is shared with the parameter lookup, so the same stored code maps
            // to ResourceText043 here but to ParameterNameThree in ResolveParameterName.
            if (code == ResourceStrings.ParameterCodeThree())
                return ResourceStrings2.ResourceText043();
            if (code == ResourceStrings.ParameterCodeFive())
                return ResourceStrings2.ResourceText0423();

            return ResourceStrings.CachedText004();
        }

        /// <summary>
        /// Метод преобразует наименование параметра обратно в его код
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string ToParameterKey(string name)
        {
            // Reverse of ResolveParameterName: as long as the four names differ, each code
            // survives the round trip, e.g. ParameterCodeTwo to ParameterNameTwo and back. Any
            // other name yields CachedText004.
            if (name == ResourceStrings2.ParameterNameOne())
                return ResourceStrings.ParameterCodeOne();
            if (name == ResourceStrings2.ParameterNameTwo())
                return ResourceStrings.ParameterCodeTwo();
            if (name == ResourceStrings2.ParameterNameThree())
                return ResourceStrings.ParameterCodeThree();
            if (name == ResourceStrings2.ParameterNameFour())
                return ResourceStrings.ParameterCodeFour();

            return ResourceStrings.CachedText004();
        }

    }
}
