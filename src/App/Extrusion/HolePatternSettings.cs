using System.Collections.Generic;
using TFlex.Model;

namespace App.Extrusion
{
    /// <summary>A hole pattern's settings as the program makes them (IHolePatternData's implementation): the values set on it.</summary>
    public class HolePatternSettings : IHolePatternData
    {
        /// <summary>
        /// Starts as a fresh layout, so GetLayout returns non-null unless null is assigned.
        /// </summary>
        public HolePatternLayout Layout { get; set; } = new HolePatternLayout();

        public PatternType PatternType { get; set; }

        public ArrangementMode Arrangement { get; set; }

        /// <summary>
        /// Counts, diameter, angles and spacing are stored as double. Their getters hand them out
        /// as Parameter through an implicit conversion from double.
        /// </summary>
        public double HorizontalCount { get; set; }

        public double VerticalCount { get; set; }

        public double CircleCount { get; set; }

        public int HorizontalMode { get; set; }

        public int VerticalMode { get; set; }

        /// <summary>
        /// These lists are get-only and start empty. Callers fill them in place, and the getters
        /// return these same lists.
        /// </summary>
        public List<Parameter> HorizontalDistances { get; } = new List<Parameter>();

        public List<Parameter> VerticalDistances { get; } = new List<Parameter>();

        public double PitchDiameter { get; set; }

        public double StartAngle { get; set; }

        public double OpeningAngle { get; set; }

        public double AxisSpacing { get; set; }

        public HolePatternLayout GetLayout() => Layout;

        public PatternType GetPatternType() => PatternType;

        public ArrangementMode GetArrangement() => Arrangement;

        public Parameter GetHorizontalCount() => HorizontalCount;

        public Parameter GetVerticalCount() => VerticalCount;

        public Parameter GetCircleCount() => CircleCount;

        public int GetHorizontalMode() => HorizontalMode;

        public int GetVerticalMode() => VerticalMode;

        public IList<Parameter> GetHorizontalDistances() => HorizontalDistances;

        public IList<Parameter> GetVerticalDistances() => VerticalDistances;

        public Parameter GetPitchDiameter() => PitchDiameter;

        public Parameter GetStartAngle() => StartAngle;

        public Parameter GetOpeningAngle() => OpeningAngle;

        public Parameter GetAxisSpacing() => AxisSpacing;
    }
}
