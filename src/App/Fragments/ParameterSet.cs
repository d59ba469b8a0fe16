/*
 * Holds six numeric parameters (start, end, minimum, maximum, step and tolerance) and two flags
 * that decide whether the set counts as enabled. Setting start or end marks the set modified, and
 * setting minimum or maximum marks it valid. IsEnabled reports true while either flag holds, and
 * Reset clears both flags without touching the values. A separate change flag starts true and is
 * only raised, by a setter whose new value differs from the old one by more than
 * Precision.Epsilon. Clone copies every value and both flags into a new instance.
 */
using App.Config;
using App.Model.Processing;
using Fragments;
using System;

namespace App.Fragments
{
    public class ParameterSet : IDimensionSet, IEnableable
    {
        // Methods
        public void SetStep(double value)
        {
            // Step and tolerance raise no flag, so setting only these never makes IsEnabled true
            // and never touches the change flag.
            if (this.step != value)
            {
                this.step = value;
            }
        }

        public void SetTolerance(double value)
        {
            if (this.tolerance != value)
            {
                this.tolerance = value;
            }
        }

        public IDimensionSet Clone()
        {
            // The initializer copies the values and the change flag; the modified and valid flags
            // follow through their setters before the copy is returned.
            ParameterSet copy = new ParameterSet
            {
                hasChanges = this.hasChanges,
                maxValue = this.maxValue,
                minValue = this.minValue,
                endValue = this.endValue,
                startValue = this.startValue,
                tolerance = this.tolerance,
                step = this.step
            };
            copy.SetValid(this.IsValid());
            copy.SetModified(this.IsModified());
            return copy;
        }

        public void Reset()
        {
            // Only the two enable flags are cleared, so IsEnabled is false until a start, end, min
            // or max setter runs again; values and the change flag stay as they were.
            this.SetModified(false);
            this.SetValid(false);
        }

        // Properties
        public double StartValue()
        {
            return this.startValue;
        }

        public void SetStartValue(double value)
        {
            // The change flag rises only for a difference beyond Precision.Epsilon, but the value
            // is stored and the set marked modified either way, so writing back the same start
            // value still enables the set.
            if (Math.Abs(value - this.startValue) > Precision.Epsilon)
            {
                this.hasChanges = true;
            }
            this.startValue = value;
            this.SetModified(true);
        }

        public double EndValue()
        {
            return this.endValue;
        }

        public void SetEndValue(double value)
        {
            if (Math.Abs(value - this.endValue) > Precision.Epsilon)
            {
                this.hasChanges = true;
            }
            this.endValue = value;
            this.SetModified(true);
        }

        public double MinValue()
        {
            return this.minValue;
        }

        public void SetMinValue(double value)
        {
            // Min and max mark the set valid, not modified, so after only these setters IsModified
            // stays false while IsEnabled becomes true.
            if (Math.Abs(value - this.minValue) > Precision.Epsilon)
            {
                this.hasChanges = true;
            }
            this.minValue = value;
            this.SetValid(true);
        }

        public double MaxValue()
        {
            return this.maxValue;
        }

        public void SetMaxValue(double value)
        {
            if (Math.Abs(value - this.maxValue) > Precision.Epsilon)
            {
                this.hasChanges = true;
            }
            this.maxValue = value;
            this.SetValid(true);
        }

        public bool IsEnabled()
        {
            return ((this.IsModified() || this.IsValid()) ? true : false);
        }

        public bool IsModified()
        {
            return this.isModified;
        }

        private void SetModified(bool value)
        {
            this.isModified = value;
        }

        public bool IsValid()
        {
            return this.isValid;
        }

        private void SetValid(bool value)
        {
            this.isValid = value;
        }

        public double Step()
        {
            return this.step;
        }

        public double Tolerance()
        {
            return this.tolerance;
        }

        // Fields
        private bool hasChanges = true;
        private double startValue;
        private double endValue;
        private double minValue;
        private double maxValue;
        private double step;
        private double tolerance;
        private bool isModified;
        private bool isValid;
    }
}
