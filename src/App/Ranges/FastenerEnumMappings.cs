/*
 * Translates values between dialog-side enums and the enums used by other layers, and switches a
 * numeric input control into a many-values state. Most conversions come in forward and reverse
 * pairs. Some return a fallback for unmatched input, while others throw
 * ArgumentOutOfRangeException with a localized parameter name. Not every pair round-trips, because
 * FastenerForm and Alignment2 both map into ArrayKind and FilterKind and share some targets there.
 * The alignment helpers convert to and from the enum's integer code as decimal text.
 */
using System;

using TFlex.Dialogs;

namespace App.Ranges
{
    public static class FastenerEnumMappings
    {
        /// <summary>
        /// Never throws: None and any value outside the three named forms yield ArrayKind.Invalid.
        /// ToFastenerKindFromProduct reverses this mapping, so the four named forms survive a round
        /// trip.
        /// </summary>
        public static global::Dialogs.ArrayKind ToProductKind(this FastenerForm value)
        {
            switch (value)
            {
                case FastenerForm.None: return global::Dialogs.ArrayKind.Invalid;
                case FastenerForm.CurrentVersion: return global::Dialogs.ArrayKind.First;
                case FastenerForm.AllCopies: return global::Dialogs.ArrayKind.Second;
                case FastenerForm.AllCopiesForced: return global::Dialogs.ArrayKind.Third;
                default: return global::Dialogs.ArrayKind.Invalid;
            }
        }

        /// <summary>
        /// Inverse of ToGradeFromForm. FastenerForm.None has no filter kind and throws here, unlike
        /// ToProductKind, which maps it to Invalid.
        /// </summary>
        public static App.Dialogs.FilterKind ToFastenerForm(this FastenerForm value)
        {
            switch (value)
            {
                case FastenerForm.CurrentVersion: return App.Dialogs.FilterKind.Linear;
                case FastenerForm.AllCopies: return App.Dialogs.FilterKind.Angular;
                case FastenerForm.AllCopiesForced: return App.Dialogs.FilterKind.Radial;
                default: throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.FastenerFormArgumentName(), value, null);
            }
        }

        /// <summary>
        /// Center shares ArrayKind.First with FastenerForm.CurrentVersion, so both produce the same
        /// product kind. Right is the only source of ArrayKind.Fourth among these mappings.
        /// </summary>
        public static global::Dialogs.ArrayKind ToProductKindFromGrade(this App.Dialogs.Alignment2 value)
        {
            switch (value)
            {
                case App.Dialogs.Alignment2.Left: return global::Dialogs.ArrayKind.Invalid;
                case App.Dialogs.Alignment2.Center: return global::Dialogs.ArrayKind.First;
                case App.Dialogs.Alignment2.Right: return global::Dialogs.ArrayKind.Fourth;
                default: return global::Dialogs.ArrayKind.Invalid;
            }
        }

