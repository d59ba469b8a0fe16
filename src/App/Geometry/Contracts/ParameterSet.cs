/*
 * Stores a named group of dimensional values (sizes, offsets, angle, counts, limits and scale
 * factors) plus a flag that gates copying. The constructor sets the flag to true. CopyFromChecked
 * clears it when the other set has a different name, and CopyFrom copies values only while it is
 * set. So calling CopyFromChecked with a differently named set makes later CopyFrom calls no-ops
 * until a forced CopyFromChecked sets the flag again.
 */
namespace App.Geometry.Contracts
{
    /// <summary>
    /// Набор размерных параметров.
    /// </summary>
    public class ParameterSet
    {
        /// <summary>
        /// Compared with the other set's name in CopyFromChecked using string equality, so a null
        /// name equals only another null name.
        /// </summary>
        private string name;
        private double depth;
        private double height;
        private double width;
        private double thickness;
        private string material;
        private double offsetX;
        private double offsetY;
        private double offsetZ;
        private double angle;
        /// <summary>
        /// Counts are ints and sizes are doubles. The constructor sets only the flag, so numbers
        /// start at zero and strings at null.
        /// </summary>
        private int count;
        private int step;
        private double minValue;
        private double maxValue;
        private double pitch;
        private double spacing;
        private double radius;
        private double clearance;
        private double depthLimit;
        private double tilt;
        private int repeats;
        private double scale;
        private double ratio;
        /// <summary>
        /// CopyFrom does not touch margin, so it keeps its own value across a copy.
        /// </summary>
        private double margin;
        private int ordinal;
        /// <summary>
        /// Gates CopyFrom. It is set to true by the constructor and by a forced CopyFromChecked,
        /// and cleared by a name mismatch.
        /// </summary>
        private bool isSet;

        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// Like every setter in this class, it stores the value as given, with no range check and
        /// no change notification.
        /// </summary>
        public void SetName(string value)
        {
            name = value;
        }

        public double GetDepth()
        {
            return depth;
        }

        public void SetDepth(double value)
        {
            depth = value;
        }

        public double GetHeight()
        {
            return height;
        }

        public void SetHeight(double value)
        {
            height = value;
        }

        public double GetWidth()
        {
            return width;
        }

        public void SetWidth(double value)
        {
            width = value;
        }

        public double GetThickness()
        {
            return thickness;
        }

        public void SetThickness(double value)
        {
            thickness = value;
        }

        public string GetMaterial()
        {
            return material;
        }

        public void SetMaterial(string value)
        {
            material = value;
        }

        public double GetOffsetX()
        {
            return offsetX;
        }

        public void SetOffsetX(double value)
        {
            offsetX = value;
        }

        public double GetOffsetY()
        {
            return offsetY;
        }

        public void SetOffsetY(double value)
        {
            offsetY = value;
        }

        public double GetOffsetZ()
        {
            return offsetZ;
        }

        public void SetOffsetZ(double value)
        {
            offsetZ = value;
        }

        public double GetAngle()
        {
            return angle;
        }

        public void SetAngle(double value)
        {
            angle = value;
        }

        public int GetCount()
        {
            return count;
        }

        public void SetCount(int value)
        {
            count = value;
        }

        public int GetStep()
        {
            return step;
        }

        public void SetStep(int value)
        {
            step = value;
        }

        public double GetMinValue()
        {
            return minValue;
        }

        public void SetMinValue(double value)
        {
            minValue = value;
        }

        public double GetMaxValue()
        {
            return maxValue;
        }

        public void SetMaxValue(double value)
        {
            maxValue = value;
        }

        public double GetPitch()
        {
            return pitch;
        }

        public void SetPitch(double value)
        {
            pitch = value;
        }

        public double GetSpacing()
        {
            return spacing;
        }

        public void SetSpacing(double value)
        {
            spacing = value;
        }

        public double GetRadius()
        {
            return radius;
        }

        public void SetRadius(double value)
        {
            radius = value;
        }

        public double GetClearance()
        {
            return clearance;
        }

        public void SetClearance(double value)
        {
            clearance = value;
        }

        public double GetDepthLimit()
        {
            return depthLimit;
        }

        public void SetDepthLimit(double value)
        {
            depthLimit = value;
        }

        public double GetTilt()
        {
            return tilt;
        }

        public void SetTilt(double value)
        {
            tilt = value;
        }

        public int GetRepeats()
        {
            return repeats;
        }

        public void SetRepeats(int value)
        {
            repeats = value;
        }

        public double GetScale()
        {
            return scale;
        }

        public void SetScale(double value)
        {
            scale = value;
        }

        public double GetRatio()
        {
            return ratio;
        }

        public void SetRatio(double value)
        {
            ratio = value;
        }

        public double GetMargin()
        {
            return margin;
        }

        public void SetMargin(double value)
        {
            margin = value;
        }

        public int GetOrdinal()
        {
            return ordinal;
        }

        public void SetOrdinal(int value)
        {
            ordinal = value;
        }

        public bool IsSet()
        {
            return isSet;
        }

        public void SetFlag(bool value)
        {
            isSet = value;
        }

        /// <summary>
        /// Starts with the flag set, so a fresh set accepts its first CopyFrom.
        /// </summary>
        public ParameterSet()
        {
            SetFlag(true);
        }

        /// <summary>
        /// Copies by value every field from name to ordinal except margin; the flag itself is not
        /// copied. The flag is tested first, so a null other throws only while the flag is set.
        /// </summary>
        public void CopyFrom(ParameterSet other)
        {
            if (IsSet())
            {
                SetName(other.GetName());
                SetDepth(other.GetDepth());
                SetHeight(other.GetHeight());
                SetWidth(other.GetWidth());
                SetThickness(other.GetThickness());
                SetMaterial(other.GetMaterial());
                SetOffsetX(other.GetOffsetX());
                SetOffsetY(other.GetOffsetY());
                SetOffsetZ(other.GetOffsetZ());
                SetAngle(other.GetAngle());
                SetCount(other.GetCount());
                SetStep(other.GetStep());
                SetMinValue(other.GetMinValue());
                SetMaxValue(other.GetMaxValue());
                SetPitch(other.GetPitch());
                SetSpacing(other.GetSpacing());
                SetRadius(other.GetRadius());
                SetClearance(other.GetClearance());
                SetDepthLimit(other.GetDepthLimit());
                SetTilt(other.GetTilt());
                SetRepeats(other.GetRepeats());
                SetScale(other.GetScale());
                SetRatio(other.GetRatio());
                SetOrdinal(other.GetOrdinal());
            }
        }

        /// <summary>
        /// Copies no values; it only updates the flag. For example, this set named "A" and other
        /// named "B" with force false clears the flag, and a later CopyFrom leaves every field as
        /// it was. With force true, the flag becomes true whatever the names are.
        /// </summary>
        public void CopyFromChecked(ParameterSet other, bool force)
        {
            // Force returns before the name comparison, so other is not read and may be null.
            if (force)
            {
                SetFlag(true);
                return;
            }

            // A matching name leaves the flag as it was; this method never sets a cleared flag
            // again.
            if (GetName() != other.GetName())
            {
                SetFlag(false);
            }
        }
    }
}
