using TFlex.Model;
using Dialogs;
using Localization;
using Localization2;

namespace App.Ranges
{
    /// <summary>
    /// Display settings compared by value: two instances are equal when all six properties match.
    /// </summary>
    public class DisplayOptions
    {
        private double scale;
        private double offset;
        private int level;
        private ulong mask;
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        public double Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        public ModeKind Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
        public ulong Mask
        {
            get { return mask; }
            set { mask = value; }
        }
        private bool enabled = true;
        private ModeKind mode = ModeKind.Default;
        /// <summary>
        /// Copies every field, so later changes to either instance don't show in the other; a null
        /// source throws.
        /// </summary>
        public DisplayOptions(DisplayOptions other)
        {
            enabled = other.Enabled;
            scale = other.Scale;
            offset = other.Offset;
            mode = other.Mode;
            level = other.Level;
            mask = other.Mask;
        }
        /// <summary>
        /// Enabled starts true and the mode Default; everything else starts at zero.
        /// </summary>
        public DisplayOptions()
        {
            Enabled = true;
            Scale = 0.0;
            Offset = 0.0;
            Level = 0;
            Mode = ModeKind.Default;
            Mask = 0UL;
        }
        public DisplayOptions(double scaleValue, double offsetValue, int levelValue, ulong maskValue)
        {
            Enabled = true;
            Scale = scaleValue;
            Offset = offsetValue;
            Level = levelValue;
            Mode = ModeKind.Default;
            Mask = maskValue;
        }
        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise every property must match.
        /// </summary>
        public static bool operator ==(DisplayOptions left, DisplayOptions right)
        {
            bool leftIsNull = ReferenceEquals(left, null);
            bool rightIsNull = ReferenceEquals(right, null);
            if (leftIsNull != rightIsNull)
            {
                return false;
            }
            if (leftIsNull && rightIsNull)
            {
                return true;
            }
            bool result = true;
            // Both are known non-null here, and != only recurses into == to return false, so this
            // check always passes.
            if (left != null && right != null)
            {
                if (left.Enabled != right.Enabled)
                {
                    result = false;
                }
                // Scale and Offset use double equality, so NaN never equals itself and a NaN field
                // makes an instance unequal even to itself.
                if (left.Scale != right.Scale)
                {
                    result = false;
                }
                if (left.Offset != right.Offset)
                {
                    result = false;
                }
                if (left.Level != right.Level)
                {
                    result = false;
                }
                if (left.Mode != right.Mode)
                {
                    result = false;
                }
                if (left.Mask != right.Mask)
                {
                    result = false;
                }
            }
            return result;
        }
        public static bool operator !=(DisplayOptions left, DisplayOptions right)
        {
            return !(left == right);
        }
        public override bool Equals(object obj)
        {
            if (obj is DisplayOptions)
            {
                return this == (DisplayOptions)obj;
            }
            return false;
        }
        /// <summary>
        /// Combines the same six properties that == compares, so equal instances give equal hashes;
        /// unchecked lets the multiplication wrap.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked((((((-2081733701 * -1521134295 + Enabled.GetHashCode()) * -1521134295 + Scale.GetHashCode()) * -1521134295 + Offset.GetHashCode()) * -1521134295 + Mode.GetHashCode()) * -1521134295 + Level.GetHashCode()) * -1521134295 + Mask.GetHashCode());
        }
    }
}
