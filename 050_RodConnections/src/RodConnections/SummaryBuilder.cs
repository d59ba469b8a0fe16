using System;

namespace RodConnections
{
    /// <summary>
    /// The summary of a bolted joint's fastener as the report model keeps it: a rod profile model
    /// (the builder writes it into the connection fragment as it writes a profile connection's
    /// RodProfileModel, parameter by parameter) filled from the fastener as ProfileParameters fills
    /// its model from a catalogue part: the diameter is the size (Pitch), the plate thickness the
    /// inset, the spacing the depth, the hole diameters the tolerance and span, the catalogue GUID
    /// the grade, the designation the label. Raises Changed when a value changes; the report model
    /// edits clones.
    /// </summary>
    public class SummaryBuilder : RodProfileModel
    {
        public new SummaryBuilder Clone()
        {
            var clone = (SummaryBuilder)MemberwiseClone();
            clone.ClearChanged();
            return clone;
        }

        public double GetDiameter() => Pitch;

        public void SetDiameter(double value) => Pitch = value;

        public double GetThickness() => Inset;

        public void SetThickness(double value) => Inset = value;

        public double GetSpacing() => Depth;

        public void SetSpacing(double value) => Depth = value;

        public double GetHoleDiameter() => Tolerance;

        public void SetHoleDiameter(double value) => Tolerance = value;

        public double GetSecondaryHoleDiameter() => Span;

        public void SetSecondaryHoleDiameter(double value) => Span = value;

        public string GetGuid() => Grade;

        public void SetGuid(string value) => Grade = value;

        public string GetDesignation() => Label;

        public void SetDesignation(string value)
        {
            Label = value;
            Finish = value;
        }

        // The builder's names for the values, as it writes them under the parameter names a
        // profile connection's RodProfileModel goes under (WritePlateRod beside WriteFlangedRod).
        public double h() => Run;

        public double I() => Drop;

        public double i() => Rise;

        public double K() => Bend;

        public double J() => Setback;

        public double H() => Reach;

        public string c() => Standard;

        public double E() => Pitch;

        public double F() => Inset;

        public double f() => Depth;

        public double G() => Tolerance;

        public double g() => Span;

        public double d() => Quantity;

        public double D() => Rows;

        /// <summary>The height (a profile connection's Height, written under the same name).</summary>
        public double k() => Height;

        public string C() => GetGuid();

        public string b() => GetDesignation();

        /// <summary>The size a bolt's lengths are looked up by: its diameter.</summary>
        public double Size => GetDiameter();

        /// <summary>The thickness of a plate the bolt passes through.</summary>
        public new double Thickness() => GetThickness();

        /// <summary>Where an end connection's bolt length starts from (the profile connection's height).</summary>
        public double EndOffset() => Height;
    }
}
