namespace k
{
    /// <summary>
    /// An on/off setting of the grating preset that can also be unset:
    /// the check state of a toggle (null when undetermined), Value 1 when on and 0 when off, as the preset writes it.
    /// </summary>
    public class NullableCheckState
    {
        public NullableCheckState(double value)
        {
            Value = value;
        }

        public double Value { get; set; }

        public static explicit operator NullableCheckState(bool value) => new NullableCheckState(value ? 1 : 0);

        public static explicit operator bool(NullableCheckState value) => value.Value != 0;

        public static bool operator ==(NullableCheckState left, NullableCheckState right) =>
            ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && !ReferenceEquals(right, null) && left.Value == right.Value);

        public static bool operator !=(NullableCheckState left, NullableCheckState right) => !(left == right);

        public override bool Equals(object obj) => obj is NullableCheckState other && this == other;

        public override int GetHashCode() => Value.GetHashCode();
    }
}
