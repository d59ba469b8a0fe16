/*
 * Holds the parameter values a railing dialog works with as public fields, most starting at zero
 * or the enum default, with the start and end profile sets given fixed defaults. A second block of
 * fields is also reached through named properties that read and write the same storage, while a
 * few auto-properties keep their own values. CopyFrom moves only part of the state from one
 * instance to another.
 */
using App.Text.Railings;
using Gui;

namespace ParameterDialogs
{
    public class Options
    {
        public double distance;
        public double width;
        public double height;
        public double depth;
        public double thickness;
        public double radius;
        public double indent;
        public double gap;
        public BendConstants.QuadrantKind quadrant;
        public BendConstants.DimensionOptions dimensions;
        public double angle;
        public int rowCount;
        public int columnCount;
        public double stepX;
        public double stepY;
        public int firstIndex;
        public int lastIndex;
        public CurveKind curveKind;

        /// <summary>
        /// The start and end sets begin identical: a 180 by 180 section, length 1000, count 1 and
        /// profile text from the string table. Changing one set leaves the other alone.
        /// </summary>
        public double startWidth = 180;
        public double startHeight = 180;
        public double startLength = 1000;
        public string startProfile = StringTable.GetString0();
        public int startCount = 1;
        public int startRows = 1;

        public double endWidth = 180;
        public double endHeight = 180;
        public double endLength = 1000;
        public string endProfile = StringTable.GetString0();
        public int endCount = 1;

        /// <summary>
        /// Copies ten fields only. Sizes, steps, row and column counts, curve kind, the start and
        /// end sets apart from startCount and startRows, and every CU field and property keep this
        /// instance's values. A null argument throws NullReferenceException.
        /// </summary>
        internal void CopyFrom(Options other)
        {
            distance = other.distance;
            radius = other.radius;
            startCount = other.startCount;
            gap = other.gap;
            startRows = other.startRows;
            quadrant = other.quadrant;
            dimensions = other.dimensions;
            angle = other.angle;
            firstIndex = other.firstIndex;
            lastIndex = other.lastIndex;
        }
    
        // The segment values the railing code reads and writes under these field names (declared here in
        // their sequence, CUd ... CUr); the readable names stand for the same fields, as the code under both
        // names fills the same items (Inclination = CUE, Angle/EndAngle = CUg/CUp, Length = CUh, Kind = CUR,
        // Dimension = CUL, ArcHeight/ArcSide = CUQ/CUr).
        public double CUd;
        public double CUE;
        public double CUe;
        public double CUF;
        public double CUf;
        public double CUG;
        /// <summary>
        /// Both angle fields default to 180, so Angle and EndAngle read 180 until they are set.
        /// </summary>
        public double CUg = 180;
        public double CUH;
        public double CUh;
        public string CUI = StringTable.GetString0();
        public double CUi;
        public int CUJ;
        public double CUj;
        public int CUK;
        public BendConstants.QuadrantKind CUk;
        public BendConstants.DimensionOptions CUL;
        public double CUl;
        public int CUO = 1;
        public int CUo = 1;
        public double CUP;
        public double CUp = 180;
        public double CUQ;
        public string CUq = StringTable.GetString0();
        public CurveKind CUR;
        public double CUr;

        public double Inclination { get => CUE; set => CUE = value; }
        public double Angle { get => CUg; set => CUg = value; }
        public double EndAngle { get => CUp; set => CUp = value; }
        public double Length { get => CUh; set => CUh = value; }
        public CurveKind Kind { get => CUR; set => CUR = value; }
        public BendConstants.DimensionOptions Dimension { get => CUL; set => CUL = value; }
        public double ArcHeight { get => CUQ; set => CUQ = value; }
        public double ArcSide { get => CUr; set => CUr = value; }
        /// <summary>
        /// These auto-properties have their own storage and start at zero. Height is separate from
        /// the lowercase height field, so setting one does not change the other.
        /// </summary>
        public double StartShift { get; set; }
        public double EndShift { get; set; }
        public double StartOffset { get; set; }
        public double EndOffset { get; set; }
        public double Height { get; set; }
}
}
