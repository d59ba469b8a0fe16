/*
 * Checks a ValidationInput against a fixed set of range rules and gathers every failure instead of
 * stopping at the first. Messages come from StringTable, and some have the offending value
 * appended using ToString, which follows the current culture. Some rules depend on others: Mode,
 * Channel, Level and the MinimumB/LimitA pair decide whether later checks run. IsValid is true
 * only when Validate returns no messages.
 */
using System;
using System.Collections.Generic;
using Stairs.Resources;

namespace App.Utilities
{
    public static class ValidationRules
    {
        /// <summary>
        /// Ceiling values below this are reported, so it works as a lower bound.
        /// </summary>
        public const double MaxCeiling = 1000d;
        /// <summary>
        /// Serves as the lower bound for Threshold when Mode is at least 1, and for a positive Gain
        /// when Channel is at least 1.
        /// </summary>
        public const double MaxThreshold = 100d;
        public const double MinMargin = 1d;

        public static IList<string> Validate(ValidationInput b)
        {
            List<string> c = new List<string>();
            if (b == null)
            {
                c.Add(StringTable.LazyString463());
                return c;
            }
            // Values at or below 1E-06 count as zero throughout, so a zero or negative Primary is
            // reported.
            if (b.Primary <= 1E-06)
            {
                c.Add(StringTable.LazyString464());
            }
            // If Secondary is 10.5 and Primary is 9, the gap of 1.5 exceeds 1 and is reported; if
            // either value is zero, the check is skipped.
            if (b.Secondary > 1E-06 && b.Primary > 1E-06 && Math.Abs(b.Secondary - b.Primary) > 1d)
            {
                c.Add(StringTable.LazyString465() + b.Secondary.ToString() + StringTable.LazyString466() + b.Primary.ToString() + StringTable.LazyString467());
            }
            // If Reference is 100 and Threshold is 40, then 41 < 50 and the pair is reported; a
            // Threshold of 49 gives 50, which passes.
            if (b.Reference > 1E-06 && b.Threshold > 1E-06 && b.Threshold + 1d < b.Reference * 0.5)
            {
                c.Add(StringTable.LazyString468() + b.Threshold.ToString() + StringTable.LazyString469() + b.Reference.ToString() + StringTable.LazyString467());
            }
            if (b.Ceiling < MaxCeiling)
            {
                c.Add(StringTable.LazyString470() + b.Ceiling.ToString());
            }
            if (b.Margin < 1d)
            {
                c.Add(StringTable.LazyString471() + b.Margin.ToString());
            }
            if (b.Level < 1)
            {
                c.Add(StringTable.LazyString472());
            }
            // When Mode is below 1, only the mode message is added, and the Threshold, Offset and
            // Tag checks are skipped.
            if (b.Mode < 1)
            {
                c.Add(StringTable.LazyString473());
            }
            else if (b.Threshold < MaxThreshold)
            {
                c.Add(StringTable.LazyString474() + b.Threshold.ToString());
            }
            if (b.Mode >= 1 && b.Offset < 1d)
            {
                c.Add(StringTable.LazyString475() + b.Offset.ToString() + StringTable.LazyString476());
            }
            // Matching is a case-insensitive substring search, and a null or empty Tag passes.
            if (b.Mode >= 1 && !String.IsNullOrEmpty(b.Tag) && b.Tag.IndexOf(StringTable.LazyString477(), StringComparison.OrdinalIgnoreCase) >= 0)
            {
                c.Add(StringTable.LazyString478() + b.Tag);
            }
            if (b.Channel < 1)
            {
                c.Add(StringTable.LazyString479());
            }
            else if (b.Gain > 1E-06 && b.Gain < MaxThreshold)
            {
                c.Add(StringTable.LazyString480() + b.Gain.ToString() + StringTable.LazyString481());
            }
            // Once either value is positive, both must be at least 1, so MinimumB 5 with LimitA 0
            // reports LimitA.
            if (b.MinimumB > 1E-06 || b.LimitA > 1E-06)
            {
                if (b.MinimumB < 1d)
                {
                    c.Add(StringTable.LazyString482() + b.MinimumB.ToString());
                }
                if (b.LimitA < 1d)
                {
                    c.Add(StringTable.LazyString483() + b.LimitA.ToString());
                }
                // A Scale of 1.6 is off by 0.6 and is reported; a Scale of zero is skipped.
                if (b.Scale > 1E-06 && Math.Abs(b.Scale - 1d) > 0.5)
                {
                    c.Add(StringTable.LazyString484() + b.Scale.ToString());
                }
            }
            if (b.Level >= 1)
            {
                // Factor must lie between 0.5 and 1.5 inclusive, so 0 fails whenever Level is at
                // least 1.
                if (b.Factor < 0.5 || b.Factor > 1.5)
                {
                    c.Add(StringTable.LazyString485() + b.Factor.ToString());
                }
                if (b.Minimum < 1d)
                {
                    c.Add(StringTable.LazyString486() + b.Minimum.ToString());
                }
            }
            if (b.Index < 1)
            {
                c.Add(StringTable.LazyString487());
            }
            if (b.Slot < 1)
            {
                c.Add(StringTable.LazyString488());
            }
            // Always returns a list, possibly empty, and never null.
            return c;
        }
        /// <summary>
        /// Builds the full message list just to count it, and a null input gives false.
        /// </summary>
        public static bool IsValid(ValidationInput b)
        {
            return Validate(b).Count == 0;
        }
    }
}
