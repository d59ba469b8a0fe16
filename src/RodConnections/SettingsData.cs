using App.Strings;
using DesignationCodeA = h.ApplicationHost.DesignationCodeA;
using DesignationCodeB = h.ApplicationHost.DesignationCodeB;
using DesignationCode = h.ApplicationHost.DesignationCode;

namespace RodConnections
{
    /// <summary>
    /// Same mapping as SettingsSnapshot, but keyed on Mode, and it starts from GetString78
    /// (Standard, Narrow).
    /// </summary>
    public class SettingsData
    {
        public string Mode = StringTable.GetString78();
        public double Weight = 0.0;
        public double Scale = 0.0;
        public int Count = 0;
        public string Code = null;
        public int Rank = 0;
        public double Ratio = 0.0;
        public double Elevation = 0.0;
        public double Azimuth = 0.0;
        public double Tilt = 0.0;
        public double Roll = 0.0;
        public double Yaw = 0.0;
        public double Bias = 0.0;
        public double Gain = 0.0;
        public double Offset = 0.0;

        public DesignationCodeA Kind
        {
            get
            {
                // An unknown Mode falls back to Standard, as in ViewSettings.
                if (Mode == StringTable.GetString78() || Mode == StringTable.GetString79()) return DesignationCodeA.Standard;
                if (Mode == StringTable.GetString80()) return DesignationCodeA.Light;
                if (Mode == StringTable.GetString81()) return DesignationCodeA.Heavy;
                else
                return DesignationCodeA.Standard;
            }
        }

        public DesignationCodeB Style
        {
            get
            {
                if (Mode == StringTable.GetString78() || Mode == StringTable.GetString79()) return DesignationCodeB.Narrow;
                if (Mode == StringTable.GetString80()) return DesignationCodeB.Wide;
                if (Mode == StringTable.GetString81()) return DesignationCodeB.Wide;
                else return DesignationCodeB.Wide;
            }
        }

        /// <summary>
        /// Always Solid, whatever the Mode.
        /// </summary>
        public DesignationCode Fill
        {
            get
            {
                return DesignationCode.Solid;
            }
        }

        /// <summary>The builder's name for the member's elevation (the end offset it shortens by).</summary>
        public double CdY => Elevation;

        // The dialog's names for the sizes it shows (by the names the builder writes them under: 168 the elevation,
        // 115 the gain; the first two, read-only, the scale and weight ComputeDimensions works out, in the order
        // RodConnectionPanel copies the dialog's fields back).
        public double FirstSpacing => Scale;

        public double SecondSpacing => Weight;

        public double ThirdSpacing => Elevation;

        public double FourthSpacing => Gain;

        // The primary dialog's names (its fields named by the names the builder writes the same values under: 69 tilt,
        // 71 yaw, 72 bias, 65 roll, 62 ratio, 108 the standard; the fourth the azimuth, as RodConnectionPanel copies the
        // dialog's fourth field back; the rows its list sets).
        public double StartPanel => Tilt;

        public double BetweenPanels => Yaw;

        public double EndPanel => Bias;

        public double SapLabelsDistance => Azimuth;

        public double UpperPointOffset
        {
            get => Roll;
            set => Roll = value;
        }

        public double OverlapWidth => Ratio;

        public int Render => Rank;

        public string AdditionalRelease
        {
            get => Mode;
            set => Mode = value;
        }
    }
}
