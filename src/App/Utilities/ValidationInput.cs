/*
 * A mutable input record that ValidationRules.Validate reads to produce its list of problems.
 * Callers fill in the properties and then pass the object to Validate or IsValid. Nothing here
 * checks values; every range rule lives in ValidationRules.
 */
namespace App.Utilities
{
    using System;

    public sealed class ValidationInput
    {
        public double Primary { get; set; }

        public double Secondary { get; set; }

        public double Reference { get; set; }

        public double Baseline { get; set; }

        public double Measured { get; set; }

        public double Ceiling { get; set; }

        public double Margin { get; set; }

        public string Caption { get; set; }

        public int Level { get; set; }

        public int Mode { get; set; }

        public double Threshold { get; set; }

        public double Offset { get; set; }

        public string Tag { get; set; }

        public int Priority { get; set; }

        public int Channel { get; set; }

        public double Gain { get; set; }

        public double MinimumA { get; set; }

        public double MinimumB { get; set; }

        public double LimitA { get; set; }

        public double LimitB { get; set; }

        public double Scale { get; set; }

        public string Unit { get; set; }

        public double Ratio { get; set; }

        public double Drift { get; set; }

        public double Span { get; set; }

        public double Bias { get; set; }

        public double Factor { get; set; }

        public double Minimum { get; set; }

        public double Excess { get; set; }

        public int Index { get; set; }

        public int Slot { get; set; }

        /// <summary>
        /// Notes starts as an empty list rather than null, so callers can add to it without a null
        /// check, though the setter can still replace it with null.
        /// </summary>
        public System.Collections.Generic.IList<string> Notes { get; set; } = new System.Collections.Generic.List<string>();

        /// <summary>
        /// A fresh instance has all numbers at zero and both strings null, so Validate reports
        /// several problems for it, including Primary, Ceiling, Margin, Level, Mode, Channel, Index
        /// and Slot.
        /// </summary>
        public ValidationInput()
        {
        }
    }
}
