using System;

namespace RodConnections
{
    /// <summary>
    /// The summary of a bolted joint's fastener as the report model keeps it: the bolt's diameter,
    /// the plate thickness, the bolt spacing, the hole diameters, the catalogue GUID and the
    /// designation. Raises Changed when a value changes; the report model edits clones.
    /// </summary>
    public class SummaryBuilder
    {
        private double diameter;
        private double thickness;
        private double spacing;
        private double holeDiameter;
        private double secondaryHoleDiameter;
        private string guid;
        private string designation;

        public event EventHandler Changed;

        public SummaryBuilder Clone()
        {
            var clone = (SummaryBuilder)MemberwiseClone();
            clone.Changed = null;
            return clone;
        }

        public double GetDiameter() => diameter;

        public void SetDiameter(double value) => Set(ref diameter, value);

        public double GetThickness() => thickness;

        public void SetThickness(double value) => Set(ref thickness, value);

        public double GetSpacing() => spacing;

        public void SetSpacing(double value) => Set(ref spacing, value);

        public double GetHoleDiameter() => holeDiameter;

        public void SetHoleDiameter(double value) => Set(ref holeDiameter, value);

        public double GetSecondaryHoleDiameter() => secondaryHoleDiameter;

        public void SetSecondaryHoleDiameter(double value) => Set(ref secondaryHoleDiameter, value);

        public string GetGuid() => guid;

        public void SetGuid(string value) => Set(ref guid, value);

        public string GetDesignation() => designation;

        public void SetDesignation(string value) => Set(ref designation, value);

        private void Set<T>(ref T field, T value)
        {
            if (Equals(field, value))
                return;
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
