using TFlex.Model;

namespace F
{
    /// <summary>
    /// A yes/no setting. Two settings are equal when they hold the same value; as a number it is 1 or 0.
    /// </summary>
    public class BoolParameter
    {
        /// <summary>
        /// Fixed at construction; nothing in this class changes it afterwards.
        /// </summary>
        private readonly bool value;

        public BoolParameter(bool value)
        {
            this.value = value;
        }

        public static implicit operator BoolParameter(bool value) => new BoolParameter(value);

        /// <summary>
        /// The parameter must not be null, because its value is read directly.
        /// </summary>
        public static explicit operator bool(BoolParameter parameter) => parameter.value;

        public static explicit operator Parameter(BoolParameter parameter) => new Parameter(parameter.value ? 1.0 : 0.0);

        public static bool operator ==(BoolParameter left, BoolParameter right)
        {
            // If either side is null, the result is true only when both are null, so comparing
            // with null never throws.
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return ReferenceEquals(left, null) && ReferenceEquals(right, null);
            return left.value == right.value;
        }

        public static bool operator !=(BoolParameter left, BoolParameter right) => !(left == right);

        public override bool Equals(object obj) => obj is BoolParameter other && this == other;

        /// <summary>
        /// The hash comes from the held value, so settings that are equal also hash alike.
        /// </summary>
        public override int GetHashCode() => value.GetHashCode();
    }
}
