using App.Strings;
using DesignationCodeA = h.ApplicationHost.DesignationCodeA;
using DesignationCodeB = h.ApplicationHost.DesignationCodeB;
using DesignationCode = h.ApplicationHost.DesignationCode;

namespace RodConnections
{
    /// <summary>
    /// A plain field bag with no notification or recalculation. Kind and Style are derived from
    /// Type.
    /// </summary>
    public class SettingsSnapshot
    {
        // The panel's names for the gaps it shows (by the names the builder writes them under: 168 the depth, 169 the
        // radius, 170 the start offset; the first two, read-only, the height and length the calculator works out).
        public double FirstGap => Height;

        public double SecondGap => Length;

        public double ThirdGap => Depth;

        public double FourthGap => Radius;

        public double FifthGap => StartOffset;

        // The geometry dialog's names (its fields named by the names the builder writes the same values under:
        // 116 spacing, 117 clearance, 118 pitch, 119 gap, 120 margin, 121 bevel, 122 taper, 67 the radius worked out;
        // the count of segments its list sets, the standard its list sets).
        public double FirstOffset => Spacing;

        public double SecondOffset => Clearance;

        public double ThirdOffset => Pitch;

        public double FourthOffset => Gap;

        public double FifthOffset => Margin;

        public double SixthOffset => Bevel;

        public double SeventhOffset => Taper;

        public double EighthOffset => Radius;

        public int Count => Segments;

        public string Release
        {
            get => Type;
            set => Type = value;
        }

        public string Type = StringTable.GetString80();
        public int Index = 0;
        public string Title = null;

        /// <summary>The DSTV table's connection type the snapshot was taken from (its Title), under the DSTV command's name: it names the connections it applies.</summary>
        public string Code => Title;
        public int Segments = 0;
        public double Width =0.0;
        public double Height = 0.0;
        public double Length = 0.0;
        public double Depth = 0.0;
        public double Radius = 0.0;
        public double StartOffset = 0.0;
        public double EndOffset = 0.0;
        public double Spacing = 0.0;
        public double Clearance = 0.0;
        public double Pitch = 0.0;
        public double Gap = 0.0;
        public double Margin = 0.0;
        public double Bevel = 0.0;
        public double Taper = 0.0;
        public string Name = null;

        public DesignationCodeA Kind
        {
            get
            {
                if (Type == StringTable.GetString78() || Type == StringTable.GetString79()) return DesignationCodeA.Standard;
                // An unknown Type yields Light here, whereas ViewSettings and SettingsData return
                // Standard for the same case.
                if (Type == StringTable.GetString80()) return DesignationCodeA.Light;
                if (Type == StringTable.GetString81()) return DesignationCodeA.Heavy;
                else
                return DesignationCodeA.Light;
            }
        }

        public DesignationCodeB Style
        {
            get
            {
                // GetString78 and GetString79 give Narrow; everything else gives Wide.
                if (Type == StringTable.GetString78() || Type == StringTable.GetString79()) return DesignationCodeB.Narrow;
                if (Type == StringTable.GetString80()) return DesignationCodeB.Wide;
                if (Type == StringTable.GetString81()) return DesignationCodeB.Wide;
                else return DesignationCodeB.Wide;
            }
        }

        public DesignationCode Fill
        {
            get
            {
                return DesignationCode.Solid;
            }
        }
    }

}