        /// <summary>
        /// Left has no filter kind and throws. Center shares FilterKind.Linear with CurrentVersion,
        /// while Right maps to Custom, which ToGradeFromForm cannot convert back.
        /// </summary>
        public static App.Dialogs.FilterKind ToFastenerFormFromGrade(this App.Dialogs.Alignment2 value)
        {
            switch (value)
            {
                case App.Dialogs.Alignment2.Center: return App.Dialogs.FilterKind.Linear;
                case App.Dialogs.Alignment2.Right: return App.Dialogs.FilterKind.Custom;
                default: throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.AlignmentArgumentName(), value, null);
            }
        }

        /// <summary>
        /// Accepts only the three kinds produced by ToFastenerForm. Custom and any other value
        /// throw, so Custom values must go through ToGradeFromForm2 instead.
        /// </summary>
        public static FastenerForm ToGradeFromForm(this App.Dialogs.FilterKind value)
        {
            switch (value)
            {
                case App.Dialogs.FilterKind.Linear: return FastenerForm.CurrentVersion;
                case App.Dialogs.FilterKind.Angular: return FastenerForm.AllCopies;
                case App.Dialogs.FilterKind.Radial: return FastenerForm.AllCopiesForced;
                default: throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.FilterKindArgumentName(), value, null);
            }
        }

        /// <summary>
        /// One-to-one with ToThreadSizeKind: the six named modes map both ways, and any other value
        /// throws rather than falling back to Undefined.
        /// </summary>
        public static global::Dialogs.PatternKind ToThreadKind(this ModeOption.ModeKind value)
        {
            switch (value)
            {
                case ModeOption.ModeKind.None: return global::Dialogs.PatternKind.Undefined;
                case ModeOption.ModeKind.Basic: return global::Dialogs.PatternKind.Linear;
                case ModeOption.ModeKind.Extended: return global::Dialogs.PatternKind.LinearAround;
                case ModeOption.ModeKind.ExtendedAlt: return global::Dialogs.PatternKind.Circular;
                case ModeOption.ModeKind.Full: return global::Dialogs.PatternKind.DisplacedTwoHoles;
                case ModeOption.ModeKind.FullAlt: return global::Dialogs.PatternKind.DisplacedThreeHoles;
                default: throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.ValueArgumentName(), value, null);
            }
        }

        public static ModeOption.ModeKind ToThreadSizeKind(this global::Dialogs.PatternKind value)
        {
            switch (value)
            {
                case global::Dialogs.PatternKind.Undefined: return ModeOption.ModeKind.None;
                case global::Dialogs.PatternKind.Linear: return ModeOption.ModeKind.Basic;
                case global::Dialogs.PatternKind.LinearAround: return ModeOption.ModeKind.Extended;
                case global::Dialogs.PatternKind.Circular: return ModeOption.ModeKind.ExtendedAlt;
                case global::Dialogs.PatternKind.DisplacedTwoHoles: return ModeOption.ModeKind.Full;
                case global::Dialogs.PatternKind.DisplacedThreeHoles: return ModeOption.ModeKind.FullAlt;
                default: throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.ValueArgumentName(), value, null);
            }
        }

        /// <summary>
        /// Pairs each report format with the display state of the same name. ToHeadKindFromLegacy
        /// is the exact reverse, and both throw on any other value.
        /// </summary>
        public static Reports.DisplayState ToHeadKind(this App.Dialogs.ReportFormat value)
        {
            switch (value)
            {
                case App.Dialogs.ReportFormat.Text: return Reports.DisplayState.Text;
                case App.Dialogs.ReportFormat.Html: return Reports.DisplayState.Html;
                case App.Dialogs.ReportFormat.Csv: return Reports.DisplayState.Csv;
                case App.Dialogs.ReportFormat.Xml: return Reports.DisplayState.Xml;
                default: throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.ValueArgumentName(), value, null);
            }
        }

        public static App.Dialogs.ReportFormat ToHeadKindFromLegacy(this Reports.DisplayState value)
        {
            switch (value)
            {
                case Reports.DisplayState.Text: return App.Dialogs.ReportFormat.Text;
                case Reports.DisplayState.Html: return App.Dialogs.ReportFormat.Html;
                case Reports.DisplayState.Csv: return App.Dialogs.ReportFormat.Csv;
                case Reports.DisplayState.Xml: return App.Dialogs.ReportFormat.Xml;
                default: throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.DisplayStateArgumentName(), value, null);
            }
        }

        /// <summary>
        /// Never throws. Fourth, which only Alignment2.Right produces, has no fastener form and
        /// collapses to None, as do Invalid and unknown values.
        /// </summary>
        public static FastenerForm ToFastenerKindFromProduct(this global::Dialogs.ArrayKind value)
        {
            switch (value)
            {
                case global::Dialogs.ArrayKind.Invalid: return FastenerForm.None;
                case global::Dialogs.ArrayKind.First: return FastenerForm.CurrentVersion;
                case global::Dialogs.ArrayKind.Second: return FastenerForm.AllCopies;
                case global::Dialogs.ArrayKind.Third: return FastenerForm.AllCopiesForced;
                case global::Dialogs.ArrayKind.Fourth: return FastenerForm.None;
                default: return FastenerForm.None;
            }
        }

        /// <summary>
        /// Never throws and falls back to Left. Second and Third, which come from fastener forms,
        /// become Left, so only Invalid, First and Fourth invert ToProductKindFromGrade.
        /// </summary>
        public static App.Dialogs.Alignment2 ToGradeFromProduct(this global::Dialogs.ArrayKind value)
        {
            switch (value)
            {
                case global::Dialogs.ArrayKind.Invalid: return App.Dialogs.Alignment2.Left;
                case global::Dialogs.ArrayKind.First: return App.Dialogs.Alignment2.Center;
                case global::Dialogs.ArrayKind.Second: return App.Dialogs.Alignment2.Left;
                case global::Dialogs.ArrayKind.Third: return App.Dialogs.Alignment2.Left;
                case global::Dialogs.ArrayKind.Fourth: return App.Dialogs.Alignment2.Right;
                default: return App.Dialogs.Alignment2.Left;
            }
        }

        /// <summary>
        /// Inverse of ToFastenerFormFromGrade. Angular and Radial, which come only from fastener
        /// forms, throw here.
        /// </summary>
        public static App.Dialogs.Alignment2 ToGradeFromForm2(this App.Dialogs.FilterKind value)
        {
            switch (value)
            {
                case App.Dialogs.FilterKind.Linear: return App.Dialogs.Alignment2.Center;
                case App.Dialogs.FilterKind.Custom: return App.Dialogs.Alignment2.Right;
                default: throw new ArgumentOutOfRangeException(Localization2.ResourceStrings.FilterKindToAlignmentArgumentName(), value, null);
            }
        }

        /// <summary>
        /// Writes the enum's underlying integer as decimal text; for example, a member with value 2
        /// gives "2". ParseNumericCode reads that text back.
        /// </summary>
        public static string ToNumericText(this App.Dialogs.Alignment self)
        {
            var sizeT = (int)self;
            return sizeT.ToString();
        }

        /// <summary>
        /// Any text that is not a valid Int32, including null or empty, yields Left. A parsed
        /// number is cast as is, so "7" gives (Alignment)7 whether or not a member has that value.
        /// </summary>
        public static App.Dialogs.Alignment ParseNumericCode(string self)
        {
            int intVale = 0;
            var type = App.Dialogs.Alignment.Left;
            if (Int32.TryParse(self, out intVale))
            {
                type = (App.Dialogs.Alignment)intVale;
            }

            return type;
        }

        /// <summary>
        /// Passing true clears the many-values flag and enables the control. Passing false marks it
        /// as holding many values, shows the localized placeholder text and disables editing.
        /// </summary>
        public static void SetManyValuesState(this NumericInputControl control, bool enabled)
        {
            if (enabled)
            {
                control.IsManyValues = false;
                control.IsEnabled = true;
            }
            else
            {
                control.IsManyValues = true;
                control.ManyValuesText = Localization2.ResourceStrings.ManyValuesText();
                control.IsEnabled = false;
            }
        }
    }
}
